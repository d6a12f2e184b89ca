/*
 * Small dialog offering either a number in nud_id or the anonymous choice rb_anonimo; both are
 * public fields. bt_ok and bt_cancel close it through their DialogResult values, which also fire
 * on Enter and Esc as the accept and cancel buttons.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class RM_Results_popID : Form
    {
        public RM_Results_popID()
        {
            InitializeComponent();
        }

        private void RM_Results_popID_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = bratelin.RM_Wizard.RM_Locale.RM_RESULTS_POPID_TITLEBAR;
            this.lb_id.Text = bratelin.RM_Wizard.RM_Locale.RM_RESULTS_LVHEADER1;
            this.lb_anonimo.Text = bratelin.RM_Wizard.RM_Locale.RM_RESULTS_POPID_SELANONIMO;
            this.bt_ok.Text = GEN_Locale.GEN_OK;
            this.bt_cancel.Text = GEN_Locale.GEN_CANCEL;
        }

        private void rb_anonimo_CheckedChanged(object sender, EventArgs e)
        {
            // While anonymous is chosen, the number box is disabled but keeps its value, so
            // rb_anonimo has to be checked before nud_id is trusted.
            nud_id.Enabled = !rb_anonimo.Checked;
        }

        private void lb_id_Click(object sender, EventArgs e)
        {
            rb_id.Checked = true;
        }

        private void lb_anonimo_Click(object sender, EventArgs e)
        {
            rb_anonimo.Checked = true;
        }
    }
}
