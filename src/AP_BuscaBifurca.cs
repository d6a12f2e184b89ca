/*
 * Wizard page where the user picks one of two options, text or test, each a button-styled radio
 * button with a clickable label beside it. Load skins the window and buttons, fills the labels
 * from AP_Locale and preselects the text option. Next and Back pass this form to the
 * AP_FormManager singleton. Cancel goes through Close, so the FormClosing handler can let the
 * manager stop the close.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Data.SqlClient;
using bratelin.Properties;
using bratelin.AP_Wizard;

namespace bratelin
{
    public partial class AP_BuscaBifurca : Form
    {
        public AP_BuscaBifurca()
        {
            InitializeComponent();
        }

        private void AP_BuscaBifurca_Load_1(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);

            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Locale.AP_BUSCABIFURCA_TITLE;
            lb_test.Text = AP_Locale.AP_BUSCABIFURCA_TEST;
            lb_text.Text = AP_Locale.AP_BUSCABIFURCA_TEXT;
            lb_series_instr.Text = AP_Locale.AP_BUSCABIFURCA_SERIES_INSTR;

            // Both radio buttons sit directly on this form, so checking one unchecks the other;
            // this starts the page with the text option chosen.
            rb_text.Checked = true;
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

        private void AP_BuscaBifurca_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks for confirmation, so a hidden page closes silently. A true
            // result from CloseWarning cancels the close and keeps the page open.
            if (this.Visible){
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void AP_BuscaBifurca_MouseEnter_1(object sender, EventArgs e)
        {
            Activate();
        }

        private void lb_test_Click(object sender, EventArgs e)
        {
            // Clicking the label checks its radio button, so the whole label acts as the click
            // target.
            rb_test.Checked = true;
        }

        private void lb_text_Click(object sender, EventArgs e)
        {
            rb_text.Checked = true;
        }
    }
}
