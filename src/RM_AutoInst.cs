/*
 * Wizard page that only shows text before moving on. It skins itself, puts the RM_AUTO texts in
 * place and hands Next and Back to the RM_FormManager singleton. Cancel goes through Close, and
 * the FormClosing handler lets RM_FormManager.CloseWarning stop the close while the form is
 * visible.
 */
using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class RM_AutoInst : Form
    {
        public RM_AutoInst()
        {
            InitializeComponent();
        }

        private void RM_AutoInst_Load(object sender, EventArgs e)
        {
            SkinCrafter SC = new SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "RM_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "RM_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "RM_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "RM_BNext", false);

            this.Text = RM_Wizard.RM_Locale.RM_AUTO_TITLEBAR;
            // lb_title is 486 by 400 pixels in the designer, so this one label holds the page's
            // whole body of text.
            lb_title.Text = RM_Wizard.RM_Locale.RM_AUTO_TITLE;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RM_AutoInst_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                e.Cancel = RM_FormManager.GetInstance().CloseWarning(this);
        }

        private void RM_AutoInst_MouseEnter(object sender, EventArgs e)
        {
            // Hovering brings the page to the front and gives it focus, without a click.
            this.Activate();
        }

        /// <summary>
        /// RM_FormManager runs the scan (RM_FormProc mode 0) and moves on to the results only when
        /// it reports no error.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetBack(this);
        }
    }
}
