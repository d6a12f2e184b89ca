/*
 * Lets the user pick one of their questions by searching its statement text. Each edit of tb_text
 * or change of match mode reruns load_pregs, which rebuilds lv_pregs and the parallel preg_id list
 * from the database. Next moves on through AP_FormManager only when one row is selected.
 * get_profile_chosen_qid then turns that row into chosen_qst by reading the question's type and
 * series. set_filter stores the series restriction and reloads, so the restriction holds for every
 * later search too.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    /// <summary>
    /// Finds one of the user's questions by the text of its statement. Same public contract as
    /// AP_BuscaTest: set_filter, get_profile_chosen_qid and chosen_qst.
    /// </summary>
    public partial class AP_BuscaText : Form
    {
        /// <summary>
        /// Runs parallel to lv_pregs, one preg_id per row at the same index.
        /// </summary>
        public ArrayList preg_id = new ArrayList();

        /// <summary>
        /// Starts as ALL_QSTS, the enum's first member and so its default value; only ONLY_SERIES
        /// changes the query.
        /// </summary>
        public AP_BuscaText.filter_mode filter;

        public qst_data chosen_qst = new qst_data();

        /// <summary>
        /// InitializeComponent checks rb_contains before CheckedChanged is attached, so building
        /// the form runs no query; the list stays empty until set_filter or an edit of tb_text.
        /// </summary>
        public AP_BuscaText()
        {
            this.InitializeComponent();
        }

        private void AP_BuscaText_Load_1(object sender, EventArgs e)
        {
            SkinCrafter WinSkin = new SkinCrafter();
            WinSkin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            WinSkin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            WinSkin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);
            WinSkin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);

            ColumnHeader lv_pregs_columnheader = new ColumnHeader();
            lv_pregs_columnheader.Text = AP_Wizard.AP_Locale.AP_BUSCATEXT_PREGLIST_H1;
            lv_pregs_columnheader.Width = lv_pregs.Width - 5;
            lv_pregs.Columns.Add(lv_pregs_columnheader);

            this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Wizard.AP_Locale.AP_BUSCATEXT_TITLE;
            rb_contains.Text = AP_Wizard.AP_Locale.AP_BUSCATEXT_CONTAINS;
            rb_exact.Text = AP_Wizard.AP_Locale.AP_BUSCATEXT_EXACT;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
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
        }

        /// <summary>
        /// A hidden form closes without a prompt; for a visible one, CloseWarning's result becomes
        /// e.Cancel and decides whether the close goes ahead.
        /// </summary>
        private void AP_BuscaText_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible == true)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_BuscaText_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Lists the user's unexpired questions whose statement contains (or, with rb_exact,
        /// equals) tb_text. The bold/italic markers are left out of the comparison and the typed
        /// text is put in its stored form (quotes doubled). Empty text in contains mode lists all.
        /// </summary>
        public int load_pregs()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();

            // Both lists are cleared here and later filled in the same loop, which keeps row i of
            // lv_pregs matched to preg_id[i].
            lv_pregs.Items.Clear();
            preg_id.Clear();

            cnn.Open(GlobalParams.ConnStr, null, null, 0);

            string txt = tb_text.Text;
            txt = QSTV1_Misc.prepare_text_to_bd(ref txt);
            // The same expression is used in both match branches, but the selected column is still
            // the raw glosa, which is cleaned later by remove_text_format_bd.
            string gl = "replace(replace(c.glpr_glosa,chr(254),''),chr(255),'')";

            string query;
            query = "select a.preg_id,c.glpr_glosa ";
            query += "from preg_pregunta a ";
            query += "join glpr_glosa_pregunta c ";
            query += "on c.preg_id=a.preg_id ";
            // DISTINCT keeps each preg_id once in the derived table, so a question found in
            // several series rows still gives a single result row; d.preg_id is null for a
            // question in no series.
            query += "left join (select distinct preg_id from sc_seccion_comun_preg_pregunta) d ";
            query += "on a.preg_id=d.preg_id ";
            query += "where a.usu_id=" + GlobalParams.UserID + " ";
            query += "and a.preg_id not in (select preg_id from cadpre_caducidad_pregunta) ";
            // Exact mode compares case as typed; contains mode lowers both sides, so typing "abc"
            // finds the statement "xABCy" because strpos returns 2, which is above 0.
            if (rb_exact.Checked)
                query += "and " + gl + "=? ";
            else
                query += "and strpos(lower(" + gl + "),lower(?))>0 ";
            // Dropping the left join's null rows leaves only questions that appear in a series.
            if (filter == filter_mode.ONLY_SERIES)
                query += "and d.preg_id is not null ";
            query += "order by a.preg_id asc ";

            cmd.ActiveConnection = cnn;
            cmd.CommandType = ADODB.CommandTypeEnum.adCmdText;
            cmd.CommandText = query;
            // Each branch has a single placeholder, so one parameter is enough; Math.Max keeps the
            // declared size at least 1 when the text is empty.
            cmd.Parameters.Append(cmd.CreateParameter("txt", ADODB.DataTypeEnum.adVarWChar,
                ADODB.ParameterDirectionEnum.adParamInput, Math.Max(txt.Length, 1), txt));

            rec.Open(cmd, null, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rec.EOF)
            {
                preg_id.Add(rec.Fields[0].Value.ToString());
                string glosa = rec.Fields[1].Value.ToString();
                lv_pregs.Items.Add(QSTV1_Misc.remove_text_format_bd(ref glosa));
                rec.MoveNext();
            }
            rec.Close();
            cnn.Close();
            return 0;
        }

        /// <summary>
        /// Returns 1 when one row is selected and 0 otherwise; with MultiSelect off the count can
        /// only be 0 or 1.
        /// </summary>
        public int validate_selection()
        {
            if (lv_pregs.SelectedIndices.Count == 1)
                return 1;
            return 0;
        }

        /// <summary>
        /// Needs one selected question. Sets qid, qst_typ and series_id (0 when the question
        /// belongs to no series), as AP_BuscaTest does.
        /// </summary>
        public int get_profile_chosen_qid()
        {
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Recordset rec = new ADODB.Recordset();

            // SelectedIndices[0] throws when nothing is selected, so validate_selection must have
            // returned 1 first; the index is valid in preg_id because both lists are built in
            // step.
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
            // The recordset is closed before it is opened again for the second query.
            rec.Close();
            query = "select sc_id ";
            query += "from sc_seccion_comun_preg_pregunta ";
            query += "where preg_id=" + chosen_qst.qid;
            rec.Open(query, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            // With a keyset cursor RecordCount gives the row count; if the question is in several
            // series, the sc_id of whichever row comes first is kept.
            if (rec.RecordCount == 0)
                chosen_qst.series_id = 0;
            else
                chosen_qst.series_id = Convert.ToInt64(rec.Fields[0].Value.ToString());
            rec.Close();
            cnn.Close();
            return 0;
        }

        private void tb_text_TextChanged(object sender, EventArgs e)
        {
            this.load_pregs();
        }

        private void rb_mode_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios fire when the choice moves; reload once, on the one now checked.
            if (((RadioButton)sender).Checked)
                this.load_pregs();
        }

        /// <summary>
        /// Sets the filter and reloads the list with it.
        /// </summary>
        public int set_filter(filter_mode fm)
        {
            // filter is set before load_pregs runs because the query is built from it.
            this.filter = fm;
            this.load_pregs();
            return 0;
        }

        public enum filter_mode
        {
            ALL_QSTS,
            ONLY_SERIES
        }
    }
}
