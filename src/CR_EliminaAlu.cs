/*
 * The wizard manager calls LoadAlu with the chosen exam before showing this page, and again when
 * returning from the finish page. Next asks for confirmation in a warning dialog, runs DeleteAlu
 * once per selected row, then hands control to the manager. Back and Cancel also defer to the
 * manager. Closing while visible goes through the shared close warning, which may shut the whole
 * wizard.
 */
using System;
using System.Windows.Forms;
using ADODB;
using DMSoft;
using bratelin.CR_Wizard;

namespace bratelin
{
    /// <summary>
    /// Wizard step of the delete job: lists the students who answered the chosen exam; Next
    /// deletes the selected students' results for that exam after a warning.
    /// Item Tag = alu_id, SubItems[1].Tag = fm_id.
    /// </summary>
    public partial class CR_EliminaAlu : Form
    {
        public CR_EliminaAlu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills the list from scratch with one row per answered-form row of the exam, sorted by
        /// identifier, then by full name. A student who answered several forms of the exam appears
        /// once per form, and each row carries its own fm_id.
        /// </summary>
        public void LoadAlu(long FRMID)
        {
            Connection conn = new Connection();
            Recordset rs = new Recordset();
            String Query = "";

            lvw_form.Items.Clear();
            conn.Open(GlobalParams.ConnStr, null, null, 0);
            Query = "Select FA.fm_id as FMID, A.alu_id as AID, A.alu_identificador as IDENT, ";
            // concat_ws joins the four name parts with single spaces and skips NULL parts, so a
            // missing second name leaves no double space.
            Query += "concat_ws(' ', A.alu_nombre_1, A.alu_nombre_2, A.alu_apellido_1, A.alu_apellido_2) as NOMBRE ";
            Query += "from fm_forma F join fm_forma_alu_alumno FA on F.fm_id = FA.fm_id ";
            Query += "join alu_alumno A on A.alu_id = FA.alu_id ";
            Query += "where F.frm_id = ? order by 3, 4;";
            Command cmd = new Command();
            cmd.ActiveConnection = conn;
            cmd.CommandText = Query;
            // FRMID must fit in an Int32: above Int32.MaxValue, Convert.ToInt32 throws
            // OverflowException before the query runs.
            cmd.Parameters.Append(cmd.CreateParameter("p0", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 0, Convert.ToInt32(FRMID)));
            rs.Open(cmd, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                ListViewItem lvi = new ListViewItem(rs.Fields["IDENT"].Value.ToString());
                lvi.Tag = Convert.ToInt64(rs.Fields["AID"].Value);
                lvi.SubItems.Add(rs.Fields["NOMBRE"].Value.ToString());
                lvi.SubItems[1].Tag = Convert.ToInt64(rs.Fields["FMID"].Value);
                lvw_form.Items.Add(lvi);
                rs.MoveNext();
            }
            rs.Close();
            conn.Close();
        }

        /// <summary>
        /// Removes the student's marks, stored sheet image and answered-form row for one form, in
        /// one transaction per student.
        /// </summary>
        private void DeleteAlu(long ALUID, long FMID)
        {
            Connection conn = new Connection();
            object o = Type.Missing;
            // The answered-form row is deleted last, after the three tables keyed by the same
            // student and form pair. A table with no matching rows simply deletes nothing.
            string[] tables = { "ma_marca_alumno", "mp_marca_profe", "rpimg_respaldo_imagen", "fm_forma_alu_alumno" };

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            // The four deletes run in one transaction and become permanent together at
            // CommitTrans.
            conn.BeginTrans();
            foreach (string table in tables)
            {
                Command cmd = new Command();
                cmd.ActiveConnection = conn;
                cmd.CommandText = "Delete from " + table + " where alu_id = ? and fm_id = ?;";
                // Parameters bind by position: p0 fills the first placeholder (alu_id) and p1 the
                // second (fm_id), so the append order must match the WHERE clause.
                cmd.Parameters.Append(cmd.CreateParameter("p0", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 0, Convert.ToInt32(ALUID)));
                cmd.Parameters.Append(cmd.CreateParameter("p1", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 0, Convert.ToInt32(FMID)));
                cmd.Execute(out o, ref o, 0);
            }
            conn.CommitTrans();
            conn.Close();
        }

        private void CR_EliminaAlu_Load(object sender, EventArgs e)
        {
            SkinCrafter sc = new SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Locale.CR_ELIMINA_ALU_TITLEBAR;
            lb_title.Text = CR_Locale.CR_ELIMINA_ALU_TITLE;
            // Load fires once per instance, so the columns are added only once, even if LoadAlu
            // already filled items. With the designer width of 485, the name column gets 370
            // pixels, leaving 5 beside the 110-pixel id column.
            lvw_form.Columns.Add(CR_Locale.CR_ELIMINA_ALU_LV_ID, 110);
            lvw_form.Columns.Add(CR_Locale.CR_ELIMINA_ALU_LV_NOMBRE, lvw_form.Width - 115);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_EliminaAlu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pages closed by the manager while hidden skip the prompt. A visible page stays open
            // when CloseWarning returns true.
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        private void CR_EliminaAlu_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            if (lvw_form.SelectedItems.Count <= 0)
                return;

            WarningMsg msg = new WarningMsg();
            msg.Owner = this;
            msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            msg.lb_main.Text = CR_Locale.CR_ELIMINA_ALU_WAR;
            if (msg.ShowDialog() != DialogResult.OK)
                return;

            // Each selected row is deleted in its own transaction. The list is not refreshed here;
            // it is reloaded when the page is reached again from the finish page.
            foreach (ListViewItem lvi in lvw_form.SelectedItems)
            {
                DeleteAlu(Convert.ToInt64(lvi.Tag), Convert.ToInt64(lvi.SubItems[1].Tag));
            }
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }
    }
}
