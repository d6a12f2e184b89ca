/*
 * Wizard step form where the user picks one course. On load it skins the window and its three
 * buttons, sets localized texts, and fills the sede and ciclo drop-downs from the database through
 * SetOptions. Each change in either drop-down reruns the course query in GetValues, filtered by
 * the selected ids and by the user id held in CR_FormManager's cr_selestad form. Next copies the
 * chosen row into CURID and CURNAME and hands control to CR_FormManager.GetNext; Back calls
 * GetBack.
 */
namespace bratelin
{
    public class CR_FilCurso : System.Windows.Forms.Form
    {
        /// <summary>
        /// CURID and CURNAME stay at 0 and "" until bt_next_Click fills them from the selected list
        /// row, just before GetNext is called.
        /// </summary>
        public long CURID = 0;
        public string CURNAME = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.ListView lvw_form;
        private System.Windows.Forms.Label lb_ciclo;
        private System.Windows.Forms.ComboBox cb_ciclo;
        private System.Windows.Forms.ComboBox cb_sede;
        private System.Windows.Forms.Label lb_sede;

        #region UI Events

        public CR_FilCurso()
        {
            InitializeComponent();
        }

        private void CR_FilCurso_Load(object sender, System.EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = CR_Wizard.CR_Locale.CR_FILCURSO_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_FILCURSO_TITLE;

            lb_sede.Text = CR_Wizard.CR_Locale.CR_FILCURSO_SEDE;
            lb_ciclo.Text = CR_Wizard.CR_Locale.CR_FILCURSO_CICLO;

            // SetOptions assigns SelectedIndex on both combo boxes, which fires
            // cb_gen_SelectedIndexChanged, so the course list is filled here without a separate
            // call.
            SetOptions();
        }

        /// <summary>
        /// Rebuilds the list view from scratch, so it is safe to call on every filter change.
        /// Sorting is reset to None so the next column click starts ascending. The first column
        /// takes whatever width the second does not: with the designer width of 485 it gets 325 and
        /// the code column 160.
        /// </summary>
        private void GetValues(long SEDEID, long CICLOID)
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = "";

            lvw_form.Columns.Clear();
            lvw_form.Items.Clear();
            lvw_form.Sorting = System.Windows.Forms.SortOrder.None;
            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_FILCURSO_HEADER1, lvw_form.Width - 160);
            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_FILCURSO_HEADER2, 160);

            // Each call opens its own connection and closes it at the end; none is kept between
            // calls.
            conn.Open(GlobalParams.ConnStr, null, null, 0);

            sql  = "Select C.cur_id as ID,cur_nombre, cur_codigo as COD ";
            sql += "from cur_curso C join usu_usuario_cur_curso UC ";
            sql += "on 1=1 ";
            if(SEDEID>0)
                sql+="and C.col_id = "+SEDEID.ToString()+" ";
            if(CICLOID>0)
                sql+="and C.cl_id = "+CICLOID.ToString()+" ";
            // Only courses linked to the user id read from cr_selestad.USID through
            // usu_usuario_cur_curso are listed.
            sql += "and UC.usu_id = " + CR_FormManager.GetInstance().cr_selestad.USID.ToString() + " ";
            sql += "and C.cur_id = UC.cur_id ";
            sql += "order by cur_nombre ASC; ";
            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!rs.EOF)
            {
                string f_1 = "";
                string f_2 = "";

                // A value is read only when ActualSize reports data; otherwise the cell stays an
                // empty string.
                if (rs.Fields[("cur_nombre")].ActualSize > 0)
                    f_1 = rs.Fields["cur_nombre"].Value.ToString();
                if (rs.Fields[("COD")].ActualSize > 0)
                    f_2 = rs.Fields["COD"].Value.ToString();

                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(f_1);
                // The course id rides in Tag, and bt_next_Click reads it back from there.
                item.Tag = System.Convert.ToInt64(rs.Fields["ID"].Value);
                item.SubItems.Add(f_2);
                lvw_form.Items.Add(item);
                rs.MoveNext();
            }

            rs.Close();
            conn.Close();
        }
        public void SetOptions()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Sedes are loaded in whatever order the database returns them.
            sql = "Select C.col_id as ID,col_nombre as NOMBRE from col_colegio C ;";
            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            cb_sede.Items.Clear();
            while (!rs.EOF)
            {
                string f_1 = "";
                if (rs.Fields[("NOMBRE")].ActualSize > 0)
                    f_1 = rs.Fields["NOMBRE"].Value.ToString();
                cb_sede.Items.Add(new CboxID(f_1, System.Convert.ToInt64(rs.Fields[("ID")].Value)));
                rs.MoveNext();
            }
            rs.Close();
            // Selecting the first sede triggers the first course load, while cb_ciclo may still be
            // empty, so that load has no ciclo filter.
            if (cb_sede.Items.Count > 0)
                cb_sede.SelectedIndex = 0;

            // Ciclos come newest first by cl_fecha.
            sql = "Select C.cl_id as ID,cl_nombre as NOMBRE, cl_fecha from cl_ciclo C ";
            sql += "order by cl_fecha DESC;";
            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            cb_ciclo.Items.Clear();
            while (!rs.EOF)
            {
                string f_1 = "";
                if (rs.Fields[("NOMBRE")].ActualSize > 0)
                    f_1 = rs.Fields["NOMBRE"].Value.ToString();
                cb_ciclo.Items.Add(new CboxID(f_1, System.Convert.ToInt64(rs.Fields[("ID")].Value)));
                rs.MoveNext();
            }
            rs.Close();
            // The last item is the one with the oldest cl_fecha. With three ciclos sorted newest
            // first, index 2 is picked.
            if (cb_ciclo.Items.Count > 0)
                cb_ciclo.SelectedIndex = cb_ciclo.Items.Count - 1;

            conn.Close();
        }
        private void bt_cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void CR_FilCurso_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The warning is asked for only while the form is shown. CloseWarning's result becomes
            // Cancel, so true keeps the form open.
            if (this.Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void CR_FilCurso_MouseEnter(object sender, System.EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, System.EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected. With none, a warning dialog
            // is shown and the wizard stays on this step.
            if (lvw_form.SelectedItems.Count <= 0)
            {
                ClickOKMsg msg = new ClickOKMsg();
                msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                msg.lb_main.Text = CR_Wizard.CR_Locale.CR_SMESSAGE_VAL8_MAINTEXT;
                msg.ShowDialog();
            }
            else
            {
                CURID = System.Convert.ToInt64(lvw_form.SelectedItems[0].Tag);
                CURNAME = lvw_form.SelectedItems[0].Text;
                CR_FormManager.GetInstance().GetNext(this);
            }
        }

        private void bt_back_Click(object sender, System.EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        #endregion

        /// <summary>
        /// Both combo boxes share this handler. A missing selection leaves its id at 0, which
        /// GetValues treats as no filter.
        /// </summary>
        private void cb_gen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            long SEDEID = 0;
            long CICLOID = 0;
            CboxID o;
            o = (CboxID)cb_sede.SelectedItem;
            if(o!=null)SEDEID = o.Value;
            o = (CboxID)cb_ciclo.SelectedItem;
            if(o!=null)CICLOID = o.Value;

            GetValues(SEDEID,CICLOID);
        }

        /// <summary>
        /// Each click flips the order: Ascending becomes Descending, and anything else, including
        /// None, becomes Ascending. GetValues adds only columns 0 and 1, which compare as strings.
        /// </summary>
        private void lvw_form_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            bratelin.ListViewColumnSort sorter = new bratelin.ListViewColumnSort(e.Column);
            if (lvw_form.Sorting == System.Windows.Forms.SortOrder.Ascending)
                sorter.Sorting = System.Windows.Forms.SortOrder.Descending;
            else
                sorter.Sorting = System.Windows.Forms.SortOrder.Ascending;

            lvw_form.Sorting = sorter.Sorting;

            switch (e.Column)
            {
                case 0:
                    sorter.CompararPor = bratelin.ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    sorter.CompararPor = bratelin.ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 2:
                    sorter.CompararPor = bratelin.ListViewColumnSort.TipoCompare.Numero;
                    break;
            }
            // Assigning the sorter makes the ListView sort its items at once with the new order.
            lvw_form.ListViewItemSorter = sorter;
        }

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both combo boxes are wired to cb_gen_SelectedIndexChanged here, and
        /// Load, MouseEnter and FormClosing are hooked to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lvw_form = new System.Windows.Forms.ListView();
            this.lb_ciclo = new System.Windows.Forms.Label();
            this.cb_ciclo = new System.Windows.Forms.ComboBox();
            this.cb_sede = new System.Windows.Forms.ComboBox();
            this.lb_sede = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 5;
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // bt_next
            // 
            this.bt_next.Location = new System.Drawing.Point(701, 486);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(45, 45);
            this.bt_next.TabIndex = 1;
            this.bt_next.UseVisualStyleBackColor = true;
            this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
            // 
            // bt_back
            // 
            this.bt_back.Location = new System.Drawing.Point(620, 486);
            this.bt_back.Name = "bt_back";
            this.bt_back.Size = new System.Drawing.Size(45, 45);
            this.bt_back.TabIndex = 6;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(486, 37);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            // 
            // lvw_form
            // 
            this.lvw_form.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(245, 159);
            this.lvw_form.MultiSelect = false;
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 303);
            this.lvw_form.TabIndex = 4;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            this.lvw_form.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_form_ColumnClick);
            // 
            // lb_ciclo
            // 
            this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ciclo.Location = new System.Drawing.Point(504, 89);
            this.lb_ciclo.Name = "lb_ciclo";
            this.lb_ciclo.Size = new System.Drawing.Size(227, 23);
            this.lb_ciclo.TabIndex = 13;
            this.lb_ciclo.Text = "label1";
            // 
            // cb_ciclo
            // 
            this.cb_ciclo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ciclo.FormattingEnabled = true;
            this.cb_ciclo.Location = new System.Drawing.Point(504, 115);
            this.cb_ciclo.Name = "cb_ciclo";
            this.cb_ciclo.Size = new System.Drawing.Size(226, 26);
            this.cb_ciclo.TabIndex = 3;
            this.cb_ciclo.SelectedIndexChanged += new System.EventHandler(this.cb_gen_SelectedIndexChanged);
            // 
            // cb_sede
            // 
            this.cb_sede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sede.FormattingEnabled = true;
            this.cb_sede.Location = new System.Drawing.Point(245, 115);
            this.cb_sede.Name = "cb_sede";
            this.cb_sede.Size = new System.Drawing.Size(235, 26);
            this.cb_sede.TabIndex = 2;
            this.cb_sede.SelectedIndexChanged += new System.EventHandler(this.cb_gen_SelectedIndexChanged);
            // 
            // lb_sede
            // 
            this.lb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sede.Location = new System.Drawing.Point(245, 89);
            this.lb_sede.Name = "lb_sede";
            this.lb_sede.Size = new System.Drawing.Size(235, 23);
            this.lb_sede.TabIndex = 15;
            this.lb_sede.Text = "label1";
            // 
            // CR_FilCurso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.cb_sede);
            this.Controls.Add(this.lb_sede);
            this.Controls.Add(this.cb_ciclo);
            this.Controls.Add(this.lb_ciclo);
            this.Controls.Add(this.lvw_form);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_FilCurso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_FilCurso_Load);
            this.MouseEnter += new System.EventHandler(this.CR_FilCurso_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_FilCurso_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
