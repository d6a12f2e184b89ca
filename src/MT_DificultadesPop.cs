using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    /// <summary>
    /// Difficulty editor that closes with OK or Cancel through the buttons' DialogResult. The caller
    /// prefills and reads tx_nombre and tx_descr.
    /// </summary>
    public partial class MT_DificultadesPop : Form
    {
        public MT_DificultadesPop()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = "";
            lb_nombre.Text = GEN_Locale.MT_DIFICULTADES_NOMBRE;
            lb_descr.Text = GEN_Locale.MT_DIFICULTADES_DESCR;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }
    }
}
