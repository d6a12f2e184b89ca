/*
 * Wizard page where the user picks between rb_auto and rb_man. On load it skins the window and its
 * three buttons, then fills its texts from RM_Wizard.RM_Locale. Next and Back are not decided
 * here: they are handed to the RM_FormManager singleton, with the form itself as argument. Cancel
 * only calls Close, so every close, whether from the button or the title bar, goes through the
 * FormClosing handler.
 */
using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class RM_AqMode : Form
    {
        public RM_AqMode()
        {
            InitializeComponent();
        }

        private void RM_AqMode_Load(object sender, EventArgs e)
        {
            SkinCrafter SC = new SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "RM_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "RM_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "RM_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "RM_BNext", false);

            this.Text = RM_Wizard.RM_Locale.RM_MBif_TITLEBAR;
            lb_title.Text = RM_Wizard.RM_Locale.RM_MBif_TITLE;
            lb_auto.Text = RM_Wizard.RM_Locale.RM_MBif_CKAUTO;
            lb_man.Text = RM_Wizard.RM_Locale.RM_MBif_CKMAN;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RM_AqMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks. CloseWarning's result becomes e.Cancel, so true keeps the
            // page open, while a hidden form closes without a prompt.
            if (this.Visible)
                e.Cancel = RM_FormManager.GetInstance().CloseWarning(this);
        }

        private void RM_AqMode_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// The choice is read by RM_FormManager from rb_auto, here and again on the way back from
        /// the results.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetBack(this);
        }

        private void lb_auto_Click(object sender, EventArgs e)
        {
            // Lets the label's text work as a click target for rb_auto, and checks it only when it
            // is not already checked.
            if (!this.rb_auto.Checked)
                this.rb_auto.Checked = true;
        }

        private void lb_man_Click(object sender, EventArgs e)
        {
            if (!this.rb_man.Checked)
                this.rb_man.Checked = true;
        }
    }
}
