using System;
using System.Windows.Forms;
using DMSoft;
using bratelin.GF_Wizard;

namespace bratelin
{
    /// <summary>
    /// Wizard step that chooses the profile: MAMUT (a test from the question bank plus its answer
    /// sheets) or IXLABEX (an answer sheet only). GF_FormManager reads rb_mamut and rb_ixlabex.
    /// </summary>
    public partial class GF_Bif_MAOG : Form
    {
        public GF_Bif_MAOG()
        {
            InitializeComponent();
        }

        private void GF_Bif_MAOG_Load(object sender, EventArgs e)
        {
            // skin
            SkinCrafter skin = new SkinCrafter();

            skin.SetCustomSkinWnd((Int32)this.Handle, "GF_Background", false);
            skin.SetCustomSkinWnd((Int32)bt_cancel.Handle, "GF_BCancel", false);
            skin.SetCustomSkinWnd((Int32)bt_back.Handle, "GF_BBack", false);
            skin.SetCustomSkinWnd((Int32)bt_next.Handle, "GF_BNext", false);

            // langs
            this.Text = GF_Locale.GF_FORM_TITLEBAR;
            lb_title.Text = GF_Locale.GF_BIF_MAOG_TITLE;
            lb_mamut.Text = GF_Locale.GF_BIF_MAOG_MAMUT;
            lb_ixlabex.Text = GF_Locale.GF_BIF_MAOG_IXLABEX;

            // default: GetNext sets the next page's captions only for a checked profile.
            rb_mamut.Checked = true;
        }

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

        private void GF_Bif_MAOG_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A true result keeps the form open; a hidden form closes with no warning.
            if (this.Visible)
            {
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void GF_Bif_MAOG_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// The radio buttons show no text, so each caption label is their click target.
        /// </summary>
        private void lb_mamut_Click(object sender, EventArgs e)
        {
            if (!rb_mamut.Checked) rb_mamut.Checked = true;
        }

        private void lb_ixlabex_Click(object sender, EventArgs e)
        {
            if (!rb_ixlabex.Checked) rb_ixlabex.Checked = true;
        }
    }
}
