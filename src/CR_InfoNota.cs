/*
 * Shows four numeric fields, filled from the general parameters held by the selection form, after
 * skinning the window and its buttons and setting localized label text on load. Next and back pass
 * this form to the shared CR_FormManager instance, which picks the following or previous step.
 * Closing while visible calls that manager's CloseWarning, whose result cancels or allows the
 * close.
 */
using System;
using System.Windows.Forms;
using DMSoft;
using bratelin.CR_Wizard;

namespace bratelin
{
    /// <summary>
    /// Wizard step for the grade scale: highest and lowest grade, the pass grade and the
    /// percentage that earns it. CR_Results reads the four public fields.
    /// </summary>
    public partial class CR_InfoNota : Form
    {
        public CR_InfoNota()
        {
            InitializeComponent();
        }

        private void CR_InfoNota_Load(object sender, EventArgs e)
        {
            SkinCrafter sc = new SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Locale.CR_INFONOTA_TITLEBAR;
            lb_title.Text = CR_Locale.CR_INFONOTA_TITLE;
            lb_max.Text = CR_Locale.CR_INFONOTA_MAX;
            lb_min.Text = CR_Locale.CR_INFONOTA_MIN;
            lb_bapp.Text = CR_Locale.CR_INFONOTA_BASEAPP;
            lb_porc.Text = CR_Locale.CR_INFONOTA_PORC;

            // The defaults are the general parameters read when the exam list was loaded.
            ParametrosGenerales pg = CR_FormManager.GetInstance().cr_selform.PGenerales;
            // Each field takes 0 to 1000 with one decimal place, so a parameter outside that range
            // makes the NumericUpDown Value setter throw ArgumentOutOfRangeException.
            nud_max.Value = Convert.ToDecimal(pg.NotaMax);
            nud_min.Value = Convert.ToDecimal(pg.NotaMin);
            nud_bapp.Value = Convert.ToDecimal(pg.NotaAprobacion);
            nud_porc.Value = Convert.ToDecimal(pg.NotaPorcentajeCalc);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_InfoNota_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hidden form closes with no prompt; only a visible one is checked, and a true
            // result from CloseWarning keeps it open.
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        private void CR_InfoNota_MouseEnter(object sender, EventArgs e)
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
    }
}
