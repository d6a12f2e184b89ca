/*
 * Last wizard step: it builds a performance report over the forms chosen on earlier steps and
 * saves it as a PDF or a plain text file. On load it skins the controls, reads the corporation
 * name into CORPNAME, ends any "reports" process and recreates an empty data\rtmp folder under the
 * application path. The generate button reads the statistic type chosen in CR_SelEstad and asks
 * for a target file through GetPath. It then passes both to GenEvolucion, which reads filters,
 * students and scores through the wizard forms kept by CR_FormManager. Back, next and cancel
 * delegate to CR_FormManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using bratelin.CR_Wizard;

namespace bratelin
{
    public partial class CR_SaveEst : Form
    {
        public CR_SaveEst()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skins the form and its buttons and sets the localized texts. It then loads the
        /// corporation name, which GenEvolucion later copies into the report header.
        /// </summary>
        private void CR_SaveEst_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);
            SC.SetCustomSkinWnd(bt_gen.Handle.ToInt32(), "CR_SaveRep", false);

            this.Text = CR_Locale.CR_SAVEEST_TITLEBAR;
            lb_title.Text = CR_Locale.CR_SAVEEST_TITLE;
            lb_gen.Text = CR_Locale.CR_SAVEEST_GENREP;
            GetGParams();
            // Ends any running "reports" process, then deletes the data folder with all its
            // contents and recreates it with an empty rtmp subfolder. Any exception from the
            // folder work is caught and ignored, so loading continues even when the folder could
            // not be reset.
            Functions.FindAndKillProcess("reports");
            try
            {
                if (Directory.Exists(GlobalParams.AppPath + @"\data"))
                {
                    Directory.Delete(GlobalParams.AppPath + @"\data", true);
                }
                Directory.CreateDirectory(GlobalParams.AppPath + @"\data\rtmp");
            }
            catch
            {

            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks CR_FormManager whether to stop the close only while the form is visible; a hidden
        /// form closes without the warning.
        /// </summary>
        private void CR_SaveEst_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// Gives the form focus as soon as the pointer enters it.
        /// </summary>
        private void CR_SaveEst_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Shows a save dialog offering PDF files (filter index 1, the default) and text files. It
        /// returns the chosen path, or an empty string when the dialog is cancelled. A new hidden
        /// form, excluded from skinning, owns the dialog, and this form is brought back to the
        /// front after the dialog closes.
        /// </summary>
        private string GetPath()
        {
            string FilePath = "";

            System.Windows.Forms.Form par = new Form();

            par.Visible = false;
            DMSoft.SkinCrafter S = new DMSoft.SkinCrafter();
            S.ExcludeWnd(par.Handle.ToInt32(), true);

            SaveFileDialog SD = new SaveFileDialog();
            SD.Filter = GEN_Locale.PDF_FILTER + "|*.pdf";
            SD.Filter = SD.Filter + "|" + GEN_Locale.TXT_FILTER + "|*.txt";
            SD.FilterIndex = 1;
            SD.RestoreDirectory = true;

            par.BringToFront();

            if (SD.ShowDialog(par) == DialogResult.OK)
            {
                FilePath = SD.FileName;
            }
            this.BringToFront();

            return FilePath;
        }

        /// <summary>
        /// Only the four STUD_TYPE_ID values listed produce a report; any other ESTID does nothing.
        /// An empty path from a cancelled dialog also skips generation.
        /// </summary>
        private void bt_gen_Click(object sender, EventArgs e)
        {
            String FilePath = "";
            int ESTID = CR_FormManager.GetInstance().cr_selestad.ESTID;

            this.Cursor = Cursors.WaitCursor;
            switch (ESTID)
            {
                case (int)STUD_TYPE_ID.PROF_BY_CLASIF:
                case (int)STUD_TYPE_ID.PROF_BY_OBJ:
                case (int)STUD_TYPE_ID.FORM_BY_CLASIF:
                case (int)STUD_TYPE_ID.FORM_BY_OBJ:
                    FilePath = GetPath();
                    if (FilePath.Length > 0)
                    {
                        GenEvolucion(FilePath, ESTID);
                    }
                    break;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Corporation name shown in the report header; GetGParams fills it during Load.
        /// </summary>
        private string CORPNAME = "";

        /// <summary>
        /// Reads one corporation name from corp_corporacion into CORPNAME. When there is no row or
        /// the name is empty, CORPNAME keeps its value (empty at first).
        /// </summary>
        private void GetGParams()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rss = new ADODB.Recordset();
            string StrQuery = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            StrQuery = "Select corp_nombre as NM from corp_corporacion where 1=1 limit 1 ;";
            rss.Open(StrQuery, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            if ((rss.RecordCount > 0) && (rss.Fields["NM"].ActualSize>0))
            {
                CORPNAME = rss.Fields["NM"].Value.ToString();
            }

            rss.Close();
            conn.Close();
        }

        /// <summary>
        /// Builds a table and a graph with one row per form selected in cr_filtiempo.lvw_form, each
        /// row holding that form's rounded score, and writes them to PathDest. For each form it
        /// first collects the IDs of the form's questions that match the chosen topics or
        /// objectives. It then scores every student assigned to that form with the database
        /// function getres_alu over those IDs. Without a range the row value is the mean score;
        /// with a range it is the percentage of students whose score lies inside it.
        /// </summary>
        private void GenEvolucion(string PathDest, int ESTID)
        {
            bratelin.CR_Wizard.Report rep = new bratelin.CR_Wizard.Report();
            bratelin.CR_Wizard.Graph grph = new bratelin.CR_Wizard.Graph();
            string StrFileData = "";
            string StrGraphData = "";
            string StrTextData = "";
            // CR LF pair placed between the header lines of the PDF payload and after the text
            // table.
            string linebreak = Char.ConvertFromUtf32(13).ToString() + Char.ConvertFromUtf32(10).ToString();
            System.Collections.ArrayList TupleRow = new System.Collections.ArrayList();
            int headerson = 0;
            string PlaceHolder = "-";

            //Vars
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rss = new ADODB.Recordset();
            ADODB.Recordset rssper = new ADODB.Recordset();
            string StrQuery = "";

            string PDFTitle = "";
            string ConsTitle = "";
            string ConsValue = "";
            string FilterMaple = "";
            string GroupName = "";
            string CURNAME = "";
            string SelPregs = "";
            string LimitePreg = "";

            double MinR=0;
            double MaxR=0;
            double TRendimiento=0;
            int CantEnRango = 0;
            int TCantEstudiantes = 0;
            bool WithRange = false;

            // headerson ends at 1 and is written into the PDF payload after the report type.
            headerson++;

            rep = new CR_Wizard.Report();

            // The two PROF_* cases take the course from cr_filcurso and may use a range. The two
            // FORM_* cases take it from cr_filalumno and always leave WithRange false.
            switch (ESTID)
            {
                case (int)STUD_TYPE_ID.PROF_BY_CLASIF: //Desempeño en un tema en particular
                    PDFTitle= CR_Locale.CR_SELESTAD_EST1;
                    ConsTitle = CR_Locale.CR_SAVEEST_IR_TEMA;
                    GroupName = CR_FormManager.GetInstance().cr_filtema.GroupName;
                    CURNAME = CR_FormManager.GetInstance().cr_filcurso.CURNAME;
                    SelPregs = CR_FormManager.GetInstance().cr_filtema.SelectedIDs;
                    // LimitePreg is a join fragment appended to the question query below. It keeps
                    // only questions linked to the topic IDs in SelPregs, a comma list placed as
                    // is inside the IN clause.
                    LimitePreg = "join preg_pregunta_clp_clasif_preg CLP ";
                    LimitePreg = LimitePreg + "on CLP.clp_id in ( " + SelPregs + ") ";
                    LimitePreg +="and PF.preg_id = CLP.preg_id ";
                    WithRange = false;
                    if(CR_FormManager.GetInstance().cr_filrango.rb_rango.Checked)
                    {
                        WithRange = true;
                        // The range bounds come from the range page when its range option is
                        // checked. Reversed bounds are swapped: min 80 and max 40 become MinR 40
                        // and MaxR 80.
                        MinR = System.Convert.ToDouble(CR_FormManager.GetInstance().cr_filrango.nud_min.Value);
                        MaxR = System.Convert.ToDouble(CR_FormManager.GetInstance().cr_filrango.nud_max.Value);
                        if (MinR > MaxR)
                        {
                            MinR = MaxR;
                            MaxR = System.Convert.ToDouble(CR_FormManager.GetInstance().cr_filrango.nud_min.Value);
                        }
                    }
                    break;
                case (int)STUD_TYPE_ID.PROF_BY_OBJ: //Desempeño en un objetivo en particular
                    PDFTitle = CR_Locale.CR_SELESTAD_EST2;
                    ConsTitle = CR_Locale.CR_SAVEEST_IR_OBJ;
                    GroupName = CR_FormManager.GetInstance().cr_filobjetivo.GroupName;
                    CURNAME = CR_FormManager.GetInstance().cr_filcurso.CURNAME;
                    SelPregs = CR_FormManager.GetInstance().cr_filobjetivo.SelectedIDs;
                    // Same as the topic case, but questions are limited through the objective link
                    // table and the objective IDs chosen on the objective page.
                    LimitePreg = "join preg_pregunta_obj_objetivo OBJ ";
                    LimitePreg = LimitePreg + "on OBJ.obj_id in ( " + SelPregs + ") ";
                    LimitePreg += "and PF.preg_id = OBJ.preg_id ";
                    WithRange = false;
                    if (CR_FormManager.GetInstance().cr_filrango.rb_rango.Checked)
                    {
                        WithRange = true;
                        MinR = System.Convert.ToDouble(CR_FormManager.GetInstance().cr_filrango.nud_min.Value);
                        MaxR = System.Convert.ToDouble(CR_FormManager.GetInstance().cr_filrango.nud_max.Value);
                        if (MinR > MaxR)
                        {
                            MinR = MaxR;
                            MaxR = System.Convert.ToDouble(CR_FormManager.GetInstance().cr_filrango.nud_min.Value);
                        }
                    }
                    break;
                case (int)STUD_TYPE_ID.FORM_BY_CLASIF: //Desempeño de un alumno en un tema en particular
                    PDFTitle = CR_Locale.CR_SELESTAD_EST3;
                    ConsTitle = CR_Locale.CR_SAVEEST_IR_TEMA;
                    GroupName = CR_FormManager.GetInstance().cr_filtema.GroupName;
                    CURNAME = CR_FormManager.GetInstance().cr_filalumno.CURNAME;
                    SelPregs = CR_FormManager.GetInstance().cr_filtema.SelectedIDs;
                    LimitePreg = "join preg_pregunta_clp_clasif_preg CLP ";
                    LimitePreg = LimitePreg + "on CLP.clp_id in ( " + SelPregs + ") ";
                    LimitePreg += "and PF.preg_id = CLP.preg_id ";
                    break;
                case (int)STUD_TYPE_ID.FORM_BY_OBJ: //Desempeño de un alumno en un objetivo en particular
                    PDFTitle = CR_Locale.CR_SELESTAD_EST4;
                    ConsTitle = CR_Locale.CR_SAVEEST_IR_OBJ;
                    GroupName = CR_FormManager.GetInstance().cr_filobjetivo.GroupName;
                    CURNAME = CR_FormManager.GetInstance().cr_filalumno.CURNAME;
                    SelPregs = CR_FormManager.GetInstance().cr_filobjetivo.SelectedIDs;
                    LimitePreg = "join preg_pregunta_obj_objetivo OBJ ";
                    LimitePreg = LimitePreg + "on OBJ.obj_id in ( " + SelPregs + ") ";
                    LimitePreg += "and PF.preg_id = OBJ.preg_id ";
                    break;
            }

            // An empty or blank group name is shown as "-" in the header.
            if (GroupName.Trim().Length <= 0)
            {
                GroupName = PlaceHolder;
            }

            rep.Titulo = PDFTitle;
            rep.InfoCorporativa = CORPNAME;
            rep.PublicoObjetivo = "";
            rep.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVEEST_IR_AUTOR + ":", GlobalParams.UserName));
            rep.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVEEST_IR_CURSO + ":", CURNAME));
            rep.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVEEST_IR_FECHA + ":", DateTime.Now.ToShortDateString()));
            rep.InfoGeneral.Add(new InfoData(ConsTitle + ":", GroupName));
            // Both the range line here and the third column title below depend on WithRange, so
            // the header matches what the row values mean.
            if (WithRange)
            {
                rep.InfoGeneral.Add(new InfoData(CR_Locale.CR_SAVEEST_IR_RANGO + ":", MinR.ToString() + " - " + MaxR.ToString()));
            }

            rep.CabeceraTuplas.Add(new bratelin.CR_Wizard.InfoCabecera(CR_Locale.CR_SAVEEST_HR_FORM, 50, Alineacion.Izquierda));
            rep.CabeceraTuplas.Add(new bratelin.CR_Wizard.InfoCabecera(CR_Locale.CR_SAVEEST_HR_FECHA, 250, Alineacion.Derecha));
            if (WithRange)
            {
                rep.CabeceraTuplas.Add(new bratelin.CR_Wizard.InfoCabecera(CR_Locale.CR_SAVEEST_HR_RANGO, 450, Alineacion.Derecha));
            }
            else
            {
                rep.CabeceraTuplas.Add(new bratelin.CR_Wizard.InfoCabecera(CR_Locale.CR_SAVEEST_HR_REND, 450, Alineacion.Derecha));
            }

            grph = new Graph();
            grph.Economico = bratelin.CR_Wizard.ModoImpresion.Economico;
            grph.Titulo = PDFTitle;
            grph.Rotulado = ModoRotulo.Rotulado;

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Each selected form item carries the form ID in its Tag. The total, the in-range
            // count and the question list are reset for every form so rows do not mix.
            foreach (ListViewItem LVI in CR_FormManager.GetInstance().cr_filtiempo.lvw_form.SelectedItems)
            {
                TRendimiento = 0;
                CantEnRango = 0;
                FilterMaple = "";
                // Collects the distinct question IDs of this form that also pass the LimitePreg
                // join into FilterMaple, for example "12,15,20". With no match FilterMaple stays
                // empty and is still passed to getres_alu.
                StrQuery = "Select distinct(pf.preg_id) as PID from preg_pregunta_frm_formulario pf ";
                StrQuery = StrQuery + LimitePreg;
                StrQuery = StrQuery + "and pf.frm_id = " + Convert.ToInt64(LVI.Tag) + " ";
                rss.Open(StrQuery, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                while (!rss.EOF)
                {
                    if (FilterMaple.Length <= 0)
                    {
                        FilterMaple = rss.Fields["PID"].Value.ToString();
                    }
                    else
                    {
                        FilterMaple = FilterMaple + "," + rss.Fields["PID"].Value.ToString();
                    }
                    rss.MoveNext();
                }
                rss.Close();

                // Lists each variant of this form paired with each student assigned to it. For the
                // FORM_* types only the student selected on the student page is kept, through the
                // Tag of its first selected item.
                StrQuery = "Select f.fm_id as FMID, alu_id as AID from fm_forma f join fm_forma_alu_alumno fa on f.frm_id = " + Convert.ToInt64(LVI.Tag) + " ";
                StrQuery = StrQuery + "and f.fm_id = fa.fm_id ";
                switch (ESTID)
                {
                    case (int)STUD_TYPE_ID.FORM_BY_CLASIF:
                    case (int)STUD_TYPE_ID.FORM_BY_OBJ:
                        StrQuery = StrQuery + "where alu_id = " + Convert.ToInt64(CR_FormManager.GetInstance().cr_filalumno.lvw_form.SelectedItems[0].Tag).ToString();
                        break;
                }
                rss.Open(StrQuery, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                // The static cursor gives the row count up front; it is the divisor used below.
                TCantEstudiantes = rss.RecordCount;
                while (!rss.EOF)
                {
                    string FMID = rss.Fields["FMID"].Value.ToString();
                    string AID = rss.Fields["AID"].Value.ToString();
                    double rndAlu;

                    // Each student's score comes from getres_alu for that variant, that student
                    // and the question list. Scores are summed, and also counted when they lie
                    // between MinR and MaxR. Without a range both bounds stay 0 and that count is
                    // not used.
                    StrQuery = "Select getres_alu(" + FMID + "," + AID + ",'" + FilterMaple + "') as RES;";
                    rssper.Open(StrQuery, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                    rndAlu = Convert.ToDouble(rssper.Fields["RES"].Value);
                    TRendimiento = TRendimiento + rndAlu;
                    if (rndAlu >= MinR && rndAlu <= MaxR)
                    {
                        CantEnRango++;
                    }
                    rssper.Close();
                    rss.MoveNext();
                }
                rss.Close();

                // A form with no students yields 0 rather than a division by zero. With a range, 3
                // of 4 students inside gives 3*100/4 = 75; without one, scores 50 and 70 give 60.
                // The result is then rounded to two decimals.
                if (TCantEstudiantes <= 0)
                {
                    TRendimiento = 0;
                }
                else if (WithRange)
                {
                    TRendimiento = (double)(CantEnRango * 100) / TCantEstudiantes;
                }
                else
                {
                    TRendimiento = TRendimiento / TCantEstudiantes;
                }
                TRendimiento = System.Math.Round(TRendimiento, 2);

                TupleRow = new System.Collections.ArrayList();
                // Table row: the item text, the item's third column (SubItems[2]) and the score as
                // text.
                TupleRow.Add(LVI.Text);
                TupleRow.Add(LVI.SubItems[2].Text);
                TupleRow.Add(TRendimiento.ToString());
                rep.Tuplas.Add(TupleRow);
                
                // The graph gets one single-value row per form, in the same order as the table
                // rows.
                TupleRow = new System.Collections.ArrayList();
                TupleRow.Add(TRendimiento.ToString());
                grph.Tuplas.Add(TupleRow);
            }
            conn.Close();

            //Crear el PDF desde aqui
            StrFileData = StrFileData + rep.Tabular2PDF();
            StrTextData = StrTextData + rep.Tabular2TXT() + linebreak;
            StrGraphData = StrGraphData + grph.Graph2PDF();

            // The extension is compared without regard to case, and a path with any other
            // extension writes nothing. The PDF payload is prefixed with the signature, the graph
            // report type code and headerson, each on its own line. SaveAsPDF then receives it
            // together with the graph data.
            if (System.IO.Path.GetExtension(PathDest).ToLower() == ".pdf")
            {
                StrFileData = GlobalParams.LCSignature + linebreak +
                    Convert.ToInt32(TipoRep.ConGrafico) + linebreak +
                    headerson.ToString() + linebreak + StrFileData;
                bratelin.CR_Wizard.Report.SaveAsPDF(StrFileData, StrGraphData, PathDest);
            }
            else if (System.IO.Path.GetExtension(PathDest).ToLower() == ".txt")
            {
                // The text version is written in Windows code page 1252.
                System.IO.File.WriteAllText(PathDest, StrTextData, Encoding.GetEncoding(1252));
            }

        }
    }
}
