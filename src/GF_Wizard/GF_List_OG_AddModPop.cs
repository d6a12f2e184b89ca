using System;
using System.Collections;
using System.Windows.Forms;

namespace bratelin.GF_Wizard
{
    /// <summary>
    /// Pop-up of GF_List_OG that adds num items (mode 0) or changes the selected ones (mode 1):
    /// their type (fp 1-5: closed with that many options, 6: open) and their group, old or new.
    /// A new group is appended to the caller's group list on OK, like GF_List_MA_AddPop does.
    /// </summary>
    public partial class GF_List_OG_AddModPop : Form
    {
        public int fp = 5;
        public int num = 1;
        public int grp_index = 0;

        private int mode = 0;
        private ArrayList grupos;

        public GF_List_OG_AddModPop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before ShowDialog. grupos (CboxID items) is the list a new group is added to.
        /// </summary>
        public int init_data(int mode, ArrayList grupos, int fp, int grp_index)
        {
            this.mode = mode;
            this.grupos = grupos;

            cb_tipo.Items.Clear();
            for (int i = 1; i <= 6; i++)
            {
                cb_tipo.Items.Add(GlobalParams.Tpp2Str(i));
            }
            cb_tipo.SelectedIndex = fp - 1;

            cb_grp_old.Items.Clear();
            foreach (CboxID cid in grupos)
            {
                cb_grp_old.Items.Add(cid);
            }
            cb_grp_old.SelectedIndex = grp_index;
            rb_grp_old.Checked = true;

            // Modifying changes the selected items, so there is no count to give.
            nud_num.Enabled = (mode == 0);

            return 0;
        }

        private void GF_List_OG_AddModPop_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = GF_Locale.GF_LIST_OG_ADDMOD_TITLE;
            if (mode == 0)
            {
                lb_title.Text = GF_Locale.GF_LIST_OG_ADDMOD_ADD_TITLE;
            }
            else
            {
                lb_title.Text = GF_Locale.GF_LIST_OG_ADDMOD_MOD_TITLE;
            }
            lb_tipo.Text = GF_Locale.GF_LIST_OG_ADDMOD_TIPO;
            lb_num.Text = GF_Locale.GF_LIST_OG_ADDMOD_NUM;
            lb_grp_old.Text = GF_Locale.GF_LIST_OG_ADDMOD_GRUPO_OLD;
            lb_grp_new.Text = GF_Locale.GF_LIST_OG_ADDMOD_GRUPO_NEW;
            bt_ok.Text = GEN_Locale.GEN_OK;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes after the choice is read.
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            fp = cb_tipo.SelectedIndex + 1;
            num = Convert.ToInt32(nud_num.Value);

            if (rb_grp_old.Checked)
            {
                grp_index = cb_grp_old.SelectedIndex;
            }
            else
            {
                grupos.Add(new CboxID(tb_grp_new.Text, -1));
                // The new group was appended, so it sits at the last index.
                grp_index = grupos.Count - 1;
            }
        }

        private void rb_grp_old_CheckedChanged(object sender, EventArgs e)
        {
            cb_grp_old.Enabled = rb_grp_old.Checked;
            tb_grp_new.Enabled = !rb_grp_old.Checked;
        }

        private void lb_grp_old_Click(object sender, EventArgs e)
        {
            rb_grp_old.Checked = true;
        }

        private void lb_grp_new_Click(object sender, EventArgs e)
        {
            rb_grp_new.Checked = true;
        }
    }
}
