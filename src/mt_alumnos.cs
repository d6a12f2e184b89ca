/*
 * Keeps the student table up to date. It lists and filters students, adds, edits and deletes
 * single rows through a popup dialog, and imports many rows from a CSV preview. Most database
 * steps open their own ADODB connection from GlobalParams.ConnStr. SaveAddMod is the exception: it
 * writes inside a connection and transaction that its caller owns. Each list item carries its
 * Alumno object in Tag, and the edit and delete handlers read that object back to find the row's
 * key. An import runs Importar on a worker thread that reaches the UI through Invoke, while a 200
 * ms UI timer waits for the thread to stop and then shows the summary from the counters, log path
 * and Cancel flag the worker left behind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DMSoft;
using System.Windows.Forms;
using System.Text;
using System.Threading;

namespace bratelin {
    /// <summary>
    /// A form for maintaining students, shown borderless and skinned. Its list holds at most one
    /// selected item, because MultiSelect is off in the layout.
    /// </summary>
    public class MT_Alumnos : System.Windows.Forms.Form {
        /// <summary>
        /// The import worker thread. OnTimerTick polls its ThreadState and sets it to null once the
        /// thread has stopped.
        /// </summary>
        Thread ac;
        /// <summary>
        /// A timer created fresh for each import. It runs on the UI thread and is disabled once the
        /// worker stops.
        /// </summary>
        System.Windows.Forms.Timer tm;
        /// <summary>
        /// The column-mapped preview list taken from the import dialog. Each column's Tag holds the
        /// number of the field it feeds. The list is released after a successful import.
        /// </summary>
        ListView lvcsv;
        /// <summary>
        /// Records read during the last import. Set by the worker, it is shown by OnTimerTick.
        /// </summary>
        private long Record_tot;
        /// <summary>
        /// Rows skipped for lacking a usable identificador during the last import.
        /// </summary>
        private long Record_err;
        /// <summary>
        /// Saved rows that had at least one warning during the last import.
        /// </summary>
        private long Record_war;
        /// <summary>
        /// Set to true when Importar starts and back to false only when it ends normally.
        /// OnTimerTick shows the summary only when this is false.
        /// </summary>
        private bool Cancel;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bt_add;
        public System.Windows.Forms.ListView lvw_list;
        private System.Windows.Forms.Button bt_mod;
        private System.Windows.Forms.Button bt_del;
        private System.Windows.Forms.TextBox tx_nombre;
        private System.Windows.Forms.Label lb_nombre;
        private System.Windows.Forms.Label lb_id;
        private System.Windows.Forms.TextBox tx_id;
        private System.Windows.Forms.Button bt_search;
        private System.Windows.Forms.Label lb_importar;
        private System.Windows.Forms.Button bt_importar;

        public MT_Alumnos()  {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Skins the form and its three action buttons, writes the localized texts, and adds two
        /// columns. The name column takes the width the identificador column leaves: with the
        /// 447-pixel list, that is 447 - 150 = 297. It then sets up the tooltips and fills the
        /// list.
        /// </summary>
        private void MT_Load(object sender, EventArgs e) {
            SkinCrafter skin = new SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            skin.SetCustomSkinWnd(bt_add.Handle.ToInt32(), "Agregar", false);
            skin.SetCustomSkinWnd(bt_mod.Handle.ToInt32(), "Modificar", false);
            skin.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);

            lb_id.Text      = GEN_Locale.MT_ALUMNOS_IDENTIFICADOR;
            lb_nombre.Text  = GEN_Locale.MT_ALUMNOS_NOMBRE;
            lb_importar.Text  = GEN_Locale.MT_ALUMNOS_IMPORTAR;
            bt_importar.Text  = GEN_Locale.MT_ALUMNOS_IMPORTAR_BT;

            lvw_list.Columns.Add(GEN_Locale.MT_ALUMNOS_IDENTIFICADOR, 150);
            lvw_list.Columns.Add(GEN_Locale.MT_ALUMNOS_NOMBRE, lvw_list.Width - 150);

            ToolTip T = new ToolTip();
            T.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            T.InitialDelay = GlobalParams.TT_InitialDelay;
            T.ReshowDelay  = GlobalParams.TT_ReshowDelay;
            T.ShowAlways   = GlobalParams.TT_ShowAlways;

            T.SetToolTip(bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_ALUMNOS_U);
            T.SetToolTip(bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_ALUMNOS_U);
            T.SetToolTip(bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_ALUMNOS_U);
            T.SetToolTip(bt_search, GEN_Locale.GEN_SEARCH + " " + GEN_Locale.MT_ALUMNOS_U);

            // Empty filters add no WHERE clauses, so every student is listed.
            CargaAlumnos("", "");
        }

        /// <summary>
        /// Rebuilds the list from a query that starts with "where 1=1" so that each optional filter
        /// can be appended as "and (...)". Each filter is a chain of OR terms closed by "1 = 2".
        /// That closing term makes the trailing "or" valid SQL and can never match by itself. For
        /// NOMBRE "ana perez" the clause is "and (f like unaccent_string(?) or f like
        /// unaccent_string(?) or 1 = 2)", bound to "%ana%" and "%perez%".
        /// </summary>
        private void CargaAlumnos(string IDENTIFICADOR, string NOMBRE) {
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();
            string q = "";
            string f = "";
            // Sorting goes back to None so items keep the query's ORDER BY order. The next column
            // click then sorts ascending.
            lvw_list.Items.Clear();
            lvw_list.Sorting = SortOrder.None;
            ListViewItem lv;
            // Empty tokens from doubled or trailing spaces are dropped, so they add no test.
            string[] buffer = NOMBRE.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Identifiers are split on single spaces and combined with OR, so "12 34" matches a
            // student with either identificador.
            string[] bufferID = IDENTIFICADOR.Trim().Split(' ');
           
            cn.Open(GlobalParams.ConnStr,null,null,0);

            // One searchable text per student: the four name parts are lower-cased with NULLs
            // turned into empty strings, joined by spaces, and passed through unaccent_string.
            // Each search token is lower-cased and passed through unaccent_string too, so both
            // sides of LIKE are treated the same way.
            f = " unaccent_string(lower(COALESCE(alu_nombre_1, '')) || ' ' || lower(COALESCE(alu_nombre_2, '')) || ' ' || ";
            f = f + "lower(COALESCE(alu_apellido_1, '')) || ' ' || lower(COALESCE(alu_apellido_2, '')) ) ";

            q = "Select distinct(a.alu_id) as ID,alu_identificador,alu_nombre_1, alu_nombre_2, alu_apellido_1, alu_apellido_2,alu_natalicio,alu_sexo ";
            q = q + "from alu_alumno a where 1=1 ";

            // Name tokens are the only input bound as parameters. Each "?" is paired with the
            // parameter appended in the same loop pass, so the placeholder order and the append
            // order must stay aligned.
            if (NOMBRE.Trim().Length > 0) {
                q = q + " and (";
                for (int i = 0; i < buffer.Length; i++) {
                    q = q + f + "like unaccent_string(?) or ";
                    AddTextParam(cmd, "%" + buffer[i].ToLower() + "%");
                }
                q = q + " 1 = 2 ) ";
            }

            // Identifier tokens are lower-cased, run through GlobalParams.prepare_text_to_bd, and
            // written into the SQL text instead of being bound.
            if (IDENTIFICADOR.Trim().Length > 0) {
                q = q + " and (";
                for (int i = 0; i < bufferID.Length; i++) {
                    q = q +" alu_identificador = " + GlobalParams.prepare_text_to_bd(bufferID[i].ToLower()) + " or ";
                }
                q = q + " 1 = 2 ) ";
            }

            // Results are ordered by first surname, second surname, first name, then second name.
            q = q + "order by alu_apellido_1,alu_apellido_2,alu_nombre_1,alu_nombre_2 ASC; ";
            cmd.ActiveConnection = cn;
            cmd.CommandText = q;
            // The recordset is opened over cmd rather than over a SQL string so that the appended
            // name parameters are applied.
            rs.Open(cmd, Type.Missing, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF) {
                string nombre = "";
                string apellido = "";
                string sn = "";
                string sa = "";
                // These are the defaults kept when a column is NULL or empty (ActualSize 0):
                // identificador 0, the current time for natalicio, and empty strings for the text
                // fields.
                Int64 identificador = 0;
                DateTime natalicio = DateTime.Now;
                string sexo = "";
                Alumno al = new Alumno() ;

                if (rs.Fields["alu_apellido_1"].ActualSize > 0) { apellido = rs.Fields["alu_apellido_1"].Value.ToString(); }
                if (rs.Fields["alu_apellido_2"].ActualSize > 0) { sa = rs.Fields["alu_apellido_2"].Value.ToString(); }
                if (rs.Fields["alu_nombre_1"].ActualSize > 0) { nombre = rs.Fields["alu_nombre_1"].Value.ToString(); }
                if (rs.Fields["alu_nombre_2"].ActualSize > 0) { sn = rs.Fields["alu_nombre_2"].Value.ToString(); }
                if (rs.Fields["alu_identificador"].ActualSize > 0) { identificador = Convert.ToInt64(rs.Fields["alu_identificador"].Value); }
                if (rs.Fields["alu_natalicio"].ActualSize > 0) { natalicio = Convert.ToDateTime(rs.Fields["alu_natalicio"].Value); }
                if (rs.Fields["alu_sexo"].ActualSize > 0) { sexo = rs.Fields["alu_sexo"].Value.ToString(); }

                // The key is read without a size check because every returned row has an alu_id.
                al.ID               = Convert.ToInt64(rs.Fields["ID"].Value) ;
                al.PrimerApellido   = apellido;
                al.SegundoApellido  = sa ;
                al.PrimerNombre     = nombre;
                al.SegundoNombre    = sn;
                al.Identificador    = identificador;
                al.Natalicio        = natalicio;
                al.Sexo             = sexo;

                // The item text is the identificador and the sub-item is the full name. Tag keeps
                // the Alumno that edit and delete read back.
                lv = new ListViewItem(al.Identificador.ToString());
                lv.Tag = al;
                lv.SubItems.Add(al.NombreCompleto);
                lvw_list.Items.Add(lv);
            
                rs.MoveNext();
            }
            rs.Close();
            cn.Close();

            
            }

        /// <summary>
        /// Appends an input parameter of type adVarWChar named "p" plus the current parameter
        /// count, so names run p0, p1 and so on in append order. A null value is sent as DBNull.
        /// The size is the string's length, but at least 1: "%ana%" gets 5, while "" and null get
        /// 1.
        /// </summary>
        private static void AddTextParam(ADODB.Command cmd, string value) {
            object v = value == null ? (object)DBNull.Value : value;
            int size = Math.Max(1, value == null ? 0 : value.Length);
            cmd.Parameters.Append(cmd.CreateParameter("p" + cmd.Parameters.Count.ToString(), ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, size, v));
        }

        /// <summary>
        /// The caller owns the connection and its transaction: this method neither begins, commits
        /// nor closes it. A row counts as existing when either its alu_id or its alu_identificador
        /// matches. When several rows match, the row whose alu_id matches is updated.
        /// </summary>
        private void SaveAddMod(ref ADODB.Connection cn, ref Alumno al) {
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();
            object srows = Type.Missing;
            string q = "";
            long exists = 0;
            exists = 0;
            // The lookup matches on either key. The CASE ordering puts the row whose alu_id
            // matches first, and only the first row is read. New students arrive with ID -1, so
            // only the identificador can match. For example, identificador 555 already stored
            // under alu_id 42 gives exists = 42, and the save becomes an update of row 42.
            q = "Select alu_id as ID from alu_alumno where alu_id = " + al.ID.ToString() + " ";
            q = q + "or alu_identificador = " + al.Identificador.ToString() + " ";
            q = q + "order by case when alu_id = " + al.ID.ToString() + " then 0 else 1 end ";
            rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
             // A static cursor gives a RecordCount. A value of 0 leaves exists at 0, which takes
             // the insert path below.
             if (rs.RecordCount > 0) {
                exists = Convert.ToInt64(rs.Fields["ID"].Value);
            }
            rs.Close();

            if (exists > 0) {
                // The five text columns are bound in the same order as their placeholders.
                // Natalicio is written inline as year-month-day without zero padding, and
                // identificador is written inline as a number.
                q = "update alu_alumno set ";
                q = q + "alu_nombre_1 = ?, ";
                q = q + "alu_nombre_2 = ?, ";
                q = q + "alu_apellido_1 = ?, ";
                q = q + "alu_apellido_2 = ?, ";
                q = q + "alu_sexo = ?, ";
                AddTextParam(cmd, al.PrimerNombre);
                AddTextParam(cmd, al.SegundoNombre);
                AddTextParam(cmd, al.PrimerApellido);
                AddTextParam(cmd, al.SegundoApellido);
                AddTextParam(cmd, al.Sexo);
                q = q + "alu_natalicio = '" + al.Natalicio.Year.ToString() + "-" + al.Natalicio.Month.ToString() + "-" + al.Natalicio.Day.ToString() + "', ";
                q = q + "alu_identificador = " + al.Identificador.ToString() + " ";
                // The update targets the row that was found, not al.ID. On this path al.ID is not
                // changed, so an imported row that matched by identificador keeps -1.
                q = q + "where alu_id = " + exists.ToString() + "; ";
                cmd.ActiveConnection=cn;   
                cmd.CommandText=q;	
                // Execute returns the affected record count through srows. The same variable is
                // passed as the parameters argument, and the options value is 0.
                cmd.Execute(out srows,ref srows, 0);
                return;
            }

            // alu_id is not in the column list, so the database supplies the new key.
            q = "Insert into alu_alumno ( " +
                "alu_nombre_1," +
                "alu_nombre_2," +
                "alu_apellido_1," +
                "alu_apellido_2," +
                "alu_sexo," +
                "alu_natalicio," +
                "alu_identificador" +
                ") values (" ;
            q = q + "?, ";
            q = q + "?, ";
            q = q + "?, ";
            q = q + "?, ";
            q = q + "?, ";
            AddTextParam(cmd, al.PrimerNombre);
            AddTextParam(cmd, al.SegundoNombre);
            AddTextParam(cmd, al.PrimerApellido);
            AddTextParam(cmd, al.SegundoApellido);
            AddTextParam(cmd, al.Sexo);
            q = q + "'" + al.Natalicio.Year.ToString() + "-" + al.Natalicio.Month.ToString() + "-" + al.Natalicio.Day.ToString() + "', ";
            q = q + al.Identificador.ToString() + " ";
            q = q + ");";
            cmd.ActiveConnection = cn;   
            cmd.CommandText = q;	
            cmd.Execute(out srows,ref srows, 0);

            #region Read ID
            // The new key is read as the highest alu_id with this identificador while the caller's
            // transaction is still open. It is written back into al so that later edits and deletes
            // of this row target it.
            exists = 0;
            q = "Select max(alu_id) as ID from alu_alumno where alu_identificador = " + al.Identificador.ToString() + ";";
            rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0) {
                exists = Convert.ToInt64(rs.Fields["ID"].Value);
            }
            rs.Close();
            al.ID = exists;
            #endregion
        }

        /// <summary>
        /// Deletes one row by alu_id in its own transaction, which is committed at once. It does
        /// not check for rows in other tables that refer to this key; bt_del_Click calls
        /// EsEliminable for that first.
        /// </summary>
        private void SDelete(Int64 ID) {
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();
            ADODB.Connection cn = new ADODB.Connection();
            object srows = Type.Missing;
            string q = "";

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();

            q = "delete from alu_alumno ";
            q = q + "where alu_id = " + ID.ToString() + "; ";
            cmd.ActiveConnection = cn;
            cmd.CommandText = q;
            cmd.Execute(out srows, ref srows, 0);

            cn.CommitTrans();
            cn.Close();
        }

        #endregion

        #region Controls

        /// <summary>
        /// Collects a new student from the popup and rejects an identificador that is already
        /// stored. It then replaces the list with that one student, puts its identificador in the
        /// search box so a later search finds it, and saves it in a transaction of its own.
        /// </summary>
        private void bt_add_Click(object sender, EventArgs e) {
            ListViewItem lv1;
            CboxID cb;
            int index = 0;
            MT_AlumnosPop win = new MT_AlumnosPop();
            win.Owner = this;
            win.LoadBase();
            if (win.ShowDialog () == DialogResult.OK)  {
                Alumno al = new Alumno();
                // -1 matches no alu_id, so SaveAddMod can only find an existing row by
                // identificador. ExisteID has already ruled that out here.
                al.ID = -1;
                al.Natalicio = win.dt_natalicio.Value;
                al.PrimerApellido = win.tx_a1.Text;
                al.SegundoApellido = win.tx_a2.Text;
                al.PrimerNombre = win.tx_n1.Text;
                al.SegundoNombre = win.tx_n2.Text;
                cb = (CboxID)win.cb_sexo.SelectedItem;
                // The combo item's value is mapped to the stored sex code through
                // GlobalParams.Sexo2ID.
                al.Sexo = GlobalParams.Sexo2ID(Convert.ToInt32(cb.Value));
                al.Identificador = Convert.ToInt64(win.nud_identificador.Value);

                // On a duplicate identificador, only the warning is shown: the list and the
                // database are left untouched.
                if (ExisteID(al.Identificador)) {
                    ClickOKMsg m = new ClickOKMsg();
                    m.Owner = this;
                    m.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    m.lb_main.Text = GEN_Locale.MT_ALUMNOS_WAR_IDREPETIDO;
                    m.ShowDialog();
                    return;
                }

                lvw_list.Items.Clear();
                lv1 = new ListViewItem();
                lv1.Text = al.Identificador.ToString();
                lv1.Tag = al;
                lv1.SubItems.Add(al.NombreCompleto);
                tx_id.Text = lv1.Text;
                tx_nombre.Text = "";
                lvw_list.Items.Insert(index, lv1);
                lv1.Selected = true;
                ADODB.Connection cn = new ADODB.Connection();
                cn.Open(GlobalParams.ConnStr, null, null, 0);
                cn.BeginTrans();
                // SaveAddMod writes the new alu_id into al. Setting Tag again keeps the item
                // pointing at that same object, so later edits and deletes use the new key.
                SaveAddMod(ref cn, ref al);
                lv1.Tag = al;
                cn.CommitTrans();
                cn.Close();
            }
        }

        /// <summary>
        /// Edits the selected student in place. The popup is filled from the Alumno in Tag, and on
        /// OK the same object, the item texts and the database row are all updated.
        /// </summary>
        private void bt_mod_Click(object sender, EventArgs e) {
            if (lvw_list.SelectedItems.Count <= 0) { return; }
            ListViewItem lv1 = lvw_list.SelectedItems[0];
            CboxID cb;
            MT_AlumnosPop win = new MT_AlumnosPop();
            win.Owner = this;
            win.LoadBase();

            Alumno al = lv1.Tag as Alumno;
            win.nud_identificador.Value = (decimal)al.Identificador;
            win.tx_a1.Text = al.PrimerApellido;
            win.tx_a2.Text = al.SegundoApellido;
            win.tx_n1.Text = al.PrimerNombre;
            win.tx_n2.Text = al.SegundoNombre;
            win.dt_natalicio.Value = al.Natalicio;

            // Selects the combo entry whose mapped code equals the stored sex. If several entries
            // match, the last one wins. If none match, the selection LoadBase made is kept.
            for (int i = 0; i < win.cb_sexo.Items.Count; i++) {
                CboxID sexo = win.cb_sexo.Items[i] as CboxID;
                if (GlobalParams.Sexo2ID(Convert.ToInt32(sexo.Value)) == al.Sexo) {
                    win.cb_sexo.SelectedIndex = i;
                }
            }

            if (win.ShowDialog() == DialogResult.OK) {
                al.Natalicio = win.dt_natalicio.Value;
                al.PrimerApellido = win.tx_a1.Text;
                al.SegundoApellido = win.tx_a2.Text;
                al.PrimerNombre = win.tx_n1.Text;
                al.SegundoNombre = win.tx_n2.Text;
                al.Identificador = Convert.ToInt64(win.nud_identificador.Value);
                cb = (CboxID)win.cb_sexo.SelectedItem;
                al.Sexo = GlobalParams.Sexo2ID(Convert.ToInt32(cb.Value));

                lv1.Text = al.Identificador.ToString();
                lv1.Tag = al;
                lv1.SubItems[1].Text = al.NombreCompleto;
                lv1.Selected = true;
                ADODB.Connection cn = new ADODB.Connection();
                cn.Open(GlobalParams.ConnStr, null, null, 0);
                cn.BeginTrans();
                // al.ID holds this row's key, and SaveAddMod sorts the alu_id match first. A
                // changed identificador is therefore written to this row even if another row
                // already uses it.
                SaveAddMod(ref cn, ref al);
                lv1.Tag = al;
                cn.CommitTrans();
                cn.Close();
            }
        }

        /// <summary>
        /// Flips the sort direction based on the list's current Sorting: Ascending becomes
        /// Descending, and None or Descending becomes Ascending. Column 0 compares as numbers and
        /// column 1 as strings. Assigning ListViewItemSorter sorts the items straight away.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e) {
            ListViewColumnSort m1 = new ListViewColumnSort(e.Column);
            if (lvw_list.Sorting == SortOrder.Ascending) {
                m1.Sorting = SortOrder.Descending;
            }
            else {
                m1.Sorting = SortOrder.Ascending;
            }
            lvw_list.Sorting = m1.Sorting;

            switch (e.Column) {
                case 0:
                    m1.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;
                case 1:
                    m1.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }

            lvw_list.ListViewItemSorter = m1;
        }

        /// <summary>
        /// MultiSelect is off, so this acts on at most one item. The item is deleted only if
        /// EsEliminable finds no rows referring to it; otherwise a warning is shown.
        /// </summary>
        private void bt_del_Click(object sender, EventArgs e) {
            int index = 0;
            foreach (ListViewItem lv in lvw_list.SelectedItems)  {
                Alumno al = lv.Tag as Alumno;
                if (EsEliminable(al.ID))  {
                    // The selection moves to the previous item. Deleting index 3 selects index 2.
                    // Deleting index 0 gives -1, so the new first item is selected instead.
                    index = lv.Index - 1;
                    lvw_list.Items.Remove(lv);
                    if (lvw_list.Items.Count > 0) {
                        if (index >= 0) {
                            lvw_list.Items[index].Selected = true;
                        } else {
                            lvw_list.Items[0].Selected = true;
                        }
                    }
                    // The database row is deleted after the item has left the list.
                    SDelete(al.ID);
                } else {
                    ClickOKMsg m = new ClickOKMsg();
                    m.Owner = this;
                    m.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    m.lb_main.Text = GEN_Locale.MT_ALUMNOS_DELWARNING;
                    m.ShowDialog();
                 }
            }
        }

        #endregion

        #region Control Data

        /// <summary>
        /// Returns true when at least one stored row has this identificador. The count runs inside
        /// a short transaction on a connection of its own.
        /// </summary>
        private bool ExisteID(Int64 ID) {
            bool exists = false;
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Connection cn = new ADODB.Connection();
            string q = "";

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();

            q = "Select count(alu_id) as C from alu_alumno where alu_identificador = " + ID.ToString() + ";";
            rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1); 
            if (rs.RecordCount > 0 && Convert.ToInt32(rs.Fields["C"].Value) > 0)  {
                exists = true;
            }
            rs.Close();

            cn.CommitTrans();
            cn.Close();

            return exists;
        }

        /// <summary>
        /// Returns false if any of three tables refers to this alu_id. All three counts are run
        /// even after the first one has found a reference.
        /// </summary>
        private bool EsEliminable(Int64 ID) {
            bool Eliminable = true;
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Connection cn = new ADODB.Connection();
            string q = "";

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();

            q = "Select count(alu_id) as C from fm_forma_alu_alumno where alu_id = " + ID.ToString() + ";";
            rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1); 
            if (rs.RecordCount > 0 && Convert.ToInt32(rs.Fields["C"].Value) > 0)  {
                Eliminable = false;
            }
            rs.Close();

            #region mp_Marca_Profe
            q = "Select count(alu_id) as C from mp_marca_profe where alu_id = " + ID.ToString() + ";";
            rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0 && Convert.ToInt32(rs.Fields["C"].Value) > 0)  {
                Eliminable = false;
            }
            rs.Close();
            #endregion

            #region ma_Marca_alumno
            q = "Select count(alu_id) as C from ma_marca_alumno where alu_id = " + ID.ToString() + ";";
            rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0 && Convert.ToInt32(rs.Fields["C"].Value) > 0)  {
                Eliminable = false;
            }
            rs.Close();
            #endregion

            cn.CommitTrans();
            cn.Close();

            return Eliminable;
        }

        #endregion

        /// <summary>
        /// The identificador box is used only when its text parses as an Int64. Otherwise it
        /// becomes "" and only the name filter applies: "12a", an empty box, or "12 34" with its
        /// inner space all parse as nothing.
        /// </summary>
        private void bt_search_Click(object sender, EventArgs e) {
            string ID = "";

            try {
                Convert.ToInt64(tx_id.Text) ;
                ID = tx_id.Text ;
            } catch {
                ID = "";
            }
            CargaAlumnos(ID , tx_nombre.Text) ;
        }

        #region Import


        /// <summary>
        /// Male and Female are the labels chosen in the import dialog for the sex column. PathLog
        /// is the log file the worker wrote last.
        /// </summary>
        string Male = "";
        string Female = "";
        string PathLog = "";

        /// <summary>
        /// Picks a file through a hidden owner form that the skin leaves out, previews it in the
        /// import dialog, and then starts the import. The import begins with the progress bar at 0,
        /// the worker thread started, and the polling timer running. Cancelling either dialog
        /// returns before any state changes.
        /// </summary>
        private void bt_importar_Click(object sender, EventArgs e) {
            Form ow = new Form();
            string csvfile = "";
            ow.Visible = false;
            SkinCrafter skin = new SkinCrafter();
            skin.ExcludeWnd(ow.Handle.ToInt32(), true);
            
            OpenFileDialog carga = new OpenFileDialog();
            // The filter has three entries: the first is .csv and .txt together, followed by .csv
            // alone and .txt alone.
            carga.Filter = GEN_Locale.MT_ALUMNOS_IMPORTAR_ALL_FILTER + "|*.csv;*.txt|" + GEN_Locale.CSV_FILTER + "|*.csv|" + GEN_Locale.TXT_FILTER + "|*.txt";
            carga.FilterIndex = 1;
            carga.RestoreDirectory = true;

            ow.BringToFront();
            if (carga.ShowDialog(ow) == DialogResult.OK) {
                csvfile = carga.FileName;
            }
            BringToFront();
            if (csvfile.Length <= 0) { return; }

            MT_AlumnosImport Ao = new MT_AlumnosImport();
            Ao.Owner = this;
            Ao.Path = csvfile;
            Ao.LoadCSV();
            if (Ao.ShowDialog() != DialogResult.OK) { return; }

            Male      = Ao.Male;
            Female    = Ao.Female;
            // The worker reads the dialog's list directly, so lvcsv must be set before the thread
            // starts.
            lvcsv = Ao.lvw_list ;
            


            // The wait cursor is restored by the worker after a successful import, and by
            // OnTimerTick in every case.
            Cursor = Cursors.WaitCursor;
            MT_FormManager.GetInstance().mt_progressbar.pb_bar.Value=0;
            MT_FormManager.GetInstance().mt_progressbar.Show(this);
            
            ac = new Thread(Importar);
            // The progress form is handed the worker thread it is reporting on.
            MT_FormManager.GetInstance().mt_progressbar.current = ac;

            ac.Start();
            tm = new System.Windows.Forms.Timer();
            tm.Interval = 200;
            tm.Tick += new EventHandler(OnTimerTick);
            tm.Enabled = true;

        }

        /// <summary>
        /// Runs on the worker thread. It maps the CSV columns to fields, turns each row into an
        /// Alumno, and saves it through SaveAddMod inside one transaction that covers the whole
        /// file. It also builds a text log and leaves counters for OnTimerTick. Every UI change
        /// goes through Invoke to the forms held by MT_FormManager.
        /// </summary>
        private void Importar() {
            // Slots 1 to 7 hold the list column index for each field number stored in a column's
            // Tag. The fields are 1 identificador, 2 first name, 3 second name, 4 first surname, 5
            // second surname, 6 sex and 7 natalicio. Slot 0 is unused.
            Int32[] indexcol = new Int32[8];
            // The line ending written to the log is CR followed by LF.
            string newline = ((char)(13)).ToString() + ((char)(10)).ToString() ;
            bool GetID = false;
            bool Errors = false;
            string LogID = "";
            string LogErrNombre1 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W2;
            string LogErrNombre2 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W3;
            string LogApellido1 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W4;
            string LogApellido2 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W5;
            string LogSexo = GEN_Locale.MT_ALUMNOS_IMPORTAR_W6;
            string LogNatalicio = GEN_Locale.MT_ALUMNOS_IMPORTAR_W7;
            Alumno al ;
            ListViewItem lv;
            string LogFile = "";
            long NumT = 0;
            long NumE = 0;
            long NumW = 0;
            double acum = 0;
            double step = 0;
            

            #region Define Columns
            if (this == null) {
                return;
            }

            MT_FormManager.GetInstance().mt_alumnos.lvw_list.Invoke(new MethodInvoker(delegate {
                MT_FormManager.GetInstance().mt_alumnos.Cancel = true;
            }));

            NumT = lvcsv.Items.Count;
            // The progress step per row is 100 / NumT: with 400 rows it is 0.25, and the bar
            // reaches 100 after the last row. With 0 rows the loop never runs, so the step is
            // never used.
            step = ((double)100) / NumT;
            acum = 0;
            MT_FormManager.GetInstance().mt_progressbar.Invoke(new MethodInvoker(delegate { MT_FormManager.GetInstance().mt_progressbar.pb_bar.Value = 0; }));

            ADODB.Connection cn = new ADODB.Connection();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            // Every row is saved on this one connection and transaction, which is committed only
            // after the last row.
            cn.BeginTrans();
            try {

            // Each field number ends up with the index of the column whose Tag equals it, or -1 if
            // no column carries it. A -1 index makes that field's SubItems lookup throw, and the
            // catch for that field handles it.
            for (int i = 1; i < indexcol.Length; i++) {
                foreach (ColumnHeader c1 in lvcsv.Columns) {
                    if ((Int32)c1.Tag == i) {
                        indexcol[i] = c1.Index;
                        break;
                    } else {
                        indexcol[i] = -1;
                    }
                }
            }
            #endregion

            #region Read Records
            // Each row starts with every warning message filled in. Each field that is read clears
            // its own message, so the messages left over form the row's warning list.
            foreach (ListViewItem l1 in lvcsv.Items) {
                GetID = false;
                Errors = false;
                LogID = "";
                LogErrNombre1 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W2;
                LogErrNombre2 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W3;
                LogApellido1 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W4;
                LogApellido2 = GEN_Locale.MT_ALUMNOS_IMPORTAR_W5;
                LogSexo = GEN_Locale.MT_ALUMNOS_IMPORTAR_W6;
                LogNatalicio = GEN_Locale.MT_ALUMNOS_IMPORTAR_W7;
               
                al = new Alumno();
                al.ID = -1;
                // A missing or non-numeric identificador marks the row to be skipped and counted
                // as an error.
                try {
                    al.Identificador = Convert.ToInt64(l1.SubItems[indexcol[1]].Text);
                } catch {
                    GetID = true;
                }

                try {
                    al.PrimerApellido = l1.SubItems[indexcol[4]].Text;
                } catch {     }
                if (al.PrimerApellido.Length >= 0) {
                    LogApellido1 = "";
                } else {
                    Errors = true;
                }

                try {
                    al.SegundoApellido = l1.SubItems[indexcol[5]].Text;
                } catch {     }
                if (al.SegundoApellido.Length >= 0) {
                    LogApellido2 = "";
                } else {
                    Errors = true;
                }

                try {
                    al.PrimerNombre = l1.SubItems[indexcol[2]].Text;
                } catch {     }
                if (al.PrimerNombre.Length >= 0) {
                    LogErrNombre1 = "";
                } else {
                    Errors = true;
                }

                try {
                    al.SegundoNombre = l1.SubItems[indexcol[3]].Text;
                } catch {     }
                if (al.SegundoNombre.Length >= 0) {
                    LogErrNombre2 = "";
                } else {
                    Errors = true;
                }

                // Sex is matched against the chosen labels after trimming and upper-casing. A
                // value matching neither label leaves al.Sexo unchanged.
                try {
                    if (l1.SubItems[indexcol[6]].Text.Trim().ToUpper() == Male.Trim().ToUpper()) {
                        al.Sexo = "M";
                    } else if (l1.SubItems[indexcol[6]].Text.Trim().ToUpper() == Female.Trim().ToUpper()) {
                        al.Sexo = "F";
                    }
                } catch {     }

                if (al.Sexo.Trim().Length >= 0) {
                    LogSexo = "";
                } else {
                    Errors = true;
                }

                // A natalicio that cannot be converted leaves its message in place and sets
                // Errors. The row is still saved, with a warning.
                try {
                    al.Natalicio = Convert.ToDateTime(l1.SubItems[indexcol[7]].Text.ToString());
                    LogNatalicio = "";
                } catch {
                    Errors = true;
                }


                // Invoke blocks until the UI thread has run the delegate, so the captured al is
                // always the current row. The list is replaced by this one student before the row
                // is saved.
                if (GetID == false) {

                    MT_FormManager.GetInstance().mt_alumnos.lvw_list.Invoke(new MethodInvoker(delegate{
                        MT_FormManager.GetInstance().mt_alumnos.lvw_list.Items.Clear();
                        lv = MT_FormManager.GetInstance().mt_alumnos.lvw_list.Items.Add(al.Identificador.ToString());
                        lv.Tag = al;
                        lv.SubItems.Add(al.NombreCompleto);
                        lv.Selected = true;
                        MT_FormManager.GetInstance().mt_alumnos.tx_nombre.Text ="";
                        MT_FormManager.GetInstance().mt_alumnos.tx_id.Text = al.Identificador.ToString();
                    }));

                    SaveAddMod(ref cn, ref al);

                } else {
                    // An error line names the row by l1.Tag's text and adds the localized reason
                    // for a missing identificador.
                    NumE++;
                    LogFile = LogFile + GEN_Locale.MT_ALUMNOS_IMPORTAR_ERROR + " " + GEN_Locale.MT_ALUMNOS_IMPORTAR_LINE + " ";
                    LogFile = LogFile + l1.Tag.ToString() + ": " + GEN_Locale.MT_ALUMNOS_IMPORTAR_E1;
                    LogFile = LogFile + newline; 
                }

                // Warnings are logged only for rows that were saved. The leftover messages are
                // joined with "; " after the localized warning and line labels. For example, a row
                // where only natalicio failed produces one entry holding that single message.
                if (Errors && GetID == false) {
                    NumW++;
                    LogID = "";
                    if (LogID.Trim().Length > 0) { LogID = LogID + " " + LogID;     }
                    if (LogErrNombre1.Trim().Length > 0) {
                        if (LogID.Trim().Length > 0) { LogID = LogID + ";";  }
                        LogID = LogID + " " + LogErrNombre1;
                    }
                    if (LogErrNombre2.Trim().Length > 0) {
                        if (LogID.Trim().Length > 0) { LogID = LogID + ";";  }
                        LogID = LogID + " " + LogErrNombre2;
                    }
                    if (LogApellido1.Trim().Length > 0) {
                        if (LogID.Trim().Length > 0) { LogID = LogID + ";"; }
                        LogID = LogID + " " + LogApellido1;
                    }
                    if (LogApellido2.Trim().Length > 0) {
                         if (LogID.Trim().Length > 0) { LogID = LogID + ";"; }
                        LogID = LogID + " " + LogApellido2;
                    }
                    if (LogSexo.Trim().Length > 0) {
                         if (LogID.Trim().Length > 0) { LogID = LogID + ";"; }
                        LogID = LogID + " " + LogSexo;
                    }
                    if (LogNatalicio.Trim().Length > 0) {
                         if (LogID.Trim().Length > 0) { LogID = LogID + ";"; }
                        LogID = LogID + " " + LogNatalicio;
                    }
                    LogFile = LogFile + GEN_Locale.MT_ALUMNOS_IMPORTAR_WARNING + " " + GEN_Locale.MT_ALUMNOS_IMPORTAR_LINE + " ";
                    LogFile = LogFile + l1.Tag.ToString() + ":";
                    LogFile = LogFile + LogID ;
                    LogFile = LogFile + newline; 
                }

                // The bar value truncates acum to an int, so it moves in whole percents.
                acum = acum + step;
                MT_FormManager.GetInstance().mt_progressbar.pb_bar.Invoke(new MethodInvoker(
                    delegate{
                        MT_FormManager.GetInstance().mt_progressbar.pb_bar.Value = (int)acum;
                    }));
            }
            #endregion
            cn.CommitTrans();
            } catch {
                // A failed save undoes the whole import. Cancel stays true, so no summary is shown.
                try { cn.RollbackTrans(); cn.Close(); } catch { }
                MT_FormManager.GetInstance().mt_progressbar.pb_bar.Invoke(new MethodInvoker(delegate {
                    MT_FormManager.GetInstance().mt_progressbar.Hide() ;
                }));
                return;
            }
            cn.Close();

            
            #region Format Log
            // Clears the import state after a successful commit, so the next import starts fresh.
            Male      = "";
            Female    = "";
            lvcsv = null;
            MT_FormManager.GetInstance().mt_progressbar.pb_bar.Invoke(new MethodInvoker(delegate {
                MT_FormManager.GetInstance().mt_progressbar.Hide() ;
            }));

            MT_FormManager.GetInstance().mt_alumnos.lvw_list.Invoke(new MethodInvoker(
                    delegate { 
                        // The log goes in the application folder, named with the time of day
                        // (12-hour hours, minutes, seconds and fractions) and no date.
                        MT_FormManager.GetInstance().mt_alumnos.PathLog = GlobalParams.AppPath + "\\Log_" + DateTime.Now.ToString("hhmmssffff") + ".txt";
                        // The header gives the total, the successes (NumT - NumE; warned rows
                        // count as successes), the errors and the warnings, followed by a blank
                        // line and the per-row entries.
                        LogFile = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_TOTAL + ": " + NumT.ToString() + newline +
                        GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_SUCCESS + ": " + (NumT - NumE).ToString() + newline +
                        GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_ERR + ": " + NumE.ToString() + newline +
                        GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_WARNING + ": " + NumW.ToString() + newline + newline + LogFile;
                    // The file is written with the Windows-1252 code page.
                    System.IO.File.WriteAllText(MT_FormManager.GetInstance().mt_alumnos.PathLog, LogFile, Encoding.GetEncoding(1252));

                    // The counters and the cleared Cancel flag are what OnTimerTick uses to build
                    // and show the summary.
                    MT_FormManager.GetInstance().mt_alumnos.Record_tot = NumT;
                    MT_FormManager.GetInstance().mt_alumnos.Record_err = NumE;
                    MT_FormManager.GetInstance().mt_alumnos.Record_war = NumW;
                    MT_FormManager.GetInstance().mt_alumnos.Cursor = Cursors.Default;
                    MT_FormManager.GetInstance().mt_alumnos.Cancel = false;

            }));

            
            #endregion

        }

        /// <summary>
        /// Runs every 200 ms on the UI thread. Once the worker has stopped, it disables the timer,
        /// clears ac and restores the cursor. It shows the summary dialog with the stored counters
        /// and log path only when Cancel is false.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e) {
            if (ac.ThreadState ==ThreadState.Stopped) {
                tm.Enabled = false;
                ac = null;
                BringToFront();
                this.Cursor = Cursors.Default;
                if (Cancel) {
                    BringToFront();
                    return;
                }
                MT_AlumnosImport_Log m = new MT_AlumnosImport_Log();
                m.Owner = this;
                m.tx_tot.Text = this.Record_tot.ToString();
                m.tx_inserted.Text = (this.Record_tot - this.Record_err).ToString();
                m.tx_fail.Text = this.Record_err.ToString();
                m.tx_warnings.Text = this.Record_war.ToString();
                m.Path = this.PathLog;
                m.ShowDialog();
                BringToFront();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container, if there is one, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls, wires the button, column-click and Load handlers, and
        /// sets the list to details view with full-row, single selection.
        /// </summary>
        private void InitializeComponent() {
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.bt_mod = new System.Windows.Forms.Button();
            this.bt_del = new System.Windows.Forms.Button();
            this.tx_nombre = new System.Windows.Forms.TextBox();
            this.lb_nombre = new System.Windows.Forms.Label();
            this.lb_id = new System.Windows.Forms.Label();
            this.tx_id = new System.Windows.Forms.TextBox();
            this.bt_search = new System.Windows.Forms.Button();
            this.lb_importar = new System.Windows.Forms.Label();
            this.bt_importar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(505, 118);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 5;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(37, 117);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 337);
            this.lvw_list.TabIndex = 4;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(505, 183);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 6;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(505, 249);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 7;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // tx_nombre
            // 
            this.tx_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_nombre.Location = new System.Drawing.Point(203, 59);
            this.tx_nombre.Name = "tx_nombre";
            this.tx_nombre.Size = new System.Drawing.Size(281, 24);
            this.tx_nombre.TabIndex = 2;
            // 
            // lb_nombre
            // 
            this.lb_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_nombre.Location = new System.Drawing.Point(203, 33);
            this.lb_nombre.Name = "lb_nombre";
            this.lb_nombre.Size = new System.Drawing.Size(280, 23);
            this.lb_nombre.TabIndex = 29;
            this.lb_nombre.Text = "label1";
            // 
            // lb_id
            // 
            this.lb_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_id.Location = new System.Drawing.Point(34, 33);
            this.lb_id.Name = "lb_id";
            this.lb_id.Size = new System.Drawing.Size(140, 23);
            this.lb_id.TabIndex = 28;
            this.lb_id.Text = "label1";
            // 
            // tx_id
            // 
            this.tx_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_id.Location = new System.Drawing.Point(34, 59);
            this.tx_id.Name = "tx_id";
            this.tx_id.Size = new System.Drawing.Size(140, 24);
            this.tx_id.TabIndex = 1;
            // 
            // bt_search
            // 
            this.bt_search.Image = global::bratelin.Properties.Resources.lupa;
            this.bt_search.Location = new System.Drawing.Point(499, 42);
            this.bt_search.Name = "bt_search";
            this.bt_search.Size = new System.Drawing.Size(57, 59);
            this.bt_search.TabIndex = 3;
            this.bt_search.UseVisualStyleBackColor = true;
            this.bt_search.Click += new System.EventHandler(this.bt_search_Click);
            // 
            // lb_importar
            // 
            this.lb_importar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_importar.Location = new System.Drawing.Point(169, 491);
            this.lb_importar.Name = "lb_importar";
            this.lb_importar.Size = new System.Drawing.Size(314, 23);
            this.lb_importar.TabIndex = 32;
            this.lb_importar.Text = "label1";
            // 
            // bt_importar
            // 
            this.bt_importar.Location = new System.Drawing.Point(37, 475);
            this.bt_importar.Name = "bt_importar";
            this.bt_importar.Size = new System.Drawing.Size(115, 53);
            this.bt_importar.TabIndex = 8;
            this.bt_importar.Text = "button1";
            this.bt_importar.UseVisualStyleBackColor = true;
            this.bt_importar.Click += new System.EventHandler(this.bt_importar_Click);
            // 
            // MT_Alumnos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_importar);
            this.Controls.Add(this.lb_importar);
            this.Controls.Add(this.bt_search);
            this.Controls.Add(this.tx_nombre);
            this.Controls.Add(this.lb_nombre);
            this.Controls.Add(this.lb_id);
            this.Controls.Add(this.tx_id);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Alumnos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
