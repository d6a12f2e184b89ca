/*
 * Shows one test's answer key as a list of its questions, lets the user pick each question's
 * correct option in a dialog chosen by question type, and saves the key. GetQuestions fills the
 * form selector and loads the first form's questions, each with its current correct option read
 * from the database. Picking another form rewrites the positions and letters for that form and
 * re-sorts the rows. Next checks that every row not of type Num2Tpp(6) has an option id and writes
 * the key with SaveRubDB. It then builds a Formulario on a worker thread that a 200 ms timer
 * polls, and on success copies the key into it and hands control to the manager's next step.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using ADODB;
using DMSoft;
using System.Threading;

using bratelin.CR_Wizard;

namespace bratelin
{
    public partial class CR_Rubric : Form
    {
        /// <summary>
        /// Id of the test whose questions are loaded. GetQuestions uses it to skip reloading the
        /// same test, so a repeated call keeps the user's unsaved picks.
        /// </summary>
        public long CURR_FRMID;
        /// <summary>
        /// Worker thread that builds the Formulario. It is non-null from the Next click until the
        /// timer sees it stopped, and while set, further Next clicks are ignored.
        /// </summary>
        private Thread ac;
        /// <summary>
        /// UI timer that polls the worker every 200 ms. Because it ticks on the UI thread, the
        /// follow-up work can touch the controls directly.
        /// </summary>
        private System.Windows.Forms.Timer tm;
        /// <summary>
        /// Set by the worker thread: true only when the Formulario was built without an exception.
        /// It is read by OnTimerTick after the thread has stopped.
        /// </summary>
        private bool ToNext;

        public CR_Rubric()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the skins and the localized texts, then adds three list columns, each a third of
        /// the list's width (485 / 3 = 161 pixels).
        /// </summary>
        private void CR_Rubric_Load(object sender, EventArgs e)
        {
            SkinCrafter m_sc = new SkinCrafter();

            m_sc.SetCustomSkinWnd(Handle.ToInt32(), "CR_Background", false);

            m_sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            m_sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            m_sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);
            m_sc.SetCustomSkinWnd(bt_import.Handle.ToInt32(), "ImportR", false);

            Text = CR_Locale.CR_RUBRIC_TITLEBAR;

            lb_title.Text = CR_Locale.CR_RUBRIC_TITLE;

            tt_import.SetToolTip(bt_import, CR_Locale.CR_RUBRIC_IMPORT_LABEL);
            lb_sortby.Text = CR_Locale.CR_RUBRIC_SORTBY;

            lb_import.Text = CR_Locale.CR_RUBRIC_IMPORT_LABEL;
            lb_import_exp.Text = CR_Locale.CR_RUBRIC_IMPORT_EXP;

            lb_dclick.Text = CR_Locale.CR_RUBRIC_DCLICK;

            lvw_form.Columns.Add(CR_Locale.CR_RUBRIC_LVHEADER1, lvw_form.Width / 3);
            lvw_form.Columns.Add(CR_Locale.CR_RUBRIC_LVHEADER2, lvw_form.Width / 3);
            lvw_form.Columns.Add(CR_Locale.CR_RUBRIC_LVHEADER3, lvw_form.Width / 3);
        }

        /// <summary>
        /// Loads a test: fills the form selector with one entry per form, decides whether the
        /// selector may be used, and lists the first form's questions. A call with the id already
        /// loaded returns at once; on a new form, CURR_FRMID starts at 0, so an id of 0 also
        /// returns.
        /// </summary>
        public void GetQuestions(long FRMID)
        {
            Connection conn = new Connection();
            Recordset rs = new Recordset();

            string qry = "";

            long fmid = 0;

            // CURR_FRMID is updated before any query runs, so the next call with the same id
            // returns here even if this load fails.
            if (CURR_FRMID == FRMID)
            {
                return;
            }

            CURR_FRMID = FRMID;

            conn.Open(
                GlobalParams.ConnStr,
                null, null, 0
            );

            cb_fm.Items.Clear();
            cb_fm.Enabled = true;

            qry = "Select fm_id as ID,fm_nombre as NOMBRE,fm_descr as DESCR from fm_forma ";
            qry += "where frm_id = " + FRMID.ToString() + " order by 1; ";

            rs.Open(
                qry,
                conn,
                CursorTypeEnum.adOpenKeyset,
                LockTypeEnum.adLockOptimistic, -1);

            // Forms are labelled by their order in the result: the first row gets letter A, the
            // second B, and so on through the ten letters of fchars.
            int fpos = 0;

            while (!rs.EOF)
            {
                string fchars = "ABCDEFGHIJ";

                string fname = CR_Locale.CR_GEN_FORMA + " " + fchars[fpos];

                cb_fm.Items.Add(
                    new CboxID(
                        fname,
                        Convert.ToInt64(rs.Fields["ID"].Value)
                    )
                );

                rs.MoveNext();
                fpos++;
            }

            rs.Close();

            // Changing the index from -1 to 0 raises cb_fm_SelectedIndexChanged. UpdateByFM
            // therefore runs over whatever rows the list holds now, before GetQuestionsByFM below
            // rebuilds them.
            cb_fm.SelectedIndex = 0;

            // Reads the type of a single question of the test (limit 1). If that type is 2, the
            // selector is disabled, so the user cannot switch forms for this test.
            qry = "Select Preg.tp_id as TPID ";
            qry += "from preg_pregunta Preg join fm_forma_preg_pregunta_frm_formulario FP ";
            qry += "on Preg.preg_id = FP.preg_id ";
            qry += "and FP.frm_id = " + FRMID.ToString() + " limit 1;";

            rs.Open(
                qry,
                conn,
                CursorTypeEnum.adOpenKeyset,
                LockTypeEnum.adLockOptimistic, -1);

            while (!rs.EOF)
            {
                if (Convert.ToInt32(rs.Fields["TPID"].Value) == 2)
                {
                    cb_fm.Enabled = false;
                }

                rs.MoveNext();
            }

            rs.Close();

            conn.Close();

            CboxID sId = (CboxID)cb_fm.Items[0];

            fmid = sId.Value;

            // The list is always filled from the first form in the selector, the one at index 0.
            GetQuestionsByFM(fmid);
        }

        /// <summary>
        /// Rebuilds the list for one form, one row per question in fpf_pos order. The row's Text is
        /// the position on the form and its Tag the question id. Sub-item 1 shows the question
        /// type, and its Tag holds the number that picks the edit dialog. Sub-item 2 shows the
        /// answer letter, and its Tag holds the chosen option id, or an empty string when none is
        /// stored.
        /// </summary>
        private void GetQuestionsByFM(long FMID)
        {
            Connection conn = new Connection();
            Recordset rs = new Recordset();
            Recordset rs2 = new Recordset();

            string qry = "";
            

            conn.Open(
                GlobalParams.ConnStr,
                null, null, 0
            );

            lvw_form.Items.Clear();

            qry = "Select P.preg_id as PID,fpf_pos,fp_id from fm_forma_preg_pregunta_frm_formulario FP join preg_pregunta P ";
            qry += "on fm_id = " + FMID.ToString() + " ";
            qry += "and FP.preg_id = P.preg_id ";
            qry += "order by fpf_pos ASC";

            rs.Open(
                qry,
                conn,
                CursorTypeEnum.adOpenKeyset,
                LockTypeEnum.adLockOptimistic, -1);

            while (!rs.EOF)
            {
                ListViewItem lvi = new ListViewItem(
                    rs.Fields["fpf_pos"].Value.ToString()
                    );

                lvi.Tag = Convert.ToInt64(rs.Fields["PID"].Value);
                lvi.SubItems.Add(GlobalParams.Tpp2Str(Convert.ToInt32(rs.Fields["fp_id"].Value)));
                lvi.SubItems[1].Tag = GlobalParams.Tpp2Num(Convert.ToInt32(rs.Fields["fp_id"].Value));
                lvi.SubItems.Add("");
                lvi.SubItems[2].Tag = "";

                // The correct option is the first option of this question on this form whose
                // op_valor is above 0. SaveRubDB writes 100 for the chosen option and 0 for the
                // others.
                qry = "Select pof_pos as pos,P.op_id as oid from op_opcion O join pof_pos_opcion_form P ";
                qry += "on P.preg_id = " + rs.Fields["PID"].Value.ToString() + " ";
                qry += "and P.fm_id = " + FMID.ToString() + " ";
                qry += "and O.op_id = P.op_id ";
                qry += "and op_valor > 0 limit 1; ";

                rs2.Open(
                    qry,
                    conn,
                    CursorTypeEnum.adOpenKeyset,
                    LockTypeEnum.adLockOptimistic, -1);

                // When no option has a value above 0, sub-item 2 keeps its empty text and empty
                // Tag. bt_next_Click then treats the row as unanswered.
                if (rs2.RecordCount > 0)
                {
                    lvi.SubItems[2].Text = GlobalParams.Pos2ABC(Convert.ToInt32(rs2.Fields["pos"].Value));
                    lvi.SubItems[2].Tag = Convert.ToInt64(rs2.Fields["oid"].Value);
                }
                rs2.Close();

                lvw_form.Items.Add(lvi);

                rs.MoveNext();
            }

            rs.Close();

            conn.Close();
        }

        /// <summary>
        /// Maps the rows to another form without reloading them. The question id and option id stay
        /// the same, and only their positions differ between forms. For each answered row not of
        /// type 6, the query reads the question's position (SEC) and the chosen option's position
        /// on the new form, then updates the row's number and letter. Rows without an answer keep
        /// their text.
        /// </summary>
        private void UpdateByFM(long FMID)
        {
            Connection conn = new Connection();
            Recordset rs = new Recordset();

            string qry = "";


            conn.Open(
                GlobalParams.ConnStr,
                null, null, 0
            );

            foreach (ListViewItem li in lvw_form.Items)
            {

                if (li.SubItems[2].Tag.ToString().Trim().Length > 0)
                {
                    if (GlobalParams.Num2Tpp(Convert.ToInt32(li.SubItems[1].Tag)) != 6)
                    {
                        qry = "Select pof_pos as pos, fpf_pos as SEC ";
                        qry += "from preg_pregunta Preg join fm_forma_preg_pregunta_frm_formulario FP ";
                        qry += "on FP.fm_id = " + FMID.ToString() + " ";
                        qry += "and Preg.preg_id = " + li.Tag.ToString() + " ";
                        qry += "and Preg.preg_id = FP.preg_id ";
                        qry += "join  pof_pos_opcion_form PO ";
                        qry += "on PO.op_id = " + li.SubItems[2].Tag + " ";
                        qry += "and FP.preg_id = PO.preg_id ";
                        qry += "and FP.fm_id = PO.fm_id ;";

                        rs.Open(
                            qry,
                            conn,
                            CursorTypeEnum.adOpenKeyset,
                            LockTypeEnum.adLockOptimistic, -1);

                        if (rs.RecordCount > 0)
                        {
                            li.Text = rs.Fields["SEC"].Value.ToString();
                            li.SubItems[2].Text = GlobalParams.Pos2ABC(Convert.ToInt32(rs.Fields["pos"].Value));
                        }

                        rs.Close();
                    }
                }
            }

            // Assigning the sorter re-sorts the list numerically and ascending on column 0. Rows
            // therefore follow their positions on the new form, so "10" comes after "9" rather
            // than after "1".
            ListViewColumnSort lvs = new ListViewColumnSort(0);
            lvs.Sorting = SortOrder.Ascending;
            lvw_form.Sorting = lvs.Sorting;
            lvs.CompararPor = ListViewColumnSort.TipoCompare.Numero;
            lvw_form.ListViewItemSorter = lvs;

            conn.Close();

        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While the form is visible, the manager's close warning decides whether to cancel. A
        /// hidden form closes without asking.
        /// </summary>
        private void CR_Rubric_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void CR_Rubric_MouseEnter(object sender, EventArgs e)
        {
            Activate();
        }

        /// <summary>
        /// Requires an option id on every row whose type tag is not Num2Tpp(6); a null Tag or an
        /// empty one counts as missing. When all rows are filled, it centres the progress bar over
        /// this form, saves the key, starts the worker with CURR_FRMID and begins polling.
        /// Otherwise it shows a warning and changes nothing.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            bool rubfilled;
            if (ac!=null)
                return;

            rubfilled = true;

            foreach (ListViewItem li in lvw_form.Items)
            {
                if (System.Convert.ToInt32(li.SubItems[1].Tag) != GlobalParams.Num2Tpp(6))
                {
                    if (li.SubItems[2].Tag == null)
                    {
                        rubfilled = false;
                    }
                    else
                        if (li.SubItems[2].Tag.ToString().Length <= 0)
                        {
                            rubfilled = false;
                        }
                }
            }

            if (rubfilled)
            {
                CR_FormManager.GetInstance().cr_progressbar.pb_bar.Value = 0;
                // Centres the bar on this form in screen coordinates. For example, with Width 779,
                // a bar 300 wide and Left 100, the bar's Left is (779 - 300) / 2 + 100 = 339.
                CR_FormManager.GetInstance().cr_progressbar.Left = (Width - CR_FormManager.GetInstance().cr_progressbar.Width) / 2 + Left;
                CR_FormManager.GetInstance().cr_progressbar.Top = (Height - CR_FormManager.GetInstance().cr_progressbar.Height) / 2 + Top;
                CR_FormManager.GetInstance().cr_progressbar.Show(this);

                // The database write finishes on the UI thread before the worker is created.
                SaveRubDB();

                ac = new Thread(DoWork);
                // The progress bar is given the thread object as well.
                CR_FormManager.GetInstance().cr_progressbar.current = ac;

                ac.Start(CURR_FRMID);

                Activate();

                tm = new System.Windows.Forms.Timer();
                tm.Interval = 200;
                tm.Tick += new EventHandler(OnTimerTick);
                tm.Enabled = true;
            }
            else
            {
                ClickOKMsg AddWindow = new ClickOKMsg();

                AddWindow.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                AddWindow.lb_main.Text = CR_Locale.CR_SMESSAGE_VAL7_MAINTEXT;
                AddWindow.ShowDialog();     
            }
        }

        /// <summary>
        /// Waits for the worker to reach Stopped. It then clears ac so Next works again. On success
        /// it copies the picks into the new Formulario and moves to the next step; on failure it
        /// only hides the progress bar.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (ac.ThreadState == ThreadState.Stopped)
            {
                tm.Enabled = false;
                ac = null;
                if (ToNext)
                {
                    SaveRubTmp();
                    CR_FormManager.GetInstance().GetNext(this);
                }
                else
                    CR_FormManager.GetInstance().cr_progressbar.Hide();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds the Formulario for the test id passed to Start and
        /// stores it in the manager's selection form. ToNext is set to true only after the
        /// constructor returns, so any exception leaves it false.
        /// </summary>
        private void DoWork(object value)
        {
            if (this == null)
            {
                return;
            }

            ToNext = false;

            try
            {
                CR_FormManager.GetInstance().cr_selform.frm = new bratelin.CR_Wizard.Formulario(
                    Convert.ToInt64(value)
                );

                ToNext = true;
            }
            catch (Exception)
            {
                ToNext = false;
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Passes the id of the newly selected form to UpdateByFM, which renumbers and re-letters
        /// the answered rows for that form.
        /// </summary>
        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            long fmid = 0;
            
            CboxID sId = (CboxID)cb_fm.SelectedItem;

            fmid = sId.Value;
                
            UpdateByFM(fmid);
        }

        /// <summary>
        /// Copies the answer key into the loaded questions for every form of the test: the option's id
        /// everywhere, and the letter shown only on the shown form.
        /// </summary>
        private void SaveRubTmp()
        {
            ArrayList preg;

            // The question list is sorted first because BinarySearch needs sorted input. Each
            // probe carries the question id, the form id and a zero third value.
            preg = CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas;
            preg.Sort(InfoPregunta.sortPidAsc());

            foreach (ListViewItem li in lvw_form.Items)
            {
                if (Convert.ToInt32(li.SubItems[1].Tag) != GlobalParams.Num2Tpp(6))
                {
                    foreach (Forma fc in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
                    {
                        InfoPregunta ip = (InfoPregunta)preg[preg.BinarySearch(new InfoPregunta(
                            Convert.ToInt64(li.Tag),
                            fc.Id,
                            0)
                            )];

                            // The letter shown is the option's position on the shown form. The
                            // other forms keep the position the load read for the same option.
                            if (fc.Id == ((CboxID)cb_fm.SelectedItem).Value)
                                ip.OpcionCorrecta = GlobalParams.ABC2Pos(li.SubItems[2].Text);
                            // The option id is written for every form, since the same option keeps
                            // one id across forms.
                            ip.OpcionCorrecta_ID = Convert.ToInt64(li.SubItems[2].Tag);
                        
                    }
                }
            }
        }

        /// <summary>
        /// For each row not of type Num2Tpp(6), first sets op_valor to 0 on all options of the
        /// question, then sets it to 100 on the chosen option. Clearing first makes an option
        /// chosen earlier lose its value. Only bt_next_Click calls this, after checking that every
        /// such row has an option id.
        /// </summary>
        private void SaveRubDB()
        {
            Connection conn = new Connection();
            Recordset rs = new Recordset();
            Command cmd = new Command();
            object num = Type.Missing;
            string qry = "";
            

            conn.Open(
                GlobalParams.ConnStr,
                null, null, 0
             );

             foreach (ListViewItem li in lvw_form.Items)
             {
                 if (Convert.ToInt32(li.SubItems[1].Tag) != GlobalParams.Num2Tpp(6))
                 {
                    qry = "update op_opcion set op_valor = 0 ";
                    qry += "where preg_id = " + li.Tag.ToString() + "; ";
                    
                    cmd.ActiveConnection = conn;
                    cmd.CommandText = qry;
                    cmd.Execute(out num, ref num, 0);

                    qry = "update op_opcion set op_valor = 100 ";
                    qry += "where op_id = " + li.SubItems[2].Tag.ToString() + "; ";


                    cmd.ActiveConnection = conn;
                    cmd.CommandText = qry;
                    cmd.Execute(out num, ref num, 0);
                 }
             }

             conn.Close();
        }

        /// <summary>
        /// Opens the edit dialog that matches the row's type tag. Type 1 uses the marked/unmarked
        /// dialog, and types 2 to 5 use the lettered-option dialog; any other type does nothing.
        /// The list allows a single selection, so SelectedItems[0] is the row that was
        /// double-clicked.
        /// </summary>
        private void lvw_form_DoubleClick(object sender, EventArgs e)
        {
            if (Convert.ToInt32(lvw_form.SelectedItems[0].SubItems[1].Tag) == 1)
            {
                CR_SetRBin sr = new CR_SetRBin();
                
                CboxID sId = (CboxID)cb_fm.SelectedItem;

                sr.FMID = sId.Value;
                sr.PID = Convert.ToInt64(lvw_form.SelectedItems[0].Tag);

                if (lvw_form.SelectedItems[0].SubItems[2].Tag.ToString().Length > 0)
                {
                    sr.OPID = Convert.ToInt64(lvw_form.SelectedItems[0].SubItems[2].Tag);
                }

                // The current state is passed to the dialog as PSEL: 1 when the cell shows the
                // marked label, 2 otherwise.
                if (lvw_form.SelectedItems[0].SubItems[2].Text == CR_Locale.CR_SELBIN_MARKED)
                {
                    sr.PSEL = 1;
                }
                else
                {
                    sr.PSEL = 2;
                }

                // Any result other than Abort writes the dialog's choice back to the row, both the
                // label and the option id.
                if (sr.ShowDialog() != DialogResult.Abort)
                {
                    if (sr.PSEL == 1)
                    {
                        lvw_form.SelectedItems[0].SubItems[2].Text = CR_Locale.CR_SELBIN_MARKED;
                    }
                    else
                    {
                        lvw_form.SelectedItems[0].SubItems[2].Text = CR_Locale.CR_SELBIN_UNMARKED;
                    }
                    lvw_form.SelectedItems[0].SubItems[2].Tag = sr.OPID;
                }
            }

            if (Convert.ToInt32(lvw_form.SelectedItems[0].SubItems[1].Tag) > 1 &&
                Convert.ToInt32(lvw_form.SelectedItems[0].SubItems[1].Tag) < 6)
            {
                CR_SetRO ro = new CR_SetRO();

                CboxID sId = (CboxID)cb_fm.SelectedItem;

                ro.FMID = sId.Value;
                ro.PID = Convert.ToInt64(lvw_form.SelectedItems[0].Tag);

                if (lvw_form.SelectedItems[0].SubItems[2].Tag.ToString().Length > 0)
                {
                    ro.OPID = Convert.ToInt64(lvw_form.SelectedItems[0].SubItems[2].Tag);
                }

                // The letter shown is turned back into a position for the dialog. The dialog's
                // result is only taken on OK.
                ro.PSEL = GlobalParams.ABC2Pos(lvw_form.SelectedItems[0].SubItems[2].Text);  

                if (ro.ShowDialog() == DialogResult.OK)
                {
                    lvw_form.SelectedItems[0].SubItems[2].Text = GlobalParams.Pos2ABC(ro.PSEL);
                    lvw_form.SelectedItems[0].SubItems[2].Tag = ro.OPID;
                }
            }
        }

        /// <summary>
        /// Opens the import dialog modally for the loaded test, with this form as its owner.
        /// </summary>
        private void bt_import_Click(object sender, EventArgs e)
        {
            CR_PopImport cr_pi = new CR_PopImport();
            
            cr_pi.FrmID = CURR_FRMID;
            cr_pi.Owner = this;            
            cr_pi.ShowDialog(this); //This form is MODAL.
        }

        private void lvw_form_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
