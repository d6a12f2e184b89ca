/*
 * A singleton drives a Windows Forms wizard that adds, modifies or expires questions. LoadForms
 * builds the eighteen page forms once and gives each one an identical step panel. GetNext and
 * GetBack pick the page to show from the current form and from the radio buttons checked on
 * earlier pages, copying position so the wizard stays in one place on screen. SetStep relabels a
 * page's step panel for the chosen flow before that page is reached. Pages are hidden and shown,
 * never recreated, so their radio buttons, chosen question and loaded qids persist until
 * CloseWizard closes them and nulls every field.
 */
using System.Drawing;
using System.Windows.Forms;
using bratelin.AP_Wizard;
using DMSoft;
using bratelin.Properties;

namespace bratelin
{
    public sealed class AP_FormManager
	{
		/// <summary>
		/// Created eagerly and returned by GetInstance; the page forms themselves do not exist
		/// until LoadForms runs.
		/// </summary>
		private static AP_FormManager _instance = new AP_FormManager();

		/// <summary>
		/// Number of step label and star slots LoadSteps builds on each page, and the upper limit
		/// of SetStep's hiding loop, so a flow array may hold at most StepNumber + 1 entries (a
		/// title plus steps).
		/// </summary>
		private int StepNumber = 8;
		/// <summary>
		/// Flow caption arrays: index 0 is the step panel title and each later index is a step
		/// caption, filled from AP_Locale in LoadForms and passed to SetStep.
		/// </summary>
		private string[] f_add_isolated = new string[7];
		private string[] f_add_new_series = new string[7];		//	incluir a la serie una pregunta nueva
		private string[] f_add_to_series = new string[5];		//incluir una pregunta ya existente (cuyo qid sea 0) a una serie ya existente
		private string[] f_mod = new string[5];
		private string[] f_elim = new string[3];

		/// <summary>
		/// Page forms, public because other code reads their radio buttons and chosen questions;
		/// every one is null after CloseWizard.
		/// </summary>
		public AP_Intro ap_intro;
		public AP_Bifurca ap_bifurca;
		public AP_BuscaBifurca ap_buscabifurca;
		public AP_BuscaTest ap_buscatest;
		public AP_BuscaText ap_buscatext;
		public AP_ClasifTema ap_clasiftema;
		public AP_Objs ap_objs;
		public AP_NivDif ap_nivdif;
		public AP_TipPreg ap_tippreg;
		public AP_SecCom ap_seccom;
		public AP_Enunc ap_enunc;
		public AP_RespPrim ap_respprim;
		public AP_Opciones ap_opciones;
		public AP_VistaPrevia ap_vistaprevia;
		public AP_AddMore ap_addmore;
		public AP_AddMoreSeries ap_addmoreseries;
		public AP_AddBifurca ap_addbifurca;
		public AP_Fin ap_fin;

		public static AP_FormManager GetInstance() { return _instance; }

		/// <summary>
		/// Must run before GetNext, GetBack or SetStep: captions are filled first, then the pages
		/// are created, then each page gets its step panel.
		/// </summary>
		public void LoadForms()
		{
			f_add_isolated[0] = AP_Locale.F_ADD_ISO_NAME;
			f_add_isolated[1] = AP_Locale.F_ADD_ISO_CLASIF;
			f_add_isolated[2] = AP_Locale.F_ADD_ISO_TYPE;
			f_add_isolated[3] = AP_Locale.F_ADD_ISO_EDIT;
			f_add_isolated[4] = AP_Locale.F_ADD_ISO_PREVIEW;
			f_add_isolated[5] = AP_Locale.F_ADD_ISO_ANOTHER;
			f_add_isolated[6] = AP_Locale.F_ADD_ISO_END;

			f_add_new_series[0] = AP_Locale.F_ADD_NEW_SER_NAME;
			f_add_new_series[1] = AP_Locale.F_ADD_NEW_SER_CLASIF;
			f_add_new_series[2] = AP_Locale.F_ADD_NEW_SER_TYPE;
			f_add_new_series[3] = AP_Locale.F_ADD_NEW_SER_EDIT;
			f_add_new_series[4] = AP_Locale.F_ADD_NEW_SER_PREVIEW;
			f_add_new_series[5] = AP_Locale.F_ADD_NEW_SER_ANOTHER;
			f_add_new_series[6] = AP_Locale.F_ADD_NEW_SER_END;

			f_add_to_series[0] = AP_Locale.F_ADD_TO_SER_NAME;
			f_add_to_series[1] = AP_Locale.F_ADD_TO_SER_CHOOSE;
			f_add_to_series[2] = AP_Locale.F_ADD_TO_SER_EDIT;
			f_add_to_series[3] = AP_Locale.F_ADD_TO_SER_PREVIEW;
			f_add_to_series[4] = AP_Locale.F_ADD_TO_SER_END;

			f_mod[0] = AP_Locale.F_MOD_NAME;
			f_mod[1] = AP_Locale.F_MOD_CHOOSE;
			f_mod[2] = AP_Locale.F_MOD_EDIT;
			f_mod[3] = AP_Locale.F_MOD_PREVIEW;
			f_mod[4] = AP_Locale.F_MOD_END;

			f_elim[0] = AP_Locale.F_ELIM_NAME;
			f_elim[1] = AP_Locale.F_ELIM_CHOOSE;
			f_elim[2] = AP_Locale.F_ELIM_END;

			ap_intro = new AP_Intro();
			ap_bifurca = new AP_Bifurca();
			ap_buscabifurca = new AP_BuscaBifurca();
			ap_buscatest = new AP_BuscaTest();
			ap_buscatext = new AP_BuscaText();
			ap_clasiftema = new AP_ClasifTema();
			ap_objs = new AP_Objs();
			ap_nivdif = new AP_NivDif();
			ap_tippreg = new AP_TipPreg();
			ap_seccom = new AP_SecCom();
			ap_enunc = new AP_Enunc();
			ap_respprim = new AP_RespPrim();
			ap_opciones = new AP_Opciones();
			ap_vistaprevia = new AP_VistaPrevia();
			ap_addmore = new AP_AddMore();
			ap_addmoreseries = new AP_AddMoreSeries();
			ap_addbifurca = new AP_AddBifurca();
			ap_fin = new AP_Fin();

			// Every page gets the same StepNumber slots whatever flow it will belong to; SetStep
			// later decides which slots show.
			LoadSteps(StepNumber, ap_intro);
			LoadSteps(StepNumber, ap_bifurca);
			LoadSteps(StepNumber, ap_buscabifurca);
			LoadSteps(StepNumber, ap_buscatest);
			LoadSteps(StepNumber, ap_buscatext);
			LoadSteps(StepNumber, ap_clasiftema);
			LoadSteps(StepNumber, ap_objs);
			LoadSteps(StepNumber, ap_nivdif);
			LoadSteps(StepNumber, ap_tippreg);
			LoadSteps(StepNumber, ap_seccom);
			LoadSteps(StepNumber, ap_enunc);
			LoadSteps(StepNumber, ap_respprim);
			LoadSteps(StepNumber, ap_opciones);
			LoadSteps(StepNumber, ap_vistaprevia);
			LoadSteps(StepNumber, ap_addmore);
			LoadSteps(StepNumber, ap_addmoreseries);
			LoadSteps(StepNumber, ap_addbifurca);
			LoadSteps(StepNumber, ap_fin);
		}

		/// <summary>
		/// Only the block matching frm runs, since frm equals at most one page field; inside it,
		/// radio buttons checked on earlier pages choose the route. The next page is shown before
		/// frm is hidden at the end.
		/// </summary>
		public void GetNext(Form frm)
		{
			if (frm == ap_intro)
			{
				// Copying Owner, Left and Top makes the next page appear exactly where the current
				// one was.
				ap_bifurca.Owner = frm.Owner;
				ap_bifurca.Left = frm.Left;
				ap_bifurca.Top = frm.Top;
				ap_bifurca.Show();
			}

			// PATH FOR ADDING NEW QUESTIONS 
			if (frm == ap_bifurca)
			{
				if (ap_bifurca.rb_add.Checked == true)
				{
					ap_addbifurca.Owner = frm.Owner;
					ap_addbifurca.Left = frm.Left;
					ap_addbifurca.Top = frm.Top;
					ap_addbifurca.Show();
				}

				// PATH FOR MODIFY QUESTIONS
				if (ap_bifurca.rb_mod.Checked == true)
				{
					// Modify flow, with f_mod's five entries: search pages are step 1, all editing
					// pages step 2, preview step 3 and the end page step 4. For example, step 2
					// enables lb_step0 and lb_step1 with filled stars, disables lb_step2 and
					// lb_step3 and hides lb_step4 to lb_step7.
					SetStep(ap_buscabifurca, f_mod, 1);

					SetStep(ap_buscatest, f_mod, 1);
					SetStep(ap_buscatext, f_mod, 1);

					SetStep(ap_clasiftema, f_mod, 2);
					SetStep(ap_objs, f_mod, 2);
					SetStep(ap_nivdif, f_mod, 2);
					SetStep(ap_tippreg, f_mod, 2);
					SetStep(ap_seccom, f_mod, 2);
					SetStep(ap_enunc, f_mod, 2);
					SetStep(ap_respprim, f_mod, 2);
					SetStep(ap_opciones, f_mod, 2);

					SetStep(ap_vistaprevia, f_mod, 3);
					SetStep(ap_fin, f_mod, 4);

					ap_buscabifurca.Owner = frm.Owner;
					ap_buscabifurca.Left = frm.Left;
					ap_buscabifurca.Top = frm.Top;
					ap_buscabifurca.Show();
				}
				// PATH FOR DANGER ZONE 
				if (ap_bifurca.rb_elim.Checked == true)
				{
					// The delete flow labels only the search pages and the end page, because it
					// goes from search straight to the end page.
					SetStep(ap_buscabifurca, f_elim, 1);

					SetStep(ap_buscatest, f_elim, 1);
					SetStep(ap_buscatext, f_elim, 1);

					SetStep(ap_fin, f_elim, 2);

					ap_buscabifurca.Owner = frm.Owner;
					ap_buscabifurca.Left = frm.Left;
					ap_buscabifurca.Top = frm.Top;
					ap_buscabifurca.Show();
				}
			}

			if (frm == ap_addbifurca)
			{
				if (ap_addbifurca.rb_isolated.Checked == true)
				{
					//	clear testpreproject database structures
					ap_seccom.load_qid(0);
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					// The isolated flow labels no ap_seccom step, matching GetNext from
					// ap_tippreg, which goes straight to ap_enunc for isolated questions.
					SetStep(ap_clasiftema, f_add_isolated, 1);
					SetStep(ap_objs, f_add_isolated, 1);
					SetStep(ap_nivdif, f_add_isolated, 1);
					SetStep(ap_tippreg, f_add_isolated, 2);
					SetStep(ap_enunc, f_add_isolated, 3);
					SetStep(ap_respprim, f_add_isolated, 3);
					SetStep(ap_opciones, f_add_isolated, 3);
					SetStep(ap_vistaprevia, f_add_isolated, 4);
					SetStep(ap_addmore, f_add_isolated, 5);
					SetStep(ap_fin, f_add_isolated, 6);

					ap_clasiftema.Owner = frm.Owner;
					ap_clasiftema.Left = frm.Left;
					ap_clasiftema.Top = frm.Top;
					ap_clasiftema.Show();
				}

				// Same as the isolated flow except ap_seccom is labelled at step 3 and
				// ap_addmoreseries takes ap_addmore's place at step 5.
				if (ap_addbifurca.rb_new_serie.Checked == true)
				{
					//	clear testpreproject database structures
					ap_seccom.load_qid(0);
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					SetStep(ap_clasiftema, f_add_new_series, 1);
					SetStep(ap_objs, f_add_new_series, 1);
					SetStep(ap_nivdif, f_add_new_series, 1);
					SetStep(ap_tippreg, f_add_new_series, 2);
					SetStep(ap_seccom, f_add_new_series, 3);
					SetStep(ap_enunc, f_add_new_series, 3);
					SetStep(ap_respprim, f_add_new_series, 3);
					SetStep(ap_opciones, f_add_new_series, 3);
					SetStep(ap_vistaprevia, f_add_new_series, 4);
					SetStep(ap_addmoreseries, f_add_new_series, 5);
					SetStep(ap_fin, f_add_new_series, 6);

					ap_clasiftema.Owner = frm.Owner;
					ap_clasiftema.Left = frm.Left;
					ap_clasiftema.Top = frm.Top;
					ap_clasiftema.Show();
				}

				// Here the user picks an existing question first, so the search pages are step 1
				// and the editing pages step 2; classification pages are not visited.
				if (ap_addbifurca.rb_to_serie.Checked == true)
				{
					//	clear testpreproject database structures
					ap_seccom.load_qid(0);
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					SetStep(ap_buscatest, f_add_to_series, 1);
					SetStep(ap_buscatext, f_add_to_series, 1);
					SetStep(ap_enunc, f_add_to_series, 2);
					SetStep(ap_respprim, f_add_to_series, 2);
					SetStep(ap_opciones, f_add_to_series, 2);
					SetStep(ap_vistaprevia, f_add_to_series, 3);
					SetStep(ap_fin, f_add_to_series, 4);

					ap_buscabifurca.Owner = frm.Owner;
					ap_buscabifurca.Left = frm.Left;
					ap_buscabifurca.Top = frm.Top;
					ap_buscabifurca.Show();
				}
			}

			if (frm == ap_buscabifurca)
			{
				//buttons to get to the question list
				if (ap_buscabifurca.rb_test.Checked == true)
				{
					// Only the add-to-series flow restricts the list to series questions; modify
					// and delete list all questions.
					if (ap_bifurca.rb_add.Checked == true && ap_addbifurca.rb_to_serie.Checked == true)
						ap_buscatest.set_filter(AP_BuscaTest.filter_mode.ONLY_SERIES);
					else
						ap_buscatest.set_filter(AP_BuscaTest.filter_mode.ALL_QSTS);

					ap_buscatest.Owner = frm.Owner;
					ap_buscatest.Left = frm.Left;
					ap_buscatest.Top = frm.Top;
					ap_buscatest.Show();
				}

				if (ap_buscabifurca.rb_text.Checked == true)
				{
					if (ap_bifurca.rb_add.Checked == true && ap_addbifurca.rb_to_serie.Checked == true)
						ap_buscatext.set_filter(AP_BuscaText.filter_mode.ONLY_SERIES);
					else
						ap_buscatext.set_filter(AP_BuscaText.filter_mode.ALL_QSTS);

					ap_buscatext.Owner = frm.Owner;
					ap_buscatext.Left = frm.Left;
					ap_buscatext.Top = frm.Top;
					ap_buscatext.Show();
				}
			}

			// the same as the one above, but checking the text panel
			if (frm == ap_buscatext)
			{
				//	use to grab the question id, and related stuff
				ap_buscatext.get_profile_chosen_qid();

				//	ADD QUESTION TO A SERIES FLUJO
				if (ap_bifurca.rb_add.Checked == true && ap_addbifurca.rb_to_serie.Checked == true)
				{

					// Add-to-series: ap_seccom is reset and then loaded from the chosen question
					// only when that question belongs to a series (series_id not 0); the editor
					// pages are cleared so the new question starts empty.
					if (ap_buscatext.chosen_qst.series_id != 0)
					{
						ap_seccom.load_qid(0);
						ap_seccom.load_qid(ap_buscatext.chosen_qst.qid);
					}
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					// The chosen question's type is copied to ap_tippreg, so ap_enunc's Next goes
					// to ap_respprim for closed questions and to the preview for open ones.
					if (ap_buscatext.chosen_qst.qst_typ == AP_CONSTANTS.CLOSED_QUESTION)
						ap_tippreg.rb_closed.Checked = true;
					else
						ap_tippreg.rb_open.Checked = true;

					ap_enunc.Owner = frm.Owner;
					ap_enunc.Left = frm.Left;
					ap_enunc.Top = frm.Top;
					ap_enunc.Show();
				}

				//	MODIFY A QUESTION FLUJO
				if (ap_bifurca.rb_mod.Checked == true)
				{
					// Modify: ap_seccom is always reset and reloaded only for series questions;
					// the editors are cleared, then ap_enunc is loaded with the chosen qid, and
					// ap_respprim and ap_opciones only for closed questions.
					ap_seccom.load_qid(0);
					if (ap_buscatext.chosen_qst.series_id != 0)
					{
						ap_seccom.load_qid(ap_buscatext.chosen_qst.qid);
					}
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);
					ap_enunc.load_qid(ap_buscatext.chosen_qst.qid);
					if (ap_buscatext.chosen_qst.qst_typ == AP_CONSTANTS.CLOSED_QUESTION)
					{
						ap_respprim.load_qid(ap_buscatext.chosen_qst.qid);
						ap_opciones.load_qid(ap_buscatext.chosen_qst.qid);
					}

					if (ap_buscatext.chosen_qst.qst_typ == AP_CONSTANTS.CLOSED_QUESTION)
						ap_tippreg.rb_closed.Checked = true;
					else
						ap_tippreg.rb_open.Checked = true;

					// Series questions start at ap_seccom and others go straight to ap_enunc;
					// GetBack from ap_enunc tests series_id the same way to return along this
					// route.
					if (ap_buscatext.chosen_qst.series_id == 0)
					{
						ap_enunc.Owner = frm.Owner;
						ap_enunc.Left = frm.Left;
						ap_enunc.Top = frm.Top;
						ap_enunc.Show();
					}
					else
					{
						ap_seccom.Owner = frm.Owner;
						ap_seccom.Left = frm.Left;
						ap_seccom.Top = frm.Top;
						ap_seccom.Show();
					}
				}

				//	DANGER ZONE FUNCTION ==== DELETE QUESTION
				if (ap_bifurca.rb_elim.Checked == true)
				{
					// A modal warning asks for confirmation; only DialogResult.OK expires the qid,
					// and the end page is shown whether or not it was expired.
					WarningMsg elim_question = new WarningMsg();
					elim_question.Text = AP_Locale.AP_ELIM_PREG_WM_TITLE;
					elim_question.lb_main.Text = AP_Locale.AP_ELIM_PREG_WM_INFO;
					DialogResult result = elim_question.ShowDialog();

					if (result == DialogResult.OK)
						AP_Misc.expire_qid(ap_buscatext.chosen_qst.qid);
					
					ap_fin.Owner = frm.Owner;
					ap_fin.Left = frm.Left;
					ap_fin.Top = frm.Top;
					ap_fin.Show();
				}

			}

			// Mirrors the ap_buscatext block above step for step, but reads the chosen question
			// from ap_buscatest.
			if (frm == ap_buscatest)
			{
				//	use to grab the question id, and related stuff
				ap_buscatest.get_profile_chosen_qid();

				//	ADD QUESTION TO A SERIES FLUJO
				if (ap_bifurca.rb_add.Checked == true && ap_addbifurca.rb_to_serie.Checked == true)
				{

					if (ap_buscatest.chosen_qst.series_id != 0)
					{
						ap_seccom.load_qid(0);
						ap_seccom.load_qid(ap_buscatest.chosen_qst.qid);
					}
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					if (ap_buscatest.chosen_qst.qst_typ == AP_CONSTANTS.CLOSED_QUESTION)
						ap_tippreg.rb_closed.Checked = true;
					else
						ap_tippreg.rb_open.Checked = true;

					ap_enunc.Owner = frm.Owner;
					ap_enunc.Left = frm.Left;
					ap_enunc.Top = frm.Top;
					ap_enunc.Show();
				}

				//	MODIFY A QUESTION FLUJO
				if (ap_bifurca.rb_mod.Checked == true)
				{
					ap_seccom.load_qid(0);
					if (ap_buscatest.chosen_qst.series_id != 0)
					{
						ap_seccom.load_qid(ap_buscatest.chosen_qst.qid);
					}
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);
					ap_enunc.load_qid(ap_buscatest.chosen_qst.qid);
					if (ap_buscatest.chosen_qst.qst_typ == AP_CONSTANTS.CLOSED_QUESTION)
					{
						ap_respprim.load_qid(ap_buscatest.chosen_qst.qid);
						ap_opciones.load_qid(ap_buscatest.chosen_qst.qid);
					}

					if (ap_buscatest.chosen_qst.qst_typ == AP_CONSTANTS.CLOSED_QUESTION)
						ap_tippreg.rb_closed.Checked = true;
					else
						ap_tippreg.rb_open.Checked = true;

					if (ap_buscatest.chosen_qst.series_id == 0)
					{
						ap_enunc.Owner = frm.Owner;
						ap_enunc.Left = frm.Left;
						ap_enunc.Top = frm.Top;
						ap_enunc.Show();
					}
					else
					{
						ap_seccom.Owner = frm.Owner;
						ap_seccom.Left = frm.Left;
						ap_seccom.Top = frm.Top;
						ap_seccom.Show();
					}
				}

				//	DANGER ZONE FUNCTION
				if (ap_bifurca.rb_elim.Checked == true)
				{
					WarningMsg elim_question = new WarningMsg();
					elim_question.Text = AP_Locale.AP_ELIM_PREG_WM_TITLE;
					elim_question.lb_main.Text = AP_Locale.AP_ELIM_PREG_WM_INFO;
					DialogResult result = elim_question.ShowDialog();

					if (result == DialogResult.OK)
						AP_Misc.expire_qid(ap_buscatest.chosen_qst.qid);

					ap_fin.Owner = frm.Owner;
					ap_fin.Left = frm.Left;
					ap_fin.Top = frm.Top;
					ap_fin.Show();
				}
			}

			// The classification pages form a fixed chain: ap_clasiftema, ap_objs, ap_nivdif, then
			// ap_tippreg.
			if (frm == ap_clasiftema)
			{
				ap_objs.Owner = frm.Owner;
				ap_objs.Left = frm.Left;
				ap_objs.Top = frm.Top;
				ap_objs.Show();
			}

			if (frm == ap_objs)
			{
				ap_nivdif.Owner = frm.Owner;
				ap_nivdif.Left = frm.Left;
				ap_nivdif.Top = frm.Top;
				ap_nivdif.Show();
			}

			if (frm == ap_nivdif)
			{
				ap_tippreg.Owner = frm.Owner;
				ap_tippreg.Left = frm.Left;
				ap_tippreg.Top = frm.Top;
				ap_tippreg.Show();

			}

			// Only the add flows reach the type page; an isolated question goes on to the
			// statement page, a new-series question first to ap_seccom.
			if (frm == ap_tippreg)
			{
				if (ap_addbifurca.rb_isolated.Checked == true)
				{
					ap_enunc.Owner = frm.Owner;
					ap_enunc.Left = frm.Left;
					ap_enunc.Top = frm.Top;
					ap_enunc.Show();
				}
				if (ap_addbifurca.rb_new_serie.Checked == true)
				{
					ap_seccom.Owner = frm.Owner;
					ap_seccom.Left = frm.Left;
					ap_seccom.Top = frm.Top;
					ap_seccom.Show();
				}
			}


			if (frm == ap_seccom)
			{
				ap_enunc.Owner = frm.Owner;
				ap_enunc.Left = frm.Left;
				ap_enunc.Top = frm.Top;
				ap_enunc.Show();
			}

			// Closed questions go through ap_respprim and ap_opciones before the preview; open
			// questions skip straight to the preview.
			if (frm == ap_enunc)
			{
				if (ap_tippreg.rb_closed.Checked == true)
				{
					ap_respprim.Owner = frm.Owner;
					ap_respprim.Left = frm.Left;
					ap_respprim.Top = frm.Top;
					ap_respprim.Show();
				}

				if (ap_tippreg.rb_open.Checked == true)
				{
					// The data directory is created with argument 0 before the preview PDF is
					// rendered, as in the closed path from ap_opciones below.
					AP_Misc.create_data_dir(0);
					ap_vistaprevia.show_preview_pdf();
					ap_vistaprevia.Owner = frm.Owner;
					ap_vistaprevia.Left = frm.Left;
					ap_vistaprevia.Top = frm.Top;
					ap_vistaprevia.Show();
				}
			}

			if (frm == ap_respprim)
			{
				ap_opciones.Owner = frm.Owner;
				ap_opciones.Left = frm.Left;
				ap_opciones.Top = frm.Top;
				ap_opciones.Show();
			}

			if (frm == ap_opciones)
			{
				AP_Misc.create_data_dir(0);
				ap_vistaprevia.show_preview_pdf();
				ap_vistaprevia.Owner = frm.Owner;
				ap_vistaprevia.Left = frm.Left;
				ap_vistaprevia.Top = frm.Top;
				ap_vistaprevia.Show();
			}

			if (frm == ap_vistaprevia)
			{
				// New questions are saved only when Next is pressed on the preview, through the
				// save method for the checked type; qid stays 0 if neither type radio is checked.
				if (ap_bifurca.rb_add.Checked == true)
				{
					// FLUJO PARA NUEVAS PREGUNTAS
					long qid = 0;
					if (ap_tippreg.rb_closed.Checked == true)
					{
						qid = ap_vistaprevia.save_new_closed();
					}
					if (ap_tippreg.rb_open.Checked == true)
					{
						qid = ap_vistaprevia.save_new_open();
					}

					// FLUJO PARA AGREGAR Q SUELTA
					if (ap_addbifurca.rb_isolated.Checked == true)
					{
						ap_addmore.Owner = frm.Owner;
						ap_addmore.Left = frm.Left;
						ap_addmore.Top = frm.Top;
						ap_addmore.Show();
					}

					// FLUJO PARA AGREGAR Q A SERIE NUEVA
					if (ap_addbifurca.rb_new_serie.Checked == true)
					{
						ap_addmoreseries.Owner = frm.Owner;
						ap_addmoreseries.Left = frm.Left;
						ap_addmoreseries.Top = frm.Top;
						ap_addmoreseries.Show();
					}

					// FLUJO PARA ASOCIAR A SERIE (DATOS CLASIFICATORIOS)
					if (ap_addbifurca.rb_to_serie.Checked == true)
					{
						// The new qid is linked to the question chosen on whichever search page
						// ap_buscabifurca selected, e.g. ap_buscatest's qid when rb_test is
						// checked.
						ap_vistaprevia.fix_new_to_series_clasif(
							ap_buscabifurca.rb_test.Checked ? ap_buscatest.chosen_qst.qid : ap_buscatext.chosen_qst.qid, qid);

						// end of the road
						ap_fin.Owner = frm.Owner;
						ap_fin.Left = frm.Left;
						ap_fin.Top = frm.Top;
						ap_fin.Show();
					}
				}
				// FLUJO PARA MODIFICAR
				if (ap_bifurca.rb_mod.Checked == true)
				{
					// The qid being modified comes from whichever search page was used; mod_closed
					// or mod_open then updates it according to the type radio.
					long qid = 0;
					if (ap_buscabifurca.rb_test.Checked == true)
						qid = ap_buscatest.chosen_qst.qid;
					if (ap_buscabifurca.rb_text.Checked == true)
						qid = ap_buscatext.chosen_qst.qid;

					if (ap_tippreg.rb_closed.Checked == true)
					{
						ap_vistaprevia.mod_closed(qid);
					}
					if (ap_tippreg.rb_open.Checked == true)
					{
						ap_vistaprevia.mod_open(qid);
					}

					ap_fin.Owner = frm.Owner;
					ap_fin.Left = frm.Left;
					ap_fin.Top = frm.Top;
					ap_fin.Show();
				}
			}

			// Yes clears the editors and loops back to ap_enunc, keeping the classification and
			// type already chosen, so the next preview saves another question; any other choice
			// ends at ap_fin.
			if (frm == ap_addmore)
			{
				if (ap_addmore.rb_yes.Checked == true)
				{
					//	clear testpreproject database structures
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					ap_enunc.Owner = frm.Owner;
					ap_enunc.Left = frm.Left;
					ap_enunc.Top = frm.Top;
					ap_enunc.Show();
				}
				else
				{
					ap_fin.Owner = frm.Owner;
					ap_fin.Left = frm.Left;
					ap_fin.Top = frm.Top;
					ap_fin.Show();
				}
			}

			if (frm == ap_addmoreseries)
			{
				if (ap_addmoreseries.rb_yes.Checked == true)
				{
					//	clear testpreproject database structures
					ap_enunc.load_qid(0);
					ap_respprim.load_qid(0);
					ap_opciones.load_qid(0);

					ap_enunc.Owner = frm.Owner;
					ap_enunc.Left = frm.Left;
					ap_enunc.Top = frm.Top;
					ap_enunc.Show();
				}
				else
				{
					// Unlike ap_addmore, which treats anything but yes as no, this page tests
					// rb_no explicitly before showing ap_fin.
					if (ap_addmoreseries.rb_no.Checked == true)
					{
						ap_fin.Owner = frm.Owner;
						ap_fin.Left = frm.Left;
						ap_fin.Top = frm.Top;
						ap_fin.Show();
					}
				}
			}

			// CloseWizard closes every page except ap_fin, which is then only hidden by the Hide
			// call below.
			if (frm == ap_fin)
			{
				CloseWizard(frm);
			}
			// Hiding after the next page is shown replaces the page in place.
			frm.Hide();
		}

		/// <summary>
		/// Reverse of GetNext: it saves and clears nothing, and picks the previous page from the
		/// same radio buttons, so they must still hold the state the forward route used.
		/// </summary>
		public void GetBack(Form frm)
		{
			if (frm == ap_intro)
			{
				// Returning early skips the Hide below, so the intro page stays visible.
				return;
			}

			if (frm == ap_bifurca)
			{
				ap_intro.Left = frm.Left;
				ap_intro.Top = frm.Top;
				ap_intro.Show();
			}
			if (frm == ap_addbifurca)
			{
				ap_bifurca.Left = frm.Left;
				ap_bifurca.Top = frm.Top;
				ap_bifurca.Show();
			}

			if (frm == ap_buscabifurca)
			{
				// The search chooser leads back to ap_addbifurca only in the add-to-series flow;
				// modify and delete came from ap_bifurca.
				if (ap_bifurca.rb_add.Checked == true && ap_addbifurca.rb_to_serie.Checked == true)
				{
					ap_addbifurca.Left = frm.Left;
					ap_addbifurca.Top = frm.Top;
					ap_addbifurca.Show();
				}
				else
				{
					ap_bifurca.Left = frm.Left;
					ap_bifurca.Top = frm.Top;
					ap_bifurca.Show();
				}
			}
			if (frm == ap_buscatext || frm == ap_buscatest)
			{
				ap_buscabifurca.Owner = frm.Owner;
				ap_buscabifurca.Left = frm.Left;
				ap_buscabifurca.Top = frm.Top;
				ap_buscabifurca.Show();
			}
			// Only the add flows reach the classification pages through GetNext, so Back here
			// always returns to ap_addbifurca.
			if (frm == ap_clasiftema)
			{
				ap_addbifurca.Left = frm.Left;
				ap_addbifurca.Top = frm.Top;
				ap_addbifurca.Show();
			}
			if (frm == ap_objs)
			{
				ap_clasiftema.Left = frm.Left;
				ap_clasiftema.Top = frm.Top;
				ap_clasiftema.Show();
			}
			if (frm == ap_nivdif)
			{
				ap_objs.Left = frm.Left;
				ap_objs.Top = frm.Top;
				ap_objs.Show();
			}
			if (frm == ap_tippreg)
			{
				ap_nivdif.Left = frm.Left;
				ap_nivdif.Top = frm.Top;
				ap_nivdif.Show();
			}
			// New-series questions return to the type page; add-to-series and modify return to the
			// search page recorded in ap_buscabifurca.
			if (frm == ap_seccom)
			{
				if (ap_bifurca.rb_add.Checked == true)
				{
					if (ap_addbifurca.rb_new_serie.Checked == true)
					{
						ap_tippreg.Left = frm.Left;
						ap_tippreg.Top = frm.Top;
						ap_tippreg.Show();
					}
					if (ap_addbifurca.rb_to_serie.Checked == true)
					{
						if (ap_buscabifurca.rb_test.Checked == true)
						{
							ap_buscatest.Left = frm.Left;
							ap_buscatest.Top = frm.Top;
							ap_buscatest.Show();
						}
						if (ap_buscabifurca.rb_text.Checked == true)
						{
							ap_buscatext.Left = frm.Left;
							ap_buscatext.Top = frm.Top;
							ap_buscatext.Show();
						}
					}
				}
				if (ap_bifurca.rb_mod.Checked == true)
				{
					if (ap_buscabifurca.rb_test.Checked == true)
					{
						ap_buscatest.Left = frm.Left;
						ap_buscatest.Top = frm.Top;
						ap_buscatest.Show();
					}
					if (ap_buscabifurca.rb_text.Checked == true)
					{
						ap_buscatext.Left = frm.Left;
						ap_buscatext.Top = frm.Top;
						ap_buscatext.Show();
					}
				}
			}
			// Isolated additions return to the type page and series additions to ap_seccom; when
			// modifying, series_id decides between the search page and ap_seccom, as in GetNext.
			if (frm == ap_enunc)
			{
				if (ap_bifurca.rb_add.Checked == true)
				{
					if (ap_addbifurca.rb_isolated.Checked == true)
					{
						ap_tippreg.Left = frm.Left;
						ap_tippreg.Top = frm.Top;
						ap_tippreg.Show();
					}
					if (ap_addbifurca.rb_new_serie.Checked == true || ap_addbifurca.rb_to_serie.Checked == true)
					{
						ap_seccom.Left = frm.Left;
						ap_seccom.Top = frm.Top;
						ap_seccom.Show();
					}
				}
				if (ap_bifurca.rb_mod.Checked == true)
				{
					if (ap_buscabifurca.rb_test.Checked == true)
					{
						if (ap_buscatest.chosen_qst.series_id == 0)
						{
							ap_buscatest.Left = frm.Left;
							ap_buscatest.Top = frm.Top;
							ap_buscatest.Show();
						}
						else
						{
							ap_seccom.Left = frm.Left;
							ap_seccom.Top = frm.Top;
							ap_seccom.Show();
						}
					}
					if (ap_buscabifurca.rb_text.Checked == true)
					{
						if (ap_buscatext.chosen_qst.series_id == 0)
						{
							ap_buscatext.Left = frm.Left;
							ap_buscatext.Top = frm.Top;
							ap_buscatext.Show();
						}
						else
						{
							ap_seccom.Left = frm.Left;
							ap_seccom.Top = frm.Top;
							ap_seccom.Show();
						}
					}
				}
			}
			if (frm == ap_respprim)
			{
				ap_enunc.Left = frm.Left;
				ap_enunc.Top = frm.Top;
				ap_enunc.Show();
			}
			if (frm == ap_opciones)
			{
				ap_respprim.Owner = frm.Owner;
				ap_respprim.Left = frm.Left;
				ap_respprim.Top = frm.Top;
				ap_respprim.Show();
			}
			// The preview returns to the last editing page: ap_opciones for closed questions,
			// ap_enunc for open ones.
			if (frm == ap_vistaprevia)
			{
				if (ap_tippreg.rb_closed.Checked == true)
				{
					ap_opciones.Owner = frm.Owner;
					ap_opciones.Left = frm.Left;
					ap_opciones.Top = frm.Top;
					ap_opciones.Show();
				}
				if (ap_tippreg.rb_open.Checked == true)
				{
					ap_enunc.Owner = frm.Owner;
					ap_enunc.Left = frm.Left;
					ap_enunc.Top = frm.Top;
					ap_enunc.Show();
				}
			}
			frm.Hide();
		}

		/// <summary>
		/// Uses the shared close warning dialog from Main_FormManager. It sits 30 px below frm's
		/// top and is centred across it: with frm.Left 100, frm.Width 600 and a dialog width of
		/// 300, Left is 100 + 150 = 250. Returns false after closing the wizard on
		/// DialogResult.Yes, otherwise true.
		/// </summary>
		public bool CloseWarning(Form frm)
		{
			Main_FormManager.GetInstance().closewarning.Top = frm.Top + 30;
			Main_FormManager.GetInstance().closewarning.Left = frm.Left + (frm.Width -
						 Main_FormManager.GetInstance().closewarning.Width) / 2;
			Main_FormManager.GetInstance().closewarning.lb_title.Text = AP_Locale.AP_CLOSEWARNING_MAINTEXT;
			Main_FormManager.GetInstance().closewarning.lb_main.Text = AP_Locale.AP_CLOSEWARNING_LOWERTEXT;
			Main_FormManager.GetInstance().closewarning.bt_ok.Text = GEN_Locale.GEN_OK;
			Main_FormManager.GetInstance().closewarning.bt_cancel.Text = GEN_Locale.GEN_CANCEL;
			if (Main_FormManager.GetInstance().closewarning.ShowDialog(frm) == DialogResult.Yes)
			{
				CloseWizard(frm);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closes every page except frm, whose closing or hiding is left to the caller, then drops
		/// all page references and tells the main form the wizard is no longer open.
		/// </summary>
		public void CloseWizard(Form frm)
		{
			if (frm != ap_intro)
				ap_intro.Close();
			if (frm != ap_bifurca)
				ap_bifurca.Close();
			if (frm != ap_clasiftema)
				ap_clasiftema.Close();

			if (frm != ap_objs)
				ap_objs.Close();
			if (frm != ap_nivdif)
				ap_nivdif.Close();

			if (frm != ap_tippreg)
				ap_tippreg.Close();
			if (frm != ap_seccom)
				ap_seccom.Close();
			if (frm != ap_enunc)
				ap_enunc.Close();
			if (frm != ap_respprim)
				ap_respprim.Close();
			if (frm != ap_opciones)
				ap_opciones.Close();
			if (frm != ap_vistaprevia)
				ap_vistaprevia.Close();
			if (frm != ap_addmore)
				ap_addmore.Close();
			if (frm != ap_addmoreseries)
				ap_addmoreseries.Close();
			if (frm != ap_addbifurca)
				ap_addbifurca.Close();
			if (frm != ap_fin)
				ap_fin.Close();

			if (frm != ap_buscabifurca)
				ap_buscabifurca.Close();
			if (frm != ap_buscatest)
				ap_buscatest.Close();
			if (frm != ap_buscatext)
				ap_buscatext.Close();

			// After these assignments GetNext, GetBack and SetStep cannot be used until LoadForms
			// creates the pages again.
			ap_intro = null;
			ap_bifurca = null;
			ap_clasiftema = null;
			ap_objs = null;
			ap_nivdif = null;
			ap_tippreg = null;
			ap_seccom = null;
			ap_enunc = null;
			ap_respprim = null;
			ap_opciones = null;
			ap_vistaprevia = null;
			ap_addmore = null;
			ap_addmoreseries = null;
			ap_addbifurca = null;
			ap_fin = null;

			ap_buscabifurca = null;
			ap_buscatest = null;
			ap_buscatext = null;
			Main_FormManager.GetInstance().main.WizardOpened = 0;
			Main_FormManager.GetInstance().main.BringToFront();
		}

		/// <summary>
		/// Adds to frm a title label, tot step labels and two stacked star images per step, all
		/// under fixed names so SetStep can find them in frm.Controls by key; the local arrays are
		/// not kept.
		/// </summary>
		public void LoadSteps(int tot, Form frm)
		{
			SkinCrafter lsc = new SkinCrafter();
			int A_FNT_SZ = 9;
			int A_WD = 170;
			int A_LFT = 12;
			int A_TOP = 68;
			int B_WD = 170;
			int B_HIG = 24;
			int B_TOP = 96;
			int B_LEFT = 12;
			int C_WD = 15;
			int C_LFT = 12;
			int C_TOP = 23;
			int C_INC = 5;
			Label lb_steptitle = new Label();
			Label[] lb_steps = new Label[tot];
			PictureBox[] pb_star = new PictureBox[tot];
			PictureBox[] pb_stardis = new PictureBox[tot];

			// Applies the "Steps" custom skin through the label's window handle; reading Handle
			// creates that handle if it does not exist yet.
			lsc.SetCustomSkinWnd(lb_steptitle.Handle.ToInt32() , "Steps" , false);
			lb_steptitle.Top = A_TOP;
			lb_steptitle.Left = A_LFT;
			lb_steptitle.Width = A_WD;
			lb_steptitle.TextAlign = ContentAlignment.MiddleLeft;
			lb_steptitle.Visible = true;
			lb_steptitle.Font = new Font(lb_steptitle.Font.Name, A_FNT_SZ);
			lb_steptitle.Name = "lb_steptitle";
			frm.Controls.Add(lb_steptitle);

			for (int i = 0; i < tot; i++)
			{
				lb_steps[i] = new Label();
				// Step labels stack downwards 24 px apart: slot 3 has Top 96 + 3 × 24 = 168.
				lb_steps[i].Top = B_TOP + (i * B_HIG);
				lb_steps[i].Left = B_LEFT;
				lb_steps[i].Visible = true;
				lb_steps[i].Font = new Font(lb_steps[i].Font.Name, A_FNT_SZ);
				lb_steps[i].AutoSize = false;
				lb_steps[i].Width = B_WD;
				lb_steps[i].Height = B_HIG;
				lb_steps[i].TextAlign = ContentAlignment.MiddleLeft;
				lb_steps[i].Name = "lb_step" + i.ToString();
				lsc.SetCustomSkinWnd(lb_steps[i].Handle.ToInt32() , "Steps" , false);
				frm.Controls.Add(lb_steps[i]);

				//	states for star (empty) and star (filled)
				pb_stardis[i] = new PictureBox();
				pb_stardis[i].Width = C_WD;
				pb_stardis[i].Height = C_WD;
				pb_stardis[i].Visible = false;
				// Stars run in a row 20 px apart (width 15 plus gap 5): slot 3 has Left 12 + 3 ×
				// 20 = 72. The enabled and disabled star share that spot, and SetStep shows at
				// most one of them.
				pb_stardis[i].Left = C_LFT + (i * (C_WD + C_INC));
				pb_stardis[i].Top = C_TOP;
				pb_stardis[i].Image = Resources.Star_disabled;
				pb_stardis[i].Name = "pb_star_dis" + i.ToString();
				frm.Controls.Add(pb_stardis[i]);

				pb_star[i] = new PictureBox();
				pb_star[i].Width = C_WD;
				pb_star[i].Height = C_WD;
				pb_star[i].Visible = false;
				pb_star[i].Left = C_LFT + (i * (C_WD + C_INC));
				pb_star[i].Top = C_TOP;
				pb_star[i].Image = Resources.Star_enabled;
				pb_star[i].Name = "pb_star_en" + i.ToString();
				frm.Controls.Add(pb_star[i]);
			}
		}

		/// <summary>
		/// Slot i−1 shows flow[i]. Steps 1 to step are enabled with filled stars, the rest of the
		/// flow is disabled with empty stars, and slots past the flow are hidden. For f_elim with
		/// step 1: lb_step0 is enabled with flow[1], lb_step1 is disabled with flow[2], and
		/// lb_step2 to lb_step7 are hidden. A flow longer than StepNumber + 1 would look up a name
		/// that was never added, and Controls returns null.
		/// </summary>
		public void SetStep(Form frm, string[] flow, int step)
		{
			frm.Controls["lb_steptitle"].Text = flow[0];
			for (int i = 1; i <= step; i++)
			{
				frm.Controls["lb_step" + (i - 1).ToString()].Text = flow[i];
				frm.Controls["lb_step" + (i - 1).ToString()].Enabled = true;
				frm.Controls["lb_step" + (i - 1).ToString()].Visible = true;
				frm.Controls["pb_star_en" + (i - 1).ToString()].Visible = true;
				frm.Controls["pb_star_dis" + (i - 1).ToString()].Visible = false;
			}
			for (int i = step + 1; i <= flow.GetUpperBound(0); i++)
			{
				frm.Controls["lb_step" + (i - 1).ToString()].Text = flow[i];
				frm.Controls["lb_step" + (i - 1).ToString()].Enabled = false;
				frm.Controls["lb_step" + (i - 1).ToString()].Visible = true;
				frm.Controls["pb_star_en" + (i - 1).ToString()].Visible = false;
				frm.Controls["pb_star_dis" + (i - 1).ToString()].Visible = true;
			}
			// Runs through slot StepNumber − 1, so the labels and stars of every slot the flow
			// does not use are hidden.
			for (int i = flow.GetUpperBound(0) + 1; i <= StepNumber; i++)
			{
				frm.Controls["lb_step" + (i - 1).ToString()].Enabled = false;
				frm.Controls["lb_step" + (i - 1).ToString()].Visible = false;
				frm.Controls["pb_star_en" + (i - 1).ToString()].Visible = false;
				frm.Controls["pb_star_dis" + (i - 1).ToString()].Visible = false;
			}
		}

	}
}
