/*
 * Final page of the RM wizard. Load skins the window and buttons and fills the title and two text
 * labels from RM_Locale. Back passes the form to the RM_FormManager singleton. Next, skinned as
 * OK, passes it on and then closes it. Closing while visible, as Cancel or the title bar do, calls
 * CloseWizard.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using bratelin.RM_Wizard;
using bratelin.Properties;

namespace bratelin
{
    public partial class RM_Finish : Form
    {
        public RM_Finish()
        {
            InitializeComponent();
        }

        private void RM_Finish_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "RM_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "RM_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "RM_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "RM_BOk", false);

            this.Text = RM_Locale.RM_FINISH_TITLEBAR;
            lb_title.Text = RM_Locale.RM_FINISH_CLITITLE;
            lb_main.Text = RM_Locale.RM_FINISH_MAINTEXT;
            lb_low.Text = RM_Locale.RM_FINISH_LOWTEXT;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RM_Finish_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                RM_FormManager.GetInstance().CloseWizard(this);
        }

        private void RM_Finish_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetNext(this);
            // Hiding before Close sets Visible to false, so the FormClosing handler skips
            // CloseWizard on this normal finish. Reversing these two calls would run CloseWizard
            // here too.
            this.Hide();            
            this.Close();
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetBack(this);
        }
    }
}
