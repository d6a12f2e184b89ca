/*
 * Pop-up that lists students with their form name, with checkboxes for the sub-reports. Callers
 * fill the list through LoadAlu and read the public list and checkboxes. Load sets the captions
 * and adds the three columns.
 */
using System;
using System.Windows.Forms;
using bratelin.CR_Wizard;

namespace bratelin
{
    /// <summary>
    /// Pop-up of report 5 (CR_SaveRes): the students whose reports are written and the
    /// sub-reports each gets. Item Tag = alu_id, SubItems[2].Tag = fm_id.
    /// </summary>
    public partial class CR_RepSelAlu : Form
    {
        public CR_RepSelAlu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the students of the loaded exam who answered form FMID, or every form with -1.
        /// </summary>
        public void LoadAlu(long FMID)
        {
            // Clearing first means a repeated call replaces the rows instead of appending to them.
            lvw_form.Items.Clear();
            foreach (ResultadoAlumno ra in CR_FormManager.GetInstance().cr_selform.frm.Resultados)
            {
                // Any FMID of zero or below lists every result, so both 0 and -1 mean all forms.
                if (FMID <= 0 || ra.FormaID == FMID)
                {
                    ListViewItem lvi = new ListViewItem(ra.Alumno.Identificador.ToString());
                    lvi.Tag = ra.Alumno.Id;
                    lvi.SubItems.Add(ra.Alumno.NombreCompleto);
                    // The empty sub-item creates index 2 before the name is filled in. It stays
                    // blank if no form in DetalleFormas has this FormaID.
                    lvi.SubItems.Add("");
                    foreach (Forma fm in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
                    {
                        // The loop has no break, so with duplicate Ids the last matching name
                        // wins.
                        if (fm.Id == ra.FormaID)
                            lvi.SubItems[2].Text = fm.Nombre;
                    }
                    // The form id is stored even when no name matched.
                    lvi.SubItems[2].Tag = ra.FormaID;
                    lvw_form.Items.Add(lvi);
                }
            }
        }

        private void CR_RepSelAlu_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = CR_Locale.CR_REPSELALU_TITLEBAR;
            ck_det.Text = CR_Locale.CR_REPSELALU_RP1;
            ck_tema.Text = CR_Locale.CR_REPSELALU_RP2;
            ck_obj.Text = CR_Locale.CR_REPSELALU_RP3;
            ck_grupo.Text = CR_Locale.CR_REPSELALU_RP4;
            bt_ok.Text = GEN_Locale.GEN_OK;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;

            lvw_form.Columns.Add(CR_Locale.CR_RESULTS_LVHEADER1, 110);
            // The name column gets the width left after 110 and 100 plus 20 spare; a 485-wide list
            // gives 255.
            lvw_form.Columns.Add(CR_Locale.CR_RESULTS_LVHEADER3, lvw_form.Width - 230);
            lvw_form.Columns.Add(CR_Locale.CR_SAVERES_FORMA, 100);
        }
    }
}
