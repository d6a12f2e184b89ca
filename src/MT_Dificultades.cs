/*
 * Keeps the rows of comp_complejidad_pregunta, each a name and a description, in a ListView and
 * writes the table back to match it. On load the form skins its controls, builds two columns and
 * fills the list through CargaDif. Add, modify and delete first change the list in memory, then
 * call GuardarTodo. GuardarTodo makes the table equal the list: it updates or inserts each item,
 * then deletes every row whose id is no longer listed. Each item's Tag holds its row id, which is
 * the link between the list and the table, and each database method opens and closes its own
 * connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public class MT_Dificultades : Form
    {
        #region Member variables

        private IContainer components;

        private Button bt_del;
        private Button bt_add;
        /// <summary>
        /// Each item's Text is the name and SubItems[1] is the description. Tag holds the row id as
        /// a string, or the int -1 for an item added but not yet saved.
        /// </summary>
        public ListView lvw_list;
        private Label lb_listtitle;
        private Button bt_mod;

        #endregion
        #region private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets tab order to list 1, add 2, modify 3, delete 4. Wires the three button handlers,
        /// the column-click sort and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_del = new System.Windows.Forms.Button();
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.lb_listtitle = new System.Windows.Forms.Label();
            this.bt_mod = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(498, 193);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 4;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(498, 63);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 2;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(36, 62);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 450);
            this.lvw_list.TabIndex = 1;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // lb_listtitle
            // 
            this.lb_listtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_listtitle.Location = new System.Drawing.Point(33, 22);
            this.lb_listtitle.Name = "lb_listtitle";
            this.lb_listtitle.Size = new System.Drawing.Size(450, 24);
            this.lb_listtitle.TabIndex = 12;
            this.lb_listtitle.Text = "label1";
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(498, 128);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 3;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // MT_Dificultades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.lb_listtitle);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Dificultades";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor

        public MT_Dificultades()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }
        #endregion


        /// <summary>
        /// Applies skins by window handle to the form and the three buttons, then sets localized
        /// texts and fills the list. The description column takes the rest of the list width; with
        /// a width of 447 that is 447 - 200 = 247.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            sk.SetCustomSkinWnd(bt_add.Handle.ToInt32(), "Agregar", false);
            sk.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);
            sk.SetCustomSkinWnd(bt_mod.Handle.ToInt32(), "Modificar", false);

            lb_listtitle.Text = GEN_Locale.MT_DIFICULTADES_TITULO;
            this.lvw_list.Columns.Add(GEN_Locale.MT_DIFICULTADES_NOMBRE, 200);
            this.lvw_list.Columns.Add(GEN_Locale.MT_DIFICULTADES_DESCR, lvw_list.Width - 200);

            this.CargaDif();
            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            ToolTip1.InitialDelay = GlobalParams.TT_InitialDelay;
            ToolTip1.ReshowDelay = GlobalParams.TT_ReshowDelay;
            ToolTip1.ShowAlways = GlobalParams.TT_ShowAlways;
            ToolTip1.SetToolTip(this.bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_DIFICULTADES_U);
            ToolTip1.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_DIFICULTADES_U);
            ToolTip1.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_DIFICULTADES_U);
        }

        /// <summary>
        /// Reloads the list from the table in ascending comp_id order. Each call opens and commits
        /// its own connection and transaction around the read.
        /// </summary>
        private void CargaDif()
        {
            Recordset rs = new Recordset();
            Connection cn = new Connection();

            string sql = "";
            ListViewItem fila;
            string nombre, descr;

            this.lvw_list.Items.Clear();
            // Resets Sorting so that rows keep the query's id order, and the next column click
            // starts with an ascending sort.
            this.lvw_list.Sorting = SortOrder.None;

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();

            sql = "Select comp_id as ID, comp_nombre as NOMBRE, comp_descripcion as DESCR ";
            sql = sql + "from comp_complejidad_pregunta order by comp_id ASC;";
            rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            while (rs.EOF == false)
            {
                nombre = ""; descr = "";
                // A field whose ActualSize is zero is shown as empty text instead of reading its
                // Value.
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                    nombre = rs.Fields["NOMBRE"].Value.ToString();
                if (rs.Fields["DESCR"].ActualSize > 0)
                    descr = rs.Fields["DESCR"].Value.ToString();

                fila = this.lvw_list.Items.Add(nombre);
                fila.SubItems.Add(descr);
                fila.Tag = rs.Fields["ID"].Value.ToString();
                rs.MoveNext();
            }
            rs.Close();

            cn.CommitTrans();
            cn.Close();
        }

        /// <summary>
        /// Writes the whole list to the database in one transaction, so a single add, edit or
        /// delete resends every item. Items are matched to rows by the id in Tag. Rows the list no
        /// longer holds are deleted together with their rows in
        /// preg_pregunta_comp_complejidad_pregunta.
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
                ID = 0;
                // A new item's Tag is -1, so this lookup finds no row, ID stays 0, and the insert
                // branch runs.
                sql = "Select comp_id as ID from comp_complejidad_pregunta where comp_id = " + item.Tag.ToString() + " ";
                rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                if (rs.RecordCount > 0)
                {
                    ID = Convert.ToInt64(rs.Fields["ID"].Value);
                }
                rs.Close();

                if (ID > 0)
                {
                    sql = "update comp_complejidad_pregunta set comp_nombre = ?, ";
                    sql = sql + "comp_descripcion = ? ";
                    sql = sql + " where comp_id = " + ID.ToString() + "; ";
                    ADODB.Command cmUpd = new ADODB.Command();
                    cmUpd.ActiveConnection = cn;
                    cmUpd.CommandText = sql;
                    // Parameters are appended in the same order as the ? placeholders, because
                    // these are bound by position: name first, then description.
                    AgregarParametroTexto(cmUpd, "nombre", item.Text);
                    AgregarParametroTexto(cmUpd, "descr", item.SubItems[1].Text);
                    cmUpd.Execute(out Rows, ref Rows, 0);
                }
                else
                {
                    sql = "Insert into comp_complejidad_pregunta (comp_nombre,comp_descripcion) ";
                    sql = sql + "values (?,";
                    sql = sql + "?";
                    sql = sql + ");";

                    ADODB.Command cmIns = new ADODB.Command();
                    cmIns.ActiveConnection = cn;
                    cmIns.CommandText = sql;
                    AgregarParametroTexto(cmIns, "nombre", item.Text);
                    AgregarParametroTexto(cmIns, "descr", item.SubItems[1].Text);
                    cmIns.Execute(out Rows, ref Rows, 0);
                    ID = 0;
                    // The new row's id is read and written back to Tag, so
                    // later saves update this row instead of inserting it again.
                    sql = "Select @@IDENTITY as ID;";
                    // The identity is read on the same connection right after the insert.
                    rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    if (rs.RecordCount > 0)
                    {
                        ID = Convert.ToInt64(rs.Fields["ID"].Value);
                    }
                    rs.Close();

                    item.Tag = ID.ToString();
                }
                // Builds a comma list of every listed id; for Tags 3, 7 and 12 it becomes
                // "3,7,12".
                if (strIDs.Trim().Length > 0)
                    strIDs = strIDs + ",";
                strIDs = strIDs + item.Tag;
            }
            // An empty list becomes "-1" so that "not in (-1)" stays valid SQL and removes every
            // row.
            if (strIDs.Trim().Length <= 0)
                strIDs = "-1";
            // Link rows pointing at unlisted ids are deleted before the rows they point at.
            sql = "delete from preg_pregunta_comp_complejidad_pregunta ";
            sql = sql + "where comp_id in (select comp_id from comp_complejidad_pregunta where comp_id not in (" + strIDs + ")) ";
            cm.ActiveConnection = cn;
            cm.CommandText = sql;
            cm.Execute(out Rows, ref Rows, 0);

            sql = "delete from comp_complejidad_pregunta ";
            sql = sql + "where comp_id not in (" + strIDs + "); ";
            cm.ActiveConnection = cn;
            cm.CommandText = sql;
            cm.Execute(out Rows, ref Rows, 0);

            cn.CommitTrans();
            cn.Close();
        }

        /// <summary>
        /// Adds an input text parameter. A null value is sent as empty text, and the size is the
        /// text length but never below 1, so "" gets size 1 and "abc" gets size 3.
        /// </summary>
        private static void AgregarParametroTexto(ADODB.Command cmd, string nombre, string valor)
        {
            string texto = valor ?? "";
            cmd.Parameters.Append(cmd.CreateParameter(nombre, DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(1, texto.Length), texto));
        }

        /// <summary>
        /// After OK in the popup, inserts the new item just below the selected one, or at the end
        /// when none is selected. For example, a selected index of 2 inserts at 3. The -1 Tag makes
        /// GuardarTodo insert the row and store its new id.
        /// </summary>
        private void bt_add_Click(object sender, EventArgs e)
        {
            ListViewItem itm;
            MT_DificultadesPop T = new MT_DificultadesPop();
            int Index = 0;

            T.Owner = this;
            if (T.ShowDialog() == DialogResult.OK)
            {
                if (this.lvw_list.SelectedItems.Count > 0)
                {
                    Index = this.lvw_list.SelectedItems[0].Index + 1;
                }
                else
                {
                    Index = this.lvw_list.Items.Count;
                }
                itm = new ListViewItem();
                itm.Text = T.tx_nombre.Text;
                itm.Tag = -1;
                itm.SubItems.Add(T.tx_descr.Text);
                this.lvw_list.Items.Insert(Index, itm);
                itm.Selected = true;
                this.GuardarTodo();
            }
        }

        /// <summary>
        /// Does nothing when no item is selected. Otherwise it pre-fills the popup, and only on OK
        /// copies the edits back to the item and saves everything.
        /// </summary>
        private void bt_mod_Click(object sender, EventArgs e)
        {
            ListViewItem F;
            MT_DificultadesPop T = new MT_DificultadesPop();
            T.Owner = this;

            if (this.lvw_list.SelectedItems.Count <= 0)
            {
                return;
            }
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

        /// <summary>
        /// Removes the selected item. If question links still use it, a warning appears first, and
        /// confirming still removes it; GuardarTodo then also deletes those links.
        /// </summary>
        private void bt_del_Click(object sender, EventArgs e)
        {
            WarningMsg msg;
            int idx = 0;

            foreach (ListViewItem item in this.lvw_list.SelectedItems)
            {
                // Tag holds the id as a string or as -1, and both convert to a long here.
                if (EsEliminable(Convert.ToInt64(item.Tag)))
                {
                    // After removal, the previous item is selected. When the first item was
                    // removed, idx is -1, so item 0 is selected instead.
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
                    this.GuardarTodo();
                }
                else
                {
                    msg = new WarningMsg();
                    msg.Owner = this;
                    msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    msg.lb_main.Text = GEN_Locale.MT_DIFICULTADES_DELWARNING;
                    if (msg.ShowDialog() == DialogResult.OK)
                    {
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
                        this.GuardarTodo();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when any row in preg_pregunta_comp_complejidad_pregunta references the id,
        /// and true when the count is zero or no row is returned.
        /// </summary>
        private bool EsEliminable(long ID)
        {
            bool result = true;
            Recordset rs = new Recordset();
            Connection cn = new Connection();
            string sql = "";
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();
             
            sql = "Select count(comp_id) as C from preg_pregunta_comp_complejidad_pregunta where comp_id = " + ID.ToString() + ";";
            rs.Open(sql, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0)
            {
                if (Convert.ToInt32(rs.Fields["C"].Value) > 0)
                    result = false;
            }
            rs.Close();

            cn.CommitTrans();
            cn.Close();

            return result;
        }

        /// <summary>
        /// Flips the direction from the list's current Sorting, not per column. Clicking a
        /// different column therefore still reverses the last direction. Assigning
        /// ListViewItemSorter makes the ListView sort at once.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort Sorter = new ListViewColumnSort(e.Column);

            if (this.lvw_list.Sorting == SortOrder.Ascending)
            {
                Sorter.Sorting = SortOrder.Descending;
            }
            else
            {
                Sorter.Sorting = SortOrder.Ascending;
            }
            this.lvw_list.Sorting = Sorter.Sorting;
            // Perform the sort with these new sort options.
            switch (e.Column)
            {
                // Both columns are compared as text.
                case 0:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }
            this.lvw_list.ListViewItemSorter = Sorter;
        }
    }
}
