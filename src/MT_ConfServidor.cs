using System;
using System.Windows.Forms;

namespace bratelin
{
    /// <summary>
    /// Server settings screen: the database connection (server, port, database, user and
    /// password). Apply writes them to config.xml through Functions.SetConfig, with user and
    /// password encrypted by GlobalParams.EncKey as read_config_xml expects; they take effect at
    /// the next start.
    /// </summary>
    public partial class MT_ConfServidor : Form
    {
        public MT_ConfServidor()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);

            lb_listtitle.Text = GEN_Locale.MT_CONFSERVIDOR_TITULO;
            lb_server.Text = GEN_Locale.MT_CONFSERVIDOR_SERVER;
            lb_port.Text = GEN_Locale.MT_CONFSERVIDOR_PORT;
            lb_db.Text = GEN_Locale.MT_CONFSERVIDOR_DB;
            lb_user.Text = GEN_Locale.MT_CONFSERVIDOR_USER;
            lb_pass.Text = GEN_Locale.MT_CONFSERVIDOR_PASS;
            bt_guardar.Text = GEN_Locale.GEN_APPLY;

            // The settings in use, as read_config_xml left them.
            tx_server.Text = GlobalParams.ip;
            tx_port.Text = GlobalParams.DBPort;
            tx_db.Text = GlobalParams.dbname;
            tx_user.Text = GlobalParams.user;
            tx_pass.Text = GlobalParams.pass;
        }

        private void bt_guardar_Click(object sender, EventArgs e)
        {
            Functions.SetConfig(tx_server.Text.Trim(), tx_port.Text.Trim(), tx_db.Text.Trim(),
                Functions.EncryptString(tx_user.Text, GlobalParams.EncKey),
                Functions.EncryptString(tx_pass.Text, GlobalParams.EncKey));
        }
    }
}
