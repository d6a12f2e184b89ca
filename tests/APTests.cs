/*
 * Drives the question wizard end to end: it opens the wizard from Main's AP button, presses each
 * step's own handlers through reflection, and then checks the rows the wizard saved. Start and
 * Finish frame every wizard run: Start logs in as admin and leaves the intro, and Finish checks
 * that the wizard reports itself closed. Question writes rows straight into the database so that
 * the modify, delete and series tests have something to find. All tests share the forms held by
 * AP_FormManager and one database, so each test tags its texts with a random Token to pick out its
 * own rows. The last three tests build AP_BuscaText and AP_Opciones directly, and Modal answers
 * the dialogs these forms raise.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace bratelin.Tests
{
    /// <summary>The question wizard (AP), driven from Main's AP button through AP_FormManager.</summary>
    public class APTests
    {
        /// <summary>
        /// The manager is asked again on every use, so each step is reached through whatever form
        /// the manager holds at that moment.
        /// </summary>
        private static AP_FormManager F { get { return AP_FormManager.GetInstance(); } }

        /// <summary>
        /// Reads an instance field by name, public or not. GetField returns null for a name that
        /// does not exist, so a misspelt name ends in a NullReferenceException rather than a clear
        /// message.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Only non-public handlers are found, so a public one would make GetMethod return null.
        /// The handler gets a null sender and EventArgs.Empty, as its code would from a click.
        /// DoEvents then runs the queued window messages, so a step shown or hidden by the handler
        /// is visible to the next assert.
        /// </summary>
        private static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Presses the step's Next (Save on the preview), running the form's own handler.</summary>
        private static void Next(Form step)
        {
            Click(step, step is AP_VistaPrevia ? "bt_save_Click" : "bt_next_Click");
        }

        /// <summary>
        /// Used both for counts and for reading one id, from a select or from an insert ...
        /// returning.
        /// </summary>
        private static long Id(string sql, params object[] args)
        {
            return TestDb.Count(sql, args);
        }

        /// <summary>Logs in as admin, presses Main's AP button and leaves the intro; returns the user id.</summary>
        private static int Start()
        {
            TestDb.Use();
            // The wizard runs as the admin user, so the questions it saves are owned by the same
            // user that Question and Clasif use.
            GlobalParams.UserID = Id("select usu_id from usu_usuario where usu_login = 'admin'");
            // The forms are loaded once per process, and later tests find main already set and
            // reuse the same forms.
            if (Main_FormManager.GetInstance().main == null)
                Main_FormManager.GetInstance().LoadForms();
            Main main = Main_FormManager.GetInstance().main;
            // Cleared so that a value left by an earlier test does not change how the click
            // behaves; Finish checks that the value is 0 again after the wizard ends.
            main.WizardOpened = 0;
            Click(main, "bt_AP_Click");
            Assert.True(F.ap_intro.Visible);
            Next(F.ap_intro);
            Assert.True(F.ap_bifurca.Visible);
            return (int)GlobalParams.UserID;
        }

        private static void Finish()
        {
            Assert.True(F.ap_fin.Visible);
            Next(F.ap_fin);
            Assert.Equal(0, Main_FormManager.GetInstance().main.WizardOpened);
        }

        /// <summary>Writes a question straight into the database: statement, premises, options (key first
        /// after '*'), an optional series passage and one classification link. Returns preg_id.</summary>
        private static long Question(string text, string passage, params string[] parts)
        {
            // Every part that does not start with "rom:" counts as an option. fp_id gets that
            // count, or 6 when there are none. For example, the parts "rom:First premise", "A",
            // "*B", "C" give opcs = 3 and fp_id = 3.
            int user = (int)Id("select usu_id from usu_usuario where usu_login = 'admin'");
            int opcs = 0;
            foreach (string p in parts)
                if (!p.StartsWith("rom:"))
                    opcs++;
            int q = (int)Id("insert into preg_pregunta(usu_id,preg_fecha_creacion,preg_publica,preg_fijar_pos,fp_id,tp_id) values (?,now(),0,0,?,1) returning preg_id", user, opcs == 0 ? 6 : opcs);
            TestDb.Exec("insert into glpr_glosa_pregunta(glpr_glosa,preg_id) values (?,?)", text, q);
            foreach (string p in parts)
            {
                if (p.StartsWith("rom:"))
                    TestDb.Exec("insert into rom_romana(rom_glosa,preg_id) values (?,?)", p.Substring(4), q);
                else
                    TestDb.Exec("insert into op_opcion(op_glosa,preg_id,op_valor) values (?,?,?)", p.TrimStart('*'), q, p.StartsWith("*") ? 100 : 0);
            }
            // A null passage makes a question outside any series. Each call with a passage inserts
            // a new sc row, so two calls with equal text make two separate series.
            if (passage != null)
            {
                int sc = (int)Id("insert into sc_seccion_comun(sc_glosa) values (?) returning sc_id", passage);
                TestDb.Exec("insert into sc_seccion_comun_preg_pregunta(sc_id,preg_id) values (?,?)", sc, q);
            }
            // Every question gets its own new classification, so a test can tell whether a
            // wizard-saved question copied the clp_id of the question it started from.
            TestDb.Exec("insert into preg_pregunta_clp_clasif_preg(preg_id,clp_id) values (?,?)", q, (int)Clasif(user));
            return q;
        }

        private static long Clasif(int user)
        {
            // All these rows share the name 'ap test', so tests tell them apart only by the
            // returned clp_id.
            return Id("insert into clp_clasif_preg(clp_nombre,usu_id,clp_nivel) values ('ap test',?,0) returning clp_id", user);
        }

        private static string Token()
        {
            // "zq" plus the first 8 of the 32 hex digits of a new Guid, so a search for it matches
            // only rows made by the same test.
            return "zq" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static void Mark(Form tree, long id)
        {
            // Marks a node by switching it to image 1 instead of selecting it. Only the top-level
            // nodes of tv_list are searched, not their children.
            foreach (TreeNode n in Field<TreeView>(tree, "tv_list").Nodes)
                if (Convert.ToInt64(n.Tag) == id)
                    n.ImageIndex = 1;
        }

        private static void Pick(ListView lv, long id)
        {
            // Selects the one item whose Tag equals id and deselects all the others, so nothing
            // selected earlier stays selected.
            foreach (ListViewItem it in lv.Items)
                it.Selected = Convert.ToInt64(it.Tag) == id;
        }

        /// <summary>Types the text into AP_BuscaText and selects the only question listed.</summary>
        private static void FindByText(string text)
        {
            Assert.True(F.ap_buscabifurca.Visible);
            F.ap_buscabifurca.rb_text.Checked = true;
            Next(F.ap_buscabifurca);
            // Only the text is typed and no button is pressed, so the list must refresh on the
            // text change. The count check also requires the text to match exactly one question.
            F.ap_buscatext.tb_text.Text = text;
            Assert.Equal(1, F.ap_buscatext.lv_pregs.Items.Count);
            F.ap_buscatext.lv_pregs.Items[0].Selected = true;
            Next(F.ap_buscatext);
        }

        [Fact]
        public void AddIsolatedClosedQuestionWithImagesPreviewAndAddAnother()
        {
            int user = Start();
            // New classification, objective, level and complexity rows are made so the steps can
            // find them by id among rows left by other tests.
            long clp = Clasif(user);
            long obj = Id("insert into obj_objetivo(obj_nombre,usu_id,obj_nivel) values ('ap test',?,0) returning obj_id", user);
            long niv = Id("insert into niv_nivel(niv_nombre,niv_descr) values ('ap test','') returning niv_id");
            long comp = Id("insert into comp_complejidad_pregunta(comp_nombre,comp_descripcion) values ('ap test','') returning comp_id");
            string token = Token();

            F.ap_bifurca.rb_add.Checked = true;
            Next(F.ap_bifurca);
            F.ap_addbifurca.rb_isolated.Checked = true;
            Next(F.ap_addbifurca);
            Mark(F.ap_clasiftema, clp);
            Next(F.ap_clasiftema);
            Mark(F.ap_objs, obj);
            Next(F.ap_objs);
            Pick(Field<ListView>(F.ap_nivdif, "lv_niv"), niv);
            Pick(Field<ListView>(F.ap_nivdif, "lv_dif"), comp);
            Next(F.ap_nivdif);
            // Closed is the type already chosen when the step opens, so Next keeps it.
            Assert.True(F.ap_tippreg.rb_closed.Checked);
            Next(F.ap_tippreg);
            F.ap_enunc.rb_enunc.Text = "Which river? " + token;
            Next(F.ap_enunc);
            // premises: text in slot 1, an image in slot 2, text in slot 5
            F.ap_respprim.rb_rom[0].Text = "It flows west";
            F.ap_respprim.pb_rom[1].Image = new Bitmap(482, 64);  // AP_Images gives QSTV1_Misc.im_siz sizes
            F.ap_respprim.rb_rom[4].Text = "It is long";
            Next(F.ap_respprim);
            F.ap_opciones.rb_opc[0].Text = "Maipo";
            F.ap_opciones.pb_opc[1].Image = new Bitmap(256, 64);
            F.ap_opciones.rb_opc[2].Text = "Loa";
            // The key is the third slot, "Loa"; the image in slot 2 still counts as an option.
            F.ap_opciones.rb_key[2].Checked = true;
            Next(F.ap_opciones);
            Assert.True(F.ap_vistaprevia.Visible);
            // The preview booklet is written under the folder of id 0.
            Assert.True(File.Exists(Path.Combine(GlobalParams.AppPath, "data", "0", "post", "test.pdf")));
            Next(F.ap_vistaprevia);

            // add another: the loop clears the statement, premises and options
            F.ap_addmore.rb_yes.Checked = true;
            Next(F.ap_addmore);
            // Both checks show that the loop left the statement and the options empty.
            Assert.Equal("", F.ap_enunc.rb_enunc.Text);
            Assert.Equal(0, F.ap_opciones.count());
            F.ap_enunc.rb_enunc.Text = "Second " + token;
            Next(F.ap_enunc);
            // The second question gets no premises: Next is pressed on an empty premise page.
            Next(F.ap_respprim);
            F.ap_opciones.rb_opc[0].Text = "Yes";
            F.ap_opciones.rb_opc[1].Text = "No";
            F.ap_opciones.rb_key[0].Checked = true;
            Next(F.ap_opciones);
            Next(F.ap_vistaprevia);
            // Unchecking yes makes the loop end after this question.
            F.ap_addmore.rb_yes.Checked = false;
            Next(F.ap_addmore);
            Finish();

            int q = (int)Id("select preg_id from glpr_glosa_pregunta where glpr_glosa = ?", "Which river? " + token);
            int second = (int)Id("select preg_id from glpr_glosa_pregunta where glpr_glosa = ?", "Second " + token);
            // fp_id equals the number of options written, as in Question: Maipo, the image and Loa
            // make 3.
            Assert.Equal(3, Id("select fp_id from preg_pregunta where preg_id = ?", q));
            // Premise slots 1, 2 and 5 were filled, so 3 rows are saved and the empty slots 3 and
            // 4 are skipped; one of the 3 is the image.
            Assert.Equal(3, Id("select count(*) from rom_romana where preg_id = ?", q));
            Assert.Equal(1, Id("select count(*) from rom_romana a join rom_romana_img_imagen b on a.rom_id = b.rom_id where a.preg_id = ?", q));
            Assert.Equal("Loa", TestDb.Scalar("select op_glosa from op_opcion where preg_id = ? and op_valor = 100", q));
            Assert.Equal(1, Id("select count(*) from op_opcion a join op_opcion_img_imagen b on a.op_id = b.op_id where a.preg_id = ?", q));
            Assert.Equal(clp, Id("select clp_id from preg_pregunta_clp_clasif_preg where preg_id = ?", q));
            Assert.Equal(obj, Id("select obj_id from preg_pregunta_obj_objetivo where preg_id = ?", q));
            Assert.Equal(niv, Id("select niv_id from preg_pregunta_niv_nivel where preg_id = ?", q));
            Assert.Equal(comp, Id("select comp_id from preg_pregunta_comp_complejidad_pregunta where preg_id = ?", q));
            // The second question was given no classification of its own, yet it has the one
            // chosen for the first, so the add-another loop carries the classification over.
            Assert.Equal("Yes", TestDb.Scalar("select op_glosa from op_opcion where preg_id = ? and op_valor = 100", second));
            Assert.Equal(clp, Id("select clp_id from preg_pregunta_clp_clasif_preg where preg_id = ?", second));
        }

        [Fact]
        public void AddNewSeriesSavesOnePassageSharedByItsQuestions()
        {
            Start();
            string token = Token();
            F.ap_bifurca.rb_add.Checked = true;
            Next(F.ap_bifurca);
            F.ap_addbifurca.rb_new_serie.Checked = true;
            Next(F.ap_addbifurca);
            // The classification, objective and difficulty steps are passed with nothing chosen.
            Next(F.ap_clasiftema);
            Next(F.ap_objs);
            Next(F.ap_nivdif);
            F.ap_tippreg.rb_open.Checked = true;
            Next(F.ap_tippreg);
            F.ap_seccom.rb_seccom.Text = "Read the story " + token;
            Next(F.ap_seccom);
            F.ap_enunc.rb_enunc.Text = "Who is the hero?";
            Next(F.ap_enunc);
            Next(F.ap_vistaprevia);
            F.ap_addmoreseries.rb_yes.Checked = true;
            Next(F.ap_addmoreseries);
            F.ap_enunc.rb_enunc.Text = "Where does it happen?";
            Next(F.ap_enunc);
            Next(F.ap_vistaprevia);
            // Answering no ends the series after its two questions.
            F.ap_addmoreseries.rb_no.Checked = true;
            Next(F.ap_addmoreseries);
            Finish();

            // The passage is saved once, and both open questions (fp_id 6, as Question stores a
            // question without options) are linked to that one row.
            Assert.Equal(1, Id("select count(*) from sc_seccion_comun where sc_glosa = ?", "Read the story " + token));
            Assert.Equal(2, Id("select count(*) from sc_seccion_comun_preg_pregunta a join sc_seccion_comun b on a.sc_id = b.sc_id join preg_pregunta c on c.preg_id = a.preg_id where b.sc_glosa = ? and c.fp_id = 6", "Read the story " + token));
        }

        [Fact]
        public void AddToExistingSeriesFoundByTextJoinsItsPassageAndClassification()
        {
            string token = Token();
            // The sister is written before Start, so the search in the wizard can already find it
            // by the token in its text.
            long sister = Question("Sister " + token, "Shared passage");
            Start();
            F.ap_bifurca.rb_add.Checked = true;
            Next(F.ap_bifurca);
            F.ap_addbifurca.rb_to_serie.Checked = true;
            Next(F.ap_addbifurca);
            FindByText(token);
            // Picking a series question leads straight to the statement without a passage page.
            // The type is already open, which matches the sister because it has no options.
            Assert.True(F.ap_enunc.Visible);
            Assert.True(F.ap_tippreg.rb_open.Checked);
            F.ap_enunc.rb_enunc.Text = "New in the series " + token;
            Next(F.ap_enunc);
            Next(F.ap_vistaprevia);
            Finish();

            int q = (int)Id("select preg_id from glpr_glosa_pregunta where glpr_glosa = ?", "New in the series " + token);
            // The new question must share both the sister's passage row and its classification
            // row.
            Assert.Equal(Id("select sc_id from sc_seccion_comun_preg_pregunta where preg_id = ?", (int)sister),
                Id("select sc_id from sc_seccion_comun_preg_pregunta where preg_id = ?", q));
            Assert.Equal(Id("select clp_id from preg_pregunta_clp_clasif_preg where preg_id = ?", (int)sister),
                Id("select clp_id from preg_pregunta_clp_clasif_preg where preg_id = ?", q));
        }

        [Fact]
        public void ModifySavesANewVersionKeepingClassificationAndExpiresTheOld()
        {
            string token = Token();
            // The old question has one premise and three options, with the key B in second place.
            int old = (int)Question("Old " + token, null, "rom:First premise", "A", "*B", "C");
            // A series question carrying the same token, so a search for "Old " plus the token
            // still lists only one question.
            Question("Serial " + token, "Passage " + token);
            Start();
            F.ap_bifurca.rb_mod.Checked = true;
            Next(F.ap_bifurca);
            // a series question is picked first, and Back leaves its passage page
            FindByText("Serial " + token);
            Assert.Equal("Passage " + token, F.ap_seccom.rb_seccom.Text);
            // Back from the passage page returns to the text search, where the next text is typed.
            Click(F.ap_seccom, "bt_back_Click");
            F.ap_buscatext.tb_text.Text = "Old " + token;
            // Items[0] is the only match for "Old " plus the token.
            F.ap_buscatext.lv_pregs.Items[0].Selected = true;
            Next(F.ap_buscatext);
            Assert.Equal("Old " + token, F.ap_enunc.rb_enunc.Text);
            F.ap_enunc.rb_enunc.Text = "New " + token;
            Next(F.ap_enunc);
            // The steps are filled from the old question: its premise, and its key at position 2
            // (is_key counts from 1).
            Assert.Equal("First premise", F.ap_respprim.rb_rom[0].Text);
            Next(F.ap_respprim);
            Assert.True(F.ap_opciones.is_key(2));
            Next(F.ap_opciones);
            Next(F.ap_vistaprevia);
            Finish();

            int q = (int)Id("select preg_id from glpr_glosa_pregunta where glpr_glosa = ?", "New " + token);
            // The old question gets one row in cadpre_caducidad_pregunta, while the new version
            // copies its key, its three options and its premise.
            Assert.Equal(1, Id("select count(*) from cadpre_caducidad_pregunta where preg_id = ?", old));
            Assert.Equal("B", TestDb.Scalar("select op_glosa from op_opcion where preg_id = ? and op_valor = 100", q));
            Assert.Equal(3, Id("select count(*) from op_opcion where preg_id = ?", q));
            Assert.Equal(1, Id("select count(*) from rom_romana where preg_id = ?", q));
            // not in a series, so no passage, though a series question was picked before
            Assert.Equal(0, Id("select count(*) from sc_seccion_comun_preg_pregunta where preg_id = ?", q));
            Assert.Equal(Id("select clp_id from preg_pregunta_clp_clasif_preg where preg_id = ?", old),
                Id("select clp_id from preg_pregunta_clp_clasif_preg where preg_id = ?", q));
        }

        [Fact]
        public void DeleteExpiresTheQuestionOnlyWhenConfirmed()
        {
            string token = Token();
            int q = (int)Question("Gone " + token, null);
            // Cancel runs first, so the OK pass starts with the question not yet expired, and the
            // count moves from 0 to 1 only on confirmation.
            foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
            {
                Start();
                if (answer == DialogResult.Cancel)
                {
                    // an add-to-series choice left behind by Back limits neither Back nor the search
                    F.ap_bifurca.rb_add.Checked = true;
                    Next(F.ap_bifurca);
                    F.ap_addbifurca.rb_to_serie.Checked = true;
                    Next(F.ap_addbifurca);
                    Click(F.ap_buscabifurca, "bt_back_Click");
                    Click(F.ap_addbifurca, "bt_back_Click");
                    F.ap_bifurca.rb_elim.Checked = true;
                    Next(F.ap_bifurca);
                    Click(F.ap_buscabifurca, "bt_back_Click");
                    Assert.True(F.ap_bifurca.Visible);
                }
                F.ap_bifurca.rb_elim.Checked = true;
                Next(F.ap_bifurca);
                // The answer is queued before the search so that whichever dialog the following
                // steps open is answered with it.
                Modal.Answer(answer);
                FindByText(token);
                Finish();
                // Cancel must leave no row in cadpre_caducidad_pregunta, and OK must leave exactly
                // one.
                Assert.Equal(answer == DialogResult.OK ? 1 : 0, Id("select count(*) from cadpre_caducidad_pregunta where preg_id = ?", q));
            }
        }

        [Fact]
        public void BuscaTestListsNoQuestionsForATestWithoutForms()
        {
            TestDb.Use();
            int user = (int)Id("select usu_id from usu_usuario where usu_login = 'admin'");
            int cl = (int)Id("insert into cl_ciclo(cl_nombre) values ('ap cycle') returning cl_id");
            int cur = (int)Id("insert into cur_curso(cur_nombre,cl_id) values ('ap course',?) returning cur_id", cl);
            TestDb.Exec("insert into usu_usuario_cur_curso(usu_id,cur_id) values (?,?)", user, cur);
            // A test with no fm_forma rows, so it has no forms and no questions placed in any
            // form.
            TestDb.Exec("insert into frm_formulario(frm_nombre,usu_id,cur_id,frm_tipo,frm_fecha_rend) values ('no forms',?,?,1,now())", user, cur);
            Start();
            F.ap_bifurca.rb_mod.Checked = true;
            Next(F.ap_bifurca);
            F.ap_buscabifurca.rb_test.Checked = true;
            Next(F.ap_buscabifurca);
            AP_BuscaTest search = F.ap_buscatest;
            Assert.True(search.Visible);
            // Selects the first listed test; DoEvents lets the selection handling fill lv_pregs
            // before the count check.
            Field<ListView>(search, "lv_tests").Items[0].Selected = true;
            Application.DoEvents();
            Assert.Equal(0, Field<ListView>(search, "lv_pregs").Items.Count);
            // Yes is queued for the dialog that Cancel raises, so the wizard closes.
            Modal.Answer(DialogResult.Yes);
            Click(search, "bt_cancel_Click");
        }

        [Fact]
        public void BuscaTextMatchesContainsOrExactIgnoringStylesAndSkipsExpiredOrNonSeries()
        {
            string token = Token();
            // the series question has its token half bold (0xFE markers) as the editor stores it
            long series = Question("Rio " + token.Substring(0, 3) + "\u00fe" + token.Substring(3) + "\u00fe norte", "Passage");
            long alone = Question("rio " + token, null);
            long expired = Question("viejo " + token, null);
            // The expired question has the token too, so its absence below shows that expired
            // questions are skipped.
            TestDb.Exec("insert into cadpre_caducidad_pregunta(preg_id,cadpre_fecha) values (?,now())", (int)expired);
            TestDb.Use();
            GlobalParams.UserID = Id("select usu_id from usu_usuario where usu_login = 'admin'");
            // The form is built directly, not taken from the manager, and is never shown.
            AP_BuscaText b = new AP_BuscaText();

            // Upper-case input still finds both lower-case tokens, so the match ignores case. The
            // series question comes first, ahead of alone.
            b.tb_text.Text = token.ToUpper();
            b.set_filter(AP_BuscaText.filter_mode.ALL_QSTS);
            Assert.Equal(new[] { series.ToString(), alone.ToString() }, (string[])b.preg_id.ToArray(typeof(string)));
            // The list shows the statement with the style markers removed.
            Assert.Equal("Rio " + token + " norte", b.lv_pregs.Items[0].Text);

            b.rb_exact.Checked = true;
            // Exact mode matches the whole text: only "rio " plus the token equals it, while the
            // series text has more around the token.
            b.tb_text.Text = "rio " + token;
            Assert.Equal(new[] { alone.ToString() }, (string[])b.preg_id.ToArray(typeof(string)));

            b.rb_contains.Checked = true;
            // In contains mode, ONLY_SERIES leaves just the question that has a passage.
            b.set_filter(AP_BuscaText.filter_mode.ONLY_SERIES);
            Assert.Equal(new[] { series.ToString() }, (string[])b.preg_id.ToArray(typeof(string)));
            b.Dispose();
        }

        [Fact]
        public void OpcionesChecksKeyCountAndForcedNumberAndFindsKeyPosition()
        {
            TestDb.Use();
            AP_Opciones o = new AP_Opciones();
            o.Show();
            string warned = null;
            // Installs a handler that records the warning text and closes the dialog with OK, runs
            // validate_data (-1 on failure, 0 on success), then removes the handler. warned is
            // reset first, so it stays null when no warning is shown.
            Func<int> validate = () =>
            {
                warned = null;
                Modal.Answer(f => { warned = ((WarningMsg)f).lb_main.Text; f.DialogResult = DialogResult.OK; });
                int r = o.validate_data();
                Modal.Clear();
                return r;
            };

            o.rb_opc[0].Text = "only";
            // A single option with no key fails on the missing key before the option count is
            // checked.
            Assert.Equal(-1, validate());
            Assert.Equal(AP_Wizard.AP_Locale.AP_OPCIONES_NO_KEY, warned);
            // A key on the empty second slot gives BAD_KEY.
            o.rb_key[1].Checked = true;
            Assert.Equal(-1, validate());
            Assert.Equal(AP_Wizard.AP_Locale.AP_OPCIONES_BAD_KEY, warned);
            // With a valid key, the one filled option fails the minimum count MIN_OPCS.
            o.rb_key[0].Checked = true;
            Assert.Equal(-1, validate());
            Assert.Equal(string.Format(AP_Wizard.AP_Locale.AP_OPCIONES_COUNT_FEW, AP_Opciones.MIN_OPCS), warned);

            // slots 1, 3 and 4 filled (4 an image) with the key on 4: third filled option
            o.rb_opc[2].Text = "two";
            o.pb_opc[3].Image = new Bitmap(4, 4);
            o.rb_key[3].Checked = true;
            // The filled slots are indexes 0, 2 and 3, and the key is on index 3, which is the
            // third filled option. get_rbpb_index(2) gives 2 because the second filled option sits
            // at slot index 2, after the empty slot 1.
            Assert.Equal(3, o.count());
            Assert.Equal(3, o.get_key_pos());
            Assert.Equal(2, o.get_rbpb_index(2));
            // is_key takes the slot number counted from 1, so the key on rb_key[3] is slot 4.
            Assert.True(o.is_key(4));
            Assert.Equal(0, validate());
            Assert.Null(warned);

            // the advanced options dialog forces 5 shown options per test: more than the 3 written
            Modal.Answer(f =>
            {
                AP_OpcAvan d = (AP_OpcAvan)f;
                d.rb_random.Checked = true;
                d.cb_force.Checked = true;
                d.nud_show.Value = 5;
                d.bt_ok.PerformClick();
            });
            // The handler opens the advanced dialog, which the queued action fills in and
            // confirms.
            Click(o, "bt_opcavan_Click");
            // Choosing random order leaves fixed_seq at 0.
            Assert.Equal(0, o.op_cfg.fixed_seq);
            Assert.Equal(5, o.op_cfg.forced_show_in_test);
            // Five forced shown options against three written ones now makes the options page
            // fail, where it passed before the dialog.
            Assert.Equal(-1, validate());
            Assert.Equal(AP_Wizard.AP_Locale.AP_OPCIONES_FORCED_NUM_MISMATCH, warned);
            o.Hide();
            o.Dispose();
        }
    }
}
