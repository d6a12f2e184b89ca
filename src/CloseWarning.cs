/*
 * Warning pop-up. Load skins the window and sets the title. Callers fill the public labels and
 * read the result, Yes from bt_ok or Cancel from bt_cancel.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class CloseWarning : Form
    {
        public CloseWarning()
        {
            InitializeComponent();
        }

        private void CloseWarning_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            this.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
        }
    }
}
