/*
 * Wizard page where the user picks one of four statistic types and, when allowed, the user the
 * report is for. Load skins the form and sets the localized texts. It then fills the statistic
 * list through LoadList and the user combo through GetUsers. The choices are kept in the public
 * fields ESTID and USID, and CR_SaveEst reads ESTID through CR_FormManager to pick the report it
 * builds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using bratelin.CR_Wizard;

namespace bratelin
{
    public partial class CR_SelEstad : Form
    {
        public CR_SelEstad()
        {
            InitializeComponent();
        }

        private void CR_SelEstad_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Locale.CR_SELESTAD_TITLEBAR;
            lb_title.Text = CR_Locale.CR_SELESTAD_TITLE;
            lb_sortby.Text = CR_Locale.CR_SELESTAD_USER;

            LoadList();
            GetUsers();
        }

        /// <summary>
        /// Fills cb_fm with all users ordered by surnames, then names. Each entry joins surname 1,
        /// surname 2, name 1 and name 2 with spaces, skipping empty parts. The row whose ID equals
        /// GlobalParams.UserID is selected, which raises cb_fm_SelectedIndexChanged and sets USID.
        /// If no row matches, nothing is selected and USID keeps its value. Only profile 1 can
        /// change the choice.
        /// </summary>
        public void GetUsers()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rss = new ADODB.Recordset();
            string StrQuery = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            cb_fm.Items.Clear();
            StrQuery = "Select usu_id as ID,usu_nombre_1,usu_nombre_2,usu_apellido_1,usu_apellido_2 ";
            StrQuery += "from usu_usuario order by usu_apellido_1,usu_apellido_2,usu_nombre_1,usu_nombre_2 ASC;";
            rss.Open(StrQuery, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rss.EOF)
            {
                string Nombre="";
                if (rss.Fields["usu_apellido_1"].ActualSize > 0)
                {
                    Nombre = rss.Fields["usu_apellido_1"].Value.ToString();
                }
                if (rss.Fields["usu_apellido_2"].ActualSize > 0)
                {
                    Nombre+= " " + rss.Fields["usu_apellido_2"].Value.ToString();
                }
                if (rss.Fields["usu_nombre_1"].ActualSize > 0)
                {
                    Nombre += " " + rss.Fields["usu_nombre_1"].Value.ToString();
                }
                if (rss.Fields["usu_nombre_2"].ActualSize > 0)
                {
                    Nombre += " " + rss.Fields["usu_nombre_2"].Value.ToString();
                }

                cb_fm.Items.Add(new CboxID(Nombre, Convert.ToInt64(rss.Fields["ID"].Value)));
                if (Convert.ToInt64(rss.Fields["ID"].Value) == GlobalParams.UserID)
                {
                    cb_fm.SelectedIndex = cb_fm.Items.Count - 1;
                }
                
                rss.MoveNext();

            }
            rss.Close();
            conn.Close();

            if (GlobalParams.UserProfile == 1) //Administrador
            {
                cb_fm.Enabled = true;
            }
            else
            {
                cb_fm.Enabled = false;
            }
        }

        /// <summary>
        /// Adds the four statistic titles in one column as wide as the list, with Tags 1 to 4 in
        /// order. bt_next_Click turns the selected Tag into ESTID, and CR_SaveEst compares ESTID
        /// with STUD_TYPE_ID values. The order here therefore decides which report each title leads
        /// to.
        /// </summary>
        public void LoadList()
        {
            ListViewItem LVI;
            int index = 0;

            lvw_form.Items.Clear();
            lvw_form.Columns.Clear();
            lvw_form.Columns.Add("", lvw_form.Width);
            LVI = new ListViewItem(CR_Locale.CR_SELESTAD_EST1);
            index++;
            LVI.Tag = index;
            lvw_form.Items.Add(LVI);
            LVI = new ListViewItem(CR_Locale.CR_SELESTAD_EST2);
            index++;
            LVI.Tag = index;
            lvw_form.Items.Add(LVI);
            LVI = new ListViewItem(CR_Locale.CR_SELESTAD_EST3);
            index++;
            LVI.Tag = index;
            lvw_form.Items.Add(LVI);
            LVI = new ListViewItem(CR_Locale.CR_SELESTAD_EST4);
            index++;
            LVI.Tag = index;
            lvw_form.Items.Add(LVI);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks CR_FormManager for confirmation only while the form is visible.
        /// </summary>
        private void CR_SelEstad_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void CR_SelEstad_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// When the copy is not registered, a demo notice is shown modally first, and the step then
        /// continues as usual. With no statistic selected nothing else happens. Otherwise its Tag
        /// becomes ESTID before moving on, so the later pages can read it.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            if (!GlobalParams.Registered)
            {
                PopDemo pdemo = new PopDemo();
                pdemo.Owner = this;
                pdemo.ShowDialog(this);
            }

            if (lvw_form.SelectedItems.Count > 0)
            {
                ESTID = Convert.ToInt32(lvw_form.SelectedItems[0].Tag);
                CR_FormManager.GetInstance().GetNext(this);
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            CboxID CBID = (CboxID)(cb_fm.SelectedItem);
            USID = CBID.Value;
        }

        private void lvw_form_DoubleClick(object sender, EventArgs e)
        {
        }

        private void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {

        }

        private void lvw_form_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Results of this page: USID is the chosen user's ID, and ESTID is the chosen statistic
        /// type (0 until next is pressed with a selection).
        /// </summary>
        public long USID = 0;
        public int ESTID = 0;
    }
}
