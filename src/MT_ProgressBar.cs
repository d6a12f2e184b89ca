using System;
using System.Threading;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    /// <summary>
    /// Small modeless progress window, reused across runs: callers set pb_bar.Value (through
    /// Invoke from their worker), Show(owner) it and Hide() it at the end, so it is never closed.
    /// current holds the worker thread it tracks. MT_Alumnos' import and CR's loads use it.
    /// </summary>
    public partial class MT_ProgressBar : Form
    {
        public Thread current;

        public MT_ProgressBar()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = "";
        }
    }
}
