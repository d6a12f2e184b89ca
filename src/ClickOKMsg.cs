/*
 * Modal skinned message with an alert icon and one OK button, which closes it with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class ClickOKMsg : Form
    {
        public ClickOKMsg()
        {
            InitializeComponent();
        }

        private void ClickOKMsg_Load(object sender, EventArgs e)
        {
            //--cargando skin--
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();

            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            // Replaces the designer's "ok" label with the localized text.
            this.bt_ok.Text = GEN_Locale.GEN_OK;
        }
    }
}
