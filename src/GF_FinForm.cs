/*
 * Closing page of a wizard: on load it applies SkinCrafter skins to the window and its buttons and
 * fills the labels with localized text from GF_Wizard.GF_Locale. Next hands control back to the
 * GF_FormManager singleton and then closes the page. Cancel or any close while the page is visible
 * asks the manager to close the whole wizard.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class GF_Fin : Form
    {
        public GF_Fin()
        {
            InitializeComponent();
        }

        private void GF_Fin_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "GF_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "GF_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "GF_BOk", false);

            //Cargando lenguaje en los elementos gráficos
            this.Text = GF_Wizard.GF_Locale.GF_FORM_TITLEBAR; lb_title.Text = GF_Wizard.GF_Locale.GF_FIN_TITLE;
            lb_info1.Text = GF_Wizard.GF_Locale.GF_FIN_INFO1; lb_info2.Text = GF_Wizard.GF_Locale.GF_FIN_INFO2;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GF_Fin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A form that is already hidden is closing as part of the finishing step, so the
            // wizard is not closed a second time.
            if (this.Visible == true)
            {
                GF_FormManager.GetInstance().CloseWizard(this);
            }
        }

        private void GF_Fin_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            //Terminando el wizard
            GF_FormManager.GetInstance().GetNext(this);
            // Hiding first makes Visible false, so the FormClosing handler skips CloseWizard when
            // this Close runs.
            this.Hide();
            this.Close();
        }
    }
}
