/*
 * Dialog with one drop-down of users and an OK button. GetUsers fills the public cb_user from
 * usu_usuario, one item per row, and preselects the row whose ID equals its argument.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    /// <summary>
    /// Lets an administrator who has just logged in choose the user to work as; the administrator's
    /// own entry is preselected.
    /// </summary>
    public partial class Suplantador : Form
    {
        public Suplantador()
        {
            InitializeComponent();
        }

        private void Suplantador_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            lb_user.Text = GEN_Locale.LG_USERNAME;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }

        public void GetUsers(long UserID)
        {
            // Each call opens its own connection from GlobalParams.ConnStr and closes it after the
            // last row.
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rss = new ADODB.Recordset();
            string StrQuery = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            // Clearing first makes a repeat call replace the list instead of adding to it.
            cb_user.Items.Clear();
            StrQuery = "Select usu_id as ID,usu_nombre_1,usu_nombre_2,usu_apellido_1,usu_apellido_2 ";
            StrQuery += "from usu_usuario order by usu_apellido_1,usu_apellido_2,usu_nombre_1,usu_nombre_2 ASC;";
            rss.Open(StrQuery, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rss.EOF)
            {
                string Nombre = "";
                // A column joins the text only when ActualSize is above 0, and every column after
                // the first adds a leading space. Values X, null, Y, null give "X Y", while null,
                // X, Y, null give " X Y".
                if (rss.Fields["usu_apellido_1"].ActualSize > 0)
                {
                    Nombre = rss.Fields["usu_apellido_1"].Value.ToString();
                }
                if (rss.Fields["usu_apellido_2"].ActualSize > 0)
                {
                    Nombre += " " + rss.Fields["usu_apellido_2"].Value.ToString();
                }
                if (rss.Fields["usu_nombre_1"].ActualSize > 0)
                {
                    Nombre += " " + rss.Fields["usu_nombre_1"].Value.ToString();
                }
                if (rss.Fields["usu_nombre_2"].ActualSize > 0)
                {
                    Nombre += " " + rss.Fields["usu_nombre_2"].Value.ToString();
                }

                cb_user.Items.Add(new CboxID(Nombre, Convert.ToInt64(rss.Fields["ID"].Value)));
                // The match is selected as soon as it is added, and later adds keep that
                // selection. A repeated ID moves the selection to the last match, and if no ID
                // matches, nothing is selected.
                if (Convert.ToInt64(rss.Fields["ID"].Value) == UserID)
                {
                    cb_user.SelectedIndex = cb_user.Items.Count - 1;
                }
                rss.MoveNext();
            }
            rss.Close();
            conn.Close();
        }
    }
}
