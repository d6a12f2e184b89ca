using System;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
    /// <summary>
    /// File > Preferences window. Main_FormManager creates it once; each time it is shown it
    /// lists the MT screens that MT_FormManager.LoadForms has just made anew, and shows the
    /// chosen one, borderless, in pn_pantalla. Closing it hides it and shows Main again.
    /// </summary>
    public partial class Preferences : Form
    {
        public Preferences()
        {
            InitializeComponent();
        }

        private void Preferences_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "Main_Background", false);

            this.Text = GEN_Locale.MAIN_PREF;
            this.Icon = Properties.Resources.icono;
        }

        private void Preferences_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                CargaPantallas();
        }

        /// <summary>
        /// Lists the screens in MT_FormManager's order and shows the first. The screens of an
        /// earlier visit, which LoadForms has replaced, are disposed.
        /// </summary>
        private void CargaPantallas()
        {
            MT_FormManager mt = MT_FormManager.GetInstance();

            if (lvw_menu.Items.Count > 0 && lvw_menu.Items[0].Tag == mt.mt_usuarios)
                return;

            while (pn_pantalla.Controls.Count > 0)
                pn_pantalla.Controls[0].Dispose();
            lvw_menu.Items.Clear();

            Agrega(GEN_Locale.MT_PREF_USUARIOS, mt.mt_usuarios);
            Agrega(GEN_Locale.MT_PREF_CORP, mt.mt_corp);
            Agrega(GEN_Locale.MT_PREF_CICLOS, mt.mt_ciclos);
            Agrega(GEN_Locale.MT_PREF_NIVELES, mt.mt_niveles);
            Agrega(GEN_Locale.MT_PREF_DIFICULTADES, mt.mt_dificultades);
            Agrega(GEN_Locale.MT_PREF_CURSOS, mt.mt_cursos);
            Agrega(GEN_Locale.MT_PREF_BACKUP, mt.mt_backup);
            Agrega(GEN_Locale.MT_PREF_PARAMETROS, mt.mt_parametros);
            Agrega(GEN_Locale.MT_PREF_OBJETIVOS, mt.mt_objetivos);
            Agrega(GEN_Locale.MT_PREF_MISCURSOS, mt.mt_miscursos);
            Agrega(GEN_Locale.MT_PREF_ALUMNOS, mt.mt_alumnos);
            Agrega(GEN_Locale.MT_PREF_PROMOCIONCURSO, mt.mt_promocioncurso);
            Agrega(GEN_Locale.MT_PREF_ADMPREGUNTAS, mt.mt_admpreguntas);
            Agrega(GEN_Locale.MT_PREF_TEMATICAS, mt.mt_tematicas);
            Agrega(GEN_Locale.MT_PREF_CONFSERVIDOR, mt.mt_confservidor);

            lvw_menu.Items[0].Selected = true;
            Muestra(mt.mt_usuarios);
        }

        private void Agrega(string nombre, Form pantalla)
        {
            ListViewItem item = lvw_menu.Items.Add(nombre);
            item.Tag = pantalla;
        }

        /// <summary>
        /// Shows one screen in pn_pantalla and hides the others; a screen is placed there the
        /// first time it is chosen, so its Load runs then.
        /// </summary>
        public void Muestra(Form pantalla)
        {
            foreach (Control c in pn_pantalla.Controls)
            {
                if (c != pantalla)
                    c.Hide();
            }
            if (pantalla.Parent != pn_pantalla)
            {
                pantalla.TopLevel = false;
                pantalla.Location = new Point(0, 0);
                pn_pantalla.Controls.Add(pantalla);
            }
            pantalla.Show();
            pantalla.BringToFront();
        }

        private void lvw_menu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvw_menu.SelectedItems.Count <= 0)
                return;
            Muestra((Form)lvw_menu.SelectedItems[0].Tag);
        }

        /// <summary>
        /// Leaving Preferences only hides it, since Main_FormManager keeps this one instance, and
        /// shows Main where this window was.
        /// </summary>
        private void Preferences_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
                return;

            e.Cancel = true;
            this.Hide();
            Main_FormManager.GetInstance().main.Left = this.Left;
            Main_FormManager.GetInstance().main.Top = this.Top;
            Main_FormManager.GetInstance().main.Show();
            Main_FormManager.GetInstance().main.BringToFront();
        }
    }
}
