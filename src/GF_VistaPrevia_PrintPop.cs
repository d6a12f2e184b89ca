/*
 * Skins the pop-up, fills every label and the OK button from locale strings, and on OK replaces
 * the current user's stored row for preference 3 with one whose activada comes from ck_no. The
 * delete and the insert share one connection that is opened and closed inside the click handler.
 */
using System;
using System.Windows.Forms;
using bratelin.GF_Wizard;

namespace bratelin
{
    /// <summary>
    /// Print instructions shown after a form is saved (GF_VistaPrevia.show_print_inst) and from
    /// bt_print_inst. OK stores the "don't show again" choice as preference 3, which
    /// show_print_inst reads.
    /// </summary>
    public partial class GF_VistaPrevia_PrintPop : Form
    {
        public GF_VistaPrevia_PrintPop()
        {
            InitializeComponent();
        }

        private void GF_VistaPrevia_PrintPop_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            s.SetCustomSkinWnd(this.ck_no.Handle.ToInt32(), "PCheckBox", false);

            this.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_TITLE;
            this.bt_ok.Text = GEN_Locale.GEN_OK;
            this.lb_title.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_TITLE;
            this.lb_1.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB1;
            this.lb_2.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB2;
            this.lb_3.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB3;
            this.lb_4.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB4;
            this.lb_5.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB5;
            this.lb_6.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB6;
            this.lb_7.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_LAB7;
            this.lb_no.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_NOSHOW;
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes once this handler has saved the
        /// choice: a checked box stores activada 0 (don't show again), unchecked stores 1.
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            ADODB.Connection c = new ADODB.Connection();
            ADODB.Command cmd = new ADODB.Command();
            // Type.Missing is passed as Execute's records-affected and parameters arguments, so
            // ADO uses the parameters appended to the command.
            object o = System.Type.Missing;
            int activada = 1;

            if (ck_no.Checked)
                activada = 0;

            c.Open(GlobalParams.ConnStr, null, null, 0);

            cmd.ActiveConnection = c;
            // Deleting first means the insert below leaves one row for this user and preference,
            // whether or not a row existed before.
            cmd.CommandText = "Delete from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = ?;";
            // Placeholders bind in the order the parameters are appended: usu_id, then preu_id.
            // UserID is converted to Int32 to fit the 4-byte adInteger parameter.
            cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, Convert.ToInt32(GlobalParams.UserID)));
            // The same PrefToID(3) value is used in both commands, so the insert writes the row
            // the delete removed.
            cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, GlobalParams.PrefToID(3)));
            cmd.Execute(out o, ref o, 0);

            // A new Command is built so the delete's two parameters are not left on it. The insert
            // needs three, bound as usu_id, preu_id and activada.
            cmd = new ADODB.Command();
            cmd.ActiveConnection = c;
            cmd.CommandText = "Insert into preu_preferencias_usuario_usu_usuario (usu_id,preu_id,activada) Values (?,?,?);";
            cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, Convert.ToInt32(GlobalParams.UserID)));
            cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, GlobalParams.PrefToID(3)));
            cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, activada));
            cmd.Execute(out o, ref o, 0);

            c.Close();
        }

        /// <summary>
        /// Clicking the label toggles the checkbox, so it acts as its caption.
        /// </summary>
        private void lb_no_Click(object sender, EventArgs e)
        {
            ck_no.Checked = !ck_no.Checked;
        }
    }
}
