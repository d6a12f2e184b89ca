/*
 * Shows, for the form currently selected in CR_FormManager, the average value of each question,
 * group, topic or objective in a two-column list, first sorted by that average with the highest
 * first. SetOptions has to run before the form is shown. It fills both combos, and its final
 * selection in cb_tipo raises cb_tipo_SelectedIndexChanged, which rebuilds the list through
 * GenHisto. For questions, the first column holds each question's position in the form variant
 * picked in cb_fm, which QuestionsSort reads from the database. Navigation and close confirmation
 * are handed to CR_FormManager.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class CR_Histo : Form
    {
        #region ("Atributos")
        /// <summary>
        /// These values are the ids stored in the cb_tipo items and compared against in GenHisto
        /// and the combo and column handlers.
        /// </summary>
        public enum TipoHistograma : int
        {
            Pregunta = 1,
            Grupo = 2,
            Tema = 3,
            Objetivo = 4
        }
        #endregion
        
        #region ("Metodos")
        public CR_Histo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skins are applied through window handles, so this runs on Load, after the handles exist.
        /// After that, every caption is taken from the locale strings.
        /// </summary>
        private void CR_Histo_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);

            sk.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sk.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sk.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Wizard.CR_Locale.CR_HISTO_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_HISTO_TITLE;
            lb_tipo.Text = CR_Wizard.CR_Locale.CR_HISTO_TIPO;
            lb_sortby.Text = CR_Wizard.CR_Locale.CR_HISTO_SORTBY;
        }

        /// <summary>
        /// Rebuilds columns and rows from scratch for the chosen kind. Each row's Tag holds the
        /// item Id, and its second column holds the average. Sorting is reset to None first so that
        /// adding rows does not re-sort them with the previous sorter. A TIPO outside the four
        /// cases leaves the list without columns or rows.
        /// </summary>
        private void GenHisto(long TIPO)
        {
            ListViewItem lvi;
            long FMID = 0;

            lvw_form.Columns.Clear();
            lvw_form.Items.Clear();
            lvw_form.Sorting = SortOrder.None;

            switch (TIPO)
            {
                case (int)TipoHistograma.Pregunta:
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER1_OP1, lvw_form.Width / 2);
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER2, lvw_form.Width / 2);

                    foreach (CR_Wizard.HistoData hi in CR_FormManager.GetInstance().cr_selform.frm.HistoPreguntas)
                    {
                        // Question rows start with empty text. QuestionsSort then replaces it with
                        // the question's position in the selected variant.
                        lvi = new ListViewItem("");
                        lvi.Tag = hi.Id;
                        lvi.SubItems.Add(hi.ValorPromedio.ToString());
                        lvw_form.Items.Add(lvi);
                    }

                    // cb_fm must already have a selection here, which SetOptions ensures by
                    // filling it before it selects a type.
                    CboxID cbid = (CboxID)cb_fm.SelectedItem;
                    FMID = cbid.Value;

                    QuestionsSort(FMID);
                    break;
                case (int)TipoHistograma.Grupo:
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER1_OP2, lvw_form.Width / 2);
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER2, lvw_form.Width / 2);

                    foreach (CR_Wizard.HistoData hi in CR_FormManager.GetInstance().cr_selform.frm.HistoGrupos)
                    {
                        lvi = new ListViewItem(hi.Nombre);
                        lvi.Tag = hi.Id;
                        lvi.SubItems.Add(hi.ValorPromedio.ToString());
                        lvw_form.Items.Add(lvi);
                    }
                    break;
                case (int)TipoHistograma.Tema:
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER1_OP3, lvw_form.Width / 2);
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER2, lvw_form.Width / 2);

                    foreach (CR_Wizard.HistoData hi in CR_FormManager.GetInstance().cr_selform.frm.HistoTematicas)
                    {
                        lvi = new ListViewItem(hi.Nombre);
                        lvi.Tag = hi.Id;
                        lvi.SubItems.Add(hi.ValorPromedio.ToString());
                        lvw_form.Items.Add(lvi);
                    }
                    break;
                case (int)TipoHistograma.Objetivo:
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER1_OP4, lvw_form.Width / 2);
                    lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_HISTO_LVHEADER2, lvw_form.Width / 2);

                    foreach (CR_Wizard.HistoData hi in CR_FormManager.GetInstance().cr_selform.frm.HistoObjetivos)
                    {
                        lvi = new ListViewItem(hi.Nombre);
                        lvi.Tag = hi.Id;
                        lvi.SubItems.Add(hi.ValorPromedio.ToString());
                        lvw_form.Items.Add(lvi);
                    }
                    break;
            }

            // Compares column 1 as numbers in descending order, so with averages 3.5, 4.2 and 1.0
            // the rows show 4.2, 3.5, 1.0.
            ListViewColumnSort lvwColumnSorter = new ListViewColumnSort(1);
            lvwColumnSorter.Sorting = SortOrder.Descending;
            lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
            lvw_form.ListViewItemSorter = lvwColumnSorter;
            lvw_form.Sorting = lvwColumnSorter.Sorting;
        }

        /// <summary>
        /// Builds both combos for the selected form. Only two types are offered unless the mode is
        /// BrateLin. In IxlabexOMR mode the variant combo is disabled.
        /// </summary>
        public void SetOptions()
        {
            long frmid = CR_FormManager.GetInstance().cr_selform.frm.Id;

            cb_tipo.Items.Clear();
            cb_tipo.Items.Add(new CboxID(CR_Wizard.CR_Locale.CR_HISTO_CBOPTION1, (int)TipoHistograma.Pregunta));
            cb_tipo.Items.Add(new CboxID(CR_Wizard.CR_Locale.CR_HISTO_CBOPTION2, (int)TipoHistograma.Grupo));
            // Topics and objectives are offered only in BrateLin mode.
            if (CR_FormManager.GetInstance().cr_selform.frm.Modo == CR_Wizard.InfoPregunta.Tipo.BrateLin)
            {
                cb_tipo.Items.Add(new CboxID(CR_Wizard.CR_Locale.CR_HISTO_CBOPTION3, (int)TipoHistograma.Tema));
                cb_tipo.Items.Add(new CboxID(CR_Wizard.CR_Locale.CR_HISTO_CBOPTION4, (int)TipoHistograma.Objetivo));
            }


            cb_fm.Items.Clear();
            foreach (CR_Wizard.Forma df in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
            {
                cb_fm.Items.Add(new CboxID(df.Nombre, df.Id));
            }
            // Setting the index raises cb_fm_SelectedIndexChanged, which runs QuestionsSort on
            // whatever rows the list holds at that moment.
            cb_fm.SelectedIndex = 0;

            if (CR_FormManager.GetInstance().cr_selform.frm.Modo == CR_Wizard.InfoPregunta.Tipo.IxlabexOMR)
            {
                cb_fm.Enabled = false;
            }

            // Items.Clear resets the selection to -1, so this always counts as a change and raises
            // cb_tipo_SelectedIndexChanged. It must stay after cb_fm is filled.
            cb_tipo.SelectedIndex = 0;
        }

        /// <summary>
        /// Uses one connection for all rows and runs one query per row, built from the form id, the
        /// variant FMID and the question id held in the row's Tag. If several records match, the
        /// last one wins. pos is not reset between rows, so a row with no match shows the previous
        /// row's position, or 0 for the first row.
        /// </summary>
        private void QuestionsSort(long FMID)
        {
            ADODB.Connection con = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string strSQL = "";
            int pos = 0;

            con.Open(GlobalParams.ConnStr, null, null, 0);

            foreach (ListViewItem lvi in lvw_form.Items)
            {
                strSQL = "Select fpf_pos from fm_forma_preg_pregunta_frm_formulario ";
                strSQL = strSQL + "where frm_id = " + CR_FormManager.GetInstance().cr_selform.frm.Id.ToString() + " ";
                strSQL = strSQL + "and fm_id = " + FMID.ToString() + " ";
                strSQL = strSQL + "and preg_id = " + lvi.Tag.ToString() + "; ";

                // The same Recordset object is reused for every row, so it is closed after each
                // read and before the next Open.
                rs.Open(strSQL, con, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                while (!rs.EOF)
                {
                    pos = Convert.ToInt32(rs.Fields["fpf_pos"].Value);
                    rs.MoveNext();
                }

                rs.Close();

                lvi.Text = pos.ToString();
            }

            con.Close();
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The manager is asked only while the form is visible, and its result decides whether
        /// closing is cancelled. A hidden instance closes without any prompt.
        /// </summary>
        private void CR_Histo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// Activates the window whenever the pointer enters it.
        /// </summary>
        private void CR_Histo_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// The manager decides which wizard step follows this one.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Refreshes only the position column for the new variant. The rows and their order stay as
        /// they are.
        /// </summary>
        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            long FMID = 0;
            CboxID cbid = (CboxID)cb_fm.SelectedItem;
            FMID = cbid.Value;

            QuestionsSort(FMID);
        }

        private void lvw_form_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The sort label and variant combo are enabled only for questions. Even then, cb_fm stays
        /// disabled in IxlabexOMR mode, which matches SetOptions.
        /// </summary>
        private void cb_tipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            lb_sortby.Enabled = false;
            cb_fm.Enabled = false;
            CboxID cbid = (CboxID)cb_tipo.SelectedItem;
            if (cbid.Value == (int)TipoHistograma.Pregunta)
            {
                lb_sortby.Enabled = true;
                cb_fm.Enabled = CR_FormManager.GetInstance().cr_selform.frm.Modo != CR_Wizard.InfoPregunta.Tipo.IxlabexOMR;
            }
            
            GenHisto(cbid.Value);
        }

        /// <summary>
        /// Toggles direction from the list's current Sorting: Ascending becomes Descending, and
        /// None or Descending become Ascending. Because GenHisto leaves the list Descending, the
        /// first click sorts ascending.
        /// </summary>
        private void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort lvwColumnSorter = new ListViewColumnSort(e.Column);
           
            CboxID cbid = (CboxID)cb_tipo.SelectedItem;

            if (lvw_form.Sorting == SortOrder.Ascending)
            {
                lvwColumnSorter.Sorting = SortOrder.Descending;
            }
            else
            {
                lvwColumnSorter.Sorting = SortOrder.Ascending;
            }
            lvw_form.Sorting = lvwColumnSorter.Sorting;

            switch (e.Column)
            {
                // For questions, column 0 holds numeric positions, so it is compared as numbers.
                // For the other kinds it holds names and is compared as strings.
                case 0:
                    if (cbid.Value == (int)TipoHistograma.Pregunta)
                    {
                        lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    }
                    else
                    {
                        lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    }
                    break;
                case 1:
                    lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;
            }

            // The sorter is assigned last, so the re-sort uses the column, direction and
            // comparison set above.
            lvw_form.ListViewItemSorter = lvwColumnSorter;
        }

        private void lvw_form_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
