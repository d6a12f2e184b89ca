/*
 * Shows a fixed-size dialog with three labeled public text boxes whose OK and Cancel buttons close
 * it with the matching DialogResult; on load it applies two custom skins and takes every caption
 * from GEN_Locale.
 */
using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    public partial class MT_CorpPop : Form
    {
        public MT_CorpPop()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = "";
            // These replace the designer's placeholder "label1" captions.
            lb_nombre.Text = GEN_Locale.MT_SEDE_NOMBRE;
            lb_direccion.Text = GEN_Locale.MT_SEDE_DIR;
            lb_fono.Text = GEN_Locale.MT_SEDE_FONO;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }
    }
}
