/*
 * Shows the wizard's opening page: on load it skins the window and its three buttons, then fills
 * the title and both info labels with localized text. Back and Next hand the form to the
 * AP_FormManager instance, which chooses the neighbouring page. Cancel only calls Close, so any
 * prompt comes from the FormClosing handler.
 */
using System;
using System.Windows.Forms;
using DMSoft;
using bratelin.AP_Wizard;

namespace bratelin
{
    /// <summary>
    /// First page of the question wizard (twin of GF_Intro); Next leads to AP_Bifurca.
    /// </summary>
    public partial class AP_Intro : Form
    {
        public AP_Intro()
        {
            InitializeComponent();
        }

        private void AP_Intro_Load_1(object sender, EventArgs e)
        {
            SkinCrafter sc = new SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);

            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Locale.AP_INTRO_TITLE;
            lb_info1.Text = AP_Locale.AP_INTRO_INFO1;
            lb_info2.Text = AP_Locale.AP_INTRO_INFO2;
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
            this.Close();
        }

        /// <summary>
        /// A hidden form closes without a prompt; otherwise CloseWarning's result becomes e.Cancel
        /// and decides whether the wizard stays open.
        /// </summary>
        private void AP_Intro_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (this.Visible == true)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_Intro_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }
    }
}
