/*
 * Introduction page of the CR wizard. Load skins the window and its three buttons and fills every
 * caption from CR_Wizard.CR_Locale. Next and Back hand this form to the CR_FormManager singleton,
 * which moves the wizard. Cancel only calls Close, so leaving still passes through the FormClosing
 * check.
 */
using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class CR_Intro : Form
    {
        public CR_Intro()
        {
            InitializeComponent();
        }

        private void CR_Intro_Load(object sender, EventArgs e)
        {
            SkinCrafter SC = new SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Wizard.CR_Locale.CR_INTRO_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_INTRO_CLITITLE;
            lb_info1.Text = CR_Wizard.CR_Locale.CR_INTRO_MAINTEXT;
            lb_info2.Text = CR_Wizard.CR_Locale.CR_INTRO_USE;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_Intro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks the manager; a hidden one closes silently. A true result
            // from CloseWarning cancels the close and keeps the wizard open.
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        /// <summary>
        /// Activates the form as soon as the pointer enters it, so clicks reach it without first
        /// focusing the window.
        /// </summary>
        private void CR_Intro_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }
    }
}
