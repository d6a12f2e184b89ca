/*
 * A wizard step that offers five mutually exclusive options as button-style radio buttons, each
 * with a label beside it that checks it when clicked. On load the form and its Cancel, Back and
 * Next buttons get named SkinCrafter skins, and every caption comes from CR_Wizard.CR_Locale. Back
 * and Next pass this form to the CR_FormManager singleton, which handles the navigation. The radio
 * buttons are public, so other code can read the chosen option, and the designer starts with
 * rb_res checked.
 */
using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class CR_Bif : Form
    {
        public CR_Bif()
        {
            InitializeComponent();
        }

        private void CR_Bif_Load(object sender, EventArgs e)
        {
            SkinCrafter SKIN = new SkinCrafter();

            SKIN.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);

            SKIN.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            SKIN.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "CR_BBack", false);
            SKIN.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_TITLEBAR;
            this.lb_title.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_TITLE;

            this.lb_res.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_CKCALC;
            this.lb_sta.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_CKSTA;
            this.lb_audi.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_CKAUDIT;
            this.lb_exp.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_CKOMR;
            this.lb_del.Text = bratelin.CR_Wizard.CR_Locale.CR_OMRBif_CKELIMINA;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_Bif_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hidden form closes without the prompt; for a visible one, the value CloseWarning
            // returns becomes e.Cancel and so decides whether the close goes ahead.
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        private void CR_Bif_MouseEnter(object sender, EventArgs e)
        {
            // Activates the form as soon as the pointer enters it, so it takes focus without an
            // extra click.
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

        private void lb_res_Click(object sender, EventArgs e)
        {
            // The five radio buttons share one container, so checking this one unchecks the other
            // four; the same pattern repeats in each label handler below.
            if (!this.rb_res.Checked)
                this.rb_res.Checked = true;
        }

        private void lb_sta_Click(object sender, EventArgs e)
        {
            if (!this.rb_sta.Checked)
                this.rb_sta.Checked = true;
        }

        private void lb_audi_Click(object sender, EventArgs e)
        {
            if (!this.rb_audi.Checked)
                this.rb_audi.Checked = true;
        }

        private void lb_exp_Click(object sender, EventArgs e)
        {
            if (!this.rb_exp.Checked)
                this.rb_exp.Checked = true;
        }

        private void lb_del_Click(object sender, EventArgs e)
        {
            if (!this.rb_del.Checked)
                this.rb_del.Checked = true;
        }
    }
}
