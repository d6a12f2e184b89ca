/*
 * Drives the results wizard through its forms and checks what it stores in the test database. Seed
 * stores one form, and Sheet renders filled sheets for it as .bmp files. Start clicks from Main's
 * RM button to the scanner or file path, which ends on the results page. SaveAndFinish or Cancel
 * closes the wizard, and AssertStored checks the rows a saved sheet leaves. Modal.Answer registers
 * a handler for the modal dialogs a click opens, so it must come before that click, and
 * Modal.Clear drops it. Private event handlers are run by reflection through Call, and pages are
 * read through the RM_FormManager singleton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BratelinStubs;
using Xunit;
using RM_Locale = bratelin.RM_Wizard.RM_Locale;

namespace bratelin.Tests
{
    /// <summary>
    /// The results wizard (Main's RM button): filled sheets read from the scanner or from .bmp files
    /// and stored, with the results page's choices (ids, selection, viewer) and the scanning tips.
    /// Sheets are drawn with the shared sheet layout and read by the answer_scan stand-in.
    /// </summary>
    public class RMTests
    {
        /// <summary>
        /// Read afresh on each use, so tests always see the current page instances, which become
        /// null once the wizard closes.
        /// </summary>
        private static RM_FormManager Fm { get { return RM_FormManager.GetInstance(); } }

        /// <summary>
        /// The button is found by control name; DoEvents lets queued window messages run before the
        /// test checks state.
        /// </summary>
        private static void Click(Form f, string button)
        {
            ((Button)f.Controls[button]).PerformClick();
            Application.DoEvents();
        }

        private static void Call(object target, string method, EventArgs e)
        {
            // The handler must be a non-public instance method taking (sender, e); target is
            // passed as sender, and a wrong name gives a null method and so a
            // NullReferenceException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { target, e });
        }

        private static long Id(string sql, params object[] args)
        {
            // Converts one scalar, such as an id from "returning", to long.
            return Convert.ToInt64(TestDb.Scalar(sql, args));
        }

        /// <summary>A stored form: two closed questions of 3 options and one open question, one version (fm).</summary>
        private class Exam
        {
            /// <summary>
            /// Frm is the form's id, Fm the id of its single version.
            /// </summary>
            public long Frm, Fm;
            /// <summary>
            /// Question ids of the two closed questions, in sheet order.
            /// </summary>
            public long[] Closed = new long[2];
            public SheetData Data;
        }

        private static Exam Seed()
        {
            TestDb.Use();
            // Relative paths used during the test resolve under AppPath from here on.
            Directory.SetCurrentDirectory(GlobalParams.AppPath);
            // The lowest existing user id becomes the acting user for everything stored.
            GlobalParams.UserID = Id("select min(usu_id) from usu_usuario");

            Exam x = new Exam();
            // frm_largo_id 8 matches IdLen = 8 in the layout below and the eight-digit ids the
            // tests mark.
            x.Frm = Id("insert into frm_formulario (frm_nombre, frm_fecha_gen, frm_fecha_rend, usu_id, frm_largo_id, frm_tipo) values ('rm', now(), now(), ?, 8, 2) returning frm_id", (int)GlobalParams.UserID);
            x.Fm = Id("insert into fm_forma (frm_id) values (?) returning fm_id", (int)x.Frm);
            for (int k = 0; k < 3; k++)
            {
                // The first two questions are closed; the third uses GlobalParams.OpenQID as the
                // open question.
                long q = Id("insert into preg_pregunta (usu_id, fp_id, tp_id) values (?, ?, 2) returning preg_id", (int)GlobalParams.UserID, k < 2 ? 3 : GlobalParams.OpenQID);
                TestDb.Exec("insert into preg_pregunta_frm_formulario (preg_id, frm_id) values (?, ?)", (int)q, (int)x.Frm);
                // fpf_pos gives the questions positions 1 to 3 in this version.
                TestDb.Exec("insert into fm_forma_preg_pregunta_frm_formulario (fm_id, preg_id, frm_id, fpf_pos) values (?, ?, ?, ?)", (int)x.Fm, (int)q, (int)x.Frm, k + 1);
                if (k < 2)
                {
                    x.Closed[k] = q;
                    for (int o = 1; o <= 3; o++)
                    {
                        long op = Id("insert into op_opcion (preg_id, op_glosa, op_valor) values (?, 'o', 0) returning op_id", (int)q);
                        // pof_pos numbers the options 1 to 3, which AssertStored uses to find the
                        // expected op_id.
                        TestDb.Exec("insert into pof_pos_opcion_form (op_id, fm_id, preg_id, frm_id, pof_pos) values (?, ?, ?, ?, ?)", (int)op, (int)x.Fm, (int)q, (int)x.Frm, o);
                    }
                }
            }
            // The code is the fm id padded to ten digits, e.g. fm 42 gives "0000000042"; the
            // option counts match the three options stored per question.
            x.Data = new SheetData { Code = x.Fm.ToString().PadLeft(10, '0'), IdLen = 8, Closed = 2, Open = 1, Opc = new[] { 3, 3 } };
            return x;
        }

        /// <summary>
        /// A filled sheet: the student id (digit string, "" for none; extra digits marked in column 0
        /// make it unreadable), option B on question 1, C on question 2 and score 73 on the open one.
        /// </summary>
        private static string Sheet(Exam x, string dir, string name, string id, params int[] doubleDigit)
        {
            List<PointF> marks = new List<PointF>();
            for (int c = 0; c < id.Length; c++) marks.Add(SheetLayout.IdMark(c, id[c] - '0'));
            // Each extra digit puts a second mark in column 0, on top of the one the id already
            // placed there.
            foreach (int d in doubleDigit) marks.Add(SheetLayout.IdMark(0, d));
            // Option indexes are zero-based: 1 is B and 2 is C, stored at pof_pos 2 and 3.
            marks.Add(SheetLayout.ClosedMark(x.Data, 1, 1));
            marks.Add(SheetLayout.ClosedMark(x.Data, 2, 2));
            marks.AddRange(SheetLayout.OpenMarks(x.Data, 1, 73));
            string path = Path.Combine(dir, name + ".bmp");
            using (Bitmap b = SheetLayout.Render(x.Data, 200, marks))
                b.Save(path, ImageFormat.Bmp);
            return path;
        }

        private static string NewDir()
        {
            // A fresh folder per call keeps sheets from other tests out of the reading.
            string dir = Path.Combine(Path.GetTempPath(), "rm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void SetAdvicePref(int activada)
        {
            // Deleting first leaves exactly one preference-1 row for the user; activada 0 lets
            // Start(false) reach the file page without the tips dialog.
            TestDb.Exec("delete from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = 1", (int)GlobalParams.UserID);
            TestDb.Exec("insert into preu_preferencias_usuario_usu_usuario (usu_id, preu_id, activada) values (?, 1, ?)", (int)GlobalParams.UserID, activada);
        }

        /// <summary>Main's RM button, the intro page, and the scanner or files choice.</summary>
        private static void Start(bool auto)
        {
            // Main's forms are loaded once and reused by later tests.
            if (Main_FormManager.GetInstance().main == null)
                Main_FormManager.GetInstance().LoadForms();
            Main main = Main_FormManager.GetInstance().main;
            // Reset so the check below shows this click set it to 3.
            main.WizardOpened = 0;
            Call(main, "bt_RM_Click", EventArgs.Empty);
            Assert.Equal(3, main.WizardOpened);
            Assert.True(Fm.rm_intro.Visible);
            Click(Fm.rm_intro, "bt_next");
            // Automatic is the preselected mode; both radios are then set explicitly.
            Assert.True(Fm.rm_aqmode.rb_auto.Checked);
            Fm.rm_aqmode.rb_auto.Checked = auto;
            Fm.rm_aqmode.rb_man.Checked = !auto;
            Click(Fm.rm_aqmode, "bt_next");
        }

        /// <summary>From the file page: the chosen .bmp files, then Next (reading) to the results.</summary>
        private static void ReadFiles(params string[] files)
        {
            Assert.True(Fm.rm_manual.Visible);
            foreach (string f in files)
                Fm.rm_manual.lvw_img.Items.Add(f);
            Click(Fm.rm_manual, "bt_next");
            Assert.True(Fm.rm_results.Visible);
        }

        private static ListViewItem Row(string text)
        {
            // Single throws when no row, or more than one, has that text.
            return Fm.rm_results.lvw_img.Items.Cast<ListViewItem>().Single(i => i.Text == text);
        }

        /// <summary>Selects only the row with that text.</summary>
        private static void Select(string text)
        {
            foreach (ListViewItem i in Fm.rm_results.lvw_img.Items)
                i.Selected = i.Text == text;
            // Gives the list time to handle the selection change before the next action.
            Application.DoEvents();
        }

        /// <summary>Cancel on a page, answered Yes in the close warning, ends the wizard.</summary>
        private static void Cancel(Form page)
        {
            // The close warning is modal, so its answer must be registered before the click.
            Modal.Answer(DialogResult.Yes);
            Click(page, "bt_cancel");
            // The manager's pages are null once the wizard has closed.
            Assert.Null(Fm.rm_intro);
            Assert.Equal(0, Main_FormManager.GetInstance().main.WizardOpened);
            Modal.Clear();
        }

        /// <summary>Save on the results page, then OK on the last page closes the wizard.</summary>
        private static void SaveAndFinish()
        {
            // Next on the results page saves; Next on the finish page closes.
            Click(Fm.rm_results, "bt_next");
            Assert.True(Fm.rm_finish.Visible);
            Click(Fm.rm_finish, "bt_next");
            Assert.Null(Fm.rm_results);
            Assert.Equal(0, Main_FormManager.GetInstance().main.WizardOpened);
            Modal.Clear();
        }

        /// <summary>The rows one sheet leaves for the student with identifier ident.</summary>
        private static void AssertStored(Exam x, long ident)
        {
            // max picks the latest student with that identifier linked to this version.
            long alu = Id("select max(a.alu_id) from alu_alumno a join fm_forma_alu_alumno f on f.alu_id = a.alu_id where f.fm_id = ? and a.alu_identificador = ?", (int)x.Fm, ident);
            // Exactly one non-empty backup image is kept per saved sheet.
            Assert.Equal(1, TestDb.Count("select count(*) from rpimg_respaldo_imagen where fm_id = ? and alu_id = ? and length(rpimg_file) > 0", (int)x.Fm, (int)alu));
            Assert.Equal(Id("select op_id from pof_pos_opcion_form where fm_id = ? and preg_id = ? and pof_pos = 2", (int)x.Fm, (int)x.Closed[0]),
                Id("select op_id from ma_marca_alumno where fm_id = ? and alu_id = ? and preg_id = ?", (int)x.Fm, (int)alu, (int)x.Closed[0]));
            Assert.Equal(Id("select op_id from pof_pos_opcion_form where fm_id = ? and preg_id = ? and pof_pos = 3", (int)x.Fm, (int)x.Closed[1]),
                Id("select op_id from ma_marca_alumno where fm_id = ? and alu_id = ? and preg_id = ?", (int)x.Fm, (int)alu, (int)x.Closed[1]));
            // Count returns the scalar here, i.e. the stored open score.
            Assert.Equal(73, TestDb.Count("select mp_valor from mp_marca_profe where fm_id = ? and alu_id = ?", (int)x.Fm, (int)alu));
        }

        [Fact]
        public void ScannerSheetsAreReadAndStored()
        {
            Exam x = Seed();
            string feeder = NewDir();
            // The scanner reads its pages from this folder, empty at first.
            Environment.SetEnvironmentVariable(ScannerDevice.Feeder.Setting, feeder);
            Start(true);
            Assert.True(Fm.rm_autoinst.Visible);

            // an empty feeder: the connection error box, and the user stays on the instructions
            string errText = null;
            // the reading window is modal too, under the error box
            Modal.Answer(f => { GenError g = Application.OpenForms.OfType<GenError>().First(); errText = g.lb_main.Text; g.bt_ok.PerformClick(); });
            Click(Fm.rm_autoinst, "bt_next");
            Assert.Equal(GEN_Locale.RM_ERROR_SCANCON, errText);
            Assert.True(Fm.rm_autoinst.Visible);

            // Pages are placed in the feeder only after the failed attempt, so the second Next
            // reads them.
            Sheet(x, feeder, "p1", "20242025");
            Sheet(x, feeder, "p2", "31415926");
            Click(Fm.rm_autoinst, "bt_next");
            Assert.True(Fm.rm_results.Visible);
            Assert.Equal(2, Fm.rm_results.lvw_img.Items.Count);
            Assert.Equal(RM_Locale.RM_RESULTS_OKSTATUS, Row("20242025").SubItems[1].Text);
            // Column 1 holds the status and column 2 the form name seeded as "rm".
            Assert.Equal("rm", Row("31415926").SubItems[2].Text);
            SaveAndFinish();

            AssertStored(x, 20242025);
            AssertStored(x, 31415926);
            // Scanning removes the pages from the feeder.
            Assert.Empty(Directory.GetFiles(feeder));
        }

        [Fact]
        public void FileSheetsAreReadAndStored()
        {
            Exam x = Seed();
            SetAdvicePref(0);
            string dir = NewDir();
            Start(false);
            ReadFiles(Sheet(x, dir, "a", "10203040"));
            SaveAndFinish();
            AssertStored(x, 10203040);
        }

        [Fact]
        public void ScanningTipsCanBeTurnedOff()
        {
            Seed();
            SetAdvicePref(1);
            // Start(false) shows the tips because the preference is on; ticking ck_no must store
            // activada 0.
            Modal.Answer(f => { ((RM_Advice)f).ck_no.Checked = true; ((RM_Advice)f).bt_ok.PerformClick(); });
            Start(false);
            Assert.True(Fm.rm_manual.Visible);
            Assert.Equal(0, TestDb.Count("select activada from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = 1", (int)GlobalParams.UserID));

            // back and on again: no tips now
            bool shown = false;
            // Any modal dialog now counts as the tips reappearing.
            Modal.Answer(f => { shown = true; f.DialogResult = DialogResult.OK; });
            Click(Fm.rm_manual, "bt_back");
            Click(Fm.rm_aqmode, "bt_next");
            Assert.False(shown);
            Modal.Clear();
            Cancel(Fm.rm_manual);
        }

        [Fact]
        public void ViewerShowsTheSheetWithItsDetectedMarks()
        {
            Exam x = Seed();
            SetAdvicePref(0);
            string dir = NewDir();
            Start(false);
            ReadFiles(Sheet(x, dir, "v", "55555555"));

            // the viewer gets the sheet image and the reader's output, whose marks it draws in green
            ListViewItem row = Row("55555555");
            string path = null;
            object marks = null;
            Size shown = Size.Empty;
            Bitmap drawn = null;
            Rectangle client = Rectangle.Empty, image = Rectangle.Empty, buttons = Rectangle.Empty;
            // Values are copied inside the handler, before Close; the image is cloned so it
            // outlives the form.
            Modal.Answer(f =>
            {
                ImgViewer2 v = f as ImgViewer2;
                if (v != null)
                {
                    // Reads the viewer's private control fields by name.
                    Func<string, Control> field = n => (Control)typeof(ImgViewer2).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(v);
                    path = v.Path;
                    marks = v.file;
                    drawn = new Bitmap(((PictureBox)field("pictureBox1")).Image);
                    shown = drawn.Size;
                    client = v.ClientRectangle;
                    image = field("pan_back").Bounds;
                    buttons = field("pan_controls").Bounds;
                }
                f.Close();
            });
            Select("55555555");
            // Double-clicking the selected row opens the viewer modally.
            Call(Fm.rm_results, "lvw_img_DoubleClick", EventArgs.Empty);
            // The row's Tag holds the image path, and its status cell's Tag the same FileStream
            // the viewer gets.
            Assert.Equal(row.Tag, path);
            Assert.Same(row.SubItems[1].Tag, marks);
            using (Image pre = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
                Assert.Equal(pre.Size, shown);
            FileStream fs = (FileStream)marks;
            string[] mark = Functions.GetFileLine(ref fs, 34).Split(',');
            Assert.Equal(2, mark.Length);
            // The pixel at a small offset from that mark must be the viewer's green.
            Assert.Equal(Color.FromArgb(0, 170, 0).ToArgb(), drawn.GetPixel(int.Parse(mark[0]) + 6, int.Parse(mark[1]) + 1).ToArgb());
            // the image panel and, below it, the zoom, fit and save buttons are inside the window
            Assert.True(client.Contains(buttons), buttons + " in " + client);
            Assert.True(client.Contains(image) && image.Bottom <= buttons.Top, image + " above " + buttons);
            Cancel(Fm.rm_results);
        }

        [Fact]
        public void CorrectedIdAndAnonymousTakeEffectOnSave()
        {
            Exam x = Seed();
            SetAdvicePref(0);
            string dir = NewDir();
            Start(false);
            // column 0 of the first sheet has two marks: the id is unreadable
            ReadFiles(Sheet(x, dir, "u", "1234", 5), Sheet(x, dir, "n", "87654321"));
            // The unreadable sheet's row shows ERRID as its text and ERRIDUSU as its status.
            Assert.Equal(RM_Locale.RM_RESULTS_ERRIDUSU, Row(RM_Locale.RM_RESULTS_ERRID).SubItems[1].Text);

            Select(RM_Locale.RM_RESULTS_ERRID);
            // A twelve-digit id replaces the unreadable one.
            Modal.Answer(f => { RM_Results_popID p = (RM_Results_popID)f; p.nud_id.Value = 123456789012; Click(p, "bt_ok"); });
            Click(Fm.rm_results, "bt_mod");
            Select("87654321");
            decimal shown = -1;
            // The dialog must open showing the row's current id before it is made anonymous.
            Modal.Answer(f => { RM_Results_popID p = (RM_Results_popID)f; shown = p.nud_id.Value; p.rb_anonimo.Checked = true; Click(p, "bt_ok"); });
            Click(Fm.rm_results, "bt_mod");
            Assert.Equal(87654321, shown);
            Assert.NotNull(Row("123456789012"));
            Assert.NotNull(Row(RM_Locale.RM_RESULTS_ANONYMOUS));
            SaveAndFinish();

            AssertStored(x, 123456789012);
            // An anonymous sheet is stored under identifier 0.
            AssertStored(x, 0);
            // The replaced id leaves no student behind.
            Assert.Equal(0, TestDb.Count("select count(*) from alu_alumno a join fm_forma_alu_alumno f on f.alu_id = a.alu_id where f.fm_id = ? and a.alu_identificador = 87654321", (int)x.Fm));
        }

        [Fact]
        public void OnlyCheckedSheetsAreSaved()
        {
            Exam x = Seed();
            SetAdvicePref(0);
            string dir = NewDir();
            Start(false);
            ReadFiles(Sheet(x, dir, "s1", "30000000"), Sheet(x, dir, "s2", "10000000"), Sheet(x, dir, "s3", "20000000"));
            ListView lv = Fm.rm_results.lvw_img;

            // a click on the id column sorts the rows by number
            Call(Fm.rm_results, "lvw_img_ColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "10000000", "20000000", "30000000" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            Click(Fm.rm_results, "bt_unselalldest");
            Assert.DoesNotContain(lv.Items.Cast<ListViewItem>(), i => i.Checked);
            Click(Fm.rm_results, "bt_selalldest");
            Assert.All(lv.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            Click(Fm.rm_results, "bt_unselalldest");
            // Only this one row stays checked when saving.
            Row("20000000").Checked = true;
            SaveAndFinish();

            AssertStored(x, 20000000);
            // One sheet saved gives one student link for the version.
            Assert.Equal(1, TestDb.Count("select count(*) from fm_forma_alu_alumno where fm_id = ?", (int)x.Fm));
        }

        [Fact]
        public void UnreadableSheetShowsItsErrorAndIsNotSaved()
        {
            Exam x = Seed();
            SetAdvicePref(0);
            string dir = NewDir();
            string blank = Path.Combine(dir, "blank.bmp");
            // An 800 by 800 image has the wrong size and fails reading.
            using (Bitmap b = new Bitmap(800, 800))
                b.Save(blank, ImageFormat.Bmp);
            Start(false);
            ReadFiles(blank, Sheet(x, dir, "ok", "40404040"));

            // listed after a good sheet, it shows no form name: its files are renamed until the
            // folder lists them after the good sheet's, and the list is read again
            string bmp = Path.GetFileNameWithoutExtension(Row(RM_Locale.RM_RESULTS_ERRID).Tag.ToString());
            string good = Path.GetFileNameWithoutExtension(Row("40404040").Tag.ToString());
            string ftmp = Path.Combine(GlobalParams.AppPath, "data", "ftmp");
            Func<string, int> listed = n => Array.FindIndex(Directory.GetFiles(Path.Combine(ftmp, "post")), f => Path.GetFileName(f) == n + ".txt");
            // Each pass prefixes the failed sheet's pre and post files again, e.g. "blank" to
            // "z0blank" to "z1z0blank", until the post folder lists it after the good sheet; if it
            // already is, nothing moves.
            for (int i = 0; listed(bmp) < listed(good); i++)
            {
                foreach (string f in Directory.GetFiles(Path.Combine(ftmp, "pre"), bmp + ".*").Concat(Directory.GetFiles(Path.Combine(ftmp, "post"), bmp + ".*")))
                    File.Move(f, Path.Combine(Path.GetDirectoryName(f), "z" + i + Path.GetFileName(f)));
                bmp = "z" + i + bmp;
            }
            // Rereads the post folder so the rows reflect the renamed files.
            Fm.rm_results.LoadResults();
            Assert.Equal("rm", Row("40404040").SubItems[2].Text);

            ListViewItem bad = Row(RM_Locale.RM_RESULTS_ERRID);
            Assert.Equal(GEN_Locale.ERR_IMG_SIZE_WRONG, bad.SubItems[1].Text);
            Assert.Equal("", bad.SubItems[2].Text);
            // The failed row stays checked but has no form name, and ID correction is disabled for
            // it.
            Assert.True(bad.Checked);
            Select(RM_Locale.RM_RESULTS_ERRID);
            Assert.False(Fm.rm_results.Controls["bt_mod"].Enabled);
            // Saving with the failed row checked still stores only the good sheet.
            SaveAndFinish();

            AssertStored(x, 40404040);
            Assert.Equal(1, TestDb.Count("select count(*) from fm_forma_alu_alumno where fm_id = ?", (int)x.Fm));
            // Only the good sheet's image is backed up.
            Assert.Equal(1, TestDb.Count("select count(*) from rpimg_respaldo_imagen where fm_id = ?", (int)x.Fm));
        }
    }
}
