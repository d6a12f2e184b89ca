/*
 * Alert popup with an icon, a public message label and OK/Cancel buttons whose preset DialogResult
 * values end a modal showing with that result.
 */
using System;
using System.Windows.Forms;
using bratelin.RM_Wizard;
using bratelin.AP_Wizard;

namespace bratelin
{
    public partial class WarningMsg : Form
    {
        public WarningMsg()
        {
            InitializeComponent();
            // Replaces the designer's placeholder button captions with GEN_Locale texts.
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;            
        }

        private void WarningMsg_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
        }
    }
}
