/*
 * Wizard step where the user picks one of three options, shown as button-style radio buttons, and
 * navigation is handed to the shared CR_FormManager. Load skins the window and buttons and fills
 * every caption from CR_Locale. Next, Back and Cancel pass this form to the manager, which decides
 * what comes after. The radio buttons are public so the chosen option can be read from outside.
 */
using System;
using System.Windows.Forms;
using bratelin.CR_Wizard;


namespace bratelin
{
    public partial class CR_FormatRes : Form
    {
        public CR_FormatRes()
        {
            InitializeComponent();
        }

        
        /*
         * EVENTOS
         * */
        private void CR_FormatRes_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            s.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            s.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "CR_BBack", false);
            s.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_FORMATRES_TITLEBAR;

            lb_title.Text = bratelin.CR_Wizard.CR_Locale.CR_FORMATRES_TITLE;
            lb_adm.Text = bratelin.CR_Wizard.CR_Locale.CR_FORMATRES_CKADM;
            lb_grade.Text = bratelin.CR_Wizard.CR_Locale.CR_FORMATRES_CKGRADE;
            lb_perc.Text = bratelin.CR_Wizard.CR_Locale.CR_FORMATRES_CKPERC;

        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_FormatRes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks for confirmation; closing it while hidden goes ahead
            // without the warning. When CloseWarning returns true, e.Cancel keeps the form open.
            if (this.Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void CR_FormatRes_MouseEnter(object sender, EventArgs e)
        {
            // Gives the form focus as soon as the pointer enters it.
            Activate();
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
            // Clicking the caption label selects its radio button. The three radio buttons share
            // the form as container, so checking one clears the other two.
            if (rb_adm.Checked == false)
            {
                rb_adm.Checked = true;   
            }
           
        }

        private void lb_sta_Click(object sender, EventArgs e)
        {
            if (rb_grade.Checked == false)
            {
                rb_grade.Checked = true;
            }
        }

        private void lb_audi_Click(object sender, EventArgs e)
        {
            if (rb_perc.Checked == false)
            {
                rb_perc.Checked = true;
            }
        }
    }
}
