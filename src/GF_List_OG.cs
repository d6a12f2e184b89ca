namespace bratelin
{
    using ADODB;
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using bratelin.GF_Wizard;
    using DMSoft;

    /// <summary>
    /// Wizard step (DESIGN) that lists the IXLABEX answer sheet's items. Each row's Tag is a
    /// qst_data with qst_typ, opc_num and grp_id, where grp_id is an index into Grupos and, once
    /// insert_groups_bd has run, into grp_id. Closed items always come before open ones.
    /// </summary>
    public partial class GF_List_OG : Form
    {
        /// <summary>CboxID(name, grp_id) items; a Value of 0 or less is a group not yet stored.</summary>
        public ArrayList Grupos = new ArrayList();
        /// <summary>Stored group ids, at the same indexes as Grupos; filled by insert_groups_bd.</summary>
        public ArrayList grp_id = new ArrayList();

        public GF_List_OG()
        {
            this.InitializeComponent();
        }

        private void GF_List_OG_Load(object sender, EventArgs e)
        {
            SkinCrafter crafter = new SkinCrafter();
            crafter.SetCustomSkinWnd(base.Handle.ToInt32(), "GF_Background", false);
            crafter.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            crafter.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "GF_BBack", false);
            crafter.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "GF_BNext", false);
            this.Text = GF_Locale.GF_FORM_TITLEBAR;
            this.lb_title.Text = GF_Locale.GF_LIST_OG_TITLE;
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_OG_H1, 0x19, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_OG_H2, 200, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_OG_H3, this.lv_list_preg.Width - 0xE1, HorizontalAlignment.Left);
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            if (this.lv_list_preg.Items.Count == 0)
            {
                WarningMsg msg = new WarningMsg();
                msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                msg.lb_main.Text = GF_Locale.GF_LIST_ERR_ZERO_QST;
                msg.ShowDialog();
                return;
            }
            GF_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void GF_List_OG_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible step asks before closing.
            if (base.Visible)
            {
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void GF_List_OG_MouseEnter(object sender, EventArgs e)
        {
            base.Activate();
        }

        private void bt_add_Click(object sender, EventArgs e)
        {
            GF_List_OG_AddModPop pop = new GF_List_OG_AddModPop();
            pop.init_data(0, this.Grupos, 5, 0);
            if (pop.ShowDialog(this) == DialogResult.OK)
            {
                this.add_items(pop.fp, pop.num, pop.grp_index);
            }
        }

        private void bt_mod_Click(object sender, EventArgs e)
        {
            if (this.lv_list_preg.SelectedItems.Count == 0)
            {
                return;
            }
            qst_data first = (qst_data)this.lv_list_preg.SelectedItems[0].Tag;
            GF_List_OG_AddModPop pop = new GF_List_OG_AddModPop();
            pop.init_data(1, this.Grupos, first.qst_typ == QSTV1_Misc.QST_TYP.CLOSED ? first.opc_num : 6, (int)first.grp_id);
            if (pop.ShowDialog(this) == DialogResult.OK)
            {
                this.mod_items(pop.fp, pop.grp_index);
            }
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.lv_list_preg.SelectedItems)
            {
                item.Remove();
            }
            this.reorder();
        }

        /// <summary>
        /// Adds num items of type fp (1-5: closed with that many options, 6: open) in group
        /// grp_index. Returns -1, adding nothing, when the answer sheet could not hold them.
        /// </summary>
        public int add_items(int fp, int num, int grp_index)
        {
            int closed = this.closed_num();
            int open = this.open_num();
            if (fp < 6) closed += num; else open += num;
            if (GF_List_MA.check_limits(closed, open) != 0)
            {
                return -1;
            }
            for (int i = 0; i < num; i++)
            {
                this.lv_list_preg.Items.Add(this.new_row(fp, grp_index));
            }
            this.reorder();
            return 0;
        }

        /// <summary>
        /// Gives every selected item type fp and group grp_index. Returns -1, changing nothing,
        /// when the answer sheet could not hold the result.
        /// </summary>
        public int mod_items(int fp, int grp_index)
        {
            int closed = this.closed_num();
            int open = this.open_num();
            foreach (ListViewItem item in this.lv_list_preg.SelectedItems)
            {
                if (((qst_data)item.Tag).qst_typ == QSTV1_Misc.QST_TYP.CLOSED) closed--; else open--;
                if (fp < 6) closed++; else open++;
            }
            if (GF_List_MA.check_limits(closed, open) != 0)
            {
                return -1;
            }
            foreach (ListViewItem item in this.lv_list_preg.SelectedItems)
            {
                ListViewItem row = this.new_row(fp, grp_index);
                item.SubItems[1].Text = row.SubItems[1].Text;
                item.SubItems[2].Text = row.SubItems[2].Text;
                item.Tag = row.Tag;
            }
            this.reorder();
            return 0;
        }

        private ListViewItem new_row(int fp, int grp_index)
        {
            qst_data q = new qst_data();
            if (fp < 6)
            {
                q.qst_typ = QSTV1_Misc.QST_TYP.CLOSED;
                q.opc_num = fp;
            }
            else
            {
                q.qst_typ = QSTV1_Misc.QST_TYP.OPEN;
            }
            q.grp_id = grp_index;
            q.GrupoIndex = grp_index;

            ListViewItem item = new ListViewItem();
            item.SubItems.Add(GlobalParams.Tpp2Str(fp));
            item.SubItems.Add(this.Grupos[grp_index].ToString());
            item.Tag = q;
            return item;
        }

        /// <summary>
        /// Puts closed items before open ones, keeping the order within each type, and numbers the
        /// rows from 1.
        /// </summary>
        private void reorder()
        {
            ArrayList closed = new ArrayList();
            ArrayList open = new ArrayList();
            foreach (ListViewItem item in this.lv_list_preg.Items)
            {
                if (((qst_data)item.Tag).qst_typ == QSTV1_Misc.QST_TYP.CLOSED) closed.Add(item); else open.Add(item);
            }
            this.lv_list_preg.Items.Clear();
            closed.AddRange(open);
            for (int i = 0; i < closed.Count; i++)
            {
                ListViewItem item = (ListViewItem)closed[i];
                item.Text = (i + 1).ToString();
                this.lv_list_preg.Items.Add(item);
            }
        }

        public int closed_num()
        {
            int n = 0;
            foreach (ListViewItem item in this.lv_list_preg.Items)
            {
                if (((qst_data)item.Tag).qst_typ == QSTV1_Misc.QST_TYP.CLOSED) n++;
            }
            return n;
        }

        public int open_num()
        {
            return this.lv_list_preg.Items.Count - this.closed_num();
        }

        /// <summary>
        /// Empties the list. A frm_id of 0 starts a new sheet with the default group; otherwise the
        /// stored form's items and groups are loaded in their stored order. Always returns 0.
        /// </summary>
        public int load_data(long frm_id)
        {
            this.lv_list_preg.Items.Clear();
            this.Grupos.Clear();
            this.grp_id.Clear();

            if (frm_id == 0)
            {
                this.Grupos.Add(new CboxID(GF_Locale.GF_DEFAULT_GROUP, -1));
                return 0;
            }

            Connection cn = new ConnectionClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            Recordset rs = open_rs(cn, "select distinct g.grp_id,g.grp_nombre from grp_grupo_preg g join preg_pregunta_frm_formulario p on p.grp_id=g.grp_id where p.frm_id=? order by g.grp_id", frm_id);
            while (!rs.EOF)
            {
                this.Grupos.Add(new CboxID(rs.Fields[1].Value.ToString(), Convert.ToInt64(rs.Fields[0].Value)));
                rs.MoveNext();
            }
            rs.Close();

            rs = open_rs(cn, "select p.fp_id,a.grp_id from fm_forma_preg_pregunta_frm_formulario b join preg_pregunta p on p.preg_id=b.preg_id join preg_pregunta_frm_formulario a on a.preg_id=b.preg_id and a.frm_id=b.frm_id where b.frm_id=? order by b.fpf_pos", frm_id);
            while (!rs.EOF)
            {
                long gid = Convert.ToInt64(rs.Fields[1].Value);
                int grp_index = 0;
                for (int i = 0; i < this.Grupos.Count; i++)
                {
                    if (((CboxID)this.Grupos[i]).Value == gid) grp_index = i;
                }
                this.lv_list_preg.Items.Add(this.new_row(Convert.ToInt32(rs.Fields[0].Value), grp_index));
                rs.MoveNext();
            }
            rs.Close();
            cn.Close();

            this.reorder();
            return 0;
        }

        /// <summary>
        /// Stores the groups not yet in grp_grupo_preg, on its own connection, and fills grp_id
        /// with every group's id in Grupos order. Always returns 0.
        /// </summary>
        public int insert_groups_bd()
        {
            Connection cn = new ConnectionClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            this.grp_id.Clear();
            foreach (CboxID ci in this.Grupos)
            {
                if (ci.Value <= 0)
                {
                    Command cmd = new CommandClass();
                    cmd.ActiveConnection = cn;
                    cmd.CommandText = "insert into grp_grupo_preg (grp_nombre) values (?) returning grp_id";
                    string name = ci.ToString();
                    cmd.Parameters.Append(cmd.CreateParameter("", DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(name.Length, 1), name));
                    Recordset rs = new RecordsetClass();
                    rs.Open(cmd, Type.Missing, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
                    ci.Value = Convert.ToInt64(rs.Fields[0].Value);
                    rs.Close();
                }
                this.grp_id.Add(ci.Value);
            }
            cn.Close();
            return 0;
        }

        /// <summary>
        /// Opens a read-only recordset for sql, binding ids to its '?' placeholders in order.
        /// </summary>
        private static Recordset open_rs(Connection cn, string sql, params long[] ids)
        {
            Command cmd = new CommandClass();
            cmd.ActiveConnection = cn;
            cmd.CommandText = sql;
            foreach (long id in ids)
            {
                cmd.Parameters.Append(cmd.CreateParameter("", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 4, Convert.ToInt32(id)));
            }
            Recordset rs = new RecordsetClass();
            rs.Open(cmd, Type.Missing, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            return rs;
        }
    }
}
