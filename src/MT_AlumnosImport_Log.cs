/*
 * Dialog that shows the counts of an import. The caller fills the public text boxes and Path
 * before showing it, Load applies the skin and localized captions, and OK closes it with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class MT_AlumnosImport_Log : Form
    {
        /// <summary>
        /// Log file opened by the view-log button; it stays empty unless the caller sets it.
        /// </summary>
        public string Path = "";                               //path del log

        public MT_AlumnosImport_Log()
        {
            InitializeComponent();
        }

        /*
         * FORM EVENTOS
         * */
        //carga
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES;
            this.lb_tot.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_TOTAL;
            this.lb_inserted.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_SUCCESS;
            this.lb_fail.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_ERR;
            this.lb_warnings.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_WARNING;
            this.bt_viewlog.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_RES_VIEWLOG;
            this.bt_ok.Text = GEN_Locale.GEN_OK;
        }


        //visualizar log
        private void bt_viewlog_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the log with the program the shell associates with it. Any failure, such
                // as an empty or missing path, is ignored and the dialog stays open.
                System.Diagnostics.Process.Start(Path);
            }
            catch
            {}

        }
    }
}
