using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    /// <summary>
    /// Student editor that closes with OK or Cancel through the buttons' DialogResult. The caller
    /// runs LoadBase, prefills the public controls and reads them back after OK.
    /// </summary>
    public partial class MT_AlumnosPop : Form
    {
        public MT_AlumnosPop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the sex combo, as MT_UsuariosPop does, and selects its first item.
        /// </summary>
        public void LoadBase()
        {
            cb_sexo.Items.Clear();
            cb_sexo.Items.Add(new CboxID(GlobalParams.Sexo2String(1), 1L));
            cb_sexo.Items.Add(new CboxID(GlobalParams.Sexo2String(2), 2L));
            cb_sexo.SelectedIndex = 0;
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = "";
            lb_identificador.Text = GEN_Locale.MT_ALUMNOS_IDENTIFICADOR;
            lb_n1.Text = GEN_Locale.MT_ALUMNOS_NOMBRE1;
            lb_n2.Text = GEN_Locale.MT_ALUMNOS_NOMBRE2;
            lb_a1.Text = GEN_Locale.MT_ALUMNOS_APELLIDO1;
            lb_a2.Text = GEN_Locale.MT_ALUMNOS_APELLIDO2;
            lb_sexo.Text = GEN_Locale.MT_ALUMNOS_SEXO;
            lb_natalicio.Text = GEN_Locale.MT_ALUMNOS_NATALICIO;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }
    }
}
