/*
 * Exports a test's results as report files from a wizard step: the user picks a report kind and a
 * form (or all forms), and the chosen report is written as PDF or text. Load skins the window,
 * fills the form combo and report list, and resets a data working folder. bt_gen_Click then
 * switches on the selected list item's Tag and calls one GenRep method. Each GenRep method reads
 * the selected test from the CR_FormManager singleton, builds Report tables (and Graph charts for
 * some kinds), and either prefixes the PDF body with a signature/type/count header for
 * Report.SaveAsPDF or writes the text form. Back, Next and closing are passed to the manager.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using bratelin.CR_Wizard;
using DMSoft;
namespace bratelin
{
    public partial class CR_SaveRes : Form
    {
        /// <summary>
        /// Only builds the controls; captions, combo entries and list items are filled in Load, so
        /// the designer placeholder texts show until then.
        /// </summary>
        public CR_SaveRes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form first loads. Both the combo loop and LoadList go through
        /// cr_selform.frm, so the manager must already hold a selected test by this point.
        /// </summary>
        private void CR_SaveRes_Load(object sender, EventArgs e)
        {
            // Applies a named skin to the window and to each of the four buttons by passing their
            // window handles; the last argument is false in every call.
            SkinCrafter skin = new SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background",false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            skin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);
            skin.SetCustomSkinWnd(bt_gen.Handle.ToInt32(), "CR_SaveRep", false);

            // Localized captions replace the designer placeholders ("Form1", "label1").
            this.Text = CR_Locale.CR_SAVERES_TITLEBAR;
            	lb_title.Text=CR_Locale.CR_SAVERES_TITLE;
            	lb_sortby.Text=CR_Locale.CR_SAVERES_FORMA;
            	lb_gen.Text = CR_Locale.CR_SAVERES_GENREP;

	//            Load combos de formas
	        	cb_fm.Items.Clear();
        		// One entry per form of the selected test, each carrying the form's Id.
        		// cb_fm.SelectedItem later supplies that Id as FMID to GenRep1, GenRep5, GenRep6
        		// and GenRep7.
        		foreach (Forma fma in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
        		{
        			cb_fm.Items.Add(new CboxID(fma.Nombre, fma.Id));
        		}
            	// The extra entry with value -1 means all forms: GenRep1 and GenRep6 treat -1 as
            	// matching every form, and case 7 swaps it for the first entry.
            	cb_fm.Items.Add(new CboxID(CR_Locale.CR_IMAGELIST_ALL, -1));
        		// Index 0 is the first form when the test has any, otherwise the all-forms entry,
        		// so SelectedItem is set before bt_gen_Click casts it.
        		cb_fm.SelectedIndex = 0;

                // Builds the report list after the combo, so both are filled before the user can
                // click.
                LoadList();

        		// Deletes the whole data folder under AppPath, subfolders included, each time this
        		// step loads, then recreates data\rtmp empty. Anything left there by an earlier
        		// run is gone after Load.
        		if (System.IO.Directory.Exists(GlobalParams.AppPath + "\\data"))
		        {
		        	System.IO.Directory.Delete(GlobalParams.AppPath + "\\data",true);
		        }

            // A failure to create the folder is swallowed, so Load still finishes and the form
            // opens.
            try
            {
                System.IO.Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\rtmp");
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the report list from scratch. Each item's Tag is the int case number that
        /// bt_gen_Click switches on, so a new report kind needs both a Tag here and a matching case
        /// there. Tags stay fixed when 2 and 3 are left out, so list position cannot stand in for
        /// the Tag.
        /// </summary>
        public void LoadList()
        {
            lvw_form.Items.Clear();
            lvw_form.Columns.Clear();
			// One column as wide as the control, with headers hidden by the designer settings,
			// makes the Details view look like a plain list.
			lvw_form.Columns.Add("", lvw_form.Width);

            ListViewItem item;
            
             // Tag 1 leads to GenRep1, the per-form table of final results for each student.
             item = new ListViewItem(CR_Locale.CR_SAVERES_REPGROUP1);
             item.Tag = 1;
             lvw_form.Items.Add(item);

            // Topic and objective reports (tags 2 and 3) are not offered in IxlabexOMR mode.
            if (CR_FormManager.GetInstance().cr_selform.frm.Modo != InfoPregunta.Tipo.IxlabexOMR)
            {
                item = new ListViewItem(CR_Locale.CR_SAVERES_REPGROUP2);
                item.Tag = 2;
                lvw_form.Items.Add(item);

                item = new ListViewItem(CR_Locale.CR_SAVERES_REPGROUP3);
                item.Tag = 3;
                lvw_form.Items.Add(item);
            }
            // Tags 4, 6 and 7 lead to the group histogram, answer key and per-question reports;
            // they are added in every mode.
            item = new ListViewItem(CR_Locale.CR_SAVERES_REPGROUP4);
            item.Tag = 4;
            lvw_form.Items.Add(item);

            // Tag 5 is the individual report: it opens a student picker before asking for a folder
            // rather than a file.
            item = new ListViewItem(CR_Locale.CR_SAVERES_REPIND1);
            item.Tag = 5;
            lvw_form.Items.Add(item);

            item = new ListViewItem(CR_Locale.CR_SAVERES_REPGROUP6);
            item.Tag = 6;
            lvw_form.Items.Add(item);

            item = new ListViewItem(CR_Locale.CR_SAVERES_REPGROUP7);
            item.Tag = 7;
            lvw_form.Items.Add(item);
            
        }

        /// <summary>
        /// Close goes through CR_SaveRes_FormClosing, so the manager's CloseWarning can still
        /// cancel it.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();

        }
#region BASIC FORM GENERIC
        /// <summary>
        /// While the form is visible, closing asks CR_FormManager.CloseWarning and uses its result
        /// as e.Cancel; a hidden form closes without the check.
        /// </summary>
        private void CR_SaveRes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        /// <summary>
        /// Activates the form whenever the pointer enters it, so it takes focus without a click.
        /// </summary>
        private void CR_SaveRes_MouseEnter(object sender, EventArgs e)
        {
            Activate(); 
        }
#endregion
        /// <summary>
        /// Step navigation is left to the manager, which is given this instance.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        #region GENERATE REPORT

        /// <summary>
        /// Asks for a destination file and returns its full path, or an empty string when the user
        /// cancels; every caller checks Length &gt; 0 before generating. A hidden throwaway Form,
        /// passed to skin.ExcludeWnd, owns the dialog. The GenRep methods later branch on the
        /// chosen file's extension, so the filter determines which output is produced.
        /// </summary>
        private string GetFilePath()
        {
            string path = "";
            Form generic = new Form();
			generic.Visible=false;
            SkinCrafter skin = new SkinCrafter();
            skin.ExcludeWnd(generic.Handle.ToInt32(), true);
            SaveFileDialog dlg = new SaveFileDialog();
            // The Filter string becomes "label|*.pdf|label|*.txt", pairs of caption and pattern
            // separated by bars.
            dlg.Filter = GEN_Locale.PDF_FILTER + "|*.pdf";
            dlg.Filter += "|" + GEN_Locale.TXT_FILTER + "|*.txt";
            // FilterIndex is 1-based, so 1 preselects the PDF entry.
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            generic.BringToFront();
            if (dlg.ShowDialog(generic) == DialogResult.OK)
            {
                path = dlg.FileName;
            }
            // Brings this wizard step back to the front after the dialog closes, whatever the
            // result.
            this.BringToFront();
            return path;
        }
        /// <summary>
        /// Same pattern as GetFilePath but for a folder; only the individual report uses it,
        /// because it writes several files into one folder. Returns an empty string on cancel.
        /// </summary>
        private string GetFolderPath()
        {
            string path = "";
            Form generic = new Form();
            generic.Visible = false;
            SkinCrafter skin = new SkinCrafter();
            skin.ExcludeWnd(generic.Handle.ToInt32(), true);
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            // Browsing starts at the MyComputer special folder, and the user may create a folder
            // from the dialog.
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;
            generic.BringToFront();
            if (dlg.ShowDialog(generic) == DialogResult.OK)
            {
                path = dlg.SelectedPath;
            }
            this.BringToFront();
            return path;
        }

        /// <summary>
        /// Generates the report chosen in lvw_form for the form chosen in cb_fm. Most cases ask for
        /// one file and call a GenRep method; case 5 instead collects students and writes batched
        /// file pairs itself, using GenRep5 only to build content.
        /// </summary>
        private void bt_gen_Click(object sender, EventArgs e)
        {
            string path="";
            string tmppdf = "";
            string tmpxls = "";
            string rabpdf = "";
            int tmpcount=0;
            // topage is how many students go into each file pair in case 5; x counts batches
            // written and i counts selected students processed so far.
            int topage = 20;
            int x = 0;
            int i = 0;
            // rab is a CR LF pair, used as the separator in the PDF header and after each text
            // report.
            string rab = Convert.ToChar(13).ToString() +Convert.ToChar(10).ToString();
            string ofnombre="";
            // With no report selected the click does nothing and the cursor is left unchanged.
            if (lvw_form.SelectedItems.Count <= 0) return;
            // Every combo item is a CboxID, so the cast holds; FM.Value is a form Id, or -1 for
            // all forms.
            CboxID FM = (CboxID)cb_fm.SelectedItem;
            this.Cursor = Cursors.WaitCursor;
            // Tag was stored as a boxed int in LoadList and is converted back here.
            switch (Convert.ToInt32(lvw_form.SelectedItems[0].Tag))
            {
                case 1://GENREP1
                    path=GetFilePath();
                    if (path.Length > 0)
                    {
                        GenRep1(path, FM.Value);
                    }
                    break;
                case 2://genrep2
                    // Cases 2 and 3 show a warning dialog and skip the file dialog when the test
                    // has no topic or objective histogram; GenRep2 and GenRep3 repeat the check
                    // and return on empty.
                    ArrayList arrfrm = CR_FormManager.GetInstance().cr_selform.frm.HistoTematicas;
                    if (arrfrm.Count <= 0)
                    {
                        new ClickOKMsg() { Text = GEN_Locale.GEN_WARNING_TITLEBAR, lb_main = { Text = CR_Locale.CR_SAVERES_REPGROUP2_ERRNOTEMA } }.ShowDialog();
                        break;
                    }
                    path = GetFilePath();
                    if (path.Length > 0)
                        GenRep2(path);
                    break;
                case 3://genrep3
                    ArrayList arrobj = CR_FormManager.GetInstance().cr_selform.frm.HistoObjetivos;
                    if (arrobj.Count <= 0)
                    {
                        new ClickOKMsg() { Text = GEN_Locale.GEN_WARNING_TITLEBAR, lb_main = { Text = CR_Locale.CR_SAVERES_REPGROUP3_ERRNOOBJ } }.ShowDialog();
                        break;
                    }
                    path = GetFilePath();
                    if (path.Length > 0)
                        GenRep3(path);
                    break;
                case 4://genrep4
                    // Case 4 has no pre-check; GenRep4 returns without writing when there is no
                    // group histogram, with no warning shown.
                    path = GetFilePath();
                    if (path.Length > 0)
                        GenRep4(path);
                    break;
                case 5://genrep5
                    // Opens a student picker loaded for the chosen form. On OK the user chooses a
                    // folder, and the selected students are written in batches of topage, each
                    // batch as one PDF and one TXT.
                    CR_RepSelAlu repsel = new CR_RepSelAlu();
                    repsel.LoadAlu(FM.Value);
                    if (repsel.ShowDialog(this) == DialogResult.OK)
                    {
                        path = GetFolderPath();
                        // Cancelling the folder dialog leaves the switch with nothing written.
                        if (path.Length == 0) break;
                        // ofnombre is the base file name: the folder, the localized
                        // individual-report title and the test's Nombre in parentheses; the
                        // segment suffix and the extensions are added later.
                        ofnombre = path + "\\" + CR_Locale.CR_SAVERES_REPIND1 + "(" + CR_FormManager.GetInstance().cr_selform.frm.Nombre + ")";
                        foreach (ListViewItem item in repsel.lvw_form.Items)
                        {
                            if (item.Selected)
                            {
                                // The row's Tag goes in as the student id (ALUD) and its third
                                // subitem's Tag as the form id (FMID). GenRep5 appends to the four
                                // ref accumulators rather than writing files.
                                GenRep5(ref tmppdf, ref tmpxls, ref rabpdf, ref tmpcount, Convert.ToInt64(item.Tag), Convert.ToInt64(item.SubItems[2].Tag), repsel.ck_det.Checked, repsel.ck_tema.Checked, repsel.ck_obj.Checked, repsel.ck_grupo.Checked);
                                i++;
                                // A batch is flushed when i reaches the next multiple of topage or
                                // the last selected student. With 45 selected: flushes at i=20
                                // (x=1), i=40 (x=2) and i=45 (x=3), giving files suffixed with the
                                // segment label and 1, 2, 3. With 12 selected, the only flush is
                                // at i=12 and the file is ofnombre without suffix.
                                if (i == topage * (x + 1) || i == repsel.lvw_form.SelectedItems.Count)
                                {
                                    x++;
                                    if (repsel.lvw_form.SelectedItems.Count > topage)
                                    {
                                        path = ofnombre + " " + CR_Locale.CR_SAVERES_SEGMENTOPDF + " " + x.ToString();
                                    }
                                    else
                                    {
                                        path = ofnombre;
                                    }                                    
                                    // Header before the body: LCSignature, the TipoRep.ConGrafico
                                    // number and the section count GenRep5 raised through numrep,
                                    // each followed by CR LF. The count covers only this batch.
                                    tmppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.ConGrafico).ToString() + rab + tmpcount.ToString() + rab + tmppdf;
                                    // Case 5 always writes both the PDF and the TXT for a batch,
                                    // while the other cases write one file chosen by extension.
                                    Report.SaveAsPDF(tmppdf, rabpdf, path + ".pdf");
                                    // Text output uses the Windows-1252 code page, as every text
                                    // report here does.
                                    System.IO.File.WriteAllText(path + ".txt", tmpxls, Encoding.GetEncoding(1252));
                                    // Accumulators are cleared so the next batch starts empty and
                                    // its header counts only its own sections.
                                    tmpxls = "";
                                    tmppdf = "";
                                    rabpdf = "";
                                    tmpcount = 0;
                                }
                            }
                        }
                    }
                    break;
                case 6://genrep6
                    path = GetFilePath();
                    if (path.Length > 0)
                    {
                        GenRep6(path, FM.Value);
                    }
                    break;
                case 7://genrep7
                    // GenRep7 looks up a single form by Id, so the all-forms entry (-1) is
                    // replaced by the first combo item, which is the first form when the test has
                    // any.
                    if (FM.Value == -1) FM = (CboxID)cb_fm.Items[0];
                    path = GetFilePath();
                    if (path.Length > 0)
                    {
                        GenRep7(path, FM.Value);
                    }
                    break;
            }
            // Restores the normal cursor after any case, including cancelled dialogs.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds one results table per matching form, where FMID -1 matches every form, with one
        /// row per student result: identifier, full name and ResultadoFinal. Tables are
        /// concatenated separately for PDF and text, and only the form matching PathDest's
        /// extension is written. Example: three forms and FMID -1 give repcount 3 and three
        /// Tabular2PDF outputs in reppdf.
        /// </summary>
        private void GenRep1(string PathDest, Int64 FMID)
        {
            Report report = new Report();
            string reppdf = "";
            string repxls ="";
            string rab= Convert.ToChar(13).ToString() +Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            int repcount = 0;
            foreach (Forma fma in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
            {
                if (fma.Id == FMID || FMID == -1)
                {
                    repcount++;
                    report = new Report();
                    report.Titulo = CR_Locale.CR_SAVERES_REPGROUP1;
                    report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
                    report.PublicoObjetivo = "";
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_FORMA + ":", fma.Nombre));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_AUTHOR + ":", CR_FormManager.GetInstance().cr_selform.frm.Autor));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
                    report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_POLLEE, 50, Alineacion.Izquierda));
					report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_NOMBRE, 250, Alineacion.Izquierda));
                    report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_RESULT, 450, Alineacion.Derecha));
            
                    foreach (ResultadoAlumno result in CR_FormManager.GetInstance().cr_selform.frm.Resultados)
                    {
                        // Only results whose FormaID equals this form's Id become rows, keeping
                        // other forms' students out of this table.
                        if (result.FormaID == fma.Id)
                        {
                            tupadd = new ArrayList();
                            tupadd.Add(result.Alumno.Identificador.ToString());
							tupadd.Add(result.Alumno.NombreCompleto);
                            tupadd.Add(result.ResultadoFinal.ToString());
                            report.Tuplas.Add(tupadd);
                        }
                    }

                    reppdf += report.Tabular2PDF();
                    // Each text table is followed by CR LF, so tables for several forms are
                    // separated in the file.
                    repxls += report.Tabular2TXT() + rab;
                }
            }
            // The extension check ignores case; any extension other than .pdf or .txt writes
            // nothing.
            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                // Header: LCSignature, the TipoRep.SinGrafico number and repcount, each followed
                // by CR LF, then the tables. The empty second argument to SaveAsPDF passes no
                // graph data.
                reppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.SinGrafico).ToString() + rab + repcount.ToString() + rab + reppdf;
                Report.SaveAsPDF(reppdf, "", PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                System.IO.File.WriteAllText(PathDest, repxls, Encoding.GetEncoding(1252));
            }
        }

        /// <summary>
        /// Builds one table of topic averages for the whole test plus one Graph of the same
        /// averages. Returns without writing anything when HistoTematicas is empty.
        /// </summary>
        private void GenRep2(string PathDest)
        {
            Report report=new Report();
            Graph graph=new Graph();
            string reppdf = "";
            string graphpdf="";
            string repxls = "";
            string rab= Convert.ToChar(13).ToString() +Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            int repcount = 0;
            ArrayList arrHT = CR_FormManager.GetInstance().cr_selform.frm.HistoTematicas;
            if (arrHT.Count <= 0) return;
            // repcount is always 1 here, since a single table is built.
            repcount++;
            report = new Report();
            report.Titulo = CR_Locale.CR_SAVERES_REPGROUP2;
            report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
            report.PublicoObjetivo = "";
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_AUTHOR + ":", CR_FormManager.GetInstance().cr_selform.frm.Autor));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_TEMA,50, Alineacion.Izquierda));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF,450, Alineacion.Derecha));
            
            // Sorting with sortValDesc reorders the shared HistoTematicas list in place; both
            // loops below read it in that order, so table rows and graph values line up.
            arrHT.Sort(HistoData.sortValDesc());
            foreach (HistoData histo in arrHT)
            {
                tupadd = new ArrayList();
                tupadd.Add(histo.Nombre);
                tupadd.Add(histo.ValorPromedio.ToString());
                report.Tuplas.Add(tupadd);
            }

            reppdf += report.Tabular2PDF();
            repxls += report.Tabular2TXT() + rab;
            
            graph = new Graph();
            // Graph settings: economical print mode, the report title and labelled values.
            graph.Economico = ModoImpresion.Economico;
            graph.Titulo = CR_Locale.CR_SAVERES_REPGROUP2;
            graph.Rotulado = ModoRotulo.Rotulado;
            // Graph rows carry only the averages; topic names go to the table, not the graph.
            foreach (HistoData histo in arrHT)
            {
                tupadd = new ArrayList();
                tupadd.Add(histo.ValorPromedio.ToString());
                graph.Tuplas.Add(tupadd);
            }
            graphpdf += graph.Graph2PDF();

            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                // TipoRep.ConGrafico marks this PDF as carrying graph data, which is passed as the
                // second argument.
                reppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.ConGrafico).ToString() + rab + repcount.ToString() + rab + reppdf;
                Report.SaveAsPDF(reppdf, graphpdf, PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                System.IO.File.WriteAllText(PathDest, repxls, Encoding.GetEncoding(1252));
            }
        }

        /// <summary>
        /// Same layout as GenRep2, built from the test's objective histogram (HistoObjetivos);
        /// returns without writing when it is empty.
        /// </summary>
        private void GenRep3(string PathDest)
        {
            Report report = new Report();
            Graph graph = new Graph();
            string reppdf = "";
            string graphpdf = "";
            string repxls = "";
            string rab = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            int repcount = 0;
            ArrayList arrHO = CR_FormManager.GetInstance().cr_selform.frm.HistoObjetivos;
            if (arrHO.Count <= 0) return;
            repcount++;
            report = new Report();
            report.Titulo = CR_Locale.CR_SAVERES_REPGROUP3;
            report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
            report.PublicoObjetivo = "";
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_AUTHOR + ":", CR_FormManager.GetInstance().cr_selform.frm.Autor));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_OBJ, 50, Alineacion.Izquierda));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF,450, Alineacion.Derecha));
            
            // In-place descending sort of the shared list; the table loop and the graph loop both
            // depend on this order.
            arrHO.Sort(HistoData.sortValDesc());
            foreach (HistoData histo in arrHO)
            {
                tupadd = new ArrayList();
                tupadd.Add(histo.Nombre);
                tupadd.Add(histo.ValorPromedio.ToString());
                report.Tuplas.Add(tupadd);
            }

            reppdf += report.Tabular2PDF();
            repxls += report.Tabular2TXT() + rab;

            graph = new Graph();
            graph.Economico = ModoImpresion.Economico;
            graph.Titulo = CR_Locale.CR_SAVERES_REPGROUP3;
            graph.Rotulado = ModoRotulo.Rotulado;
            foreach (HistoData histo in arrHO)
            {
                tupadd = new ArrayList();
                tupadd.Add(histo.ValorPromedio.ToString());
                graph.Tuplas.Add(tupadd);
            }
            graphpdf += graph.Graph2PDF();

            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                reppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.ConGrafico).ToString() + rab + repcount.ToString() + rab + reppdf;
                Report.SaveAsPDF(reppdf, graphpdf, PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                System.IO.File.WriteAllText(PathDest, repxls, Encoding.GetEncoding(1252));
            }
        }

        /// <summary>
        /// Same layout as GenRep2, built from the group histogram (HistoGrupos); returns without
        /// writing when it is empty.
        /// </summary>
        private void GenRep4(string PathDest)
        {
            Report report = new Report();
            Graph graph = new Graph();
            string reppdf = "";
            string graphpdf = "";
            string repxls = "";
            string rab = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            int repcount = 0;
            ArrayList arrHG = CR_FormManager.GetInstance().cr_selform.frm.HistoGrupos;
            if (arrHG.Count <= 0) return;
            repcount++;
            report = new Report();
            report.Titulo = CR_Locale.CR_SAVERES_REPGROUP4;
            report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
            report.PublicoObjetivo = "";
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_AUTHOR + ":", CR_FormManager.GetInstance().cr_selform.frm.Autor));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_GROUP, 50, Alineacion.Izquierda));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF,450, Alineacion.Derecha));
            
            // In-place descending sort of the shared list, so table and graph follow the same
            // order.
            arrHG.Sort(HistoData.sortValDesc());
            foreach (HistoData histo in arrHG)
            {
                tupadd = new ArrayList();
                tupadd.Add(histo.Nombre);
                tupadd.Add(histo.ValorPromedio.ToString());
                report.Tuplas.Add(tupadd);
            }

            reppdf += report.Tabular2PDF();
            repxls += report.Tabular2TXT() + rab;

            graph = new Graph();
            graph.Economico = ModoImpresion.Economico;
            graph.Titulo = CR_Locale.CR_SAVERES_REPGROUP4;
            graph.Rotulado = ModoRotulo.Rotulado;
            foreach (HistoData histo in arrHG)
            {
                tupadd = new ArrayList();
                tupadd.Add(histo.ValorPromedio.ToString());
                graph.Tuplas.Add(tupadd);
            }
            graphpdf += graph.Graph2PDF();
           
            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                reppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.ConGrafico).ToString() + rab + repcount.ToString() + rab + reppdf;
                Report.SaveAsPDF(reppdf, graphpdf, PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                System.IO.File.WriteAllText(PathDest, repxls, Encoding.GetEncoding(1252));
            }
        }

        /// <summary>
        /// Appends up to four sections for one student on one form to the caller's accumulators:
        /// question detail, topic, objective and group histograms, each chosen by its flag. Each
        /// section adds one table to reppdf and reptxt, one entry to graphpdf and one to numrep,
        /// keeping the caller's header count in step. Nothing is written to disk here.
        /// </summary>
        private void GenRep5(ref string reppdf, ref string reptxt, ref string graphpdf, ref int numrep, Int64 ALUD, Int64 FMID, Boolean Detallepreg, Boolean HistoTema, Boolean HistoObj, Boolean HistoGrupo)
        {
            Report report = new Report();
            Graph graph = new Graph();
            string rab = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            ArrayList arrFM = CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas;
            // BinarySearch needs arrFM sorted by the same default comparison applied to new
            // Forma(FMID); the result indexes the list directly, so FMID must be present. The sort
            // reorders the shared DetalleFormas list.
            arrFM.Sort();
            Forma fm = arrFM[arrFM.BinarySearch(new Forma(FMID))] as Forma;
            // Every lookup of new ResultadoAlumno(fm.Id, ALUD) below depends on this default sort
            // of Resultados.
            CR_FormManager.GetInstance().cr_selform.frm.Resultados.Sort();
            if (Detallepreg)
            {
				numrep++;
                report = new Report();
                ArrayList arrRes = CR_FormManager.GetInstance().cr_selform.frm.Resultados;
                arrRes.Sort();
                ResultadoAlumno res = arrRes[arrRes.BinarySearch(new ResultadoAlumno(fm.Id, ALUD))] as ResultadoAlumno;
                report.Titulo = CR_Locale.CR_SAVERES_REPIND1;
                report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
                report.PublicoObjetivo = "";
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_FORMA + ":", fm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_IDALU + ":", res.Alumno.Identificador.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_NOMBREALU + ":", res.Alumno.NombreCompleto));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_RESULT + ":", res.ResultadoFinal.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_PERF + ":", res.RendimientoGeneral.ToString()));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_QUESTION, 50, Alineacion.Izquierda));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_MARK, 350, Alineacion.Centro));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_KEY, 450, Alineacion.Centro));

                ArrayList arrqsts = CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas;
                // Questions are ordered by sortSecAsc so rows follow Secuencia; only the chosen
                // form's questions become rows.
                arrqsts.Sort(InfoPregunta.sortSecAsc());
                foreach (InfoPregunta qst in arrqsts)
                {
                    if (qst.FormaID == fm.Id)
                    {
                        // res.Detalle is searched by question Id without being sorted here, so it
                        // must already be in the order that comparison expects, and each question
                        // of the form needs an entry.
                        ResultadoPregunta item = res.Detalle[res.Detalle.BinarySearch(new ResultadoPregunta(qst.Id))] as ResultadoPregunta;
                        tupadd = new ArrayList();
                        tupadd.Add(qst.Secuencia.ToString());
                        // Questions with Formato 6 show Exito and Pos2ABC(0) in the mark and key
                        // columns; other questions show the marked and correct positions converted
                        // by Pos2ABC.
                        if (qst.Formato == 6)
                        {
                            tupadd.Add(item.Exito.ToString());
                            tupadd.Add(GlobalParams.Pos2ABC(0));
                        }else
                        {
                            tupadd.Add(GlobalParams.Pos2ABC(item.Marca));
                            tupadd.Add(GlobalParams.Pos2ABC(qst.OpcionCorrecta));
                        }
                        report.Tuplas.Add(tupadd);
                    }
                }
				reppdf += report.Tabular2PDF();
				reptxt += report.Tabular2TXT() + rab;
                // Graph.GetDummy gives this table-only section its one graphpdf entry, as every
                // other section has.
                graphpdf += Graph.GetDummy();
            }
            if (HistoTema)
            {
                // Looked up again in the list sorted above.
                ResultadoAlumno res = CR_FormManager.GetInstance().cr_selform.frm.Resultados[CR_FormManager.GetInstance().cr_selform.frm.Resultados.BinarySearch(new ResultadoAlumno(fm.Id, ALUD))] as ResultadoAlumno;
                ArrayList arrHisto = res.HistoTema;
                // An empty topic histogram returns from the method at once, so the objective and
                // group sections are not added for this student even when their flags are set.
                if (arrHisto.Count <= 0) return;
				numrep++;
                report = new Report();
                report.Titulo = CR_Locale.CR_SAVERES_REPIND2;
                report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
                report.PublicoObjetivo = "";
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_FORMA + ":", fm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_IDALU + ":", res.Alumno.Identificador.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_NOMBREALU + ":", res.Alumno.NombreCompleto));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_RESULT + ":", res.ResultadoFinal.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_PERF + ":", res.RendimientoGeneral.ToString()));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_TEMA, 50, Alineacion.Izquierda));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF, 450, Alineacion.Derecha));

                arrHisto = res.HistoTema;
                // Sorted descending in place; the table and graph loops read the same order.
                arrHisto.Sort(HistoData.sortValDesc());
                foreach (HistoData histo in arrHisto)
                {
                    tupadd = new ArrayList();
                    tupadd.Add(histo.Nombre);
                    tupadd.Add(histo.ValorPromedio.ToString());
                    report.Tuplas.Add(tupadd);
                }

                reppdf += report.Tabular2PDF();
                reptxt += report.Tabular2TXT() + rab;
                
                graph = new Graph();
                graph.Economico = ModoImpresion.Economico;
                graph.Titulo = CR_Locale.CR_SAVERES_REPIND2;
                graph.Rotulado = ModoRotulo.Rotulado;
                foreach (HistoData histo in arrHisto)
                {
                    tupadd = new ArrayList();
                    tupadd.Add(histo.ValorPromedio.ToString());
                    graph.Tuplas.Add(tupadd);
                }
                
                graphpdf += graph.Graph2PDF();
            }
            if (HistoObj)
            {
                ResultadoAlumno res = CR_FormManager.GetInstance().cr_selform.frm.Resultados[CR_FormManager.GetInstance().cr_selform.frm.Resultados.BinarySearch(new ResultadoAlumno(fm.Id, ALUD))] as ResultadoAlumno;
                ArrayList arrHisto = res.HistoObjetivos;
                // An empty objective histogram returns before the group section is reached.
                if (arrHisto.Count <= 0) return;
                numrep++;
                report = new Report();
                report.Titulo = CR_Locale.CR_SAVERES_REPIND3;
                report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
                report.PublicoObjetivo = "";
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_FORMA + ":", fm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_IDALU + ":", res.Alumno.Identificador.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_NOMBREALU + ":", res.Alumno.NombreCompleto));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_RESULT + ":", res.ResultadoFinal.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_PERF + ":", res.RendimientoGeneral.ToString()));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_OBJ, 50, Alineacion.Izquierda));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF, 450, Alineacion.Derecha));

                arrHisto = res.HistoObjetivos;
                // Same descending in-place sort, shared by the table and graph loops.
                arrHisto.Sort(HistoData.sortValDesc());
                foreach (HistoData histo in arrHisto)
                {
                    tupadd = new ArrayList();
                    tupadd.Add(histo.Nombre);
                    tupadd.Add(histo.ValorPromedio.ToString());
                    report.Tuplas.Add(tupadd);
                }
                reppdf += report.Tabular2PDF();
                reptxt += report.Tabular2TXT() + rab;

                graph = new Graph();
                graph.Economico = ModoImpresion.Economico;
                graph.Titulo = CR_Locale.CR_SAVERES_REPIND3;
                graph.Rotulado = ModoRotulo.Rotulado;
                foreach (HistoData histo in arrHisto)
                {
                    tupadd = new ArrayList();
                    tupadd.Add(histo.ValorPromedio.ToString());
                    graph.Tuplas.Add(tupadd);
                }

                graphpdf += graph.Graph2PDF();
            }
            if (HistoGrupo)
            {
                ResultadoAlumno res = CR_FormManager.GetInstance().cr_selform.frm.Resultados[CR_FormManager.GetInstance().cr_selform.frm.Resultados.BinarySearch(new ResultadoAlumno(fm.Id, ALUD))] as ResultadoAlumno;
                ArrayList arrHisto = res.HistoGrupo;
                // An empty group histogram adds nothing and leaves numrep unchanged.
                if (arrHisto.Count <= 0) return;
                numrep++;
                report = new Report();
                report.Titulo = CR_Locale.CR_SAVERES_REPIND4;
                report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
                report.PublicoObjetivo = "";
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_FORMA + ":", fm.Nombre));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_IDALU + ":", res.Alumno.Identificador.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_NOMBREALU + ":", res.Alumno.NombreCompleto));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_RESULT + ":", res.ResultadoFinal.ToString()));
                report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_HR_PERF + ":", res.RendimientoGeneral.ToString()));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_GROUP, 50, Alineacion.Izquierda));
                report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF, 450, Alineacion.Derecha));

                arrHisto = res.HistoGrupo;
                // Same descending in-place sort, shared by the table and graph loops.
                arrHisto.Sort(HistoData.sortValDesc());
                foreach (HistoData histo in arrHisto)
                {
                    tupadd = new ArrayList();
                    tupadd.Add(histo.Nombre);
                    tupadd.Add(histo.ValorPromedio.ToString());
                    report.Tuplas.Add(tupadd);
                }

                reppdf += report.Tabular2PDF();
                reptxt += report.Tabular2TXT() + rab;

                graph = new Graph();
                graph.Economico = ModoImpresion.Economico;
                graph.Titulo = CR_Locale.CR_SAVERES_REPIND4;
                graph.Rotulado = ModoRotulo.Rotulado;
                foreach (HistoData histo in arrHisto)
                {
                    tupadd = new ArrayList();
                    tupadd.Add(histo.ValorPromedio.ToString());
                    graph.Tuplas.Add(tupadd);
                }

                graphpdf += graph.Graph2PDF();
            }
        }

        /// <summary>
        /// Builds one answer-key table per matching form (FMID -1 matches every form): question
        /// Secuencia and the correct option. Output follows GenRep1: concatenated tables, with the
        /// file chosen by PathDest's extension.
        /// </summary>
        private void GenRep6(string PathDest, Int64 FMID)
        {
            Report report = new Report();
            string reppdf = "";
            string repxls = "";
            string rab = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            int repcount = 0;
            foreach (Forma fma in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
            {
                if (fma.Id == FMID || FMID == -1)
                {
                    repcount++;
                    report = new Report();
                    report.Titulo = CR_Locale.CR_SAVERES_REPGROUP6;
                    report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
                    report.PublicoObjetivo = "";
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_FORMA + ":", fma.Nombre));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_AUTHOR + ":", CR_FormManager.GetInstance().cr_selform.frm.Autor));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
                    report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
                    report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_QUESTION, 50, Alineacion.Izquierda));
                    report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_KEY, 450, Alineacion.Derecha));
            
                    ArrayList arrqsts = CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas;
                    // Sorting by sequence keeps the key in question order; only this form's
                    // questions are added.
                    arrqsts.Sort(InfoPregunta.sortSecAsc());
                    foreach (InfoPregunta qst in arrqsts)
                    {
                        if (qst.FormaID == fma.Id)
                        {
                            tupadd = new ArrayList();
                            tupadd.Add(qst.Secuencia.ToString());
                            // Formato 6 questions get Pos2ABC(0) as their key; others get their
                            // OpcionCorrecta through Pos2ABC.
                            if (qst.Formato == 6)
                            {
                                tupadd.Add(GlobalParams.Pos2ABC(0));
                                
                            }else
                            {
                                tupadd.Add(GlobalParams.Pos2ABC(qst.OpcionCorrecta));
                            }
                            report.Tuplas.Add(tupadd);
                        }
                    }

                    reppdf += report.Tabular2PDF();
                    repxls += report.Tabular2TXT() + rab;
                }
            }
            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                reppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.SinGrafico).ToString() + rab + repcount.ToString() + rab + reppdf;
                Report.SaveAsPDF(reppdf, "", PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                System.IO.File.WriteAllText(PathDest, repxls, Encoding.GetEncoding(1252));
            }
        }

        /// <summary>
        /// Builds one table of per-question averages for the test, highest first, each row labelled
        /// by the Secuencia of the question found for FMID. FMID must be an Id present in
        /// DetalleFormas; case 7 never passes -1.
        /// </summary>
        private void GenRep7(string PathDest, Int64 FMID)
        {
            Report report = new Report();
            string reppdf = "";
            string repxls = "";
            string rab = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
            ArrayList tupadd = new ArrayList();
            int repcount = 0;
            ArrayList arrFM = CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas;
            arrFM.Sort();
            // Binary search on the list sorted just above; the found form's Nombre goes into the
            // note added at the end.
            Forma fm = arrFM[arrFM.BinarySearch(new Forma(FMID))] as Forma;

            repcount++;
            report = new Report();
            report.Titulo = CR_Locale.CR_SAVERES_REPGROUP7;
            report.InfoCorporativa = CR_FormManager.GetInstance().cr_selform.PGenerales.Corporacion;
            report.PublicoObjetivo = "";
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FORMNAME + ":", CR_FormManager.GetInstance().cr_selform.frm.Nombre));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_AUTHOR + ":", CR_FormManager.GetInstance().cr_selform.frm.Autor));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
            report.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVERES_IR_FECHA + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_QUESTION, 50, Alineacion.Izquierda));
            report.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_SAVERES_HR_PERF, 450, Alineacion.Derecha));

            ArrayList arrHis = CR_FormManager.GetInstance().cr_selform.frm.HistoPreguntas;
            ArrayList arrQt = CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas;
            // HistoPreguntas is sorted descending, which sets the row order of the table.
            arrHis.Sort(HistoData.sortValDesc());
            // DetallePreguntas is re-sorted with sortPidAsc so BinarySearch can find each
            // histogram entry's question; the probe carries histo.Id and FMID, and the found
            // question's Secuencia becomes the row label.
            arrQt.Sort(InfoPregunta.sortPidAsc());
            foreach (HistoData histo in arrHis)
            {
                InfoPregunta qst = arrQt[arrQt.BinarySearch(new InfoPregunta(histo.Id,FMID,0))] as InfoPregunta;
                tupadd = new ArrayList();
                tupadd.Add(qst.Secuencia.ToString());
                tupadd.Add(histo.ValorPromedio.ToString());
                report.Tuplas.Add(tupadd);
            }
            // Adds a note with the localized ordering text and the chosen form's Nombre to the
            // report's additional info.
            report.Infoadicional.Add(new InfoData(" ", CR_Locale.CR_SAVERES_INFOADD_ORDEN+" "+fm.Nombre));
            reppdf += report.Tabular2PDF();
            repxls += report.Tabular2TXT() + rab;
            
            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                // Written without graph data, so the header uses TipoRep.SinGrafico and repcount
                // 1.
                reppdf = GlobalParams.LCSignature + rab + Convert.ToInt32(TipoRep.SinGrafico).ToString() + rab + repcount.ToString() + rab + reppdf;
                Report.SaveAsPDF(reppdf, "", PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                System.IO.File.WriteAllText(PathDest, repxls, Encoding.GetEncoding(1252));
            }
        }

        private void lvw_form_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion


    }
}
