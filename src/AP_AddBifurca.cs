/*
 * Shows one wizard step with three mutually exclusive choices, drawn as button-style radio
 * buttons, each paired with a clickable caption label. On load it skins the form and its
 * navigation buttons, fills every caption from the wizard's locale strings and preselects the
 * isolated option. Next and Back hand this form to the form manager singleton, which moves the
 * wizard forward or back. The radio buttons are public, so code outside the form can read the
 * choice.
 */
using System;
using System.Windows.Forms;
using bratelin;

using Microsoft.Win32;


namespace bratelin
{
    public partial class AP_AddBifurca : System.Windows.Forms.Form
    {
        public AP_AddBifurca()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void AP_AddBifurca_Load_1(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter oSkin = new DMSoft.SkinCrafter();

            // Reading Handle creates each window handle if it does not exist yet, and each call
            // binds that window to a named skin entry.
            oSkin.SetCustomSkinWnd((Int32)this.Handle, "AP_Background", false);
            oSkin.SetCustomSkinWnd((Int32)bt_cancel.Handle, "AP_BCancel", false);
            oSkin.SetCustomSkinWnd((Int32)bt_back.Handle, "AP_BBack", false);
            oSkin.SetCustomSkinWnd((Int32)bt_next.Handle, "AP_BNext", false);

            // Strings
            this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Wizard.AP_Locale.AP_ADDBIFURCA_TITLE;
            lb_isolated.Text = AP_Wizard.AP_Locale.AP_ADDBIFURCA_ISOLATED;
            lb_new_serie.Text = AP_Wizard.AP_Locale.AP_ADDBIFURCA_NEW_SER;
            lb_to_serie.Text = AP_Wizard.AP_Locale.AP_ADDBIFURCA_TO_SER;



            // Preselecting ensures one option is already checked before Next can be pressed.
            rb_isolated.Checked = true;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AP_AddBifurca_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hidden form closes without asking. Only a visible one gets the manager's close
            // warning, and a true result keeps it open.
            if (this.Visible)
            {
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void AP_AddBifurca_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Each caption click checks its radio button, which unchecks the other two.
        /// </summary>
        private void lb_isolated_Click(object sender, EventArgs e)
        {
            rb_isolated.Checked = true;
        }

        private void lb_new_serie_Click(object sender, EventArgs e)
        {
            rb_new_serie.Checked = true;
        }

        private void lb_to_serie_Click(object sender, EventArgs e)
        {
            rb_to_serie.Checked = true;
        }
    }
}
