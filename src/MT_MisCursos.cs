/*
 * Shows the courses linked to the current user for the chosen sede and ciclo, and lets the user
 * add or remove those links. On load it fills both combo boxes from the database and then lists
 * the matching courses; changing either combo reloads the list. Adding opens a picker dialog
 * seeded with the current ciclo and sede IDs. After each added or removed course, GuardarTodo
 * rewrites the user's stored links for that sede and ciclo pair to match the list, inside one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bratelin
{
    public partial class MT_MisCursos : Form
    {
        /// <summary>
        /// Set to true whenever an add or delete changes the list.
        /// </summary>
        private bool Cambios;

        public MT_MisCursos()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sck = new DMSoft.SkinCrafter();
            // Skins are applied through each control's window handle, for the form background and
            // both buttons.
            sck.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);

            sck.SetCustomSkinWnd(bt_add.Handle.ToInt32(), "Agregar", false);
            sck.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);

            lb_ciclo.Text = GEN_Locale.MT_CURSOS_CICLO;
            lb_sede.Text = GEN_Locale.MT_CURSOS_SEDE;

            //Agregar Columnas en el listView
            lvw_list.Columns.Add(GEN_Locale.MT_CURSOS_NOMBRE, 150);
            // The code column takes the width left after the 150-pixel name column; for example, a
            // 447-pixel list leaves 297.
            lvw_list.Columns.Add(GEN_Locale.MT_CURSOS_COD, lvw_list.Width - 150);

            // Order matters. Selecting the first sede fires cb_sede_SelectedIndexChanged while
            // cb_ciclo is still empty, so CargaCursos returns early. Selecting the first ciclo
            // then loads the list, and the explicit CargaCursos call loads it once more.
            CargaSedes();
            CargaCiclos();
            CargaCursos();

            ToolTip tool = new ToolTip();
            tool.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            tool.InitialDelay = GlobalParams.TT_InitialDelay;
            tool.ReshowDelay = GlobalParams.TT_ReshowDelay;
            tool.ShowAlways = GlobalParams.TT_ShowAlways;
            tool.SetToolTip(bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_CURSOS_U);
            tool.SetToolTip(bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.MT_CURSOS_U);
        }

        public void CargaSedes()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rst = new ADODB.Recordset();
            String sql = "";

            // Each call opens its own connection and closes it at the end.
            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            cb_sede.Items.Clear();

            sql = "Select COL.col_id as ID, COL.col_nombre as NOMBRE ";
            sql += "from col_colegio COL ";
            rst.Open(sql, cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockPessimistic, -1);
            while (!rst.EOF)
            {
                string sNombreBuffer = "";


                // When the field reports no data, the entry keeps an empty name instead of reading
                // Value.
                if (rst.Fields["NOMBRE"].ActualSize > 0)
                {
                    sNombreBuffer = rst.Fields["NOMBRE"].Value.ToString();
                }

                // Each entry pairs the shown name with its numeric ID, which the other methods
                // read back through Value.
                cb_sede.Items.Add(new CboxID(sNombreBuffer, System.Convert.ToInt64(rst.Fields["ID"].Value)));
                rst.MoveNext();
            }
            rst.Close();

            // Selecting the first item raises SelectedIndexChanged, which reloads the course list.
            if (cb_sede.Items.Count > 0)
                cb_sede.SelectedIndex = 0;

            cnn.Close();
        }

        public void CargaCiclos()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rst = new ADODB.Recordset();
            String sql = "";

            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            cb_ciclo.Items.Clear();

            sql = "Select cl_id as ID, cl_nombre as NOMBRE ";
            sql += "from cl_ciclo order by cl_id ASC;";
            rst.Open(sql, cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockPessimistic, -1);
            while (!rst.EOF)
            {
                string sNombreBuffer = "";


                if (rst.Fields["NOMBRE"].ActualSize > 0)
                {
                    sNombreBuffer = rst.Fields["NOMBRE"].Value.ToString();
                }

                cb_ciclo.Items.Add(new CboxID(sNombreBuffer, System.Convert.ToInt64(rst.Fields["ID"].Value)));
                rst.MoveNext();
            }
            rst.Close();

            if (cb_ciclo.Items.Count > 0)
                cb_ciclo.SelectedIndex = 0;

            cnn.Close();
        }

        private void CargaCursos()
        {
            ADODB.Recordset rst = new ADODB.Recordset();
            ADODB.Connection cnn = new ADODB.Connection();
            String sql = "";
            ListViewItem lvi;
            CboxID cid;
            // Each ID stays -1 while its combo is empty.
            long cicloID = -1, sedeID = -1;

            if (cb_ciclo.Items.Count > 0)
            {
                cid = (CboxID)cb_ciclo.SelectedItem;
                cicloID = cid.Value;
            }

            if (cb_sede.Items.Count > 0)
            {
                cid = (CboxID)cb_sede.SelectedItem;
                sedeID = cid.Value;
            }

            // If either ID is not positive, the method returns before clearing, so the list keeps
            // its previous rows.
            if (cicloID <= 0 ||  sedeID <= 0)
                return;

            lvw_list.Items.Clear();
            // Resetting to None makes the next column click start with ascending order.
            lvw_list.Sorting = SortOrder.None;

            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            cnn.BeginTrans();

            sql = "Select CUR.* ";
            sql += "from cur_curso CUR join usu_usuario_cur_curso UC ";
            // The join keeps only courses linked to the current user in the link table.
            sql += "on UC.usu_id = " + GlobalParams.UserID.ToString() + " ";
            sql += "and  CUR.cur_id = UC.cur_id ";

            if (cicloID != -1)
                sql += " and cl_id = " + cicloID.ToString() + " ";

            if (sedeID != -1)
                sql += "and col_id = " + sedeID.ToString() + " ";

            sql += "order by cur_nombre ASC;";

            rst.Open(sql, cnn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockPessimistic, -1);

            while (!rst.EOF)
            {
                Curso curso;
                String sNombre = "";
                String sCodigo = "";
                String sDescripcion = "";
                // A course with no parent or level data gets 0 for that value.
                long lPadreID = 0;
                long lNivelID = 0;

                if (rst.Fields["cur_nombre"].ActualSize > 0)
                {
                    sNombre = rst.Fields["cur_nombre"].Value.ToString();

                }
                if (rst.Fields["cur_codigo"].ActualSize > 0)
                {
                    sCodigo = rst.Fields["cur_codigo"].Value.ToString();
                }
                if (rst.Fields["cur_descripcion"].ActualSize > 0)
                {
                    sDescripcion= rst.Fields["cur_descripcion"].Value.ToString();

                }
                if (rst.Fields["cur_padre"].ActualSize > 0)
                {
                    lPadreID = System.Convert.ToInt64(rst.Fields["cur_padre"].Value);
                }
                if (rst.Fields["niv_id"].ActualSize > 0)
                {
                    lNivelID = System.Convert.ToInt64(rst.Fields["niv_id"].Value);
                }
                curso = new Curso(System.Convert.ToInt64(rst.Fields["cur_id"].Value));
                // Ciclo and sede come from the combo selections, not from the row.
                curso.CicloID = cicloID;
                curso.SedeID = sedeID;
                curso.Descripcion = sDescripcion;
                curso.NivelID = lNivelID;
                curso.Nombre = sNombre;
                curso.Codigo = sCodigo;
                curso.PadreID = lPadreID;

                lvi = lvw_list.Items.Add(curso.Nombre);
                // The Curso kept in Tag is what GuardarTodo and the duplicate check in
                // bt_add_Click read the ID from.
                lvi.Tag = curso;
                lvi.SubItems.Add(curso.Codigo);
                rst.MoveNext();
            }
            rst.Close();

            cnn.CommitTrans();

            cnn.Close();
        }

        private void GuardarTodo()
        {
            ADODB.Recordset rst = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();
            ADODB.Connection cnn = new ADODB.Connection();
            object varRows = System.Type.Missing;
            String sql = "";
            Curso curso;
            long lSedeID = 0;
            long lCicloID = 0;
            CboxID cid;

            // Both combos must have a selected item, because the casts are not checked for empty
            // lists.
            cid = (CboxID)cb_sede.SelectedItem;
            lSedeID = cid.Value;

            cid = (CboxID)cb_ciclo.SelectedItem;
            lCicloID = cid.Value;

            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            cnn.BeginTrans();

            // Only the user's links to courses in the selected sede and ciclo are removed. Links
            // for other pairs stay untouched before the list is re-inserted.
            sql = "Delete from usu_usuario_cur_curso where usu_id = " + GlobalParams.UserID.ToString() + " ";
            sql += "and cur_id in (select cur_id from cur_curso where col_id = " + lSedeID.ToString() + " and cl_id = " + lCicloID.ToString() + " ";
            sql += ")";

            cmd.ActiveConnection = cnn;
            cmd.CommandText = sql;

            cmd.Execute(out varRows, ref varRows, 0);

            // One insert runs per list row. For example, three rows give one delete and three
            // inserts, all committed together.
            foreach (ListViewItem module_item in lvw_list.Items)
            {
                // Every row's Tag must hold a Curso, as set by CargaCursos and bt_add_Click.
                curso = module_item.Tag as Curso;

                sql = "Insert into usu_usuario_cur_curso ( ";
                sql += "usu_id,";
                sql += "cur_id";
                sql += ") values (";
                sql += GlobalParams.UserID.ToString() + ", ";
                sql += curso.ID + " ";
                sql += ");";

                cmd.ActiveConnection = cnn;
                cmd.CommandText = sql;

                cmd.Execute(out varRows, ref varRows, 0);

                curso = null;
            }

            cnn.CommitTrans();

            cnn.Close();
        }

        private void bt_add_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;
            CboxID cid;
            int index = 0;

            // The dialog receives the current ciclo and sede IDs only when the matching combo has
            // items.
            MT_MisCursosPop mfp = new MT_MisCursosPop();
            mfp.Owner = this;
            if (cb_ciclo.Items.Count > 0)
            {
                cid = (CboxID)cb_ciclo.SelectedItem;
                mfp.CicloID = cid.Value;
            }
            if (cb_sede.Items.Count > 0)
            {
                cid = (CboxID)cb_sede.SelectedItem;
                mfp.SedeID = cid.Value;
            }


            if (mfp.ShowDialog() == DialogResult.OK)
            {
                Cambios = true;

                Boolean bRegistrar = false;

                // In the dialog's list, Tag holds the course ID and the second subitem holds the
                // code.
                foreach (ListViewItem lvw_item in mfp.lvw_list.SelectedItems)
                {
                    Curso curso = new Curso(-1);
                    curso.Nombre = lvw_item.Text;
                    curso.Codigo = lvw_item.SubItems[1].Text;
                    curso.ID = System.Convert.ToInt64(lvw_item.Tag);

                    bRegistrar = false;

                    // The new course counts as a duplicate if any row already carries the same ID;
                    // duplicates are skipped.
                    foreach (ListViewItem module_item in lvw_list.Items)
                    {
                        if (((Curso)module_item.Tag).ID == curso.ID)
                        {
                            bRegistrar = true;
                        }
                    }

                    if (!bRegistrar)
                    {
                        //Se ponen los datos en el listview del form1. (No agegar módulos repetidos)
                        if (lvw_list.SelectedItems.Count > 0)
                            index = lvw_list.SelectedItems[0].Index + 1;
                        else
                            index = lvw_list.Items.Count;

                        lvi = new ListViewItem();
                        lvi.Text = curso.Nombre;
                        lvi.Tag = curso;
                        lvi.SubItems.Add(curso.Codigo);


                        lvw_list.Items.Insert(index, lvi);

                        // MultiSelect is off, so selecting the new row deselects the old one, and
                        // the next course from the same dialog lands right after it.
                        lvi.Selected = true;

                        // Saving runs after each inserted course, so adding N new courses rewrites
                        // the links N times.
                        GuardarTodo();
                    }
                }

            }
        }

        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort lvwColumnSorter = new ListViewColumnSort(e.Column);

            // Clicking toggles the order. A list that is currently ascending becomes descending; a
            // list that is descending or unsorted becomes ascending.
            if (lvw_list.Sorting == SortOrder.Ascending)
                lvwColumnSorter.Sorting = SortOrder.Descending;
            else
                lvwColumnSorter.Sorting = SortOrder.Ascending;

            lvw_list.Sorting = lvwColumnSorter.Sorting;

            // Both columns hold text, so each is compared as a string.
            switch (e.Column)
            {
                case 0:
                    lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }


            // Assigning the sorter makes the ListView re-sort its rows with it.
            lvw_list.ListViewItemSorter = lvwColumnSorter;
        }

        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            CboxID cid = (CboxID)cb_ciclo.SelectedItem;
            long ciclo = cid.Value;
            // Reloads the list for the newly selected ciclo.
            CargaCursos();
        }

     
        private void cb_sede_SelectedIndexChanged(object sender, EventArgs e)
        {
            CboxID cid = (CboxID)cb_sede.SelectedItem;
            long sede = cid.Value;
            // Reloads the list for the newly selected sede. During the first load, this runs
            // before any ciclo exists and CargaCursos returns without querying.
            CargaCursos();
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            Curso curso;
            int index;
           // MultiSelect is off, so at most one row is selected.
           foreach (ListViewItem module_item in lvw_list.SelectedItems)
            {
                curso = module_item.Tag as Curso;

                Cambios = true;

                // The index of the row above is taken before removal. Removing row 0 gives -1, so
                // the first remaining row is selected instead.
                index = (module_item.Index) - 1;

                lvw_list.Items.Remove(module_item);

                if (lvw_list.Items.Count > 0)
                {
                    if (index >= 0)
                        lvw_list.Items[index].Selected = true;
                    else
                        lvw_list.Items[0].Selected = true;
                }
                // Saving right after removal drops the deleted course's link from the stored set
                // for this sede and ciclo.
                GuardarTodo();
            }
        }

    }
}
