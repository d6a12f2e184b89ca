namespace bratelin
{
    using ADODB;
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using bratelin.GF_Wizard;
    using DMSoft;

    /// <summary>
    /// Wizard step (DESIGN) that holds the MAMUT test's questions. Each row's Tag is a filled
    /// qst_data whose GrupoIndex points into Grupos; a group whose Value is 0 or less is not yet
    /// stored, and GF_VistaPrevia.create_test_bd inserts it. cambios tells GF_List_MA_Formas to
    /// rebuild its default version.
    /// </summary>
    public partial class GF_List_MA : Form
    {
        /// <summary>CboxID(name, grp_id) items, in the order GrupoIndex refers to.</summary>
        public ArrayList Grupos = new ArrayList();
        public bool cambios = false;

        private GF_List_MA_AddPop addpop;

        public GF_List_MA()
        {
            this.InitializeComponent();
        }

        private void GF_List_MA_Load(object sender, EventArgs e)
        {
            SkinCrafter crafter = new SkinCrafter();
            crafter.SetCustomSkinWnd(base.Handle.ToInt32(), "GF_Background", false);
            crafter.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            crafter.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "GF_BBack", false);
            crafter.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "GF_BNext", false);
            crafter.SetCustomSkinWnd(this.bt_up.Handle.ToInt32(), "up", false);
            crafter.SetCustomSkinWnd(this.bt_down.Handle.ToInt32(), "down", false);
            this.Text = GF_Locale.GF_FORM_TITLEBAR;
            this.lb_title.Text = GF_Locale.GF_LIST_MA_TITLE;
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_MA_H1, 0x19, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_MA_FORMA_TIPO, 80, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_MA_H2, 200, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(GF_Locale.GF_LIST_MA_H3, this.lv_list_preg.Width - 0x131, HorizontalAlignment.Left);
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            if (this.validate_list() == 0)
            {
                GF_FormManager.GetInstance().GetNext(this);
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void GF_List_MA_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible step asks before closing.
            if (base.Visible)
            {
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void GF_List_MA_MouseEnter(object sender, EventArgs e)
        {
            base.Activate();
        }

        /// <summary>
        /// The pop-up hides instead of closing, so one instance keeps its filters. It adds the
        /// chosen questions itself through add_qst.
        /// </summary>
        private void bt_add_Click(object sender, EventArgs e)
        {
            bool first = (this.addpop == null);
            if (first)
            {
                this.addpop = new GF_List_MA_AddPop();
            }
            this.addpop.load_grps(ref this.Grupos);
            // On the first opening the pop-up's Load runs init_data itself, once its selectors exist.
            if (!first)
            {
                this.addpop.init_data(0);
            }
            this.addpop.res = DialogResult.Cancel;
            this.addpop.ShowDialog(this);
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            if (this.lv_list_preg.SelectedItems.Count > 0)
            {
                this.lv_list_preg.SelectedItems[0].Remove();
                this.renumber();
                this.cambios = true;
            }
        }

        private void bt_up_Click(object sender, EventArgs e)
        {
            if (this.lv_list_preg.SelectedItems.Count > 0 && this.lv_list_preg.SelectedItems[0].Index > 0)
            {
                this.move_item(this.lv_list_preg.SelectedItems[0], -1);
            }
        }

        private void bt_down_Click(object sender, EventArgs e)
        {
            if (this.lv_list_preg.SelectedItems.Count > 0 && this.lv_list_preg.SelectedItems[0].Index < this.lv_list_preg.Items.Count - 1)
            {
                this.move_item(this.lv_list_preg.SelectedItems[0], 1);
            }
        }

        private void move_item(ListViewItem item, int delta)
        {
            int index = item.Index;
            item.Remove();
            this.lv_list_preg.Items.Insert(index + delta, item);
            item.Selected = true;
            this.renumber();
            this.cambios = true;
        }

        private void renumber()
        {
            for (int i = 0; i < this.lv_list_preg.Items.Count; i++)
            {
                this.lv_list_preg.Items[i].Text = (i + 1).ToString();
            }
        }

        /// <summary>
        /// Empties the list and resets Grupos. For a new form (frm_id of 0 or less) Grupos holds the
        /// default group, not yet stored; otherwise it holds the groups of frm_id's questions, with
        /// their stored ids. Always returns 0.
        /// </summary>
        public int LoadGrps(long frm_id)
        {
            this.lv_list_preg.Items.Clear();
            this.Grupos.Clear();
            this.cambios = false;

            if (frm_id <= 0)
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
            cn.Close();
            return 0;
        }

        /// <summary>
        /// Loads exactly the stored form's questions, groups and option order, in the order of its
        /// first version, so GF_List_MA_Formas.RecuperaFormasDB finds every stored question. cambios
        /// stays false, so the stored versions are kept. Always returns 0.
        /// </summary>
        public int ClonaForm(long frm_id)
        {
            this.LoadGrps(frm_id);

            Connection cn = new ConnectionClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            Recordset rs = open_rs(cn, "select min(fm_id) from fm_forma where frm_id=?", frm_id);
            long fm_id = Convert.ToInt64(rs.Fields[0].Value);
            rs.Close();

            rs = open_rs(cn, "select a.preg_id,a.grp_id from preg_pregunta_frm_formulario a join fm_forma_preg_pregunta_frm_formulario b on b.frm_id=a.frm_id and b.preg_id=a.preg_id where a.frm_id=? and b.fm_id=? order by b.fpf_pos", frm_id, fm_id);
            while (!rs.EOF)
            {
                long gid = Convert.ToInt64(rs.Fields[1].Value);
                int grp_index = 0;
                for (int i = 0; i < this.Grupos.Count; i++)
                {
                    if (((CboxID)this.Grupos[i]).Value == gid) grp_index = i;
                }

                qst_data q = this.load_qst(cn, Convert.ToInt64(rs.Fields[0].Value), grp_index);
                if (q.qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
                {
                    // The stored option order, not a new random one, so printing reproduces it.
                    Recordset rs2 = open_rs(cn, "select a.op_id,b.op_valor from pof_pos_opcion_form a join op_opcion b on b.op_id=a.op_id where a.fm_id=? and a.preg_id=? order by a.pof_pos", fm_id, q.qid);
                    while (!rs2.EOF)
                    {
                        if (Convert.ToInt32(rs2.Fields[1].Value) == 100) q.key_pos = q.opcs.Count;
                        q.opcs.Add(rs2.Fields[0].Value.ToString());
                        rs2.MoveNext();
                    }
                    rs2.Close();
                }
                this.add_row(q);
                rs.MoveNext();
            }
            rs.Close();
            cn.Close();

            this.cambios = false;
            return 0;
        }

        /// <summary>
        /// Adds question preg_id in group grp_index (an index into Grupos), with a new option order.
        /// Returns 0, or -1 after a warning when the answer sheet could not hold one more question
        /// of its type; the pop-up then stops adding.
        /// </summary>
        public int add_qst(long preg_id, int grp_index)
        {
            Connection cn = new ConnectionClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            qst_data q = this.load_qst(cn, preg_id, grp_index);
            cn.Close();

            int closed = this.count_typ(QSTV1_Misc.QST_TYP.CLOSED);
            int open = this.lv_list_preg.Items.Count - closed;
            if (q.qst_typ == QSTV1_Misc.QST_TYP.CLOSED) closed++; else open++;
            if (check_limits(closed, open) != 0)
            {
                return -1;
            }

            if (q.qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
            {
                q.set_opcs_seq();
            }
            this.add_row(q);
            this.cambios = true;
            return 0;
        }

        /// <summary>
        /// The answer sheet holds 100 closed questions, or 50 closed and 20 open ones when open
        /// questions are present (the grids Functions.GetSCLine and GetDesaValue read). Shows the
        /// warning and returns -1 when closed/open counts do not fit, otherwise 0.
        /// </summary>
        public static int check_limits(int closed, int open)
        {
            string err = null;
            if (closed + open > 100)
            {
                err = GF_Locale.GF_LIST_ERR_OVER_100_QST;
            }
            else if (open > 20)
            {
                err = GF_Locale.GF_LIST_ERR_TOO_MANY_OPEN;
            }
            else if (open > 0 && closed > 50)
            {
                err = GF_Locale.GF_LIST_ERR_TOO_MANY_CLOSED;
            }
            if (err == null)
            {
                return 0;
            }
            WarningMsg msg = new WarningMsg();
            msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            msg.lb_main.Text = err;
            msg.ShowDialog();
            return -1;
        }

        /// <summary>
        /// The list must not be empty and its closed questions must all come before the open ones.
        /// Shows the warning and returns -1 otherwise, else 0.
        /// </summary>
        public int validate_list()
        {
            string err = null;
            int n = this.lv_list_preg.Items.Count;
            bool disorder = false;
            bool seen_open = false;

            for (int i = 0; i < n; i++)
            {
                if (this.typ_at(i) == QSTV1_Misc.QST_TYP.OPEN) seen_open = true;
                else if (seen_open) disorder = true;
            }

            if (n == 0)
            {
                err = GF_Locale.GF_LIST_ERR_ZERO_QST;
            }
            else if (disorder && this.typ_at(0) == QSTV1_Misc.QST_TYP.OPEN)
            {
                err = GF_Locale.GF_LIST_ERR_OPEN_BEF_CLOSED;
            }
            else if (disorder && this.typ_at(n - 1) == QSTV1_Misc.QST_TYP.CLOSED)
            {
                err = GF_Locale.GF_LIST_ERR_CLOSED_AFT_OPEN;
            }
            else if (disorder)
            {
                // Starts closed and ends open, with types mixed in between.
                err = GF_Locale.GF_LIST_ERR_SANDW_DIFF_TYPES;
            }

            if (err == null)
            {
                return 0;
            }
            WarningMsg msg = new WarningMsg();
            msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            msg.lb_main.Text = err;
            msg.ShowDialog();
            return -1;
        }

        private QSTV1_Misc.QST_TYP typ_at(int i)
        {
            return ((qst_data)this.lv_list_preg.Items[i].Tag).qst_typ;
        }

        private int count_typ(QSTV1_Misc.QST_TYP typ)
        {
            int n = 0;
            for (int i = 0; i < this.lv_list_preg.Items.Count; i++)
            {
                if (this.typ_at(i) == typ) n++;
            }
            return n;
        }

        /// <summary>
        /// Builds a qst_data for preg_id with everything but its options: type and option count
        /// (fp_id below 6 is closed with that many options), fixed order, statement, romanas,
        /// series and group.
        /// </summary>
        private qst_data load_qst(Connection cn, long preg_id, int grp_index)
        {
            qst_data q = new qst_data();
            q.qid = preg_id;
            q.GrupoIndex = grp_index;
            q.grp_id = ((CboxID)this.Grupos[grp_index]).Value;

            Recordset rs = open_rs(cn, "select fp_id,preg_fijar_pos from preg_pregunta where preg_id=?", preg_id);
            int fp_id = Convert.ToInt32(rs.Fields[0].Value);
            if (fp_id < 6)
            {
                q.qst_typ = QSTV1_Misc.QST_TYP.CLOSED;
                q.opc_num = fp_id;
                q.fixed_opc = Convert.ToInt32(rs.Fields[1].Value);
            }
            else
            {
                q.qst_typ = QSTV1_Misc.QST_TYP.OPEN;
            }
            rs.Close();

            rs = open_rs(cn, "select count(rom_id) from rom_romana where preg_id=?", preg_id);
            q.rom_num = Convert.ToInt32(rs.Fields[0].Value);
            rs.Close();

            rs = open_rs(cn, "select glpr_glosa from glpr_glosa_pregunta where preg_id=?", preg_id);
            if (!rs.EOF)
            {
                string s = rs.Fields[0].Value.ToString();
                q.glosa = QSTV1_Misc.remove_text_format_bd(ref s);
            }
            rs.Close();

            rs = open_rs(cn, "select a.sc_id,b.sc_glosa from sc_seccion_comun_preg_pregunta a join sc_seccion_comun b on b.sc_id=a.sc_id where a.preg_id=?", preg_id);
            if (!rs.EOF)
            {
                q.series_id = Convert.ToInt64(rs.Fields[0].Value);
                string s = rs.Fields[1].Value.ToString();
                q.serie_glosa = QSTV1_Misc.remove_text_format_bd(ref s);
            }
            rs.Close();

            return q;
        }

        private void add_row(qst_data q)
        {
            ListViewItem item = new ListViewItem();
            item.Text = (this.lv_list_preg.Items.Count + 1).ToString();
            if (q.qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
            {
                item.SubItems.Add(GF_Locale.GF_LIST_MA_FORMA_CERRADA);
            }
            else
            {
                item.SubItems.Add(GF_Locale.GF_LIST_MA_FORMA_ABIERTA);
            }
            item.SubItems.Add(q.glosa);
            item.SubItems.Add(this.Grupos[q.GrupoIndex].ToString());
            item.Tag = q;
            this.lv_list_preg.Items.Add(item);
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
