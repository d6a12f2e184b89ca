/*
 * Shows one wizard step that lists each student's result, the lowest, highest and average result,
 * and lets the user re-sort the list. Every time the form becomes visible, GetResults rebuilds the
 * list from scratch. It reads the chosen result mode and its settings from the other wizard forms
 * through the CR_FormManager singleton. Navigation and closing are handed to that manager: Next
 * and Back call GetNext and GetBack, and closing a visible form goes through CloseWarning.
 */
using System;
using System.Windows.Forms;

namespace bratelin 
{
    public partial class CR_Results : Form
    {
        public CR_Results()
        {
            InitializeComponent();
        }

        private void CR_Results_Load(object sender, EventArgs e)
        {
            // Each skin name is bound to a window handle, so the form and the three buttons each
            // get their own skin element.
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            skin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            // All captions come from CR_Wizard.CR_Locale, so the designer's placeholder texts are
            // always replaced at load.
            this.Text = CR_Wizard.CR_Locale.CR_RESULTS_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_RESULTS_TITLE;
            lb_min.Text = CR_Wizard.CR_Locale.CR_RESULTS_MIN;
            lb_max.Text = CR_Wizard.CR_Locale.CR_RESULTS_MAX;
            lb_avg.Text = CR_Wizard.CR_Locale.CR_RESULTS_AVG;
        }

        #region forminterfase
        private void GetResults()
        {            
            ListViewItem lvi;
            // Two decimals is only the fallback when no mode radio button is checked; it still
            // feeds the lowest, highest and average results below.
            int decimales=2;
            int j=0;
            // Columns and items are cleared because this runs on every VisibleChanged, and would
            // otherwise add duplicate columns and rows.
            lvw_res.Columns.Clear();
            lvw_res.Items.Clear();
            // Sorting is turned off while filling, so rows are added in the order of
            // frm.Resultados.
            lvw_res.Sorting = System.Windows.Forms.SortOrder.None;
            lvw_res.Columns.Add(CR_Wizard.CR_Locale.CR_SAVERES_HR_CORR, 30);
            lvw_res.Columns.Add(CR_Wizard.CR_Locale.CR_RESULTS_LVHEADER1, 110);
            // The name column takes whatever the other three fixed widths (30 + 110 + 110 = 250)
            // leave; with the designed width of 485 that is 235.
            lvw_res.Columns.Add(CR_Wizard.CR_Locale.CR_RESULTS_LVHEADER3, lvw_res.Width-250);
            lvw_res.Columns.Add(CR_Wizard.CR_Locale.CR_RESULTS_LVHEADER2, 110);
            
            // Only the first checked mode runs; if none of the three radio buttons is checked, the
            // list shows headers and no rows.
            if (CR_FormManager.GetInstance().cr_formatres.rb_adm.Checked) //PUNTAJE
            {
                decimales = CR_FormManager.GetInstance().cr_selform.PGenerales.PuntajeNumDecimales;
                j=0;
                foreach (CR_Wizard.ResultadoAlumno rsta in CR_FormManager.GetInstance().cr_selform.frm.Resultados)
                {
                    j++;
                    lvi = new ListViewItem(j.ToString());
                    // Tag keeps the student Id, because the row number in Text is overwritten
                    // after each sort.
                    lvi.Tag = rsta.Alumno.Id;
                    lvi.SubItems.Add(rsta.Alumno.Identificador.ToString());
                    lvi.SubItems.Add(rsta.Alumno.NombreCompleto);
                    // The score uses the maximum, minimum and descuento values from the score-info
                    // form, rounded to the mode's decimal count.
                    lvi.SubItems.Add(rsta.ObtienePuntaje(Convert.ToDouble(CR_FormManager.GetInstance().cr_infopuntaje.nud_max.Value),
                                     Convert.ToDouble(CR_FormManager.GetInstance().cr_infopuntaje.nud_min.Value),
                                     Convert.ToDouble(CR_FormManager.GetInstance().cr_infopuntaje.nud_desc.Value),decimales).ToString());
                    lvw_res.Items.Add(lvi);
                }
            }
            else if (CR_FormManager.GetInstance().cr_formatres.rb_grade.Checked) //NOTA
            {
                decimales = CR_FormManager.GetInstance().cr_selform.PGenerales.NotaNumDecimales;
                j=0;
                foreach (CR_Wizard.ResultadoAlumno rsta in CR_FormManager.GetInstance().cr_selform.frm.Resultados)
                {
                    j++;
                    lvi = new ListViewItem(j.ToString());
                    lvi.Tag = rsta.Alumno.Id;
                    lvi.SubItems.Add(rsta.Alumno.Identificador.ToString());
                    lvi.SubItems.Add(rsta.Alumno.NombreCompleto);
                    // The grade also needs the question and group details; rb_avg on the weighting
                    // form is passed as the last argument.
                    lvi.SubItems.Add(rsta.CalculaNota(CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas,
                                     CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos,decimales,
                                     Convert.ToDouble(CR_FormManager.GetInstance().cr_infonota.nud_max.Value),
                                     Convert.ToDouble(CR_FormManager.GetInstance().cr_infonota.nud_min.Value),
                                      Convert.ToDouble(CR_FormManager.GetInstance().cr_infonota.nud_bapp.Value),
                                     Convert.ToDouble(CR_FormManager.GetInstance().cr_infonota.nud_porc.Value),
                                     CR_FormManager.GetInstance().cr_pondera.rb_avg.Checked).ToString());
                    lvw_res.Items.Add(lvi);
                }
            }
            else if (CR_FormManager.GetInstance().cr_formatres.rb_perc.Checked)  //PORCENTAJE
            {
                decimales = CR_FormManager.GetInstance().cr_selform.PGenerales.PorcentajeNumDecimales;
                j=0;
                foreach (CR_Wizard.ResultadoAlumno rsta in CR_FormManager.GetInstance().cr_selform.frm.Resultados)
                {
                    j++;
                    lvi = new ListViewItem(j.ToString());
                    lvi.Tag = rsta.Alumno.Id;
                    lvi.SubItems.Add(rsta.Alumno.Identificador.ToString());
                    lvi.SubItems.Add(rsta.Alumno.NombreCompleto);
                    // The percentage uses the same question and group details and rb_avg flag, but
                    // none of the grade settings.
                    lvi.SubItems.Add(rsta.CalculaPorcentaje(CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas,
                                                     CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos,decimales,
                                                     CR_FormManager.GetInstance().cr_pondera.rb_avg.Checked).ToString());
                    lvw_res.Items.Add(lvi);
                }
            }

            //ORDENAR
            ListViewColumnSort Sorter = new ListViewColumnSort(3);
            Sorter.Sorting = SortOrder.Descending;
            lvw_res.Sorting = Sorter.Sorting;
            Sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
            // Assigning the sorter is what reorders the items.
            lvw_res.ListViewItemSorter = Sorter;

            //ORDENAR INDICE
            j = 0;
            // After sorting, the first column is renumbered by position, so the highest result
            // shows 1, the next 2, and so on.
            foreach (ListViewItem i in lvw_res.Items)
            {
                j++;
                i.Text = j.ToString();
            }

            // These figures are computed by frm itself rather than read from the list, with the
            // same decimal count as the rows.
            tb_max.Text = CR_FormManager.GetInstance().cr_selform.frm.ResultadoMayor(decimales).ToString();
            tb_min.Text = CR_FormManager.GetInstance().cr_selform.frm.ResultadoMenor(decimales).ToString();
            tb_avg.Text = CR_FormManager.GetInstance().cr_selform.frm.ResultadoPromedio(decimales).ToString();
        }
        #endregion

        #region manageform
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CR_Results_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The warning is only asked for while the form is shown; a hidden wizard step closes
            // without a prompt.
            if (this.Visible)
            {
                // A true return from CloseWarning cancels the close and keeps the form open.
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void CR_Results_MouseEnter(object sender, EventArgs e)
        {
            // The form takes focus as soon as the pointer enters it, without a click.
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
        #endregion

        private void lvw_form_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort Sorter = new ListViewColumnSort(e.Column);

            // The row-number column is refused because its values are rewritten after every sort.
            if (e.Column == (int)ListViewColumnSort.Columnas.Fijo) return; //no permitir ordenar la columna "fijo" (numero de items)

            // The direction toggles on the list's current Sorting, not per column. After
            // GetResults it is Descending, so the first header click sorts ascending, and a click
            // on a different column after that sorts descending.
            if (lvw_res.Sorting == SortOrder.Ascending)
            {
                Sorter.Sorting = SortOrder.Descending;
            }
            else
            {
                Sorter.Sorting = SortOrder.Ascending;
            }
            lvw_res.Sorting = Sorter.Sorting;
            switch (e.Column)
            {
                case (int)ListViewColumnSort.Columnas.Fijo:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;
                case (int)ListViewColumnSort.Columnas.Identificador:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;
                // Names are compared as text; the identifier and result columns are compared as
                // numbers.
                case (int)ListViewColumnSort.Columnas.Nombre:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case (int)ListViewColumnSort.Columnas.Puntos:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;

            }
            // Assigning the new sorter reorders the list with the chosen column and direction.
            lvw_res.ListViewItemSorter = Sorter;
            //ORDENAR INDICE
            int i = 0;
            // Renumbering keeps the first column matching the new order.
            foreach (ListViewItem k in lvw_res.Items)
            {
                i++;
                k.Text = i.ToString();
            }
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {

        }

        private void CR_Results_Shown(object sender, EventArgs e)
        {
        }

        private void CR_Results_VisibleChanged(object sender, EventArgs e)
        {
            // Rebuilding only when the form turns visible means changes made on earlier steps show
            // up after Back and Next.
            if (this.Visible)
            {
                GetResults();
            }
            
        }

        private void lvw_res_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
