/*
 * Wizard step that exports the results of the currently selected form to a tab-style text file.
 * Load skins the window, sets localized captions and fills the combo with one entry per forma plus
 * an "all" entry whose value is -1. The export button passes the chosen value to Export, which
 * builds one Report per matching forma and concatenates their text. Each report holds a header
 * block, one row per student result with an answer per question, and optional cross-tables linking
 * questions to groups, themes and objectives. Next, back and closing are all delegated to the
 * CR_FormManager singleton.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using DMSoft;
using bratelin.CR_Wizard;
using System.IO;

namespace bratelin
{
    public partial class CR_Export : Form
    {
        public CR_Export()
        {
            InitializeComponent();    
        }
        private void CR_Export_Load(object sender, EventArgs e)
        {
            // Each skin is bound to a window handle, so the form and the three navigation buttons
            // each get their own named skin resource.
            SkinCrafter skm = new SkinCrafter();
            skm.SetCustomSkinWnd(Handle.ToInt32(), "CR_Background", false);
            skm.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            skm.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            skm.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            Text = CR_Locale.CR_EXPORT_TITLEBAR;
            lb_title.Text = CR_Locale.CR_EXPORT_TITLE;
            lb_sortby.Text = CR_Locale.CR_EXPORT_FORMA;

            bt_export.Text = CR_Locale.CR_EXPORT_EXPORT;

            // Each CboxID pairs a forma name with its Id; the trailing "all" entry uses -1, which
            // Export treats as matching every forma.
            cb_fm.Items.Clear();
            foreach (Forma fm in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
            {
                cb_fm.Items.Add(new CboxID(fm.Nombre, fm.Id));
            }

            cb_fm.Items.Add(new CboxID(CR_Locale.CR_EXPORT_ALL, -1));
            // Index 0 is the first forma, or the "all" entry when DetalleFormas is empty.
            cb_fm.SelectedIndex = 0;
            // In IxlabexOMR mode the combo is locked, so the export always uses the first forma
            // (or "all" when there are none).
            if (CR_FormManager.GetInstance().cr_selform.frm.Modo == InfoPregunta.Tipo.IxlabexOMR)
            {
                cb_fm.Enabled = false;
            }
        }

        public void Export(long FMID)
        {
            Report rp = new Report();
            string result = "";
            // Carriage return plus line feed, appended after each forma's report.
            string newline = Char.ConvertFromUtf32(13).ToString() + Char.ConvertFromUtf32(10).ToString();

            ArrayList tupla = new ArrayList();
            this.Cursor = Cursors.WaitCursor;
            foreach (Forma fm in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
            {
                // With formas 3 and 7, FMID 7 yields one report, while FMID -1 yields two reports
                // joined in list order.
                if (fm.Id == FMID || FMID == -1)
                {
                    rp = new Report();
                    rp.Titulo = CR_Locale.CR_EXPORT_REPORT_TITLE + " - " + CR_FormManager.GetInstance().cr_selform.frm.Nombre;
                    rp.InfoCorporativa = "";
                    rp.PublicoObjetivo = "";
                    rp.InfoGeneral.Add(new InfoData(CR_Locale.CR_EXPORT_FORMA + ":", fm.Nombre));
                    rp.InfoGeneral.Add(new InfoData(CR_Locale.CR_EXPORT_HR_TO + ":", CR_FormManager.GetInstance().cr_selform.frm.PublicoObjetivo));
                    rp.InfoGeneral.Add(new InfoData(CR_Locale.CR_EXPORT_HR_DATE + ":", CR_FormManager.GetInstance().cr_selform.frm.FechaRendicion));

                    // Columns are the identifier (width 50), the full name (width 250), then one
                    // question column (width 450) per question of this forma.
                    rp.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_EXPORT_HR_POLLEE, 50, Alineacion.Izquierda));
                    rp.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_EXPORT_HR_NAME, 250, Alineacion.Centro));

                    // pregs refers to the same ArrayList as DetallePreguntas, so this Sort
                    // reorders the form's list in place. The header loop and the per-row answer
                    // loop both walk pregs in this order, which keeps the answers under the right
                    // columns.
                    ArrayList pregs = CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas;
                    pregs.Sort(InfoPregunta.sortSecAsc());
                    foreach (InfoPregunta Pregunta in pregs)
                    {
                        if (Pregunta.FormaID == fm.Id)
                        {
                            rp.CabeceraTuplas.Add(new InfoCabecera(CR_Locale.CR_EXPORT_HR_QUESTION + " " + Pregunta.Secuencia.ToString(), 450, Alineacion.Derecha));
                        }
                    }
                    foreach (ResultadoAlumno Resultado in CR_FormManager.GetInstance().cr_selform.frm.Resultados)
                    {
                        if (Resultado.FormaID == fm.Id)
                        {
                            // BinarySearch below needs Detalle sorted by the same default ordering
                            // it searches with, which is why this sort comes first.
                            Resultado.Detalle.Sort();
                            tupla = new ArrayList();
                            // Row cells follow the header order: identifier, full name, then one
                            // answer per question of this forma.
                            tupla.Add(Resultado.Alumno.Identificador.ToString());
                            tupla.Add(Resultado.Alumno.NombreCompleto);
                            foreach (InfoPregunta Pregunta in pregs)
                            {
                                if (fm.Id == Pregunta.FormaID)
                                {
                                    // The search key is a ResultadoPregunta built from the
                                    // question Id. If a result has no entry for that question,
                                    // BinarySearch returns a negative index and the indexer
                                    // throws.
                                    ResultadoPregunta rs = (ResultadoPregunta)Resultado.Detalle[Resultado.Detalle.BinarySearch(new ResultadoPregunta(Pregunta.Id))];
                                    // A mark is converted with Pos2ABC unless Tpp2Num maps the
                                    // question format to 6; in that case the raw mark number is
                                    // written.
                                    if (GlobalParams.Tpp2Num(Pregunta.Formato) != 6)
                                        tupla.Add(GlobalParams.Pos2ABC(rs.Marca));
                                    else
                                        tupla.Add(rs.Marca.ToString());
                                }
                            }
                            rp.Tuplas.Add(tupla);
                        }
                    }

                    //entrega historial grupos
                    if (CR_FormManager.GetInstance().cr_selform.frm.HistoGrupos.Count > 1)
                    {
                        // An empty row separates this block from the results. The next row starts
                        // with an empty cell so the group names sit above the columns that follow
                        // each row's question label. This block appears only with more than one
                        // group, while the theme and objective blocks appear with at least one.
                        tupla = new ArrayList();
                        tupla.Add("");
                        rp.Tuplas.Add(tupla);
                        tupla = new ArrayList();
                        tupla.Add("");
                        ArrayList head = new ArrayList();

                        // The HistoGrupos list is sorted in place. head collects the Ids in the
                        // same order as the names, so the X marks line up under the right names.
                        ArrayList temp = CR_FormManager.GetInstance().cr_selform.frm.HistoGrupos;
                        temp.Sort();
                        foreach (HistoData Historia in temp)
                        {
                            head.Add(Historia.Id);
                            tupla.Add(Historia.Nombre);
                        }
                        rp.Tuplas.Add(tupla);

                        foreach (InfoPregunta Pregunta in pregs)
                        {
                            if (fm.Id == Pregunta.FormaID)
                            {
                                tupla = new ArrayList();
                                tupla.Add(CR_Locale.CR_EXPORT_HR_QUESTION + " " + Pregunta.Secuencia.ToString());
                                foreach (long val in head)
                                {
                                    // A question has one GrupoID, so each row has at most one X.
                                    if (Pregunta.GrupoID == val)
                                    {
                                        tupla.Add("X");
                                    }
                                    else
                                    {
                                        tupla.Add("");
                                    }
                                }
                                rp.Tuplas.Add(tupla);
                            }
                        }
                    }
                    if (CR_FormManager.GetInstance().cr_selform.frm.HistoTematicas.Count > 0)
                    {
                        tupla = new ArrayList();
                        tupla.Add("");
                        rp.Tuplas.Add(tupla);
                        tupla = new ArrayList();
                        tupla.Add("");
                        ArrayList head = new ArrayList();

                        // The theme block follows the same layout as the group block;
                        // HistoTematicas is also sorted in place.
                        ArrayList temp = CR_FormManager.GetInstance().cr_selform.frm.HistoTematicas;
                        temp.Sort();
                        foreach (HistoData Historia in temp)
                        {
                            head.Add(Historia.Id);
                            tupla.Add(Historia.Nombre);
                        }
                        rp.Tuplas.Add(tupla);

                        foreach (InfoPregunta Pregunta in pregs)
                        {
                            if (fm.Id == Pregunta.FormaID)
                            {
                                tupla = new ArrayList();
                                tupla.Add(CR_Locale.CR_EXPORT_HR_QUESTION + " " + Pregunta.Secuencia.ToString());
                                foreach (long val in head)
                                {
                                    // TemaID is a collection, so one question can carry X under
                                    // several themes.
                                    if (Pregunta.TemaID.Contains(val))
                                    {
                                        tupla.Add("X");
                                    }
                                    else
                                    {
                                        tupla.Add("");
                                    }
                                }
                                rp.Tuplas.Add(tupla);
                            }
                        }
                    }
                    if (CR_FormManager.GetInstance().cr_selform.frm.HistoObjetivos.Count > 0)
                    {
                        tupla = new ArrayList();
                        tupla.Add("");
                        rp.Tuplas.Add(tupla);
                        tupla = new ArrayList();
                        tupla.Add("");
                        ArrayList head = new ArrayList();

                        // The objective block repeats that layout and also sorts HistoObjetivos in
                        // place.
                        ArrayList temp = CR_FormManager.GetInstance().cr_selform.frm.HistoObjetivos;
                        temp.Sort();
                        foreach (HistoData Historia in temp)
                        {
                            head.Add(Historia.Id);
                            tupla.Add(Historia.Nombre);
                        }
                        rp.Tuplas.Add(tupla);

                        foreach (InfoPregunta Pregunta in pregs)
                        {
                            if (fm.Id == Pregunta.FormaID)
                            {
                                tupla = new ArrayList();
                                tupla.Add(CR_Locale.CR_EXPORT_HR_QUESTION + " " + Pregunta.Secuencia.ToString());
                                foreach (long val in head)
                                {
                                    // As with themes, one question can carry X under several
                                    // objectives.
                                    if (Pregunta.ObjetivoID.Contains(val))
                                    {
                                        tupla.Add("X");
                                    }
                                    else
                                    {
                                        tupla.Add("");
                                    }
                                }
                                rp.Tuplas.Add(tupla);
                            }
                        }

                    }

                    // Each forma's rendered table is appended to one string and saved as a single
                    // file.
                    result += rp.Tabular2TXT();
                    result += newline;
                }
            }

            // A hidden, unskinned Form is created to serve as the owner of the save dialog.
            Form frm = new Form();
            frm.Visible = false;
            SkinCrafter skm = new SkinCrafter();
            skm.ExcludeWnd(frm.Handle.ToInt32(), true);
            SaveFileDialog exportar = new SaveFileDialog();
            // Only the .txt filter is offered.
            exportar.Filter = GEN_Locale.TXT_FILTER + "|*.txt";
            exportar.FilterIndex = 1;
            exportar.RestoreDirectory = true;
            frm.BringToFront();
            if (exportar.ShowDialog(frm) == DialogResult.OK)
            {
                // The text is written with code page 1252; cancelling the dialog writes nothing.
                System.IO.File.WriteAllText(exportar.FileName, result, Encoding.GetEncoding(1252));
            }
            // The wait cursor set before the loop is restored whether or not a file was saved.
            this.Cursor = Cursors.Default;
            this.BringToFront();
        }
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_Export_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close is only checked while the form is visible; CloseWarning's return value
            // decides whether it is cancelled.
            if (this.Visible) e.Cancel = CR_FormManager.GetInstance().CloseWarning((Form)this);
        }
        private void CR_Export_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over the form brings it to the foreground.
            Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // The manager decides which wizard step follows this one.
            CR_FormManager.GetInstance().GetNext((Form)this);
        }
        private void bt_back_Click(object sender, EventArgs e)
        {
            // The manager decides which wizard step precedes this one.
            CR_FormManager.GetInstance().GetBack((Form)this);
        }

        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The export button's handler; the selected CboxID's Value is either a forma Id or -1 for
        /// every forma.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CboxID cb = (CboxID)cb_fm.SelectedItem;
            Export(cb.Value);
        }
    }

}
