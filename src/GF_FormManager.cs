/*
 * Runs a multi-page wizard from one shared object that owns every page form, moves the user
 * between the pages and draws a step tracker on most of them. LoadForms must run first: it fills
 * six flow arrays from GF_Wizard.GF_Locale, creates the eleven pages and adds step labels and star
 * images to eight of them. GetNext and GetBack take the current page and read the profile radio
 * buttons on gf_bif_maog (MAMUT or IXLABEX) and the mode radio buttons on gf_bif_newcloneprint
 * (new, clone or print). From these they pick the next page, load its data, give it the current
 * page's owner and position, and hide the current page. SetStep marks a page's place in the chosen
 * flow, and CloseWizard closes all pages, clears the fields and hands control back to
 * Main_FormManager's main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin 
{
	/// <summary>
	/// The shared instance is created once in _instance and returned by GetInstance, and every page
	/// field and flow array lives on it.
	/// </summary>
	public sealed class GF_FormManager
	{
		/// <summary>
		/// The page forms are null until LoadForms creates them and null again after CloseWizard;
		/// GetNext, GetBack and CloseWizard find the current page by comparing references against
		/// these fields.
		/// </summary>
		public GF_Intro gf_intro;				
		public GF_Bif_MAOG gf_bif_maog;				
		public GF_Bif_NewClonePrint gf_bif_newcloneprint;				
		public GF_EscogeFID gf_escogefid;				
		public GF_DM_Mamut gf_dm_mamut;				
		public GF_DM_Ixlabex gf_dm_ixlabex;				
		public GF_VistaPrevia gf_vistaprevia;				
		public GF_List_OG gf_list_og;					
		public GF_List_MA gf_list_ma;				
		public GF_List_MA_Formas gf_list_ma_formas;				
		public GF_Fin gf_fin;
		
		/// <summary>
		/// Count of step label and star slots that LoadForms adds to each tracked page; SetStep
		/// hides slots up to this count, so both must use the same value.
		/// </summary>
		private int StepNumber=8;
		
		/// <summary>
		/// In each flow array, element 0 is the tracker title and elements 1 to n are the step
		/// names shown in lb_step0 to lb_step(n-1), so a 6-entry clone flow shows five steps.
		/// </summary>
		string[] f_ma_new = new string[5];
		string[] f_ma_clone = new string[6];
		string[] f_ma_print = new string[4];
		string[] f_og_new = new string[5];
		string[] f_og_clone = new string[6];
		string[] f_og_print = new string[4];
		
		/// <summary>
		/// Returns the instance built at type initialization.
		/// </summary>
		public static GF_FormManager GetInstance()
		{
			return _instance;
		}
		
		static GF_FormManager _instance = new GF_FormManager();
		
		public GF_FormManager()
		{
			
		}
		
		/// <summary>
		/// Call this before any GetNext or GetBack, and again after CloseWizard, because that
		/// method sets every page field to null.
		/// </summary>
		public void LoadForms()
		{
			f_ma_new[0] = GF_Wizard.GF_Locale.F_MA_NEW_NAME;
			f_ma_new[1] = GF_Wizard.GF_Locale.F_MA_NEW_DMAES;
			f_ma_new[2] = GF_Wizard.GF_Locale.F_MA_NEW_DESIGN;
			f_ma_new[3] = GF_Wizard.GF_Locale.F_MA_NEW_PREVIEW;
			f_ma_new[4] = GF_Wizard.GF_Locale.F_MA_NEW_END;
			
			f_ma_clone[0] = GF_Wizard.GF_Locale.F_MA_CLONE_NAME;
			f_ma_clone[1] = GF_Wizard.GF_Locale.F_MA_CLONE_CHOOSE;
			f_ma_clone[2] = GF_Wizard.GF_Locale.F_MA_CLONE_DMAES;
			f_ma_clone[3] = GF_Wizard.GF_Locale.F_MA_CLONE_DESIGN;
			f_ma_clone[4] = GF_Wizard.GF_Locale.F_MA_CLONE_PREVIEW;
			f_ma_clone[5] = GF_Wizard.GF_Locale.F_MA_CLONE_END;
			
			f_ma_print[0] = GF_Wizard.GF_Locale.F_MA_PRINT_NAME;
			f_ma_print[1] = GF_Wizard.GF_Locale.F_MA_PRINT_CHOOSE;
			f_ma_print[2] = GF_Wizard.GF_Locale.F_MA_PRINT_PREVIEW;
			f_ma_print[3] = GF_Wizard.GF_Locale.F_MA_PRINT_END;
			
			f_og_new[0] = GF_Wizard.GF_Locale.F_OG_NEW_NAME;
			f_og_new[1] = GF_Wizard.GF_Locale.F_OG_NEW_DMAES;
			f_og_new[2] = GF_Wizard.GF_Locale.F_OG_NEW_DESIGN;
			f_og_new[3] = GF_Wizard.GF_Locale.F_OG_NEW_PREVIEW;
			f_og_new[4] = GF_Wizard.GF_Locale.F_OG_NEW_END;
			
			f_og_clone[0] = GF_Wizard.GF_Locale.F_OG_CLONE_NAME;
			f_og_clone[1] = GF_Wizard.GF_Locale.F_OG_CLONE_CHOOSE;
			f_og_clone[2] = GF_Wizard.GF_Locale.F_OG_CLONE_DMAES;
			f_og_clone[3] = GF_Wizard.GF_Locale.F_OG_CLONE_DESIGN;
			f_og_clone[4] = GF_Wizard.GF_Locale.F_OG_CLONE_PREVIEW;
			f_og_clone[5] = GF_Wizard.GF_Locale.F_OG_CLONE_END;
			
			f_og_print[0] = GF_Wizard.GF_Locale.F_OG_PRINT_NAME;
			f_og_print[1] = GF_Wizard.GF_Locale.F_OG_PRINT_CHOOSE;
			f_og_print[2] = GF_Wizard.GF_Locale.F_OG_PRINT_PREVIEW;
			f_og_print[3] = GF_Wizard.GF_Locale.F_OG_PRINT_END;
			
			gf_intro = new GF_Intro();			
			gf_bif_maog = new GF_Bif_MAOG();			
			gf_bif_newcloneprint = new GF_Bif_NewClonePrint();			
			gf_escogefid = new GF_EscogeFID();			
			gf_dm_mamut = new GF_DM_Mamut();			
			gf_dm_ixlabex = new GF_DM_Ixlabex();			
			gf_vistaprevia = new GF_VistaPrevia();			
			gf_list_og = new GF_List_OG();						
			gf_list_ma = new GF_List_MA();			
			gf_list_ma_formas = new GF_List_MA_Formas();			
			gf_fin = new GF_Fin();
			
			// Only these eight pages get a tracker; gf_intro, gf_bif_maog and gf_bif_newcloneprint
			// never get a SetStep call.
			LoadSteps(StepNumber, gf_dm_mamut);
			LoadSteps(StepNumber, gf_dm_ixlabex);
			LoadSteps(StepNumber, gf_escogefid);
			LoadSteps(StepNumber, gf_list_ma);
			LoadSteps(StepNumber, gf_list_ma_formas);
			LoadSteps(StepNumber, gf_list_og);
			LoadSteps(StepNumber, gf_vistaprevia);
			LoadSteps(StepNumber, gf_fin);
			
		}
		
		/// <summary>
		/// Only one branch matches, because frm is compared by reference with each page. Each
		/// branch shows the next page at the same Owner, Left and Top before the final Hide removes
		/// the current one.
		/// </summary>
		public void GetNext(Form frm)
		{
			if(frm==gf_intro)
			{
				
				//Cargamos la clase con su posición
				gf_bif_maog.Owner=frm.Owner;
				gf_bif_maog.Left=frm.Left;
				gf_bif_maog.Top=frm.Top;
				gf_bif_maog.Show();
				
			}
			
			//Ventana que recoge el perfil con el que se va a trabajar.
			if(frm==gf_bif_maog)
			{
				//Si el perfil es mamut...
				if(gf_bif_maog.rb_mamut.Checked==true)
				{
					// 0 selects the MAMUT labels and 1 the IXLABEX labels on the mode page.
					gf_bif_newcloneprint.set_labels(0);
				}
				
				//Si el perfil es IXLABEX...
				if(gf_bif_maog.rb_ixlabex.Checked==true)
				{
					gf_bif_newcloneprint.set_labels(1);
				}
				
				gf_bif_newcloneprint.Owner=frm.Owner;
				gf_bif_newcloneprint.Left=frm.Left;
				gf_bif_newcloneprint.Top=frm.Top;
				gf_bif_newcloneprint.Show();
				
				
			}
			
			// Profile is checked first and mode second. New opens the data page straight away with
			// load_data(0), while clone and print first go through the form picker with a profile
			// filter.
			if(frm==gf_bif_newcloneprint)
			{
				if(gf_bif_maog.rb_mamut.Checked==true)
				{
					if(gf_bif_newcloneprint.rb_new.Checked==true)
					{
						gf_dm_mamut.load_data(0);
						gf_dm_mamut.Owner=frm.Owner;
						gf_dm_mamut.Left=frm.Left;
						gf_dm_mamut.Top=frm.Top;
						gf_dm_mamut.Show();
						
						gf_list_ma.LoadGrps(-1);
						
						SetStep(gf_dm_mamut, f_ma_new, 1);
						SetStep(gf_list_ma, f_ma_new, 2);
						// gf_list_ma and gf_list_ma_formas are given the same step number, so both
						// pages show the same tracker state.
						SetStep(gf_list_ma_formas, f_ma_new, 2);
						SetStep(gf_vistaprevia, f_ma_new, 3);
						SetStep(gf_fin, f_ma_new, 4);
					}
					
					if(gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_escogefid.set_frm_filter(frm_filter.MAMUT_ONLY);
						gf_escogefid.fill_form_list();
						gf_escogefid.Owner=frm.Owner;
						gf_escogefid.Left=frm.Left;
						gf_escogefid.Top=frm.Top;
						
						SetStep(gf_escogefid, f_ma_clone, 1);
						SetStep(gf_dm_mamut, f_ma_clone, 2);
						SetStep(gf_list_ma, f_ma_clone, 3);
						SetStep(gf_list_ma_formas, f_ma_clone, 3);
						SetStep(gf_vistaprevia, f_ma_clone, 4);
						SetStep(gf_fin, f_ma_clone, 5);
						gf_escogefid.Show();
					}
					// The print flow has no data or design pages, so only the picker, preview and
					// end pages get f_ma_print; with 4 entries, SetStep hides lb_step3 and
					// everything after it.
					if(gf_bif_newcloneprint.rb_print.Checked==true)
					{
						gf_escogefid.set_frm_filter(frm_filter.MAMUT_ONLY);
						gf_escogefid.fill_form_list();
						gf_escogefid.Owner=frm.Owner;
						gf_escogefid.Left=frm.Left;
						gf_escogefid.Top=frm.Top;
						
											
						SetStep(gf_escogefid, f_ma_print, 1);
						SetStep(gf_vistaprevia, f_ma_print, 2);
						SetStep(gf_fin, f_ma_print, 3);
						gf_escogefid.Show();
					}
				}
				if(gf_bif_maog.rb_ixlabex.Checked==true)
				{
					if(gf_bif_newcloneprint.rb_new.Checked==true)
					{
						// Both IXLABEX pages are loaded with 0 before the data page appears, since
						// new skips the picker.
						gf_dm_ixlabex.load_data(0);
						gf_list_og.load_data(0);
						gf_dm_ixlabex.Owner=frm.Owner;
						gf_dm_ixlabex.Left=frm.Left;
						gf_dm_ixlabex.Top=frm.Top;
						
						SetStep(gf_dm_ixlabex, f_og_new, 1);
						SetStep(gf_list_og, f_og_new, 2);
						SetStep(gf_vistaprevia, f_og_new, 3);
						SetStep(gf_fin, f_og_new, 4);
						
						gf_dm_ixlabex.Show();
					}
					if(gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_escogefid.set_frm_filter(frm_filter.IXLABEX_ONLY);
						gf_escogefid.fill_form_list();
						gf_escogefid.Owner=frm.Owner;
						gf_escogefid.Left=frm.Left;
						gf_escogefid.Top=frm.Top;
						
						SetStep(gf_escogefid, f_og_clone, 1);
						SetStep(gf_dm_ixlabex, f_og_clone, 2);
						SetStep(gf_list_og, f_og_clone, 3);
						SetStep(gf_vistaprevia, f_og_clone, 4);
						SetStep(gf_fin, f_og_clone, 5);
						
						gf_escogefid.Show();
					}
					if(gf_bif_newcloneprint.rb_print.Checked==true)
					{
						gf_escogefid.set_frm_filter(frm_filter.IXLABEX_ONLY);
						gf_escogefid.fill_form_list();
						gf_escogefid.Owner=frm.Owner;
						gf_escogefid.Left=frm.Left;
						gf_escogefid.Top=frm.Top;
						
						SetStep(gf_escogefid, f_og_print, 1);
						SetStep(gf_vistaprevia, f_og_print, 2);
						SetStep(gf_fin, f_og_print, 3);
						
						gf_escogefid.Show();
					}
				}
		  }
			
			// get_profile_chosen_form has to run before chosen_form is read. For MAMUT, all three
			// design pages are loaded from the chosen frm_id even in print mode, because the print
			// path reads the selected form from gf_list_ma_formas.cb_forma.
			if(frm==gf_escogefid)
			{
				if(gf_bif_maog.rb_mamut.Checked==true)
				{
					gf_escogefid.get_profile_chosen_form();
					
					gf_dm_mamut.load_data(gf_escogefid.chosen_form.frm_id);
					gf_list_ma.ClonaForm(gf_escogefid.chosen_form.frm_id);
					gf_list_ma_formas.RecuperaFormasDB(gf_escogefid.chosen_form.frm_id);
					
					
					if(gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_dm_mamut.Owner=frm.Owner;
						gf_dm_mamut.Left=frm.Left;
						gf_dm_mamut.Top=frm.Top;
						gf_dm_mamut.Show();
					}
					
					if(gf_bif_newcloneprint.rb_print.Checked==true)
					{
						gf_vistaprevia.create_data_dir(0);
						// cb_forma must hold a selected DetalleForma: a null selection throws
						// NullReferenceException on ID, and another item type throws
						// InvalidCastException here, whereas the as-cast on the next line would
						// just pass null.
						gf_vistaprevia.create_data_dir(((DetalleForma)(gf_list_ma_formas.cb_forma.SelectedItem)).ID);
						gf_vistaprevia.create_test_pdf(gf_list_ma_formas.cb_forma.SelectedItem as DetalleForma,1);		//El 1 es para indicar que metemos puntos de impresión.
						gf_vistaprevia.Owner=frm.Owner;
						gf_vistaprevia.Left=frm.Left;
						gf_vistaprevia.Top=frm.Top;
						gf_vistaprevia.Show();
					}
					
				}
					
				if(gf_bif_maog.rb_ixlabex.Checked==true)
				{
					gf_escogefid.get_profile_chosen_form();
					
					// Clone and print both load the IXLABEX pages from the chosen form, but only
					// clone shows the data page; print goes straight to the preview.
					gf_dm_ixlabex.load_data(gf_escogefid.chosen_form.frm_id);
					gf_list_og.load_data(gf_escogefid.chosen_form.frm_id);
					
					if(gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_dm_ixlabex.Owner=frm.Owner;
						gf_dm_ixlabex.Left=frm.Left;
						gf_dm_ixlabex.Top=frm.Top;
						gf_dm_ixlabex.Show();
					}
					
					if(gf_bif_newcloneprint.rb_print.Checked==true)
					{
						gf_vistaprevia.create_data_dir(0);
						
						// For IXLABEX printing, the first fm_id of the chosen form names the
						// directory, the PDF and later the saved id.
						gf_vistaprevia.create_data_dir(Convert.ToInt64(gf_escogefid.chosen_form.fm_id[0]));
						gf_vistaprevia.create_form_ixlabex_pdf(Convert.ToInt64(gf_escogefid.chosen_form.fm_id[0]),1);		//El 1 es para indicar que metemos puntos de impresión.
						gf_vistaprevia.Owner=frm.Owner;
						gf_vistaprevia.Left=frm.Left;
						gf_vistaprevia.Top=frm.Top;
						gf_vistaprevia.Show();
					}
					
				}
				
			}
			
			//# PERFIL MAMUT...
			
			if(frm==gf_dm_mamut)
			{
				gf_list_ma.Owner=frm.Owner;
				gf_list_ma.Left=frm.Left;
				gf_list_ma.Top=frm.Top;
				gf_list_ma.Show();
			}

			//# PERFIL IXLABEX...
			
			if(frm==gf_dm_ixlabex)
			{
				gf_list_og.Owner=frm.Owner;
				gf_list_og.Left=frm.Left;
				gf_list_og.Top=frm.Top;
				gf_list_og.Show();
			}
			
			if(frm==gf_list_ma)
			{
				gf_list_ma_formas.Owner=frm.Owner;
				gf_list_ma_formas.Left=frm.Left;
				gf_list_ma_formas.Top=frm.Top;
				gf_list_ma_formas.Show();
			}
			
			// Builds the preview the same way as the MAMUT print path, this time with the form
			// picked on this page.
			if(frm==gf_list_ma_formas)
			{
				gf_vistaprevia.create_data_dir(0);
				gf_vistaprevia.create_data_dir(((DetalleForma)(gf_list_ma_formas.cb_forma.SelectedItem)).ID);
				gf_vistaprevia.create_test_pdf(gf_list_ma_formas.cb_forma.SelectedItem as DetalleForma,1);		//El 1 es para indicar que metemos puntos de impresión.
				gf_vistaprevia.Owner=frm.Owner;
				gf_vistaprevia.Left=frm.Left;
				gf_vistaprevia.Top=frm.Top;
				gf_vistaprevia.Show();
			}
			
			if(frm==gf_list_og)
			{
				gf_vistaprevia.create_data_dir(0);
				// Unlike the IXLABEX print path, which passes the chosen fm_id[0], new and clone
				// pass 0 here.
				gf_vistaprevia.create_form_ixlabex_pdf(0,1);		//El 1 es para indicar que metemos puntos de impresión.
				gf_vistaprevia.Owner=frm.Owner;
				gf_vistaprevia.Left=frm.Left;
				gf_vistaprevia.Top=frm.Top;
				gf_vistaprevia.Show();
			}
			
			// Leaving the preview saves the result: new and clone MAMUT call create_test_bd before
			// create_test_documents, and MAMUT print only creates the documents.
			if(frm==gf_vistaprevia)
			{
				if(gf_bif_maog.rb_mamut.Checked==true)
				{
					if(gf_bif_newcloneprint.rb_new.Checked==true || gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_vistaprevia.create_test_bd();
						gf_vistaprevia.create_test_documents();
					}
					else
					{
						gf_vistaprevia.create_test_documents();
					}
					
					
				}
				
				if(gf_bif_maog.rb_ixlabex.Checked==true)
				{
					// New and clone insert a form and build the document from the returned id;
					// print writes the existing fm_id[0] to a file and inserts nothing.
					if((gf_bif_newcloneprint.rb_new.Checked==true) || (gf_bif_newcloneprint.rb_clone.Checked==true))
					{
						// The id returned by the database insert is the one the IXLABEX document is
						// built from.
						long int_form_id = gf_vistaprevia.create_form_ixlabex_bd();
						
						gf_vistaprevia.create_form_document(int_form_id);
					}
					else
					{
						gf_vistaprevia.save_form_id_to_file(Convert.ToInt64(gf_escogefid.chosen_form.fm_id[0]));
					}
				}
				
				
				// Print instructions are shown for every profile and mode before the end page
				// opens.
				gf_vistaprevia.show_print_inst();
				gf_fin.Owner=frm.Owner;
				gf_fin.Left=frm.Left;
				gf_fin.Top=frm.Top;
				gf_fin.Show();
			}
			
			// CloseWizard leaves frm open and clears the fields, but the trailing Hide still works
			// because it goes through the frm parameter.
			if(frm==gf_fin)
			{
				CloseWizard(frm);
			}
			
			// Runs for every page, after the next page is already shown, so the user sees the new
			// page before the old one disappears.
			frm.Hide();
		}
		

		/// <summary>
		/// Mirrors GetNext but calls no loading methods, so the earlier pages keep whatever state
		/// they had. The first page returns early and stays visible, because the Hide at the end is
		/// skipped.
		/// </summary>
		public void GetBack(Form frm)
		{
			if(frm==gf_intro){return;}
			
			if(frm==gf_bif_maog)
			{
				gf_intro.Owner=frm.Owner;
				gf_intro.Left=frm.Left;
				gf_intro.Top=frm.Top;
				gf_intro.Show();
			}
			
			if(frm==gf_bif_newcloneprint)
			{
				gf_bif_maog.Owner=frm.Owner;
				gf_bif_maog.Left=frm.Left;
				gf_bif_maog.Top=frm.Top;
				gf_bif_maog.Show();
			}
			
			if(frm==gf_escogefid)
			{
				gf_bif_newcloneprint.Owner=frm.Owner;
				gf_bif_newcloneprint.Left=frm.Left;
				gf_bif_newcloneprint.Top=frm.Top;
				gf_bif_newcloneprint.Show();
			}
			
			// Going back from a data page depends on the mode: new returns to the mode page and
			// clone returns to the picker. Print never reaches this page.
			if(frm==gf_dm_mamut)
			{
				if(gf_bif_newcloneprint.rb_new.Checked==true)
				{
					gf_bif_newcloneprint.Owner=frm.Owner;
					gf_bif_newcloneprint.Left=frm.Left;
					gf_bif_newcloneprint.Top=frm.Top;
					gf_bif_newcloneprint.Show();
				}
				if(gf_bif_newcloneprint.rb_clone.Checked==true)
				{
					gf_escogefid.Owner=frm.Owner;
					gf_escogefid.Left=frm.Left;
					gf_escogefid.Top=frm.Top;
					gf_escogefid.Show();
				}
			}
			
			if(frm==gf_dm_ixlabex)
			{
				if(gf_bif_newcloneprint.rb_new.Checked==true)
				{
					gf_bif_newcloneprint.Owner=frm.Owner;
					gf_bif_newcloneprint.Left=frm.Left;
					gf_bif_newcloneprint.Top=frm.Top;
					gf_bif_newcloneprint.Show();
				}
				if(gf_bif_newcloneprint.rb_clone.Checked==true)
				{
					gf_escogefid.Owner=frm.Owner;
					gf_escogefid.Left=frm.Left;
					gf_escogefid.Top=frm.Top;
					gf_escogefid.Show();
				}
			}
			
			if(frm==gf_list_ma)
			{
				gf_dm_mamut.Owner=frm.Owner;
				gf_dm_mamut.Left=frm.Left;
				gf_dm_mamut.Top=frm.Top;
				gf_dm_mamut.Show();
			}
			
			if(frm==gf_list_ma_formas)
			{
				gf_list_ma.Owner=frm.Owner;
				gf_list_ma.Left=frm.Left;
				gf_list_ma.Top=frm.Top;
				gf_list_ma.Show();
			}
			
			if(frm==gf_list_og)
			{
				gf_dm_ixlabex.Owner=frm.Owner;
				gf_dm_ixlabex.Left=frm.Left;
				gf_dm_ixlabex.Top=frm.Top;
				gf_dm_ixlabex.Show();
			}
			
			// In new and clone, the preview goes back to the last design page of the profile
			// (gf_list_ma_formas or gf_list_og); in print, it goes back to the picker.
			if(frm==gf_vistaprevia)
			{
				//Si el perfil es MAMUT...
				if(gf_bif_maog.rb_mamut.Checked==true)
				{
					if(gf_bif_newcloneprint.rb_new.Checked==true || gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_list_ma_formas.Owner=frm.Owner;
						gf_list_ma_formas.Left=frm.Left;
						gf_list_ma_formas.Top=frm.Top;
						gf_list_ma_formas.Show();
					}
					if(gf_bif_newcloneprint.rb_print.Checked==true)
					{
						gf_escogefid.Owner=frm.Owner;
						gf_escogefid.Left=frm.Left;
						gf_escogefid.Top=frm.Top;
						gf_escogefid.Show();
					}	
				}
			
				//Si el perfil es IXLABEX...
				if(gf_bif_maog.rb_ixlabex.Checked==true)
				{
					if(gf_bif_newcloneprint.rb_new.Checked==true || gf_bif_newcloneprint.rb_clone.Checked==true)
					{
						gf_list_og.Owner=frm.Owner;
						gf_list_og.Left=frm.Left;
						gf_list_og.Top=frm.Top;
						gf_list_og.Show();
					}
					if(gf_bif_newcloneprint.rb_print.Checked==true)
					{
						gf_escogefid.Owner=frm.Owner;
						gf_escogefid.Left=frm.Left;
						gf_escogefid.Top=frm.Top;
						gf_escogefid.Show();
					}
				}
			}
			
			frm.Hide();
		}
		
		/// <summary>
		/// Returns false when the user confirmed and the wizard has been closed, and true when the
		/// close was declined.
		/// </summary>
		public bool CloseWarning(Form frm)
		{
			Main_FormManager.GetInstance().closewarning.Top=frm.Top + 30;
			// Centers the dialog horizontally over frm with integer division: for Left 100, Width
			// 600 and a dialog width of 400, Left = 100 + (600 - 400) / 2 = 200.
			Main_FormManager.GetInstance().closewarning.Left=frm.Left + ((frm.Width - Main_FormManager.GetInstance().closewarning.Width)/2);

			Main_FormManager.GetInstance().closewarning.lb_title.Text=GF_Wizard.GF_Locale.GF_CLOSEWARNING_MAINTEXT;
			Main_FormManager.GetInstance().closewarning.lb_main.Text=GF_Wizard.GF_Locale.GF_CLOSEWARNING_LOWERTEXT;
			Main_FormManager.GetInstance().closewarning.bt_ok.Text=GEN_Locale.GEN_OK;
			Main_FormManager.GetInstance().closewarning.bt_cancel.Text=GEN_Locale.GEN_CANCEL;
			// Only DialogResult.Yes counts as confirmation; any other result from the dialog
			// returns true without closing anything.
			if(Main_FormManager.GetInstance().closewarning.ShowDialog(frm)==DialogResult.Yes)
			{
				CloseWizard(frm);
				return false;				
			}
			else
			{
				return true;
			}
		}
			
			
			
		
		//CloseWizard=Para cerrar el wiziard y settear todo a Null.
		public void CloseWizard(Form frm)
		{
			// The page passed in is not closed, so the caller can finish with it; GetNext hides it
			// afterwards.
			if(frm!=gf_intro)
			{
				gf_intro.Close();
			}
			
			if(frm!=gf_bif_maog)
			{
				gf_bif_maog.Close();
			}
			if(frm!=gf_bif_newcloneprint)
			{
				gf_bif_newcloneprint.Close();
			}
			if(frm!=gf_escogefid)
			{
				gf_escogefid.Close();
			}
			if(frm!=gf_dm_mamut)
			{
				gf_dm_mamut.Close();
			}
			if(frm!=gf_dm_ixlabex)
			{
				gf_dm_ixlabex.Close();
			}
			if(frm!=gf_vistaprevia)
			{
				gf_vistaprevia.Close();
			}
			if(frm!=gf_list_og)
			{
				gf_list_og.Close();
			}
			if(frm!=gf_list_ma)
			{
				gf_list_ma.Close();
			}
			if(frm!=gf_list_ma_formas)
			{
				gf_list_ma_formas.Close();
			}
			if(frm!=gf_fin)
			{
				gf_fin.Close();
			}
			
			// From here every page field is null, so LoadForms must run again before the wizard is
			// used.
			gf_intro				=	null;
			gf_bif_maog=null;
			gf_bif_newcloneprint	=	null;
			gf_escogefid		=	null;
			gf_dm_mamut	=	null;
			gf_dm_ixlabex	=	null;
			gf_vistaprevia		=	null;
			gf_list_og			=	null;
			gf_list_ma			=	null;
			gf_list_ma_formas	=	null;
			gf_fin					=	null;
			
			// Resets the main window's WizardOpened flag and brings that window back in front of
			// the closed wizard.
			Main_FormManager.GetInstance().main.WizardOpened=0;
			Main_FormManager.GetInstance().main.BringToFront();
		}
		
		/// <summary>
		/// Adds the title label and tot slots of one step label and two stars each, all named so
		/// that SetStep can find them later through frm.Controls by name. The local arrays are
		/// dropped once this method returns.
		/// </summary>
		public void LoadSteps(int tot, Form frm)
		{
			DMSoft.SkinCrafter skincrafter = new DMSoft.SkinCrafter();
			

			// The title sits at top 68 with width 170; each step label is 170 by 24, and each star
			// is 15 by 15 at top 23, spaced 5 pixels apart.
			int st_size=9;
			int st_witdh=170;
			int st_left1=12;
			int st_top1=110-42;
			int st_left2=12;
			int st_top2=96;
			int st_width=170;
			int st_height=24;
			
			int pb_width=15;
			int pb_height=15;
			int pb_left=12;
			int pb_top=23;
			
			int pb_separation=5;
			
			Label title_step=new Label();
			Label[] step=new Label[tot];
			PictureBox[] pb_star_dis = new PictureBox[tot];
			PictureBox[] pb_star_en = new PictureBox[tot];

			// Reading Handle creates the label's window handle so that SkinCrafter can apply the
			// "Steps" skin to it before it is added.
			skincrafter.SetCustomSkinWnd(title_step.Handle.ToInt32(), "Steps",false);
			title_step.Top=st_top1;
			title_step.Left=st_left1;
			title_step.Width=st_witdh;
			title_step.TextAlign=ContentAlignment.MiddleLeft;
			title_step.Visible=true;
			title_step.Font=new System.Drawing.Font(title_step.Font.Name, st_size);
			title_step.Name="lb_steptitle";
			frm.Controls.Add(title_step);
			
			// Step labels stack downward and stars run across, so for i = 2 the label top is 96 +
			// 2 * 24 = 144 and the star left is 12 + 2 * (15 + 5) = 52.
			for(int i=0;i<tot;i++)
			{
				step[i]=new Label();
				step[i].Top=st_top2+(i*st_height);
				step[i].Left=st_left2;
				step[i].Visible=true;
				step[i].Font=new System.Drawing.Font(step[i].Font.Name, st_size);
				// With AutoSize off, the fixed 170 by 24 box holds, which keeps the 24-pixel row
				// spacing even.
				step[i].AutoSize=false;
				step[i].Width=st_width;
				step[i].Height=st_height;
				step[i].TextAlign=ContentAlignment.MiddleLeft;
				step[i].Name="lb_step"+i;
				skincrafter.SetCustomSkinWnd(step[i].Handle.ToInt32(), "Steps",false);
				frm.Controls.Add(step[i]);
				
				
				// The disabled and enabled stars share one position and both start hidden; SetStep
				// shows exactly one of the two for each used slot.
				pb_star_dis[i]=new PictureBox();
				pb_star_dis[i].Width=pb_width;
				pb_star_dis[i].Height=pb_height;
				pb_star_dis[i].Visible=false;
				pb_star_dis[i].Left=pb_left+(i*(pb_width+pb_separation));
				pb_star_dis[i].Top=pb_top;
				pb_star_dis[i].Image=bratelin.Properties.Resources.Star_disabled;
				pb_star_dis[i].Name="pb_star_dis"+i;
				frm.Controls.Add(pb_star_dis[i]);
				
				pb_star_en[i]=new PictureBox();
				pb_star_en[i].Width=pb_width;
				pb_star_en[i].Height=pb_height;
				pb_star_en[i].Visible=false;
				pb_star_en[i].Left=pb_left+(i*(pb_width+pb_separation));
				pb_star_en[i].Top=pb_top;
				pb_star_en[i].Image=bratelin.Properties.Resources.Star_enabled;
				pb_star_en[i].Name="pb_star_en"+i;
				frm.Controls.Add(pb_star_en[i]);
			}

		}
		
		/// <summary>
		/// Splits the slots into done, pending and unused. For example, f_ma_new with step 3 gives:
		/// title f_ma_new[0], then lb_step0 to lb_step2 enabled with lit stars, lb_step3 disabled
		/// with a grey star, and lb_step4 to lb_step7 hidden.
		/// </summary>
		public void SetStep(Form frm, string[] flow, int step)
		{
			frm.Controls["lb_steptitle"].Text=flow[0];
				
			// Steps 1 to step are done, so they are shown enabled with the enabled star; step 0
			// would skip this loop and mark every step as pending.
			for(int i=1;i<=step;i++)
			{
				frm.Controls["lb_step"+(i-1)].Text=flow[i];
				frm.Controls["lb_step"+(i-1)].Enabled=true;
				frm.Controls["lb_step"+(i-1)].Visible=true;
				frm.Controls["pb_star_en"+(i-1)].Visible=true;
				frm.Controls["pb_star_dis"+(i-1)].Visible=false;
			}
			
			// GetUpperBound(0) is Length - 1, so this covers the remaining named steps of the flow
			// and none beyond it.
			for(int i=step+1;i<=flow.GetUpperBound(0);i++)
			{
				frm.Controls["lb_step"+(i-1)].Text=flow[i];
				frm.Controls["lb_step"+(i-1)].Enabled=false;
				frm.Controls["lb_step"+(i-1)].Visible=true;
				frm.Controls["pb_star_en"+(i-1)].Visible=false;
				frm.Controls["pb_star_dis"+(i-1)].Visible=true;
			}
			
			// Hides the unused slots up to StepNumber - 1. For a 4-entry flow, i runs from 4 to 8
			// and hides lb_step3 to lb_step7, and these names must exist on frm.
			for(int i=flow.GetUpperBound(0)+1;i<=StepNumber;i++)
			{
				frm.Controls["lb_step"+(i-1)].Enabled=false;
				frm.Controls["lb_step"+(i-1)].Visible=false;
				frm.Controls["pb_star_en"+(i-1)].Visible=false;
				frm.Controls["pb_star_dis"+(i-1)].Visible=false;
			}
		}


	}
	
	
	
	
}
