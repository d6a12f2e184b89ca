/*
 * Opening page of a wizard: on load it skins the window and its three buttons with SkinCrafter and
 * fills the labels with localized text from GF_Wizard.GF_Locale. Next and Back pass this form to
 * the GF_FormManager singleton, which handles navigation; the page does not close itself on
 * either. Cancel closes the form, and FormClosing tells the manager to close the wizard.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class GF_Intro : Form
    {
        public GF_Intro()
        {
            InitializeComponent();
        }

        private void GF_Intro_Load_1(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "GF_Background",false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "GF_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "GF_BNext", false);   
         
            //Cargando el lenguaje en los elementos gráficos
            this.Text = GF_Wizard.GF_Locale.GF_FORM_TITLEBAR; lb_title.Text = GF_Wizard.GF_Locale.GF_INTRO_TITLE; 
            lb_info1.Text = GF_Wizard.GF_Locale.GF_INTRO_INFO1; lb_info2.Text = GF_Wizard.GF_Locale.GF_INTRO_INFO2;
        }

        /// <summary>
        /// Unlike the final page, this handler neither hides nor closes the form.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GF_Intro_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // Only a visible form ends the wizard here; a form hidden beforehand can close without
            // it.
            if (this.Visible == true)
            {
                GF_FormManager.GetInstance().CloseWizard(this);
            }
        }

        private void GF_Intro_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }
    }
}
