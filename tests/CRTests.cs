/*
 * Drives the CR wizard from end to end against a test database. Each test seeds a fresh exam with
 * Seed and opens the wizard through Main's CR button in Start. It then walks the pages by invoking
 * their non-public handlers with Press, and answers any modal window a handler opens with a
 * Modal.Answer queued before that press. Pages are read from the CR_FormManager singleton M at
 * each step, and WaitFor pumps messages for pages that become visible only later. Outcomes are
 * checked in the database through TestDb and in files written to temp paths; the last three tests
 * check the server functions, the result formulas and the page order forward and back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BratelinStubs;
using bratelin.CR_Wizard;
using Xunit;

namespace bratelin.Tests
{
    /// <summary>
    /// The five jobs of Main's CR button, each through CR_FormManager and its pages, on an exam
    /// made here: one form, one group, two questions with options A-C (key Q1 = B, Q2 = C), one
    /// topic; student A answers B,C (all right), student B answers B,A (half right).
    /// </summary>
    public class CRTests
    {
        /// <summary>
        /// Ids of the rows Seed inserts, each named after the table prefix it came from, so tests
        /// can pick list items by Tag and query tables by id; name is the exam title the reports
        /// must contain.
        /// </summary>
        private class Exam
        {
            public long usu, col, cl, cur, frm, fm, grp, clp, aluA, aluB;
            /// <summary>
            /// Question ids in form order: q[0] sits at position 1 on form A and q[1] at position
            /// 2.
            /// </summary>
            public long[] q = new long[2];
            /// <summary>
            /// op[i, k] is option k of question i, placed at position k+1 on form A, so k = 0, 1, 2
            /// read as A, B, C and op[0, 1] is B on question 1.
            /// </summary>
            public long[,] op = new long[2, 3];
            public string name;
        }

        /// <summary>
        /// Runs a one-value query, often an insert ... returning, and widens the result to long for
        /// the Exam fields.
        /// </summary>
        private static long Id(string sql, params object[] args)
        {
            return Convert.ToInt64(TestDb.Scalar(sql, args));
        }

        /// <summary>
        /// tpId becomes the tp_id of both questions: tests that must see the answer-key page pass
        /// 2, and the navigation test passes 1, which reaches the weights page straight after the
        /// exam is picked. Every option starts with op_valor 0, so there is no key until SetKey
        /// runs or the wizard stores one.
        /// </summary>
        private static Exam Seed(int tpId)
        {
            TestDb.Use();
            Exam e = new Exam();
            // Eight hex characters of a new Guid make every name of this run unique, so rows and
            // report texts from other runs in the same database are not mistaken for these.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            e.name = "CR exam " + tag;
            // The existing admin user owns the exam and topic, and Start later runs the wizard as
            // this user.
            e.usu = Id("select usu_id from usu_usuario where usu_login = 'admin'");
            e.col = Id("insert into col_colegio (col_nombre) values (?) returning col_id", "CR col " + tag);
            e.cl = Id("insert into cl_ciclo (cl_nombre, cl_fecha) values (?, now()) returning cl_id", "CR cycle " + tag);
            e.cur = Id("insert into cur_curso (cur_nombre, cur_codigo, col_id, cl_id) values (?, ?, ?, ?) returning cur_id",
                "CR course " + tag, tag, (int)e.col, (int)e.cl);
            // Ties the seeded course to the user the wizard runs as.
            TestDb.Exec("insert into usu_usuario_cur_curso (usu_id, cur_id) values (?, ?)", (int)e.usu, (int)e.cur);
            e.frm = Id("insert into frm_formulario (frm_nombre, usu_id, cur_id, frm_fecha_gen, frm_fecha_rend) values (?, ?, ?, now(), now()) returning frm_id",
                e.name, (int)e.usu, (int)e.cur);
            e.grp = Id("insert into grp_grupo_preg (grp_nombre) values (?) returning grp_id", "CR group " + tag);
            // The only form at first; Job1_TheKeyIsImportedFromASheetFile adds a second one.
            e.fm = Id("insert into fm_forma (fm_nombre, frm_id) values ('A', ?) returning fm_id", (int)e.frm);
            e.clp = Id("insert into clp_clasif_preg (clp_nombre, usu_id, clp_nivel) values (?, ?, 0) returning clp_id", "CR topic " + tag, (int)e.usu);
            for (int i = 0; i < 2; i++)
            {
                e.q[i] = Id("insert into preg_pregunta (tp_id, fp_id, usu_id, preg_fecha_creacion, preg_publica, preg_fijar_pos) values (?, 3, ?, now(), 0, 0) returning preg_id",
                    tpId, (int)e.usu);
                TestDb.Exec("insert into preg_pregunta_frm_formulario (frm_id, grp_id, preg_id) values (?, ?, ?)", (int)e.frm, (int)e.grp, (int)e.q[i]);
                // Positions 1 and 2 on form A fix the question order that reports and exports
                // print.
                TestDb.Exec("insert into fm_forma_preg_pregunta_frm_formulario (frm_id, fm_id, preg_id, fpf_pos) values (?, ?, ?, ?)", (int)e.frm, (int)e.fm, (int)e.q[i], i + 1);
                TestDb.Exec("insert into preg_pregunta_clp_clasif_preg (clp_id, preg_id) values (?, ?)", (int)e.clp, (int)e.q[i]);
                for (int k = 0; k < 3; k++)
                {
                    e.op[i, k] = Id("insert into op_opcion (preg_id, op_glosa, op_valor) values (?, ?, 0) returning op_id", (int)e.q[i], "option " + k);
                    TestDb.Exec("insert into pof_pos_opcion_form (frm_id, fm_id, preg_id, op_id, pof_pos) values (?, ?, ?, ?, ?)",
                        (int)e.frm, (int)e.fm, (int)e.q[i], (int)e.op[i, k], k + 1);
                }
            }
            // Identifiers are "1" or "2" followed by the first six digits of a string hash with
            // its sign dropped; Student parses them as long. A marks B and C, both right under the
            // key, and B marks B and A, one of two right.
            e.aluA = Student(e, "1" + tag.Substring(0, 6).GetHashCode().ToString().TrimStart('-').Substring(0, 6), "Ana", e.op[0, 1], e.op[1, 2]);
            e.aluB = Student(e, "2" + tag.Substring(2, 6).GetHashCode().ToString().TrimStart('-').Substring(0, 6), "Beto", e.op[0, 1], e.op[1, 0]);
            return e;
        }

        /// <summary>
        /// Adds a student to form A with one mark per question and a stored sheet image, and
        /// returns the new alu_id.
        /// </summary>
        private static long Student(Exam e, string ident, string name, long mark1, long mark2)
        {
            long alu = Id("insert into alu_alumno (alu_identificador, alu_nombre_1, alu_apellido_1) values (?, ?, 'Test') returning alu_id",
                Convert.ToInt64(ident), name);
            TestDb.Exec("insert into fm_forma_alu_alumno (fm_id, alu_id) values (?, ?)", (int)e.fm, (int)alu);
            TestDb.Exec("insert into ma_marca_alumno (frm_id, fm_id, preg_id, alu_id, op_id) values (?, ?, ?, ?, ?)", (int)e.frm, (int)e.fm, (int)e.q[0], (int)alu, (int)mark1);
            TestDb.Exec("insert into ma_marca_alumno (frm_id, fm_id, preg_id, alu_id, op_id) values (?, ?, ?, ?, ?)", (int)e.frm, (int)e.fm, (int)e.q[1], (int)alu, (int)mark2);
            using (Bitmap bmp = new Bitmap(40, 30))
            using (MemoryStream ms = new MemoryStream())
            {
                // the reader stores its sheets as JPEG; a blank bitmap's JPEG is black
                bmp.Save(ms, ImageFormat.Jpeg);
                // Job3 compares the bytes stored here with the file the viewer opened.
                TestDb.Exec("insert into rpimg_respaldo_imagen (fm_id, alu_id, rpimg_file) values (?, ?, ?)", (int)e.fm, (int)alu, ms.ToArray());
            }
            return alu;
        }

        /// <summary>
        /// Stores the key B on question 1 and C on question 2 as value 100, the same values the
        /// rubric page writes in Job1; tests that skip the rubric page call this so the results
        /// have a key.
        /// </summary>
        private static void SetKey(Exam e)
        {
            TestDb.Exec("update op_opcion set op_valor = 100 where op_id in (?, ?)", (int)e.op[0, 1], (int)e.op[1, 2]);
        }

        // ---- driving the wizard -------------------------------------------------------------

        private static CR_FormManager M { get { return CR_FormManager.GetInstance(); } }

        /// <summary>
        /// Reads an instance field, public or not, for page controls the tests need but the page
        /// does not expose; a wrong name makes GetField return null, and the GetValue call then
        /// throws.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs a page's own event handler, as a click on the control does.</summary>
        private static void Press(Form page, string handler)
        {
            // Only non-public instance methods are searched, so a handler must be non-public to be
            // found; a null sender is passed, as none of the handlers called here use it.
            page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { null, EventArgs.Empty });
            // Lets posted messages such as BeginInvoke calls and repaints run before the next
            // assertion reads the page.
            Application.DoEvents();
        }

        /// <summary>
        /// Polls cond every 20 ms while pumping messages, and fails the test at the first check
        /// past the 30 s deadline.
        /// </summary>
        private static void WaitFor(Func<bool> cond)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!cond())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Main's CR button, then Intro → Bif with the given job chosen.</summary>
        private static void Start(Exam e, Func<CR_Bif, RadioButton> job)
        {
            TestDb.Use();
            GlobalParams.UserID = e.usu;
            // The user and profile must be set before the click, because the wizard pages load
            // their lists from them.
            GlobalParams.UserProfile = 1;
            Modal.Clear();
            Main_FormManager mf = Main_FormManager.GetInstance();
            // The main form is built once per process and reused by later tests.
            if (mf.main == null)
                mf.LoadForms();
            // Reset so the check of 4 after the click shows the CR button set it; Finish and the
            // closing warnings expect 0 again.
            mf.main.WizardOpened = 0;
            Press(mf.main, "bt_CR_Click");
            Assert.Equal(4, mf.main.WizardOpened);
            Assert.True(M.cr_intro.Visible);
            Press(M.cr_intro, "bt_next_Click");
            Assert.True(M.cr_bif.Visible);
            // The job is the bif radio button the test picks: rb_res, rb_sta, rb_audi, rb_exp or
            // rb_del, matching the Job1 to Job5 tests.
            job(M.cr_bif).Checked = true;
            Press(M.cr_bif, "bt_next_Click");
        }

        /// <summary>Selects the exam on CR_SelForm and presses Next.</summary>
        private static void PickExam(Exam e)
        {
            Assert.True(M.cr_selform.Visible);
            // Selects only the row whose Tag is this exam's id and clears every other selection;
            // the count check fails if the row is missing.
            foreach (ListViewItem it in M.cr_selform.lvw_form.Items)
                it.Selected = Convert.ToInt64(it.Tag) == e.frm;
            Assert.Equal(1, M.cr_selform.lvw_form.SelectedItems.Count);
            Press(M.cr_selform, "bt_next_Click");
        }

        /// <summary>
        /// Sets Selected on every item, so whatever was selected before is cleared.
        /// </summary>
        private static void Select(ListView lv, Func<ListViewItem, bool> which)
        {
            foreach (ListViewItem it in lv.Items)
                it.Selected = which(it);
        }

        /// <summary>Answers the next Save dialog with the given file.</summary>
        private static void SaveAs(string path)
        {
            // Must be queued before the press that opens the Save dialog. The answer finds the
            // FileDialog held in a field of the dialog form, walking base types, sets the file
            // through its non-public SetFileAndDirectory, and then clicks the form's accept
            // button.
            Modal.Answer(f =>
            {
                // Mono's dialog form knows its FileDialog; going to the file's folder first keeps a
                // last folder remembered from another run (perhaps gone) out of the way.
                for (Type t = f.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (fi.GetValue(f) is FileDialog)
                            typeof(FileDialog).GetMethod("SetFileAndDirectory", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(fi.GetValue(f), new object[] { path });
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        /// <summary>
        /// Answers the Open dialog a pop-up opens by typing the file into Mono's dialog. The pop-up stays
        /// the first modal window, so the dialog is the last one; it is answered after some rounds (about
        /// a second), once Mono has listed its folder.
        /// </summary>
        private static void OpenFile(string path, int rounds = 0)
        {
            Modal.Answer(top =>
            {
                // Takes the last visible modal form as the file dialog and its non-public owner
                // field as the FileDialog.
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                FieldInfo owner = dlg == null ? null : dlg.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                FileDialog d = owner == null ? null : owner.GetValue(dlg) as FileDialog;
                // Queues a fresh answer instead of acting: rounds drop back to 0 while no dialog
                // is found and count up once it is. If the dialog is found at once, rounds 0 to 4
                // queue again and round 5 types the path, so it is answered on the sixth round.
                if (d == null || rounds < 5)
                {
                    OpenFile(path, d == null ? 0 : rounds + 1);
                    return;
                }
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(d)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(d)).PerformClick();
            });
        }

        /// <summary>
        /// A unique path in the temp folder; with an empty extension Job1 uses it as a new folder.
        /// </summary>
        private static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "cr_" + Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>
        /// Next on the finish page must close the whole wizard: WizardOpened returns to 0 and the
        /// manager's page fields are cleared.
        /// </summary>
        private static void Finish()
        {
            Assert.True(M.cr_finish.Visible);
            Press(M.cr_finish, "bt_next_Click");
            Assert.Equal(0, Main_FormManager.GetInstance().main.WizardOpened);
            Assert.Null(M.cr_bif);
        }

        // ---- the jobs -----------------------------------------------------------------------

        [Fact]
        public void Job1_KeyWeightsGradesAndReportsAreStoredAndWritten()
        {
            Exam e = Seed(2);
            Start(e, b => b.rb_res);
            PickExam(e);

            // OMR exam: the answer key page, set through CR_SetRO (Q1 = B, Q2 = C)
            WaitFor(() => M.cr_rubric.Visible);
            // For each question the row is selected and the choice is queued before the
            // double-click, because the key dialog opens modally inside that handler.
            for (int i = 0; i < 2; i++)
            {
                Select(M.cr_rubric.lvw_form, it => Convert.ToInt64(it.Tag) == e.q[i]);
                string rb = i == 0 ? "rb_2" : "rb_3";
                Modal.Answer(f => ((RadioButton)f.Controls[rb]).Checked = true);
                Press(M.cr_rubric, "lvw_form_DoubleClick");
            }
            Press(M.cr_rubric, "bt_next_Click");
            WaitFor(() => M.cr_pondera.Visible);
            // TestDb.Count returns the single value of the query, here the stored option value.
            Assert.Equal(100, TestDb.Count("select op_valor from op_opcion where op_id = ?", (int)e.op[0, 1]));
            Assert.Equal(100, TestDb.Count("select op_valor from op_opcion where op_id = ?", (int)e.op[1, 2]));
            // Only the two key options got a positive value; every other option stays at 0.
            Assert.Equal(2, TestDb.Count("select count(*) from op_opcion where preg_id in (?, ?) and op_valor > 0", (int)e.q[0], (int)e.q[1]));

            // weights: the even split is stored as a correction
            Press(M.cr_pondera, "bt_next_Click");
            // The weights page creates one correction row for this exam and user.
            long co = Id("select co_id from co_correccion where frm_id = ? and usu_id = ?", (int)e.frm, (int)e.usu);
            // With one group the group weight is 100, and the question weights of the correction
            // add up to 100.
            Assert.Equal(100, TestDb.Count("select pg_ponderacion from pg_ponderacion_grupo where co_id = ? and grp_id = ?", (int)co, (int)e.grp));
            Assert.Equal(100, TestDb.Count("select sum(pp_ponderacion) from pp_ponderacion_preg where co_id = ? and frm_id = ?", (int)co, (int)e.frm));

            // grade 1-7, pass 4 at 60 %: A (100 %) gets 7, B (50 %) gets 3.5
            Assert.True(M.cr_formatres.Visible);
            M.cr_formatres.rb_grade.Checked = true;
            Press(M.cr_formatres, "bt_next_Click");
            Assert.True(M.cr_infonota.Visible);
            M.cr_infonota.nud_max.Value = 7; M.cr_infonota.nud_min.Value = 1;
            M.cr_infonota.nud_bapp.Value = 4; M.cr_infonota.nud_porc.Value = 60;
            Press(M.cr_infonota, "bt_next_Click");
            Assert.True(M.cr_results.Visible);
            // Rows list A first; sub-item 3 holds the mark.
            ListView res = Field<ListView>(M.cr_results, "lvw_res");
            Assert.Equal(2, res.Items.Count);
            Assert.Equal(e.aluA, Convert.ToInt64(res.Items[0].Tag));
            Assert.Equal(7.0, double.Parse(res.Items[0].SubItems[3].Text));
            Assert.Equal(3.5, double.Parse(res.Items[1].SubItems[3].Text));

            Press(M.cr_results, "bt_next_Click");
            Assert.True(M.cr_histo.Visible);
            Press(M.cr_histo, "bt_next_Click");
            Assert.True(M.cr_saveres.Visible);

            // report 1 as TXT, report 4 (by group, with chart) as PDF
            ListView reps = Field<ListView>(M.cr_saveres, "lvw_form");
            string txt = TempFile(".txt");
            // Reports are chosen by the number kept in each row's Tag.
            Select(reps, it => Convert.ToInt32(it.Tag) == 1);
            SaveAs(txt);
            Press(M.cr_saveres, "bt_gen_Click");
            // The report is read as Windows-1252; its values are quoted, hence the search for
            // "3.5" with quotes.
            string text = File.ReadAllText(txt, Encoding.GetEncoding(1252));
            Assert.Contains(e.name, text);
            Assert.Contains("Ana Test", text);
            Assert.Contains("\"3.5\"", text);
            string pdf = TempFile(".pdf");
            Select(reps, it => Convert.ToInt32(it.Tag) == 4);
            SaveAs(pdf);
            Press(M.cr_saveres, "bt_gen_Click");
            // A PDF file always starts with the %PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));

            // report 5 for student B only, chosen in CR_RepSelAlu, into a folder (PDF and TXT)
            string dir = TempFile("");
            // Report 5 asks for a folder rather than a file, so the folder must exist before the
            // browser points at it.
            Directory.CreateDirectory(dir);
            Select(reps, it => Convert.ToInt32(it.Tag) == 5);
            // Two answers are queued in the order the windows open: first the student chooser,
            // where setting DialogResult closes it, then the folder browser.
            Modal.Answer(f =>
            {
                CR_RepSelAlu sel = Assert.IsType<CR_RepSelAlu>(f);
                Assert.Equal(2, sel.lvw_form.Items.Count);
                Select(sel.lvw_form, it => Convert.ToInt64(it.Tag) == e.aluB);
                f.DialogResult = DialogResult.OK;
            });
            Modal.Answer(f =>
            {
                // The folder browser's TreeView holds its FolderBrowserDialog in the non-public
                // parentDialog field; SelectedPath is set there before accepting.
                foreach (Control c in f.Controls)
                    if (c is TreeView)
                        ((FolderBrowserDialog)c.GetType().GetField("parentDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c)).SelectedPath = dir;
                ((Button)f.AcceptButton).PerformClick();
            });
            Press(M.cr_saveres, "bt_gen_Click");
            string[] made = Directory.GetFiles(dir);
            // One PDF and one TXT, both for student B only.
            Assert.Equal(2, made.Length);
            string rep5 = File.ReadAllText(Array.Find(made, m => m.EndsWith(".txt")), Encoding.GetEncoding(1252));
            Assert.Contains("Beto Test", rep5);
            Assert.DoesNotContain("Ana Test", rep5);

            Press(M.cr_saveres, "bt_next_Click");
            Finish();
        }

        [Fact]
        public void Job1_TheKeyIsImportedFromASheetFile()
        {
            Exam e = Seed(2);
            // a sheet of the exam's form marked with the key: B on question 1, C on question 2
            SheetData d = new SheetData { Code = e.fm.ToString().PadLeft(10, '0'), IdLen = 8, Closed = 2, Opc = new[] { 3, 3 } };
            string bmp = TempFile(".bmp");
            using (Bitmap b = SheetLayout.Render(d, 200, new[] { SheetLayout.ClosedMark(d, 1, 1), SheetLayout.ClosedMark(d, 2, 2) }))
                b.Save(bmp, ImageFormat.Bmp);

            // a second form with the options in reverse order
            long fmB = Id("insert into fm_forma (fm_nombre, frm_id) values ('B', ?) returning fm_id", (int)e.frm);
            for (int i = 0; i < 2; i++)
            {
                TestDb.Exec("insert into fm_forma_preg_pregunta_frm_formulario (frm_id, fm_id, preg_id, fpf_pos) values (?, ?, ?, ?)", (int)e.frm, (int)fmB, (int)e.q[i], i + 1);
                for (int k = 0; k < 3; k++)
                    TestDb.Exec("insert into pof_pos_opcion_form (frm_id, fm_id, preg_id, op_id, pof_pos) values (?, ?, ?, ?, ?)",
                        (int)e.frm, (int)fmB, (int)e.q[i], (int)e.op[i, k], 3 - k);
            }

            Start(e, b => b.rb_res);
            PickExam(e);
            WaitFor(() => M.cr_rubric.Visible);
            // the pop-up's Import runs from its own loop, so the file dialog it opens gets the next answer
            Modal.Answer(f => f.BeginInvoke((MethodInvoker)delegate { ((CR_PopImport)f).rb_2.Checked = true; ((CR_PopImport)f).bt_import.PerformClick(); }));
            // Queued after the pop-up's answer, since the Open dialog is the next modal window to
            // appear.
            OpenFile(bmp);
            Press(M.cr_rubric, "bt_import_Click");
            File.Delete(bmp);
            ListViewItem[] rows = M.cr_rubric.lvw_form.Items.Cast<ListViewItem>().ToArray();
            // Sub-item 2 shows the key letter and keeps the chosen option's id in its Tag.
            Assert.Equal(new[] { "B", "C" }, rows.Select(r => r.SubItems[2].Text).ToArray());
            Assert.Equal(new object[] { e.op[0, 1], e.op[1, 2] }, rows.Select(r => r.SubItems[2].Tag).ToArray());

            // Next stores it as the options' values
            Press(M.cr_rubric, "bt_next_Click");
            WaitFor(() => M.cr_pondera.Visible);
            Assert.Equal(2, TestDb.Count("select count(*) from op_opcion where op_id in (?, ?) and op_valor = 100", (int)e.op[0, 1], (int)e.op[1, 2]));
            Assert.Equal(2, TestDb.Count("select count(*) from op_opcion where preg_id in (?, ?) and op_valor > 0", (int)e.q[0], (int)e.q[1]));
            // on form B the key is B, A
            Assert.Equal(new[] { 2, 1 }, M.cr_selform.frm.DetallePreguntas.Cast<InfoPregunta>().Where(p => p.FormaID == fmB).OrderBy(p => p.Secuencia).Select(p => p.OpcionCorrecta).ToArray());
            // Closing a page asks for confirmation; Yes ends the wizard, so the next test starts
            // without pages left open.
            Modal.Answer(DialogResult.Yes);
            M.cr_pondera.Close();
        }

        [Fact]
        public void Job2_StatisticsOfACourseInATopicGoToOneFile()
        {
            // Type 1 skips the rubric page, so SetKey supplies the key.
            Exam e = Seed(1);
            SetKey(e);
            Start(e, b => b.rb_sta);
            Assert.True(M.cr_selestad.Visible);
            ListView est = Field<ListView>(M.cr_selestad, "lvw_form");
            // The statistics type is picked by the enum value kept in each row's Tag.
            Select(est, it => Convert.ToInt32(it.Tag) == (int)STUD_TYPE_ID.PROF_BY_CLASIF);
            Press(M.cr_selestad, "bt_next_Click");

            // the course, through its campus and cycle
            Assert.True(M.cr_filcurso.Visible);
            // Campus and cycle are chosen by the seeded ids so the course list shows the seeded
            // course.
            foreach (string cb in new[] { "cb_sede", "cb_ciclo" })
            {
                ComboBox box = Field<ComboBox>(M.cr_filcurso, cb);
                long want = cb == "cb_sede" ? e.col : e.cl;
                foreach (CboxID item in box.Items)
                    if (item.Value == want) box.SelectedItem = item;
            }
            Select(Field<ListView>(M.cr_filcurso, "lvw_form"), it => Convert.ToInt64(it.Tag) == e.cur);
            Press(M.cr_filcurso, "bt_next_Click");

            // the topic, ticked in the tree
            Assert.True(M.cr_filtema.Visible);
            // Only root nodes are walked; an ImageIndex of 1 marks a node as ticked, as the
            // SelectedIDs check after Next confirms.
            foreach (TreeNode n in Field<TreeView>(M.cr_filtema, "tv_pond").Nodes)
                if (Convert.ToInt64(n.Tag) == e.clp) n.ImageIndex = 1;
            Field<TextBox>(M.cr_filtema, "tb_nombre").Text = "my topic";
            Press(M.cr_filtema, "bt_next_Click");
            // SelectedIDs is a comma list, so after trimming commas and spaces it must be exactly
            // this topic's id.
            Assert.Equal(e.clp.ToString(), M.cr_filtema.SelectedIDs.Trim(',', ' '));

            // average, not a range
            Assert.True(M.cr_filrango.Visible);
            M.cr_filrango.rb_rend.Checked = true;
            Press(M.cr_filrango, "bt_next_Click");
            Assert.True(M.cr_filtiempo.Visible);
            Select(M.cr_filtiempo.lvw_form, it => Convert.ToInt64(it.Tag) == e.frm);
            Press(M.cr_filtiempo, "bt_next_Click");

            Assert.True(M.cr_saveest.Visible);
            string txt = TempFile(".txt");
            SaveAs(txt);
            Press(M.cr_saveest, "bt_gen_Click");
            string text = File.ReadAllText(txt, Encoding.GetEncoding(1252));
            Assert.Contains("my topic", text);
            // one row for the exam: A 100, B 50 → average 75
            Assert.Contains("\"" + e.name + "\"", text);
            Assert.Contains("\"75\"", text);

            Press(M.cr_saveest, "bt_next_Click");
            Finish();
        }

        [Fact]
        public void Job3_AuditOpensTheStoredSheetInTheViewer()
        {
            Exam e = Seed(2);
            SetKey(e);
            Start(e, b => b.rb_audi);
            PickExam(e);
            WaitFor(() => M.cr_audit.Visible);
            ListView lv = Field<ListView>(M.cr_audit, "lvw_form");
            Assert.Equal(2, lv.Items.Count);
            // Rows carry the student id in Tag; only B's sheet is opened.
            Select(lv, it => Convert.ToInt64(it.Tag) == e.aluB);

            byte[] shown = null;
            // Runs while the viewer is modal, so its window can be measured and clicked before it
            // is closed.
            Modal.Answer(f =>
            {
                ImgViewer2 v = Assert.IsType<ImgViewer2>(f);
                shown = File.ReadAllBytes(v.Path);
                // the stored sheet is seen in the window, at once and after Fit, not a white page
                PictureBox pb = Field<PictureBox>(v, "pictureBox1");
                // The fit press sits in the loop's increment: the first pass checks the view as
                // opened and the second checks it after one Fit, and the final increment presses
                // Fit once more before the loop ends.
                for (int i = 0; i < 2; i++, Press(v, "bt_fit_Click"))
                    using (Bitmap seen = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(seen))
                    {
                        pb.Refresh();
                        // Copies one screen pixel from the centre of the picture box and expects
                        // the black of the seeded JPEG.
                        g.CopyFromScreen(pb.PointToScreen(new Point(pb.Width / 2, pb.Height / 2)), Point.Empty, seen.Size);
                        Assert.Equal(Color.Black.ToArgb(), seen.GetPixel(0, 0).ToArgb());
                    }
                // a zoomed copy is freed when the next one is shown
                Press(v, "button1_Click");
                Image zoomed = pb.Image;
                Press(v, "button1_Click");
                // Reading Width of a disposed GDI+ Image throws ArgumentException, which shows the
                // first zoomed copy was disposed.
                Assert.Throws<ArgumentException>(() => zoomed.Width);
                f.Close();
            });
            Press(M.cr_audit, "lvw_form_DoubleClick");
            // The viewer must have opened exactly the bytes stored for B.
            Assert.Equal((byte[])TestDb.Scalar("select rpimg_file from rpimg_respaldo_imagen where alu_id = ?", (int)e.aluB), shown);

            Press(M.cr_audit, "bt_next_Click");
            Finish();
        }

        [Fact]
        public void Job4_ExportWritesTheMarksOfEachStudent()
        {
            Exam e = Seed(2);
            SetKey(e);
            Start(e, b => b.rb_exp);
            PickExam(e);
            WaitFor(() => M.cr_export.Visible);
            string txt = TempFile(".txt");
            SaveAs(txt);
            // button1 is the export page's write button; the Save answer above supplies the file.
            Press(M.cr_export, "button1_Click");
            string[] lines = File.ReadAllLines(txt, Encoding.GetEncoding(1252));
            string beto = Array.Find(lines, l => l.Contains("Beto"));
            Assert.NotNull(beto);
            // Beto marked B on question 1 and A on question 2
            Assert.EndsWith("\"Beto Test\";\"B\";\"A\"", beto);

            Press(M.cr_export, "bt_next_Click");
            Finish();
        }

        [Fact]
        public void Job5_DeleteRemovesOnlyTheChosenStudentsResults()
        {
            Exam e = Seed(2);
            Start(e, b => b.rb_del);
            PickExam(e);
            Assert.True(M.cr_eliminaalu.Visible);
            Assert.Equal(2, M.cr_eliminaalu.lvw_form.Items.Count);
            Select(M.cr_eliminaalu.lvw_form, it => Convert.ToInt64(it.Tag) == e.aluB);

            // refused at the warning: nothing goes
            Modal.Answer(DialogResult.Cancel);
            Press(M.cr_eliminaalu, "bt_next_Click");
            Assert.Equal(2, TestDb.Count("select count(*) from ma_marca_alumno where alu_id = ?", (int)e.aluB));

            // The second press checks the warning text before accepting it.
            Modal.Answer(f => { Assert.Equal(CR_Locale.CR_ELIMINA_ALU_WAR, ((WarningMsg)f).lb_main.Text); f.DialogResult = DialogResult.OK; });
            Press(M.cr_eliminaalu, "bt_next_Click");
            // In each table B's rows for form A are gone and A's rows remain.
            foreach (string t in new[] { "ma_marca_alumno", "rpimg_respaldo_imagen", "fm_forma_alu_alumno" })
            {
                Assert.Equal(0, TestDb.Count("select count(*) from " + t + " where alu_id = ? and fm_id = ?", (int)e.aluB, (int)e.fm));
                Assert.NotEqual(0, TestDb.Count("select count(*) from " + t + " where alu_id = ? and fm_id = ?", (int)e.aluA, (int)e.fm));
            }
            Finish();
        }

        // ---- the rules the jobs rest on -----------------------------------------------------

        [Fact]
        public void ServerFunctionsGiveMarkPositionsAndTheResultOverChosenQuestions()
        {
            Exam e = Seed(2);
            SetKey(e);
            ArrayList marks = new ArrayList();
            TestDb.Use();
            // getmark_aluid returns one row per mark, so all of them are read over a separate ODBC
            // connection.
            using (var conn = new System.Data.Odbc.OdbcConnection(GlobalParams.ConnStr))
            {
                conn.Open();
                var cmd = new System.Data.Odbc.OdbcCommand("select getmark_aluid(" + e.fm + "," + e.aluB + ")", conn);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) marks.Add(r.GetValue(0).ToString());
            }
            marks.Sort();
            // Each entry is "question id,position": B marked position 2 (B) on question 1 and
            // position 1 (A) on question 2.
            Assert.Equal(new[] { e.q[0] + ",2", e.q[1] + ",1" }, marks.ToArray());
            // Over both questions B has one of two right, 50; over question 1 alone, 100.
            Assert.Equal(50.0, Convert.ToDouble(TestDb.Scalar("select getres_alu(" + e.fm + "," + e.aluB + ",'" + e.q[0] + "," + e.q[1] + "')")));
            Assert.Equal(100.0, Convert.ToDouble(TestDb.Scalar("select getres_alu(" + e.fm + "," + e.aluB + ",'" + e.q[0] + "')")));
        }

        [Fact]
        public void ResultFormulasWeightScoreAndGrade()
        {
            Exam e = Seed(2);
            SetKey(e);
            // the exam loaded as the wizard loads it (the progress window only needs a handle)
            M.cr_progressbar = new MT_ProgressBar();
            IntPtr h = M.cr_progressbar.Handle;
            Formulario f = new Formulario(e.frm);
            ArrayList pids = f.DetallePreguntas, grp = f.DetalleGrupos;
            // Question 1 weighs 80 and question 2 weighs 20; the single group weighs 100.
            foreach (InfoPregunta ip in pids) ip.Ponderacion = ip.Id == e.q[0] ? 80 : 20;
            foreach (GrupoPregunta g in grp) g.Ponderacion = 100;
            // After sorting, A comes first and B second, which the next check confirms.
            f.Resultados.Sort();
            ResultadoAlumno a = (ResultadoAlumno)f.Resultados[0], b = (ResultadoAlumno)f.Resultados[1];
            Assert.Equal(e.aluB, b.Alumno.Id);

            // percentage: weighted (B's right answer weighs 80 %) or the plain average
            Assert.Equal(80.0, b.CalculaPorcentaje(pids, grp, 2, false));
            Assert.Equal(50.0, b.CalculaPorcentaje(pids, grp, 2, true));
            // grade 1-7, pass 4 at 60 %: above and below the pass percentage
            Assert.Equal(5.5, b.CalculaNota(pids, grp, 1, 7, 1, 4, 60, false));
            Assert.Equal(3.5, b.CalculaNota(pids, grp, 1, 7, 1, 4, 60, true));
            // score 150-850 with 1 right and 1 wrong: divisor 0 takes a right per wrong, 2 half of one
            Assert.Equal(150.0, b.ObtienePuntaje(850, 150, 0, 0));
            Assert.Equal(325.0, b.ObtienePuntaje(850, 150, 2, 0));
            Assert.Equal(850.0, a.ObtienePuntaje(850, 150, 2, 0));

            // the exam's highest, lowest and mean of the last results; the group's average mark
            Assert.Equal(850.0, f.ResultadoMayor(0));
            Assert.Equal(325.0, f.ResultadoMenor(0));
            Assert.Equal(587.5, f.ResultadoPromedio(1));
            Assert.Equal(75.0, ((HistoData)f.HistoGrupos[0]).ValorPromedio);
        }

        [Fact]
        public void NavigationFollowsTheChoicesOnThePages()
        {
            // a BrateLin exam has its key: no rubric page, forward and back
            Exam e = Seed(1);
            SetKey(e);
            Start(e, b => b.rb_res);
            PickExam(e);
            // A type 1 exam goes from exam choice straight to weights, and Back on the weights
            // page returns to the exam list.
            WaitFor(() => M.cr_pondera.Visible);
            Press(M.cr_pondera, "bt_back_Click");
            Assert.True(M.cr_selform.Visible);
            PickExam(e);
            WaitFor(() => M.cr_pondera.Visible);
            Press(M.cr_pondera, "bt_next_Click");

            // percentage skips the scale pages, both ways
            M.cr_formatres.rb_perc.Checked = true;
            Press(M.cr_formatres, "bt_next_Click");
            Assert.True(M.cr_results.Visible);
            Assert.False(M.cr_infonota.Visible || M.cr_infopuntaje.Visible);
            Press(M.cr_results, "bt_back_Click");
            Assert.True(M.cr_formatres.Visible);

            // score: the score page with the general parameters, then results
            M.cr_formatres.rb_adm.Checked = true;
            Press(M.cr_formatres, "bt_next_Click");
            Assert.True(M.cr_infopuntaje.Visible);
            Assert.Equal(M.cr_selform.PGenerales.PuntajeMax, Convert.ToDouble(M.cr_infopuntaje.nud_max.Value));
            Press(M.cr_infopuntaje, "bt_next_Click");
            Assert.True(M.cr_results.Visible);
            Press(M.cr_results, "bt_back_Click");
            Assert.True(M.cr_infopuntaje.Visible);

            // closing through the warning ends the wizard
            Modal.Answer(DialogResult.Yes);
            M.cr_infopuntaje.Close();
            Assert.Equal(0, Main_FormManager.GetInstance().main.WizardOpened);
            Assert.Null(M.cr_selform);

            // statistics of one student: student page, topic, then straight to the exams
            Start(e, b => b.rb_sta);
            // The one-student statistics path: the student page, then topic, then exams, both
            // ways.
            Select(Field<ListView>(M.cr_selestad, "lvw_form"), it => Convert.ToInt32(it.Tag) == (int)STUD_TYPE_ID.FORM_BY_CLASIF);
            Press(M.cr_selestad, "bt_next_Click");
            Assert.True(M.cr_filalumno.Visible);
            M.cr_filalumno.CURID = e.cur;
            // GetNext and GetBack are called on the manager directly, with CURID set so the
            // student page has a course without a selection.
            M.GetNext(M.cr_filalumno);
            Assert.True(M.cr_filtema.Visible);
            M.GetNext(M.cr_filtema);
            Assert.True(M.cr_filtiempo.Visible);
            M.GetBack(M.cr_filtiempo);
            Assert.True(M.cr_filtema.Visible);
            M.GetBack(M.cr_filtema);
            Assert.True(M.cr_filalumno.Visible);
            Modal.Answer(DialogResult.Yes);
            M.cr_filalumno.Close();
            Assert.Equal(0, Main_FormManager.GetInstance().main.WizardOpened);
        }
    }
}
