/*
 * A wizard step for picking one question from a past test. The user narrows the choice by cycle,
 * then course, then a date range, then a test, and finally picks a question. Each visible list has
 * a parallel ArrayList of database ids at the same index. Each level clears everything below it
 * before querying ADODB through GlobalParams.ConnStr. Load runs init_filters, which selects a
 * cycle; that selection loads the courses, the course selection runs load_tests, and picking a
 * test runs load_pregs. Next advances only when one question is selected, and
 * get_profile_chosen_qid turns that selection into chosen_qst.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class AP_BuscaTest : Form
    {
        /// <summary>
        /// Item i of cb_ciclo, cb_curso, lv_tests and lv_pregs matches index i of ciclo_id,
        /// curso_id, test_id and preg_id respectively. Ids are kept as strings and run through
        /// Convert.ToInt64 when put into a query, so each list and its ArrayList must be filled and
        /// cleared together.
        /// </summary>
        public ArrayList ciclo_id = new ArrayList();
        public ArrayList curso_id = new ArrayList();
        public ArrayList test_id = new ArrayList();
        public ArrayList preg_id = new ArrayList();

        /// <summary>
        /// Holds ALL_QSTS, the first enum member, until set_filter is called. Only load_pregs reads
        /// it.
        /// </summary>
        public AP_BuscaTest.filter_mode filter;

        /// <summary>
        /// Filled by get_profile_chosen_qid with the question id, its open or closed type and its
        /// sc_id.
        /// </summary>
        public qst_data chosen_qst = new qst_data();

        public AP_BuscaTest()
        {
            this.InitializeComponent();
        }

        private void AP_BuscaTest_Load_1(object sender, EventArgs e)
        {
            //INIT SkinCrafter
            SkinCrafter WinSkin = new SkinCrafter();
            WinSkin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            WinSkin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            WinSkin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);
            WinSkin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);

            ColumnHeader lv_tests_columnheader = new ColumnHeader();
            lv_tests_columnheader.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_TESTLIST_H1;
            lv_tests_columnheader.Width = lv_tests.Width;
            lv_tests.Columns.Add(lv_tests_columnheader);

            ColumnHeader lv_pregs_columnheader;
            lv_pregs_columnheader = new ColumnHeader();
            lv_pregs_columnheader.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_PREGLIST_H1;
            // The question list gives 10% of its width to the position number and the rest, minus
            // 5 px, to the text. At the designer width of 489 that gives 49 px and 435 px (440.1 -
            // 5, rounded).
            lv_pregs_columnheader.Width = Convert.ToInt32(lv_pregs.Width * 0.10);
            lv_pregs.Columns.Add(lv_pregs_columnheader);
            ColumnHeader lv_pregs_columnheader2;
            lv_pregs_columnheader2 = new ColumnHeader();
            lv_pregs_columnheader2.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_PREGLIST_H2;
            lv_pregs_columnheader2.Width = Convert.ToInt32(lv_pregs.Width * 0.90 - 5);//el sistema asume 5 px para el borde... por eso, para que no aparezca eso, dejo 5 px menos
            lv_pregs.Columns.Add(lv_pregs_columnheader2);

            //INIT generic texts:
            this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_TITLE;
            lb_since.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_SINCE;
            lb_to.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_TO;
            lb_ciclo.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_CICLO;
            lb_curso.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_CURSO;
            lb_pregs.Text = AP_Wizard.AP_Locale.AP_BUSCATEST_PREGLIST_LAB;

            // Runs after the column headers exist, because selecting the first cycle cascades
            // straight into load_tests.
            this.init_filters();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // The click does nothing, and shows no message, unless exactly one question is
            // selected.
            if (this.validate_selection() == 1)
                AP_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }

        private void AP_BuscaTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible == true)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_BuscaTest_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }
        /// <summary>
        /// Reloads the tests of the selected course that belong to the current user, have
        /// frm_tipo=1, and whose date falls within the inclusive since–to range, compared by
        /// calendar date as yyyy-MM-dd. A since date later than the to date matches nothing. The
        /// question list is cleared too, because any earlier test selection no longer applies.
        /// Callers check that cb_curso has a selection, since curso_id is indexed by SelectedIndex.
        /// Always returns 0.
        /// </summary>
        public int load_tests()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();

            lv_tests.Items.Clear();
            test_id.Clear();
            lv_pregs.Items.Clear();
            preg_id.Clear();
            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            string query;
            query = "select frm_id,frm_nombre ";
            query += "from frm_formulario ";
            query += "where usu_id=" + Convert.ToInt64(GlobalParams.UserID) + " ";
            query += "and frm_tipo=1 ";
            query += "and cur_id=" + Convert.ToInt64(curso_id[cb_curso.SelectedIndex]) + " ";
            query += "and date(frm_fecha_rend)>='" + dt_since.Value.ToString("yyyy-MM-dd") + "' ";
            query += "and date(frm_fecha_rend)<='" + dt_to.Value.ToString("yyyy-MM-dd") + "' ";

            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!rec.EOF)
            {
                test_id.Add(rec.Fields[0].Value.ToString());
                lv_tests.Items.Add(rec.Fields[1].Value.ToString());
                rec.MoveNext();
            }
            rec.Close();
            cnn.Close();
            return 0;
        }
        /// <summary>
        /// Lists the questions of the selected test from its form with the lowest fm_id. When the
        /// test has no form row, the aggregate comes back as a database null, which converts to an
        /// empty string, and the method returns with the list left empty. Always returns 0.
        /// </summary>
        public int load_pregs()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();

            lv_pregs.Items.Clear();
            preg_id.Clear();

            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            string query;
            query = "select min(fm_id) ";
            query += "from fm_forma ";
            query += "where frm_id=" + Convert.ToInt64(test_id[lv_tests.SelectedIndices[0]]);

            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            string fm_id = rec.Fields[0].Value.ToString();
            rec.Close();
            if (fm_id == "")
            {
                cnn.Close();
                return 0;
            }

            query = "select a.preg_id,c.glpr_glosa ";
            query += "from fm_forma_preg_pregunta_frm_formulario a ";
            query += "join preg_pregunta b ";
            query += "on a.fm_id=" + Convert.ToInt64(fm_id) + " ";
            query += "and a.frm_id=" + Convert.ToInt64(test_id[lv_tests.SelectedIndices[0]]) + " ";
            query += "and a.preg_id=b.preg_id ";
            query += "join glpr_glosa_pregunta c ";
            query += "on c.preg_id=a.preg_id ";
            query += "left join (select distinct preg_id from sc_seccion_comun_preg_pregunta) d ";
            query += "on a.preg_id=d.preg_id ";

            // In ONLY_SERIES mode the left join keeps only questions that have a row in
            // sc_seccion_comun_preg_pregunta. The distinct subquery stops a question listed there
            // twice from appearing twice.
            if (filter == filter_mode.ONLY_SERIES)
                query += "where d.preg_id is not null ";

            query += "order by a.fpf_pos asc ";

            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            // The shown number counts rows in fpf_pos order, not the fpf_pos value itself. For
            // example, if the filter keeps only positions 1 and 3, they are shown as 1 and 2.
            int i = 1;
            while (!rec.EOF)
            {
                preg_id.Add(rec.Fields[0].Value.ToString());
                ListViewItem item = new ListViewItem();
                item.Text = Convert.ToString(i);
                string gl = rec.Fields[1].Value.ToString();
                item.SubItems.Add(QSTV1_Misc.remove_text_format_bd(ref gl));
                lv_pregs.Items.Add(item);
                rec.MoveNext();
                ++i;
            }
            rec.Close();
            cnn.Close();
            return 0;
        }
        /// <summary>
        /// Fills the cycle combo with the highest cl_id first and selects index 0, which fires
        /// cb_ciclo_SelectedIndexChanged and so loads courses and tests. Nothing is cleared first,
        /// so a second call would append duplicates to both cb_ciclo and ciclo_id. Always returns
        /// 0.
        /// </summary>
        public int init_filters()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();

            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            string query;
            query = "select cl_nombre,cl_id from cl_ciclo order by cl_id desc";

            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!rec.EOF)
            {
                cb_ciclo.Items.Add(rec.Fields[0].Value.ToString());
                ciclo_id.Add(rec.Fields[1].Value.ToString());
                rec.MoveNext();
            }
            rec.Close();
            if (cb_ciclo.Items.Count > 0)
                cb_ciclo.SelectedIndex = 0;
            cnn.Close();
            return 0;
        }

        /// <summary>
        /// Rebuilds the course list for the chosen cycle, keeping only courses linked to the
        /// current user through usu_usuario_cur_curso. Courses, tests and questions are all cleared
        /// first. Selecting the first course then runs load_tests. If the cycle has no courses, the
        /// lower lists stay empty.
        /// </summary>
        private void cb_ciclo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();
            cnn.Open(GlobalParams.ConnStr, null, null, 0);
            cb_curso.Items.Clear();
            curso_id.Clear();
            lv_tests.Items.Clear();
            test_id.Clear();
            lv_pregs.Items.Clear();
            preg_id.Clear();
            string query;
            query = "select b.cur_nombre,b.cur_id ";
            query += "from usu_usuario_cur_curso a ";
            query += "join cur_curso b ";
            query += "on a.usu_id=" + Convert.ToInt64(GlobalParams.UserID) + " ";
            query += "and b.cl_id=" + Convert.ToInt64(ciclo_id[cb_ciclo.SelectedIndex]) + " ";
            query += "and a.cur_id=b.cur_id";
            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rec.EOF)
            {
                cb_curso.Items.Add(rec.Fields[0].Value.ToString());
                curso_id.Add(rec.Fields[1].Value.ToString());
                rec.MoveNext();
            }
            rec.Close();
            if (cb_curso.Items.Count > 0)
                cb_curso.SelectedIndex = 0;
            cnn.Close();
        }
        /// <summary>
        /// Returns 1 when exactly one question row is selected, else 0. MultiSelect is off, so the
        /// count can only be 0 or 1.
        /// </summary>
        public int validate_selection()
        {
            if (lv_pregs.SelectedIndices.Count == 1)
                return 1;
            return 0;
        }
        /// <summary>
        /// Call only after validate_selection has returned 1, because it reads SelectedIndices[0].
        /// The type comes from fp_id: values below 6 mean CLOSED and others OPEN, so fp_id 3 gives
        /// CLOSED and fp_id 7 gives OPEN.
        /// </summary>
        public int get_profile_chosen_qid()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();

            chosen_qst.qid = Convert.ToInt64(preg_id[lv_pregs.SelectedIndices[0]]);

            cnn.Open(GlobalParams.ConnStr, null, null, 0);
            string query;
            query = "select fp_id ";
            query += "from preg_pregunta ";
            query += "where preg_id=" + chosen_qst.qid;
            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            //fp_id==0,1,...,5 son preguntas cerradas. Las demás son preguntas abiertas
            if (Convert.ToInt32(rec.Fields[0].Value.ToString()) < 6)
                chosen_qst.qst_typ = QSTV1_Misc.QST_TYP.CLOSED;
            else
                chosen_qst.qst_typ = QSTV1_Misc.QST_TYP.OPEN;
            rec.Close();
            query = "select sc_id ";
            query += "from sc_seccion_comun_preg_pregunta ";
            query += "where preg_id=" + chosen_qst.qid;
            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            // A keyset cursor reports a real RecordCount, so 0 here means the question has no
            // sc_id row and series_id becomes 0. Otherwise the first row's sc_id is used.
            if (rec.RecordCount == 0)
                chosen_qst.series_id = 0;
            else
                chosen_qst.series_id = Convert.ToInt64(rec.Fields[0].Value.ToString());
            rec.Close();
            cnn.Close();
            return 0;
        }

        private void lv_tests_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when an item is deselected. The check stops load_pregs from
            // reading SelectedIndices[0] when nothing is selected.
            if (lv_tests.SelectedIndices.Count > 0)
                this.load_pregs();
        }

        private void dt_since_ValueChanged(object sender, EventArgs e)
        {
            // Skips reloading while no course is selected, for example when the chosen cycle has
            // no courses, since load_tests would index curso_id with -1.
            if (cb_curso.SelectedIndex >= 0)
            {
                this.load_tests();
            }
        }

        private void dt_to_ValueChanged(object sender, EventArgs e)
        {
            if (cb_curso.SelectedIndex >= 0)
            {
                this.load_tests();
            }
        }

        private void cb_curso_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the combo in cb_ciclo_SelectedIndexChanged can also fire this handler with
            // index -1, and the guard skips that case.
            if (cb_curso.SelectedIndex >= 0)
            {
                this.load_tests();
            }
        }
        /// <summary>
        /// Takes effect at the next load_pregs call and does not refresh a question list already on
        /// screen. Always returns 0.
        /// </summary>
        public int set_filter(filter_mode fm)
        {
            this.filter = fm;
            return 0;
        }
        public enum filter_mode
        {
            ALL_QSTS,
            ONLY_SERIES
        }
    }
}
