using System;
using System.Windows.Forms;

namespace bratelin
{
    /// <summary>
    /// Error box: the caller fills Text, lb_main and bt_ok before ShowDialog.
    /// </summary>
    public partial class GenError : Form
    {
        public GenError()
        {
            InitializeComponent();
        }

        private void GenError_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();

            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
        }
    }
}
