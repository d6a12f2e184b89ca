/*
 * Notice dialog with two example images and a check box captioned with NOMORE_MSG. Load skins the
 * window and check box and fills the captions from RM_Locale and GEN_Locale. Clicking OK writes
 * the check box state to the database before the dialog closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class RM_Advice : Form
    {
        public RM_Advice()
        {
            InitializeComponent();
        }

        /*
         * EVENTOS
         * */
        private void RM_Error_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            s.SetCustomSkinWnd(this.ck_no.Handle.ToInt32(), "PCheckBox", false);
            

            this.Text = bratelin.RM_Wizard.RM_Locale.RM_ADVICE_TITLEBAR;
            this.bt_ok.Text = GEN_Locale.GEN_OK;
            this.lb_main.Text = bratelin.RM_Wizard.RM_Locale.RM_ADVICE_MAIN;
            this.lb_imgA.Text = bratelin.RM_Wizard.RM_Locale.RM_ADVICE_IMGA;
            this.lb_imgB.Text = bratelin.RM_Wizard.RM_Locale.RM_ADVICE_IMGB;
            this.lb_no.Text = GEN_Locale.NOMORE_MSG;
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            ADODB.Connection c = new ADODB.Connection();
            ADODB.Recordset r = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();

            string query = "";
            // Type.Missing fills the records-affected and parameters arguments of Execute, which
            // are not used here.
            object o = System.Type.Missing;
            // Stored as 1 by default and as 0 when ck_no is checked.
            int activada = 1;

            if (ck_no.Checked)
                activada = 0;

            c.Open(GlobalParams.ConnStr, null, null, 0);

            // Any existing row for this user and preference is deleted first, so the insert below
            // leaves a single row for the pair.
            query = "Delete from preu_preferencias_usuario_usu_usuario where usu_id = " + GlobalParams.UserID.ToString() + " "
                        + "and preu_id = " + GlobalParams.PrefToID(1).ToString() + ";";

            cmd.ActiveConnection = c;
            cmd.CommandText = query;
            cmd.Execute(out o, ref o, 0);

            //insert
            query = "Insert into preu_preferencias_usuario_usu_usuario (usu_id,preu_id,activada) Values (";
            query += GlobalParams.UserID.ToString() + "," + GlobalParams.PrefToID(1).ToString() + "," + activada.ToString() +  ");";

            cmd.ActiveConnection = c;
            cmd.CommandText = query;
            cmd.Execute(out o, ref o, 0);


            c.Close();
        }

        private void lb_acepto_Click(object sender, EventArgs e)
        {
            // Clicking the caption toggles the check box, which is itself drawn as a small button.
            ck_no.Checked = !ck_no.Checked;
        }



    }
}
