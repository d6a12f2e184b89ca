/*
 * Shows localized closing texts and ends the wizard either way: Next through the manager's
 * GetNext, Cancel through FormClosing.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using bratelin.CR_Wizard;
using bratelin.Properties;

namespace bratelin
{
    public partial class CR_Finish : Form
    {
        public CR_Finish()
        {
            InitializeComponent();
        }

        private void CR_Finish_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Locale.CR_FINISH_TITLEBAR;
            lb_title.Text = CR_Locale.CR_FINISH_CLITITLE;
            lb_main.Text = CR_Locale.CR_FINISH_MAINTEXT;
            lb_low.Text = CR_Locale.CR_FINISH_LOWTEXT;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_Finish_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this page while it is visible ends the wizard at once, with no close
            // warning.
            if (this.Visible)
                CR_FormManager.GetInstance().CloseWizard(this);
        }

        private void CR_Finish_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
            // GetNext has already closed every other page and cleared the manager's fields. Hiding
            // first makes Visible false, so the FormClosing handler does not call CloseWizard a
            // second time.
            this.Hide();            
            this.Close();
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }
    }
}
