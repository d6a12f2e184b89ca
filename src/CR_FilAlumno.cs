/*
 * A wizard step where the user picks a cycle, then one of that cycle's courses linked to the
 * current user, and then searches that course's students by identifier and name words. On load the
 * form is skinned and localized. SetCiclo fills the cycle combo, and selecting a cycle runs
 * SetCurso through cb_ciclo_SelectedIndexChanged. Selecting a course, or typing in either text
 * box, runs cb_curso_SelectedIndexChanged, which calls GetValues to rebuild lvw_form. Next stores
 * the chosen course in CURID and CURNAME before handing control to CR_FormManager; Back and
 * closing also go through that manager.
 */
using System;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public partial class CR_FilAlumno : Form
    {
        /// <summary>
        /// Stays 0 until bt_next_Click stores the selected course id here.
        /// </summary>
        public long CURID = 0;

        public CR_FilAlumno()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetCiclo must run before SetCurso, because SetCurso reads the selected cycle from
        /// cb_ciclo.
        /// </summary>
        private void CR_FilAlumno_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SkinObject = new DMSoft.SkinCrafter();

            SkinObject.SetCustomSkinWnd((int)(this.Handle), "CR_Background", false);
            SkinObject.SetCustomSkinWnd((int)(this.bt_cancel.Handle), "CR_BCancel", false);
            SkinObject.SetCustomSkinWnd((int)(this.bt_back.Handle), "CR_BBack", false);
            SkinObject.SetCustomSkinWnd((int)(this.bt_next.Handle), "CR_BNext", false);

            this.Text = CR_Wizard.CR_Locale.CR_FILALUMNO_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_FILALUMNO_TITLE;
            lb_curso.Text = CR_Wizard.CR_Locale.CR_FILALUMNO_CURSO;
            lb_ciclo.Text = CR_Wizard.CR_Locale.CR_FILALUMNO_CICLO;
            lb_id.Text = CR_Wizard.CR_Locale.CR_FILALUMNO_ID;
            lb_nombre.Text = CR_Wizard.CR_Locale.CR_FILALUMNO_NOMBRE;

            // When a cycle exists, selecting it inside SetCiclo already calls SetCurso through the
            // combo's event, so this explicit call loads the courses a second time.
            SetCiclo();
            SetCurso();

        }
        /// <summary>
        /// Display text of the course chosen on Next, set together with CURID.
        /// </summary>
        public string CURNAME = "";

        /// <summary>
        /// Rebuilds lvw_form from scratch with one query. Name words are ORed together, and so are
        /// identifier tokens; the two groups are ANDed with the course filter. An empty or blank
        /// NOMBRE or IDENTIFICADOR adds no condition for that group.
        /// </summary>
        private void GetValues(long CURSOID,String IDENTIFICADOR,String NOMBRE)
        {
            ADODB.Connection Conn = new ADODB.Connection();

            ADODB.Recordset rs = new ADODB.Recordset();

            string strSQL = "";
            string campos = "";

            lvw_form.Columns.Clear();
            lvw_form.Items.Clear();
            // lvw_form_ColumnClick flips order based on this value, so resetting it makes the next
            // column click sort ascending.
            lvw_form.Sorting = System.Windows.Forms.SortOrder.None;

            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_FILALUMNO_HEADER1, 300);
            // The second column takes whatever width the list has left after the first 300 pixels.
            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_FILALUMNO_HEADER2, lvw_form.Width - 300);

            ListViewItem item1;

            // RemoveEmptyEntries drops runs of spaces. For example, "ana  ruiz" gives
            // ["ana","ruiz"], and each word becomes its own LIKE test.
            String[] nom = NOMBRE.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            String[] id = IDENTIFICADOR.Trim().Split(' ');

            // Open the connection
            Conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Builds the lowercased full name, with nulls replaced by empty text and parts joined
            // by spaces. The same unaccent_string call wraps both this and each pattern, so both
            // sides are compared in the same form.
            campos=" unaccent_string(lower(COALESCE(alu_nombre_1, '')) || ' ' || lower(COALESCE(alu_nombre_2, '')) || ' ' || ";
            campos += "lower(COALESCE(alu_apellido_1, '')) || ' ' || lower(COALESCE(alu_apellido_2, '')) ) ";

            // Construct the SELECT statement
            strSQL = "Select distinct(a.alu_id) as ID,alu_identificador,alu_nombre_1, alu_nombre_2, alu_apellido_1, alu_apellido_2 ";
            strSQL += "from alu_alumno a join fm_forma_alu_alumno fa ";
            strSQL += "on a.alu_id = fa.alu_id ";
            strSQL += "join fm_forma fm on fa.fm_id = fm.fm_id ";
            strSQL += "join frm_formulario f ";
            // The joins link each student through fm_forma_alu_alumno and fm_forma to a
            // frm_formulario of the given course. DISTINCT keeps a student who appears in several
            // forms to a single row.
            strSQL += "on f.cur_id = " + CURSOID.ToString() + " ";
            strSQL += "and fm.frm_id = f.frm_id ";

            if (NOMBRE.Trim().Length > 0)
            {                
                strSQL += " and (";
                for (int z = 0; z < nom.Length; z++)
                {
                    // Single quotes are doubled so a name like O'Neil stays inside the SQL string
                    // literal.
                    strSQL += campos + "like unaccent_string('%" + nom[z].ToLower().Replace("'", "''") + "%') or ";
                }
                // Every loop pass ends with "or", and the false term 1 = 2 completes the
                // expression without adding matches. For "ana ruiz" this gives "(...like '%ana%'
                // or ...like '%ruiz%' or 1 = 2)".
                strSQL += " 1 = 2 ) ";
            }

            if (IDENTIFICADOR.Trim().Length > 0)
            {
                strSQL += " and (";
                for (int z = 0; z < id.Length; z++)
                {
                    // The caller only passes text that parses as an Int64, so the token is
                    // compared as a bare number.
                    strSQL += " alu_identificador = " + id[z].ToLower() + " or ";
                }
                strSQL += " 1 = 2 ) ";
            }
            

            strSQL += "order by alu_apellido_1,alu_apellido_2,alu_nombre_1,alu_nombre_2 ASC; ";

            // Execute the SELECT query

            rs.Open(strSQL, Conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

            String Temp1;
            String Temp2;

            // Builds "surname1 surname2 name1 name2" and skips empty fields. Trim removes the
            // leading space left by a missing earlier part. For example, with apellido_1 empty,
            // "Ruiz" gives " Ruiz", and then adding "Ana" gives "Ruiz Ana".
            while (!rs.EOF)
            {
                Temp1 = "";
                Temp2 = "";
                if (rs.Fields["alu_apellido_1"].ActualSize > 0)
                {
                    Temp1 = rs.Fields["alu_apellido_1"].Value.ToString();
                }

                if (rs.Fields["alu_apellido_2"].ActualSize > 0)
                {
                    Temp1 = Temp1.Trim()+" "+rs.Fields["alu_apellido_2"].Value.ToString();
                }

                if (rs.Fields["alu_nombre_1"].ActualSize > 0)
                {
                    Temp1 = Temp1.Trim()+" "+rs.Fields["alu_nombre_1"].Value.ToString();
                }

                if (rs.Fields["alu_nombre_2"].ActualSize > 0)
                {
                    Temp1 = Temp1.Trim()+" "+rs.Fields["alu_nombre_2"].Value.ToString();
                }

                if (rs.Fields["alu_identificador"].ActualSize > 0)
                {
                    Temp2 = rs.Fields["alu_identificador"].Value.ToString();
                }

                item1 = new ListViewItem(Temp1);
                // The student id is kept in Tag as a long. The second column shows
                // alu_identificador.
                item1.Tag = System.Convert.ToInt64(rs.Fields["ID"].Value);
                item1.SubItems.Add(Temp2);

                lvw_form.Items.Add(item1);

                rs.MoveNext();
            }

            rs.Close();
            Conn.Close();
        }

        /// <summary>
        /// Fills cb_ciclo with every cycle, newest cl_fecha first, each item holding its name and
        /// id.
        /// </summary>
        public void SetCiclo()
        {
            ADODB.Connection Conn = new ADODB.Connection();

            ADODB.Recordset rs = new ADODB.Recordset();

            string strSQL = "";

            // Open the connection
            Conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Construct the SELECT statement
            strSQL = "Select C.cl_id as ID,cl_nombre as NOMBRE, cl_fecha from cl_ciclo C ";
            strSQL += "order by cl_fecha DESC;";

            // Execute the SELECT query
            rs.Open(strSQL, Conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

            cb_ciclo.Items.Clear();

            while (!rs.EOF)
            {
                String Temp1 = "";

                if ((rs.Fields["NOMBRE"]).ActualSize > 0)
                {
                    Temp1 = ((rs.Fields["NOMBRE"]).Value).ToString();
                }
                cb_ciclo.Items.Add(new CboxID(Temp1, System.Convert.ToInt64(rs.Fields["ID"].Value)));
                rs.MoveNext();
            }

            rs.Close();

            // Selects the last item, which is the earliest cl_fecha because of the DESC order.
            // With no rows this gives -1 and nothing is selected.
            cb_ciclo.SelectedIndex = cb_ciclo.Items.Count - 1;

            Conn.Close();
        }

        /// <summary>
        /// Loads the courses of the selected cycle that are linked to the user whose id
        /// CR_FormManager's cr_selestad holds. It requires cb_ciclo to have a selected item.
        /// </summary>
        public void SetCurso()
        {
            ADODB.Connection Conn = new ADODB.Connection();

            ADODB.Recordset rs = new ADODB.Recordset();

            string strSQL = "";

            long CICID = 0;
            // Open the connection
            Conn.Open(GlobalParams.ConnStr, null, null, 0);

            //CICLO id
            CboxID cic = (CboxID)cb_ciclo.SelectedItem;
            CICID = cic.Value;

            // Construct the SELECT statement
            strSQL = "Select C.cur_id as ID,cur_nombre as NOMBRE from cur_curso C ";
            strSQL += "join usu_usuario_cur_curso UC on UC.usu_id = " + CR_FormManager.GetInstance().cr_selestad.USID.ToString() + " ";
            strSQL += "and C.cur_id = UC.cur_id ";
            strSQL += "and C.cl_id =  " + CICID.ToString() + " ";            
            // There is no ORDER BY, so courses appear in whatever order the database returns them.
            strSQL += ";";

            // Execute the SELECT query
            rs.Open(strSQL, Conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

            cb_curso.Items.Clear();

            while (!rs.EOF)
            {
                String Temp1 = "";
                if ((rs.Fields["NOMBRE"]).ActualSize > 0)
                {
                    Temp1 = ((rs.Fields["NOMBRE"]).Value).ToString();
                }
                cb_curso.Items.Add(new CboxID(Temp1, System.Convert.ToInt64(rs.Fields["ID"].Value)));
                rs.MoveNext();
            }

            rs.Close();

            // Selecting the last course raises cb_curso_SelectedIndexChanged and so refreshes the
            // student list. With no courses the index stays -1.
            cb_curso.SelectedIndex = cb_curso.Items.Count - 1;

            Conn.Close();
        }
        

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_FilAlumno_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hidden form closes without asking. A visible one stays open when CloseWarning
            // returns true.
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        private void CR_FilAlumno_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // A student row must be selected before Next. Only the course is stored, and the
            // chosen row stays readable through the public lvw_form.
            if (lvw_form.SelectedItems.Count <= 0)
            {
                ClickOKMsg Dlg = new ClickOKMsg();

                Dlg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                Dlg.lb_main.Text = CR_Wizard.CR_Locale.CR_SMESSAGE_VAL9_MAINTEXT;
                Dlg.ShowDialog();
            }
            else
            {

                CboxID SelectedCur = (CboxID)(cb_curso.SelectedItem);
                CURID = SelectedCur.Value;
                CURNAME = SelectedCur.ToString();
                CR_FormManager.GetInstance().GetNext(this);
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Shared by the course combo and both text boxes, so each keystroke reruns the query. A
        /// missing course gives id 0.
        /// </summary>
        private void cb_curso_SelectedIndexChanged(object sender, EventArgs e)
        {
            long CURS = 0;
            CboxID cursoSel;
            String curId="";

            cursoSel = (CboxID)(cb_curso.SelectedItem);
            
            if(cursoSel != null)
                CURS = cursoSel.Value;

            // The identifier filter applies only when the whole text parses as an Int64. For
            // example, "12a" fails, so the search uses the name alone.
            try
            {
                long temp = System.Convert.ToInt64(tx_id.Text);

                curId = tx_id.Text;
            }
            catch
            {
                curId = "";
            }

                    GetValues(CURS,curId,tx_nombre.Text);
        }

        /// <summary>
        /// Each click flips between ascending and descending. Column 0 is compared as text and
        /// column 1 as a number.
        /// </summary>
        private void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort sorter = new ListViewColumnSort(e.Column);

            if (this.lvw_form.Sorting == System.Windows.Forms.SortOrder.Ascending)
                sorter.Sorting = System.Windows.Forms.SortOrder.Descending;
            else
                sorter.Sorting = System.Windows.Forms.SortOrder.Ascending;

            lvw_form.Sorting = sorter.Sorting;

            switch (e.Column)
            {
                case 0: sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1: sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;
            }

            // Assigning the sorter reorders the items immediately.
            this.lvw_form.ListViewItemSorter = sorter;
        }

        /// <summary>
        /// A new cycle means new courses, and through SetCurso a new student list.
        /// </summary>
        private void cb_ciclo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCurso();
        }

    }
}
