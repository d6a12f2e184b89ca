/*
 * Introductory wizard page that skins itself, fills a 20.25 pt title and two 11.25 pt text labels
 * from RM_Wizard.RM_Locale, and forwards Next and Back to the RM_FormManager singleton, passing
 * itself.
 */
using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class RM_Intro : Form
    {
        public RM_Intro()
        {
            InitializeComponent();
        }

        private void RM_Intro_Load(object sender, EventArgs e)
        {
            SkinCrafter SC = new SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "RM_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "RM_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "RM_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "RM_BNext", false);

            this.Text = RM_Wizard.RM_Locale.RM_INTRO_TITLEBAR;
            lb_title.Text = RM_Wizard.RM_Locale.RM_INTRO_CLITITLE;
            lb_info1.Text = RM_Wizard.RM_Locale.RM_INTRO_MAINTEXT;
            lb_info2.Text = RM_Wizard.RM_Locale.RM_INTRO_USE;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RM_Intro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A visible page asks RM_FormManager.CloseWarning first and stays open when it returns
            // true. A hidden page closes at once.
            if (this.Visible)
                e.Cancel = RM_FormManager.GetInstance().CloseWarning(this);
        }

        private void RM_Intro_MouseEnter(object sender, EventArgs e)
        {
            // The page activates itself as soon as the pointer enters it.
            this.Activate();
        }
    }
}
