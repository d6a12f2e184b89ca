/*
 * Shows the cycles in a list view that serves as the working copy of the table, with each row's
 * Tag holding its cl_id or -1 for a row not yet saved. The add, edit and delete handlers change
 * that list first and then call GuardarTodo. GuardarTodo turns the list back into updates, inserts
 * and one delete, and writes the new keys back into the Tags. Each database method opens and
 * closes its own ADODB connection from GlobalParams.ConnStr, so no connection is kept between
 * calls.
 */
using System;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    /// <summary>
    /// Cycles screen: the cl_ciclo list, edited through MT_CiclosPop. Every add, edit and delete
    /// saves the whole list at once, then reloads the cycle combos of the course screens. A cycle
    /// that cur_curso rows still use is not deleted.
    /// </summary>
    public partial class MT_Ciclos : Form
    {
        public MT_Ciclos()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            sk.SetCustomSkinWnd(bt_add.Handle.ToInt32(), "Agregar", false);
            sk.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);
            sk.SetCustomSkinWnd(bt_mod.Handle.ToInt32(), "Modificar", false);

            lb_listtitle.Text = GEN_Locale.MT_CICLOS_TITULO;
            this.lvw_list.Columns.Add(GEN_Locale.MT_CICLOS_NOMBRE, 200);
            // The description column takes whatever width is left after the 200-pixel name column;
            // a 600-pixel list gives it 400.
            this.lvw_list.Columns.Add(GEN_Locale.MT_CICLOS_DESCR, lvw_list.Width - 200);

            this.CargaCiclos();
            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            ToolTip1.InitialDelay = GlobalParams.TT_InitialDelay;
            ToolTip1.ReshowDelay = GlobalParams.TT_ReshowDelay;
            ToolTip1.ShowAlways = GlobalParams.TT_ShowAlways;
            ToolTip1.SetToolTip(this.bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_CICLOS_U);
            ToolTip1.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_CICLOS_U);
            ToolTip1.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_CICLOS_U);
        }

        /// <summary>
        /// Lists cl_ciclo in cl_id order, the order every course screen uses. Tag holds cl_id.
        /// </summary>
        private void CargaCiclos()
        {
            Recordset rs = new Recordset();
            Connection cn = new Connection();
            string sql = "";
            ListViewItem fila;
            string nombre, descr;

            this.lvw_list.Items.Clear();
            // Turning sorting off keeps the rows in the order they are added, so the list stays in
            // the cl_id order of the query and new rows stay at the end.
            this.lvw_list.Sorting = SortOrder.None;

            cn.Open(GlobalParams.ConnStr, null, null, 0);

            sql = "Select cl_id as ID, cl_nombre as NOMBRE, cl_descr as DESCR ";
            sql = sql + "from cl_ciclo order by cl_id ASC;";
            rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            while (rs.EOF == false)
            {
                nombre = ""; descr = "";
                // A field with no data is shown as an empty string, so Value.ToString is never
                // called on it.
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                    nombre = rs.Fields["NOMBRE"].Value.ToString();
                if (rs.Fields["DESCR"].ActualSize > 0)
                    descr = rs.Fields["DESCR"].Value.ToString();

                fila = this.lvw_list.Items.Add(nombre);
                fila.SubItems.Add(descr);
                // The Tag is stored as a string; GuardarTodo reads it back with Convert.ToInt64.
                fila.Tag = rs.Fields["ID"].Value.ToString();
                rs.MoveNext();
            }
            rs.Close();

            cn.Close();
        }

        /// <summary>
        /// Writes the whole list in one transaction: known cl_id rows are updated, new ones (Tag
        /// -1) inserted with today's cl_fecha, and cycles no longer listed deleted. The course
        /// screens' cycle combos are reloaded afterwards.
        /// </summary>
        private void GuardarTodo()
        {
            Recordset rs = new Recordset();
            ADODB.Command cm = new ADODB.Command();
            Connection cn = new Connection();
            object Rows = System.Type.Missing;
            string sql = "";
            long ID = 0;
            string strIDs = "";

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();
            foreach (ListViewItem item in lvw_list.Items)
            {
                // A Tag is a string for loaded rows and an int -1 for added ones; Convert.ToInt64
                // accepts both.
                ID = Convert.ToInt64(item.Tag);

                // A positive id means the row already exists and is updated; the -1 of a new row
                // sends it to the insert branch.
                if (ID > 0)
                {
                    sql = "update cl_ciclo set cl_nombre = ?, cl_descr = ? ";
                    // The id is concatenated into the SQL, but it comes from Convert.ToInt64, so
                    // it can only be digits and a sign.
                    sql = sql + "where cl_id = " + ID.ToString() + "; ";
                    ADODB.Command cmUpd = new ADODB.Command();
                    cmUpd.ActiveConnection = cn;
                    cmUpd.CommandText = sql;
                    // ADODB binds ? placeholders by position, so the name parameter must be
                    // appended before the description.
                    AgregarParametroTexto(cmUpd, "nombre", item.Text);
                    AgregarParametroTexto(cmUpd, "descr", item.SubItems[1].Text);
                    cmUpd.Execute(out Rows, ref Rows, 0);
                }
                else
                {
                    sql = "Insert into cl_ciclo (cl_nombre,cl_descr,cl_fecha) values (?,?,now());";
                    ADODB.Command cmIns = new ADODB.Command();
                    cmIns.ActiveConnection = cn;
                    cmIns.CommandText = sql;
                    AgregarParametroTexto(cmIns, "nombre", item.Text);
                    AgregarParametroTexto(cmIns, "descr", item.SubItems[1].Text);
                    cmIns.Execute(out Rows, ref Rows, 0);

                    // @@IDENTITY is read on the same connection right after the insert, so it
                    // returns the key of the row just inserted.
                    sql = "Select @@IDENTITY as ID;";
                    rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    if (rs.RecordCount > 0)
                    {
                        ID = Convert.ToInt64(rs.Fields["ID"].Value);
                    }
                    rs.Close();

                    // Writing the new key into the Tag makes later saves update this row instead
                    // of inserting it again, and keeps it out of the delete below.
                    item.Tag = ID.ToString();
                }
                // Builds a comma-separated id list in list order; for example, Tags 3, 5 and a new
                // row given key 9 produce "3,5,9".
                if (strIDs.Trim().Length > 0)
                    strIDs = strIDs + ",";
                strIDs = strIDs + item.Tag;
            }
            // With an empty list, "-1" keeps the NOT IN clause valid, and the delete then removes
            // every cycle.
            if (strIDs.Trim().Length <= 0)
                strIDs = "-1";

            // This runs after the loop, so new keys are already in the list and only rows missing
            // from the list view are deleted.
            sql = "delete from cl_ciclo where cl_id not in (" + strIDs + "); ";
            cm.ActiveConnection = cn;
            cm.CommandText = sql;
            cm.Execute(out Rows, ref Rows, 0);

            cn.CommitTrans();
            cn.Close();

            // The other screens reload only after the commit, so they read the saved rows.
            MT_FormManager.GetInstance().mt_cursos.CargaCiclos();
            MT_FormManager.GetInstance().mt_miscursos.CargaCiclos();
            MT_FormManager.GetInstance().mt_promocioncurso.CargaCiclosOrg();
        }

        /// <summary>
        /// Wraps a text value as a wide-string input parameter. Null becomes "", and the size is
        /// the text length but at least 1, so "" gets size 1 and "Otoño" gets size 5.
        /// </summary>
        private static void AgregarParametroTexto(ADODB.Command cmd, string nombre, string valor)
        {
            string texto = valor ?? "";
            cmd.Parameters.Append(cmd.CreateParameter(nombre, DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(1, texto.Length), texto));
        }

        private void bt_add_Click(object sender, EventArgs e)
        {
            ListViewItem itm;
            MT_CiclosPop T = new MT_CiclosPop();

            T.Owner = this;
            if (T.ShowDialog() == DialogResult.OK)
            {
                // New cycles go at the end: cl_id order is the cycles' chronological order.
                itm = new ListViewItem();
                itm.Text = T.tx_nombre.Text;
                // -1 marks the row as unsaved until GuardarTodo replaces it with the cl_id it
                // receives.
                itm.Tag = -1;
                itm.SubItems.Add(T.tx_descr.Text);
                this.lvw_list.Items.Add(itm);
                itm.Selected = true;
                this.GuardarTodo();
            }
        }

        private void bt_mod_Click(object sender, EventArgs e)
        {
            ListViewItem F;
            MT_CiclosPop T = new MT_CiclosPop();
            T.Owner = this;

            // With nothing selected the dialog is never shown.
            if (this.lvw_list.SelectedItems.Count <= 0)
            {
                return;
            }
            // Only the first selected row is edited.
            F = this.lvw_list.SelectedItems[0];
            T.tx_nombre.Text = F.Text;
            T.tx_descr.Text = F.SubItems[1].Text;
            if (T.ShowDialog() == DialogResult.OK)
            {
                F.Text = T.tx_nombre.Text;
                F.SubItems[1].Text = T.tx_descr.Text;
                F.Selected = true;
                this.GuardarTodo();
            }
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            int idx = 0;

            // Each selected cycle is checked against cur_curso. Deletable ones are removed and
            // saved one at a time, and each of the others raises a warning box.
            foreach (ListViewItem item in this.lvw_list.SelectedItems)
            {
                if (EsEliminable(Convert.ToInt64(item.Tag)))
                {
                    // The index of the row above is taken before removal, so deleting row 3
                    // selects row 2, and deleting row 0 gives -1, which falls back to the first
                    // remaining row.
                    idx = item.Index - 1;
                    this.lvw_list.Items.Remove(item);
                    if (this.lvw_list.Items.Count > 0)
                    {
                        if (idx >= 0)
                        {
                            this.lvw_list.Items[idx].Selected = true;
                        }
                        else
                        {
                            this.lvw_list.Items[0].Selected = true;
                        }
                    }
                    // The removed row's id is no longer in the list, so the delete statement in
                    // GuardarTodo removes it from cl_ciclo.
                    this.GuardarTodo();
                }
                else
                {
                    ClickOKMsg msg = new ClickOKMsg();
                    msg.Owner = this;
                    msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    msg.lb_main.Text = GEN_Locale.MT_CICLOS_DELWARNING;
                    msg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Returns true only when no course belongs to the cycle.
        /// </summary>
        private bool EsEliminable(long ID)
        {
            bool result = true;
            Recordset rs = new Recordset();
            Connection cn = new Connection();
            string sql = "";
            cn.Open(GlobalParams.ConnStr, null, null, 0);

            // The id is a long, so only digits and a sign reach the SQL; any cur_curso row with
            // this cl_id blocks the delete.
            sql = "Select count(cl_id) as C from cur_curso where cl_id = " + ID.ToString() + ";";
            rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            // A count query returns one row, so the check on its value decides the result.
            if (rs.RecordCount > 0)
            {
                if (Convert.ToInt32(rs.Fields["C"].Value) > 0)
                    result = false;
            }
            rs.Close();

            cn.Close();

            return result;
        }
    }
}
