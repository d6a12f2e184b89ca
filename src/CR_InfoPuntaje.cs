using System;
using System.Windows.Forms;
using DMSoft;
using bratelin.CR_Wizard;

namespace bratelin
{
    /// <summary>
    /// Wizard step for the score scale: highest and lowest score and the number of wrong answers
    /// that cancel a right one. CR_Results reads the three public fields.
    /// </summary>
    public partial class CR_InfoPuntaje : Form
    {
        public CR_InfoPuntaje()
        {
            InitializeComponent();
        }

        private void CR_InfoPuntaje_Load(object sender, EventArgs e)
        {
            SkinCrafter sc = new SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Locale.CR_INFOPUNTAJE_TITLEBAR;
            lb_title.Text = CR_Locale.CR_INFOPUNTAJE_TITLE;
            lb_max.Text = CR_Locale.CR_INFOPUNTAJE_MAX;
            lb_min.Text = CR_Locale.CR_INFOPUNTAJE_MIN;
            lb_desc.Text = CR_Locale.CR_INFOPUNTAJE_DESC;

            // The defaults are the general parameters read when the exam list was loaded.
            ParametrosGenerales pg = CR_FormManager.GetInstance().cr_selform.PGenerales;
            nud_max.Value = Convert.ToDecimal(pg.PuntajeMax);
            nud_min.Value = Convert.ToDecimal(pg.PuntajeMin);
            nud_desc.Value = Convert.ToDecimal(pg.PuntajeCastigo);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_InfoPuntaje_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        private void CR_InfoPuntaje_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }
    }
}
