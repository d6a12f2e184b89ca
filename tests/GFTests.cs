/*
 * Drives the test-form wizard end to end through its real forms. Each test seeds its own user,
 * course and bank questions, starts the wizard from Main's GF button by reflection, and clicks
 * through the pages. Dialog answers are registered with Modal.Answer before the click that opens
 * them. The tests then check the rows written to the database and the PDFs written to a fresh temp
 * folder. The helpers share static state with the app: GlobalParams.UserID set by Seed, the
 * GF_FormManager singleton that holds the pages, and the Modal answers. The last two tests
 * exercise the question-list and item-list classes directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace bratelin.Tests
{
    /// <summary>
    /// The test-form wizard (Main's GF button): MAMUT and IXLABEX forms made new, cloned and printed,
    /// and the rules of its question and item lists.
    /// </summary>
    public class GFTests
    {
        /// <summary>
        /// Read through GetInstance on every use, so each access gets the page the manager holds
        /// now; Finish shows pages such as gf_list_ma_formas are dropped once the wizard ends.
        /// </summary>
        private static GF_FormManager Fm { get { return GF_FormManager.GetInstance(); } }

        /// <summary>
        /// Reads from the wizard's resource table in the app's assembly for the current UI culture,
        /// so assertions compare against the exact text the app shows rather than a hard-coded
        /// message.
        /// </summary>
        private static string Loc(string key)
        {
            return new ResourceManager("bratelin.GF_Wizard.GF_Locale", typeof(GF_FormManager).Assembly).GetString(key);
        }

        /// <summary>
        /// PerformClick runs the button's Click handler; DoEvents then processes pending messages
        /// so the page change the handler caused has taken effect before the test inspects the next
        /// page.
        /// </summary>
        private static void Click(Form f, string button)
        {
            ((Button)f.Controls[button]).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// A uniquely named folder per test, so counts such as Directory.GetFiles(dir,
        /// "*.pdf").Length only see files this test's Save wrote.
        /// </summary>
        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Answers the folder or file dialog a job opens with path. Under Mono the dialog is a form
        /// whose "owner" field is the FolderBrowserDialog or FileDialog; a file dialog takes the
        /// name typed in its box and its own OK button.
        /// </summary>
        private static void AnswerPath(string path)
        {
            // The callback gets the dialog's form; the private "owner" field, read by reflection,
            // is the dialog component behind it and decides whether a file name or a folder is
            // given.
            Modal.Answer(f =>
            {
                object d = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                // For a file dialog the path is typed into its name box and its open/save button
                // pressed, so the dialog closes through its own OK handling instead of a
                // DialogResult set here.
                if (d is FileDialog)
                {
                    const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(d)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(d)).PerformClick();
                    return;
                }
                ((FolderBrowserDialog)d).SelectedPath = path;
                // SelectedPath is set before DialogResult, so the folder is already in place when
                // setting OK closes the modal form.
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>The user's print-instructions preference (3): 0 skips the pop-up after Save.</summary>
        private static void SetPrintPref(int activada)
        {
            // Delete then insert leaves exactly one row for this user with the requested value,
            // whatever earlier tests stored.
            TestDb.Exec("delete from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = 3", (int)GlobalParams.UserID);
            TestDb.Exec("insert into preu_preferencias_usuario_usu_usuario (usu_id, preu_id, activada) values (?, 3, ?)", (int)GlobalParams.UserID, activada);
        }

        /// <summary>
        /// Convert.ToInt64 turns the boxed scalar into a long whether the column comes back as a
        /// 32- or 64-bit integer.
        /// </summary>
        private static long Id(string sql, params object[] args)
        {
            return Convert.ToInt64(TestDb.Scalar(sql, args));
        }

        /// <summary>
        /// Test data: a user, a course on the first cycle and campus the data page shows (or, when
        /// second, on the second cycle and second campus), and two bank questions (closed with 3
        /// options, key op_valor 100; and open). Returns the course.
        /// </summary>
        private static long Seed(out long closed, out long open, bool second = false)
        {
            TestDb.Use();
            // a user of its own, so the form chooser's date range and the bank hold only these tests' data
            if (TestDb.Count("select count(*) from usu_usuario where usu_login = 'gftests'") == 0)
                TestDb.Exec("insert into usu_usuario (usu_login, usu_password, per_id) values ('gftests', 'x', 2)");
            // min(usu_id) yields one id even if the login was inserted more than once. It is
            // stored globally because the wizard and the helpers SetPrintPref, Question and
            // StoredForm all read GlobalParams.UserID.
            GlobalParams.UserID = Id("select min(usu_id) from usu_usuario where usu_login = 'gftests'");
            GlobalParams.UserName = "gf";
            // Corporation 1 and a general-parameters row are inserted only when missing, so
            // repeated runs against one database add no duplicates.
            if (TestDb.Count("select count(*) from corp_corporacion where corp_id = 1") == 0)
                TestDb.Exec("insert into corp_corporacion (corp_id, corp_nombre, corp_direccion, corp_fono) values (1, 'C', 'D', 'F')");
            if (TestDb.Count("select count(*) from pg_parametros_generales") == 0)
                TestDb.Exec("insert into pg_parametros_generales (pg_largo_id) values (8)");
            // cycles are listed newest first, campuses oldest first
            long older = Id("insert into cl_ciclo (cl_nombre) values ('gf old') returning cl_id");
            long cl = Id("insert into cl_ciclo (cl_nombre) values ('gf') returning cl_id");
            // Tops campuses up to at least two; col starts as the lowest id, the first under
            // oldest-first listing.
            while (TestDb.Count("select count(*) from col_colegio") < 2)
                TestDb.Exec("insert into col_colegio (col_nombre) values ('gf')");
            long col = Id("select min(col_id) from col_colegio");
            // With second, the course sits on the second cycle and second campus, not the data
            // page's default choice. This lets the clone and print tests prove the stored course
            // is restored.
            if (second)
            {
                cl = older;
                col = Id("select min(col_id) from col_colegio where col_id > ?", (int)col);
            }
            // The name "gf second" is what AssertCourse later looks for in the combo box and in
            // the PDF text.
            long cur = Id("insert into cur_curso (cur_nombre, cl_id, col_id) values (?, ?, ?) returning cur_id", second ? "gf second" : "gf 1", (int)cl, (int)col);
            TestDb.Exec("insert into usu_usuario_cur_curso (usu_id, cur_id) values (?, ?)", (int)GlobalParams.UserID, (int)cur);

            // Format 3 gets options (the rule in Question is fp below 6) and 6 gets none; the
            // IXLABEX asserts compare fp_id lists such as "3,6" against these values.
            closed = Question(3);
            open = Question(6);
            return cur;
        }

        private static long Question(int fp)
        {
            long q = Id("insert into preg_pregunta (usu_id, preg_fecha_creacion, fp_id, preg_publica, tp_id, preg_fijar_pos) values (?, now(), ?, 0, 1, 0) returning preg_id", (int)GlobalParams.UserID, fp);
            TestDb.Exec("insert into glpr_glosa_pregunta (preg_id, glpr_glosa) values (?, 'Q')", (int)q);
            // The three options are inserted in order, so the key (op_valor 100) gets the lowest
            // op_id of the three.
            if (fp < 6)
                for (int i = 0; i < 3; i++)
                    TestDb.Exec("insert into op_opcion (preg_id, op_glosa, op_valor) values (?, 'o', ?)", (int)q, i == 0 ? 100 : 0);
            return q;
        }

        /// <summary>A stored form of type tipo (1 MAMUT, 2 IXLABEX) with the given questions, all in one group, and versions forms.</summary>
        private static long StoredForm(int tipo, long cur, int versions, params long[] pregs)
        {
            // frm_largo_id 5 and frm_info_corp 1 are what the clone test expects back as the
            // id-length choice and the ticked corporate box.
            long frm = Id("insert into frm_formulario (frm_nombre, frm_descr, frm_fecha_gen, frm_fecha_rend, usu_id, cur_id, frm_largo_id, frm_info_corp, frm_tipo) values ('stored', 'd', now(), now(), ?, ?, 5, 1, ?) returning frm_id", (int)GlobalParams.UserID, (int)cur, tipo);
            // One group 'g' holds every question; the clone tests check that the clone points at
            // this same group row.
            long grp = Id("insert into grp_grupo_preg (grp_nombre) values ('g') returning grp_id");
            foreach (long p in pregs)
                TestDb.Exec("insert into preg_pregunta_frm_formulario (preg_id, frm_id, grp_id) values (?, ?, ?)", (int)p, (int)frm, (int)grp);
            for (int v = 0; v < versions; v++)
            {
                long fm = Id("insert into fm_forma (frm_id) values (?) returning fm_id", (int)frm);
                for (int i = 0; i < pregs.Length; i++)
                {
                    // Positions are i + 1 in argument order, so passing open before closed stores
                    // an open-first form. Option positions are numbered by descending op_id: with
                    // op_ids 10, 11 and 12, id 12 gets position 1 and the key 10 gets position 3.
                    // The open question has no options and so gets no position rows.
                    TestDb.Exec("insert into fm_forma_preg_pregunta_frm_formulario (fm_id, preg_id, frm_id, fpf_pos) values (?, ?, ?, ?)", (int)fm, (int)pregs[i], (int)frm, i + 1);
                    // options stored in descending op_id order, so the key (lowest op_id) is last
                    TestDb.Exec("insert into pof_pos_opcion_form (op_id, fm_id, preg_id, frm_id, pof_pos) select op_id, ?, preg_id, ?, row_number() over (order by op_id desc) from op_opcion where preg_id = ?", (int)fm, (int)frm, (int)pregs[i]);
                }
            }
            return frm;
        }

        /// <summary>Main's GF button, then the profile (MAMUT or IXLABEX) and the mode page's choice.</summary>
        private static void Start(bool mamut, Func<GF_Bif_NewClonePrint, RadioButton> mode)
        {
            // Clears answers left over from an earlier test before this run's dialogs open.
            Modal.Clear();
            // Main is built only the first time; later tests reuse the same instance.
            if (Main_FormManager.GetInstance().main == null)
                Main_FormManager.GetInstance().LoadForms();
            Main main = Main_FormManager.GetInstance().main;
            // Reset to 0 so the next check proves the button set it to 2; Finish expects 0 again
            // after the wizard closes.
            main.WizardOpened = 0;
            // bt_GF_Click is private, so it is invoked by reflection with Main as sender and empty
            // event args.
            typeof(Main).GetMethod("bt_GF_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, EventArgs.Empty });
            Assert.Equal(2, main.WizardOpened);
            Click(Fm.gf_intro, "bt_next");
            // The profile page starts on MAMUT; the default is checked before the wanted profile
            // is ticked.
            Assert.True(Fm.gf_bif_maog.rb_mamut.Checked);
            (mamut ? Fm.gf_bif_maog.rb_mamut : Fm.gf_bif_maog.rb_ixlabex).Checked = true;
            Click(Fm.gf_bif_maog, "bt_next");
            // The mode callback picks rb_new, rb_clone or rb_print; the tests show new goes to the
            // data page and clone and print go to the form chooser.
            mode(Fm.gf_bif_newcloneprint).Checked = true;
            Click(Fm.gf_bif_newcloneprint, "bt_next");
        }

        /// <summary>Picks form frm on the form chooser and goes on.</summary>
        private static void Choose(long frm)
        {
            GF_EscogeFID page = Fm.gf_escogefid;
            Assert.True(page.Visible);
            // The chooser's list items are keyed by the form id as text, so Items[frm.ToString()]
            // finds the stored form.
            page.lv_list.Items[frm.ToString()].Selected = true;
            Click(page, "bt_next");
        }

        /// <summary>The data page has kept the stored course, and the answer sheet in pdf names it.</summary>
        private static void AssertCourse(long cur, ComboBox cb_curso, System.Collections.ArrayList curso_id, string pdf)
        {
            // curso_id runs parallel to the combo box items, so the selected index maps back to a
            // course id.
            Assert.Equal(cur, (long)curso_id[cb_curso.SelectedIndex]);
            Assert.Equal("gf second", cb_curso.Text);
            // The PDF's extracted text must carry the course name, proving the printed sheet uses
            // the restored course.
            Assert.Contains("gf second", OutsideProgramsTests.PdfText(pdf));
        }

        private static void Finish()
        {
            Main main = Main_FormManager.GetInstance().main;
            // gf_fin is the last page; its bt_next closes the wizard, after which the manager has
            // dropped the versions page and Main's flag is back at 0.
            Assert.True(Fm.gf_fin.Visible);
            Click(Fm.gf_fin, "bt_next");
            Assert.Null(Fm.gf_list_ma_formas);
            Assert.Equal(0, main.WizardOpened);
            Modal.Clear();
        }

        [Fact]
        public void MamutNewWritesTheFormItsVersionsAndCopiesBothPdfs()
        {
            long closed, open;
            long cur = Seed(out closed, out open);
            // Preference 1 makes the print-instructions pop-up appear after Save, so the test can
            // tick "don't show again" and check the stored value drops to 0.
            SetPrintPref(1);
            string dir = NewDir();

            Start(true, p => p.rb_new);
            GF_DM_Mamut dm = Fm.gf_dm_mamut;
            dm.tb_ftitle.Text = "New test";
            Click(dm, "bt_next");

            // questions are picked in the bank pop-up; the open one first, which the list refuses
            GF_List_MA list = Fm.gf_list_ma;
            Assert.True(list.Visible);
            // The bank pop-up's answer is registered before bt_add opens it; it selects the open
            // question by its Tag id and presses OK.
            Modal.Answer(f =>
            {
                ListView bank = (ListView)f.Controls["lv_pregs"];
                foreach (ListViewItem it in bank.Items)
                    if (Convert.ToInt64(it.Tag) == open) it.Selected = true;
                ((Button)f.Controls["bt_ok"]).PerformClick();
            });
            Click(list, "bt_add");
            // add_qst appends the closed question after the open one, giving the refused order
            // open, closed.
            list.add_qst(closed, 0);
            Assert.Equal(2, list.lv_list_preg.Items.Count);
            // bt_next warns with the open-before-closed message and the list page stays visible.
            Modal.Answer(f => { Assert.Equal(Loc("GF_LIST_ERR_OPEN_BEF_CLOSED"), ((WarningMsg)f).lb_main.Text); f.DialogResult = DialogResult.OK; });
            Click(list, "bt_next");
            Assert.True(list.Visible);
            // Moving the second item up gives closed then open, which passes.
            list.lv_list_preg.Items[1].Selected = true;
            Click(list, "bt_up");
            Click(list, "bt_next");

            // one default version; a second one added
            GF_List_MA_Formas formas = Fm.gf_list_ma_formas;
            // One version exists by default; bt_add_form brings it to two.
            Assert.Equal(1, formas.cb_forma.Items.Count);
            Click(formas, "bt_add_form");
            Click(formas, "bt_next");
            Assert.True(Fm.gf_vistaprevia.Visible);

            // Save: folder, then the print instructions, answered "don't show again"
            AnswerPath(dir);
            // Two answers are registered in the order the dialogs open: the folder first, then the
            // print pop-up.
            Modal.Answer(f => { ((GF_VistaPrevia_PrintPop)f).ck_no.Checked = true; ((GF_VistaPrevia_PrintPop)f).bt_ok.PerformClick(); });
            // a folder dialog may leave the working directory elsewhere
            Directory.SetCurrentDirectory(dir);
            // The working directory is restored to AppPath in finally, so a failed save doesn't
            // leave later tests in the temp folder.
            try { Click(Fm.gf_vistaprevia, "bt_save"); }
            finally { Directory.SetCurrentDirectory(GlobalParams.AppPath); }

            // max(frm_id) picks the newest of any same-named forms left by earlier runs.
            long frm = Id("select max(frm_id) from frm_formulario where usu_id = ? and frm_nombre = 'New test'", (int)GlobalParams.UserID);
            // TestDb.Count returns the single scalar, so here it reads a value: frm_tipo 1 for
            // MAMUT.
            Assert.Equal(1, TestDb.Count("select frm_tipo from frm_formulario where frm_id = ?", (int)frm));
            Assert.Equal(cur, TestDb.Count("select cur_id from frm_formulario where frm_id = ?", (int)frm));
            Assert.Equal(2, TestDb.Count("select count(*) from preg_pregunta_frm_formulario where frm_id = ?", (int)frm));
            Assert.Equal(Loc("GF_DEFAULT_GROUP"), TestDb.Scalar("select distinct g.grp_nombre from grp_grupo_preg g join preg_pregunta_frm_formulario p on p.grp_id = g.grp_id where p.frm_id = ?", (int)frm));
            Assert.Equal(2, TestDb.Count("select count(*) from fm_forma where frm_id = ?", (int)frm));
            // Two versions times two questions give 4 position rows. Options give 2 versions times
            // 3 options of the closed question, 6 rows, with the open question adding none.
            Assert.Equal(4, TestDb.Count("select count(*) from fm_forma_preg_pregunta_frm_formulario where frm_id = ?", (int)frm));
            Assert.Equal(6, TestDb.Count("select count(*) from pof_pos_opcion_form where frm_id = ?", (int)frm));
            // activada 0 is the stored "don't show again" tick.
            Assert.Equal(0, TestDb.Count("select activada from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = 3", (int)GlobalParams.UserID));
            Assert.Equal(4, Directory.GetFiles(dir, "*.pdf").Length);
            Finish();
        }

        [Fact]
        public void MamutCloneKeepsTheStoredFormAndSavesItUnderANewId()
        {
            long closed, open;
            long cur = Seed(out closed, out open, true);
            long stored = StoredForm(1, cur, 2, closed, open);
            // Preference 0 means no pop-up after Save, so only the folder dialog needs an answer.
            SetPrintPref(0);
            string dir = NewDir();

            Start(true, p => p.rb_clone);
            Choose(stored);

            // the data page keeps the stored course (of the second cycle and campus), id length and corporate flag
            GF_DM_Mamut dm = Fm.gf_dm_mamut;
            Assert.True(dm.Visible);
            Assert.Equal("stored", dm.tb_ftitle.Text);
            Assert.Equal(cur, (long)dm.curso_id[dm.cb_curso.SelectedIndex]);
            // The combo index plus 2 is the id length: index 3 shows the stored length 5.
            Assert.Equal(5, dm.cb_id_len.SelectedIndex + 2);
            Assert.True(dm.cb_incl_corp.Checked);
            dm.tb_ftitle.Text = "Cloned";
            Click(dm, "bt_next");

            // the list holds exactly the stored questions, group and option order, unchanged
            GF_List_MA list = Fm.gf_list_ma;
            // cambios stays false because loading a stored form is not an edit.
            Assert.False(list.cambios);
            Assert.Equal(2, list.lv_list_preg.Items.Count);
            qst_data q = (qst_data)list.lv_list_preg.Items[0].Tag;
            Assert.Equal(closed, q.qid);
            Assert.Equal(3, q.opcs.Count);
            // opcs holds op_ids as text in stored position order, so the first is the highest
            // op_id. The key, the lowest op_id at position 3, is at zero-based index 2.
            Assert.Equal(Id("select max(op_id) from op_opcion where preg_id = ?", (int)closed).ToString(), q.opcs[0]);
            Assert.Equal(2, q.key_pos);
            Assert.Equal("g", list.Grupos[0].ToString());
            Click(list, "bt_next");
            Assert.Equal(2, Fm.gf_list_ma_formas.cb_forma.Items.Count);
            Click(Fm.gf_list_ma_formas, "bt_next");

            AnswerPath(dir);
            Click(Fm.gf_vistaprevia, "bt_save");

            long frm = Id("select max(frm_id) from frm_formulario where frm_nombre = 'Cloned'");
            // The clone is a new row; the stored form is not overwritten.
            Assert.NotEqual(stored, frm);
            Assert.Equal(5, TestDb.Count("select frm_largo_id from frm_formulario where frm_id = ?", (int)frm));
            Assert.Equal(2, TestDb.Count("select count(*) from fm_forma where frm_id = ?", (int)frm));
            // the stored group is reused, and the stored option order kept
            Assert.Equal(1, TestDb.Count("select count(distinct grp_id) from preg_pregunta_frm_formulario where frm_id in (?, ?)", (int)frm, (int)stored));
            // The same op_id at position 3 in both forms shows the option order was copied, key
            // still last.
            Assert.Equal(TestDb.Count("select min(op_id) from pof_pos_opcion_form where frm_id = ? and pof_pos = 3", (int)stored),
                         TestDb.Count("select min(op_id) from pof_pos_opcion_form where frm_id = ? and pof_pos = 3", (int)frm));
            Assert.Equal(4, Directory.GetFiles(dir, "*.pdf").Length);
            // The answer-sheet PDF is found by the localized suffix in its file name.
            AssertCourse(cur, dm.cb_curso, dm.curso_id, Directory.GetFiles(dir, "*" + Loc("GF_VISTAPREVIA_PDF_FILE_FORM_SUFX") + ".pdf")[0]);
            Finish();
        }

        [Fact]
        public void MamutPrintRemakesThePdfsWithoutWriting()
        {
            long closed, open;
            long cur = Seed(out closed, out open, true);
            // the first question's statement has an image as well as its text
            using (MemoryStream png = new MemoryStream())
            {
                // A blank 256×128 PNG is attached to the closed question's statement, so the
                // booklet renders an image alongside its text.
                new System.Drawing.Bitmap(256, 128).Save(png, System.Drawing.Imaging.ImageFormat.Png);
                long img = Id("insert into img_imagen (img_file) values (?) returning img_id", png.ToArray());
                TestDb.Exec("insert into glpr_glosa_pregunta_img_imagen (glpr_id, img_id) select glpr_id, ? from glpr_glosa_pregunta where preg_id = ?", (int)img, (int)closed);
            }
            long stored = StoredForm(1, cur, 2, closed, open);
            SetPrintPref(0);
            string dir = NewDir();
            // The form count before the run lets the test prove print mode writes no
            // frm_formulario rows.
            long forms = TestDb.Count("select count(*) from frm_formulario");

            // Print mode goes from the chooser straight to the preview; no data or list page is
            // clicked.
            Start(true, p => p.rb_print);
            Choose(stored);
            Assert.True(Fm.gf_vistaprevia.Visible);
            AnswerPath(dir);
            Click(Fm.gf_vistaprevia, "bt_save");

            Assert.Equal(forms, TestDb.Count("select count(*) from frm_formulario"));
            Assert.Equal(4, Directory.GetFiles(dir, "*.pdf").Length);
            // The data page was not visited, yet its combo box holds the stored course that the
            // sheet prints.
            AssertCourse(cur, Fm.gf_dm_mamut.cb_curso, Fm.gf_dm_mamut.curso_id, Directory.GetFiles(dir, "*" + Loc("GF_VISTAPREVIA_PDF_FILE_FORM_SUFX") + ".pdf")[0]);
            // each question is numbered once
            string booklet = OutsideProgramsTests.PdfText(Directory.GetFiles(dir, "*" + Loc("GF_VISTAPREVIA_PDF_FILE_TEST_SUFX") + ".pdf")[0]);
            // With two questions, "1. " and "2. Q" must appear and a "3. " would mean the image or
            // a repeat took an extra number.
            Assert.Contains("1. ", booklet);
            Assert.Contains("2. Q", booklet);
            Assert.DoesNotContain("3. ", booklet);
            Finish();
        }

        [Fact]
        public void IxlabexNewWritesTheSheetItsItemsAndSavesThePdf()
        {
            long closed, open;
            long cur = Seed(out closed, out open);
            SetPrintPref(0);
            // IXLABEX saves a single file chosen through a file dialog, not a folder as MAMUT
            // does.
            string pdf = Path.Combine(NewDir(), "sheet.pdf");

            Start(false, p => p.rb_new);
            Fm.gf_dm_ixlabex.tb_ftitle.Text = "New sheet";
            Click(Fm.gf_dm_ixlabex, "bt_next");

            // 2 open items in a new group, then 3 closed items with 4 options in the default one
            GF_List_OG list = Fm.gf_list_og;
            // Type index 5 with two items in a new group "Essays" becomes fp_id 6 in the saved
            // form. The second pop-up's index 3 gives the closed items, stored as fp_id 4.
            Modal.Answer(f =>
            {
                GF_Wizard.GF_List_OG_AddModPop pop = (GF_Wizard.GF_List_OG_AddModPop)f;
                pop.cb_tipo.SelectedIndex = 5;
                pop.nud_num.Value = 2;
                pop.rb_grp_new.Checked = true;
                pop.tb_grp_new.Text = "Essays";
                ((Button)pop.Controls["bt_ok"]).PerformClick();
            });
            Click(list, "bt_add");
            Modal.Answer(f =>
            {
                GF_Wizard.GF_List_OG_AddModPop pop = (GF_Wizard.GF_List_OG_AddModPop)f;
                pop.cb_tipo.SelectedIndex = 3;
                pop.nud_num.Value = 3;
                ((Button)pop.Controls["bt_ok"]).PerformClick();
            });
            Click(list, "bt_add");
            // The counts show the three closed items ahead of the two open ones, though the open
            // items were added first.
            Assert.Equal(3, list.closed_num());
            Assert.Equal(2, list.open_num());
            Click(list, "bt_next");
            Assert.True(Fm.gf_vistaprevia.Visible);

            AnswerPath(pdf);
            Click(Fm.gf_vistaprevia, "bt_save");

            long frm = Id("select max(frm_id) from frm_formulario where frm_nombre = 'New sheet'");
            // IXLABEX forms have frm_tipo 2 and one version. The saved order 4,4,4,6,6 puts closed
            // first, and 3 items times 4 options gives 12 option rows.
            Assert.Equal(2, TestDb.Count("select frm_tipo from frm_formulario where frm_id = ?", (int)frm));
            Assert.Equal(1, TestDb.Count("select count(*) from fm_forma where frm_id = ?", (int)frm));
            Assert.Equal("4,4,4,6,6", TestDb.Scalar("select string_agg(p.fp_id::text, ',' order by b.fpf_pos) from fm_forma_preg_pregunta_frm_formulario b join preg_pregunta p on p.preg_id = b.preg_id where b.frm_id = ?", (int)frm));
            Assert.Equal(12, TestDb.Count("select count(*) from pof_pos_opcion_form where frm_id = ?", (int)frm));
            Assert.Equal(2, TestDb.Count("select count(*) from preg_pregunta_frm_formulario a join grp_grupo_preg g on g.grp_id = a.grp_id where a.frm_id = ? and g.grp_nombre = 'Essays'", (int)frm));
            Assert.True(File.Exists(pdf));
            Finish();
        }

        [Fact]
        public void IxlabexCloneSavesTheStoredItemsUnderANewId()
        {
            long closed, open;
            long cur = Seed(out closed, out open, true);
            // Stored open then closed, so the clone must reorder it, saved as "3,6".
            long stored = StoredForm(2, cur, 1, open, closed);
            SetPrintPref(0);
            string pdf = Path.Combine(NewDir(), "sheet.pdf");

            Start(false, p => p.rb_clone);
            Choose(stored);
            Assert.Equal("stored", Fm.gf_dm_ixlabex.tb_ftitle.Text);
            Fm.gf_dm_ixlabex.tb_ftitle.Text = "Cloned sheet";
            Click(Fm.gf_dm_ixlabex, "bt_next");
            // stored open-before-closed comes back closed first
            Assert.Equal(QSTV1_Misc.QST_TYP.CLOSED, ((qst_data)Fm.gf_list_og.lv_list_preg.Items[0].Tag).qst_typ);
            Click(Fm.gf_list_og, "bt_next");
            AnswerPath(pdf);
            Click(Fm.gf_vistaprevia, "bt_save");

            long frm = Id("select max(frm_id) from frm_formulario where frm_nombre = 'Cloned sheet'");
            Assert.NotEqual(stored, frm);
            Assert.Equal("3,6", TestDb.Scalar("select string_agg(p.fp_id::text, ',' order by b.fpf_pos) from fm_forma_preg_pregunta_frm_formulario b join preg_pregunta p on p.preg_id = b.preg_id where b.frm_id = ?", (int)frm));
            Assert.Equal(1, TestDb.Count("select count(distinct grp_id) from preg_pregunta_frm_formulario where frm_id in (?, ?)", (int)frm, (int)stored));
            AssertCourse(cur, Fm.gf_dm_ixlabex.cb_curso, Fm.gf_dm_ixlabex.curso_id, pdf);
            Finish();
        }

        [Fact]
        public void IxlabexPrintRemakesTheSheetWithoutWriting()
        {
            long closed, open;
            long cur = Seed(out closed, out open, true);
            long stored = StoredForm(2, cur, 1, closed, open);
            SetPrintPref(0);
            string pdf = Path.Combine(NewDir(), "sheet.pdf");
            // Form count before, compared after Save to show nothing was written.
            long forms = TestDb.Count("select count(*) from frm_formulario");

            Start(false, p => p.rb_print);
            Choose(stored);
            AnswerPath(pdf);
            Click(Fm.gf_vistaprevia, "bt_save");

            Assert.Equal(forms, TestDb.Count("select count(*) from frm_formulario"));
            AssertCourse(cur, Fm.gf_dm_ixlabex.cb_curso, Fm.gf_dm_ixlabex.curso_id, pdf);
            Finish();
        }

        [Fact]
        public void QuestionListNeedsQuestionsClosedFirstAndFitsTheAnswerSheet()
        {
            TestDb.Use();
            GF_List_MA list = new GF_List_MA();
            // With no stored form only one group exists, and its Value is not positive.
            list.LoadGrps(-1);
            Assert.Equal(1, list.Grupos.Count);
            Assert.True(((CboxID)list.Grupos[0]).Value <= 0);

            string shown = null;
            // Builds the list from a type string ('C' closed, anything else open), captures the
            // warning text, and returns validate_list's code.
            Func<string, int> check = types =>
            {
                list.lv_list_preg.Items.Clear();
                foreach (char c in types)
                    list.lv_list_preg.Items.Add(new ListViewItem { Tag = new qst_data { qst_typ = c == 'C' ? QSTV1_Misc.QST_TYP.CLOSED : QSTV1_Misc.QST_TYP.OPEN } });
                shown = null;
                Modal.Answer(f => { shown = ((WarningMsg)f).lb_main.Text; f.DialogResult = DialogResult.OK; });
                int rc = list.validate_list();
                Modal.Clear();
                return rc;
            };
            // Each bad shape gets its own message: empty, open first ("OC"), closed after open
            // ("COC"), mixed runs ("COCO"); "CCOO" passes with 0.
            Assert.Equal(-1, check(""));
            Assert.Equal(Loc("GF_LIST_ERR_ZERO_QST"), shown);
            Assert.Equal(-1, check("OC"));
            Assert.Equal(Loc("GF_LIST_ERR_OPEN_BEF_CLOSED"), shown);
            Assert.Equal(-1, check("COC"));
            Assert.Equal(Loc("GF_LIST_ERR_CLOSED_AFT_OPEN"), shown);
            Assert.Equal(-1, check("COCO"));
            Assert.Equal(Loc("GF_LIST_ERR_SANDW_DIFF_TYPES"), shown);
            Assert.Equal(0, check("CCOO"));

            // Returns null when check_limits passes, otherwise the warning it showed.
            Func<int, int, string> limit = (c, o) =>
            {
                shown = null;
                Modal.Answer(f => { shown = ((WarningMsg)f).lb_main.Text; f.DialogResult = DialogResult.OK; });
                int rc = GF_List_MA.check_limits(c, o);
                Modal.Clear();
                return rc == 0 ? null : shown;
            };
            // Closed alone may reach 100. With open items present, 50 closed and 20 open pass,
            // while 21 open or 51 closed fail.
            Assert.Null(limit(100, 0));
            Assert.Null(limit(50, 20));
            Assert.Equal(Loc("GF_LIST_ERR_OVER_100_QST"), limit(101, 0));
            Assert.Equal(Loc("GF_LIST_ERR_TOO_MANY_OPEN"), limit(10, 21));
            Assert.Equal(Loc("GF_LIST_ERR_TOO_MANY_CLOSED"), limit(51, 1));
            list.Dispose();
        }

        [Fact]
        public void ItemListKeepsClosedFirstCountsTypesAndStoresOnlyNewGroups()
        {
            TestDb.Use();
            GF_List_OG list = new GF_List_OG();
            list.Show();
            list.load_data(0);
            // An "old" group with a real grp_id becomes Grupos[1], beside the default group
            // load_data set up.
            list.Grupos.Add(new CboxID("old", Id("insert into grp_grupo_preg (grp_nombre) values ('old') returning grp_id")));

            // Two open items then three closed; closed items are placed first, so the item at
            // index 4 is open.
            Assert.Equal(0, list.add_items(6, 2, 1));
            Assert.Equal(0, list.add_items(5, 3, 0));
            Assert.Equal(3, list.closed_num());
            Assert.Equal(2, list.open_num());
            Assert.Equal(QSTV1_Misc.QST_TYP.OPEN, ((qst_data)list.lv_list_preg.Items[4].Tag).qst_typ);

            // a closed item turned open moves after the closed ones
            list.lv_list_preg.Items[0].Selected = true;
            // Turning the selected closed item into format 6 drops the closed count from 3 to 2.
            // The moved item goes after the closed ones and the texts are renumbered 1 to 5.
            Assert.Equal(0, list.mod_items(6, 0));
            Assert.Equal(2, list.closed_num());
            Assert.Equal("1,2,3,4,5", string.Join(",", list.lv_list_preg.Items.Cast<ListViewItem>().Select(i => i.Text)));
            Assert.Equal(QSTV1_Misc.QST_TYP.CLOSED, ((qst_data)list.lv_list_preg.Items[1].Tag).qst_typ);

            // the sheet holds at most 20 open items when closed ones are present
            Modal.Answer(DialogResult.OK);
            // With 3 open items, 18 more would make 21, over the 20-item cap with closed items
            // present. The warning is answered OK and nothing is added, so 5 items remain.
            Assert.Equal(-1, list.add_items(6, 18, 0));
            Modal.Clear();
            Assert.Equal(5, list.lv_list_preg.Items.Count);

            long groups = TestDb.Count("select count(*) from grp_grupo_preg");
            // Only the default group lacks a stored id, so exactly one row is inserted. grp_id
            // runs parallel to Grupos and keeps the old group's existing id.
            list.insert_groups_bd();
            Assert.Equal(groups + 1, TestDb.Count("select count(*) from grp_grupo_preg"));
            Assert.Equal(((CboxID)list.Grupos[1]).Value, (long)list.grp_id[1]);
            Assert.Equal(Loc("GF_DEFAULT_GROUP"), TestDb.Scalar("select grp_nombre from grp_grupo_preg where grp_id = ?", (int)(long)list.grp_id[0]));
            list.Hide();
            list.Dispose();
        }
    }
}
