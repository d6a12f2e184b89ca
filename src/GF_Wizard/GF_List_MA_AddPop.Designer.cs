namespace bratelin.GF_Wizard
{
    partial class GF_List_MA_AddPop
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.lv_pregs = new System.Windows.Forms.ListView();
            this.cb_open = new System.Windows.Forms.CheckBox();
            this.cb_closed = new System.Windows.Forms.CheckBox();
            this.lb_open = new System.Windows.Forms.Label();
            this.lb_closed = new System.Windows.Forms.Label();
            this.bt_seltema = new System.Windows.Forms.Button();
            this.lb_seltema = new System.Windows.Forms.Label();
            this.lb_selobj = new System.Windows.Forms.Label();
            this.bt_selobj = new System.Windows.Forms.Button();
            this.lb_selnivel = new System.Windows.Forms.Label();
            this.bt_selnivel = new System.Windows.Forms.Button();
            this.nud_blist = new System.Windows.Forms.NumericUpDown();
            this.lb_blist = new System.Windows.Forms.Label();
            this.rb_grp_old = new System.Windows.Forms.RadioButton();
            this.rb_grp_new = new System.Windows.Forms.RadioButton();
            this.cb_grp_old = new System.Windows.Forms.ComboBox();
            this.tb_grp_new = new System.Windows.Forms.TextBox();
            this.lb_grp_old = new System.Windows.Forms.Label();
            this.lb_grp_new = new System.Windows.Forms.Label();
            this.lb_status = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nud_blist)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(527, 494);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(110, 42);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "button1";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click_1);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(652, 494);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(110, 42);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "button2";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click_1);
            // 
            // lv_pregs
            // 
            this.lv_pregs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_pregs.FullRowSelect = true;
            this.lv_pregs.HideSelection = false;
            this.lv_pregs.Location = new System.Drawing.Point(313, 21);
            this.lv_pregs.Name = "lv_pregs";
            this.lv_pregs.Size = new System.Drawing.Size(445, 327);
            this.lv_pregs.TabIndex = 0;
            this.lv_pregs.UseCompatibleStateImageBehavior = false;
            this.lv_pregs.View = System.Windows.Forms.View.Details;
            this.lv_pregs.DoubleClick += new System.EventHandler(this.lv_pregs_DoubleClick);
            this.lv_pregs.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lv_pregs_ItemSelectionChanged);
            // 
            // cb_open
            // 
            this.cb_open.Appearance = System.Windows.Forms.Appearance.Button;
            this.cb_open.Location = new System.Drawing.Point(20, 226);
            this.cb_open.Name = "cb_open";
            this.cb_open.Size = new System.Drawing.Size(30, 29);
            this.cb_open.TabIndex = 6;
            this.cb_open.UseVisualStyleBackColor = true;
            this.cb_open.CheckedChanged += new System.EventHandler(this.cb_open_CheckedChanged);
            // 
            // cb_closed
            // 
            this.cb_closed.Appearance = System.Windows.Forms.Appearance.Button;
            this.cb_closed.Location = new System.Drawing.Point(20, 269);
            this.cb_closed.Name = "cb_closed";
            this.cb_closed.Size = new System.Drawing.Size(30, 29);
            this.cb_closed.TabIndex = 7;
            this.cb_closed.UseVisualStyleBackColor = true;
            this.cb_closed.CheckedChanged += new System.EventHandler(this.cb_closed_CheckedChanged);
            // 
            // lb_open
            // 
            this.lb_open.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_open.Location = new System.Drawing.Point(73, 232);
            this.lb_open.Name = "lb_open";
            this.lb_open.Size = new System.Drawing.Size(234, 23);
            this.lb_open.TabIndex = 0;
            this.lb_open.Text = "label1";
            this.lb_open.Click += new System.EventHandler(this.lb_open_Click);
            // 
            // lb_closed
            // 
            this.lb_closed.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_closed.Location = new System.Drawing.Point(73, 275);
            this.lb_closed.Name = "lb_closed";
            this.lb_closed.Size = new System.Drawing.Size(234, 23);
            this.lb_closed.TabIndex = 0;
            this.lb_closed.Text = "label1";
            this.lb_closed.Click += new System.EventHandler(this.lb_closed_Click);
            // 
            // bt_seltema
            // 
            this.bt_seltema.Location = new System.Drawing.Point(12, 17);
            this.bt_seltema.Name = "bt_seltema";
            this.bt_seltema.Size = new System.Drawing.Size(51, 50);
            this.bt_seltema.TabIndex = 3;
            this.bt_seltema.UseVisualStyleBackColor = true;
            this.bt_seltema.Click += new System.EventHandler(this.bt_seltema_Click);
            // 
            // lb_seltema
            // 
            this.lb_seltema.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_seltema.Location = new System.Drawing.Point(73, 32);
            this.lb_seltema.Name = "lb_seltema";
            this.lb_seltema.Size = new System.Drawing.Size(234, 23);
            this.lb_seltema.TabIndex = 0;
            this.lb_seltema.Text = "label1";
            // 
            // lb_selobj
            // 
            this.lb_selobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_selobj.Location = new System.Drawing.Point(73, 92);
            this.lb_selobj.Name = "lb_selobj";
            this.lb_selobj.Size = new System.Drawing.Size(234, 23);
            this.lb_selobj.TabIndex = 0;
            this.lb_selobj.Text = "label1";
            // 
            // bt_selobj
            // 
            this.bt_selobj.Location = new System.Drawing.Point(12, 77);
            this.bt_selobj.Name = "bt_selobj";
            this.bt_selobj.Size = new System.Drawing.Size(51, 50);
            this.bt_selobj.TabIndex = 4;
            this.bt_selobj.UseVisualStyleBackColor = true;
            this.bt_selobj.Click += new System.EventHandler(this.bt_selobj_Click);
            // 
            // lb_selnivel
            // 
            this.lb_selnivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_selnivel.Location = new System.Drawing.Point(73, 153);
            this.lb_selnivel.Name = "lb_selnivel";
            this.lb_selnivel.Size = new System.Drawing.Size(234, 23);
            this.lb_selnivel.TabIndex = 0;
            this.lb_selnivel.Text = "label1";
            // 
            // bt_selnivel
            // 
            this.bt_selnivel.Location = new System.Drawing.Point(12, 138);
            this.bt_selnivel.Name = "bt_selnivel";
            this.bt_selnivel.Size = new System.Drawing.Size(51, 50);
            this.bt_selnivel.TabIndex = 5;
            this.bt_selnivel.UseVisualStyleBackColor = true;
            this.bt_selnivel.Click += new System.EventHandler(this.bt_selnivel_Click);
            // 
            // nud_blist
            // 
            this.nud_blist.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_blist.Location = new System.Drawing.Point(20, 324);
            this.nud_blist.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nud_blist.Name = "nud_blist";
            this.nud_blist.Size = new System.Drawing.Size(43, 24);
            this.nud_blist.TabIndex = 8;
            this.nud_blist.ValueChanged += new System.EventHandler(this.nud_blist_ValueChanged);
            // 
            // lb_blist
            // 
            this.lb_blist.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_blist.Location = new System.Drawing.Point(73, 325);
            this.lb_blist.Name = "lb_blist";
            this.lb_blist.Size = new System.Drawing.Size(234, 23);
            this.lb_blist.TabIndex = 0;
            this.lb_blist.Text = "label1";
            // 
            // rb_grp_old
            // 
            this.rb_grp_old.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_grp_old.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_grp_old.Location = new System.Drawing.Point(20, 403);
            this.rb_grp_old.Name = "rb_grp_old";
            this.rb_grp_old.Size = new System.Drawing.Size(32, 32);
            this.rb_grp_old.TabIndex = 9;
            this.rb_grp_old.TabStop = true;
            this.rb_grp_old.UseVisualStyleBackColor = true;
            this.rb_grp_old.CheckedChanged += new System.EventHandler(this.rb_grp_old_CheckedChanged);
            // 
            // rb_grp_new
            // 
            this.rb_grp_new.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_grp_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_grp_new.Location = new System.Drawing.Point(20, 448);
            this.rb_grp_new.Name = "rb_grp_new";
            this.rb_grp_new.Size = new System.Drawing.Size(32, 32);
            this.rb_grp_new.TabIndex = 11;
            this.rb_grp_new.TabStop = true;
            this.rb_grp_new.UseVisualStyleBackColor = true;
            this.rb_grp_new.CheckedChanged += new System.EventHandler(this.rb_grp_new_CheckedChanged);
            // 
            // cb_grp_old
            // 
            this.cb_grp_old.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_grp_old.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_grp_old.FormattingEnabled = true;
            this.cb_grp_old.Location = new System.Drawing.Point(317, 409);
            this.cb_grp_old.Name = "cb_grp_old";
            this.cb_grp_old.Size = new System.Drawing.Size(445, 26);
            this.cb_grp_old.TabIndex = 10;
            // 
            // tb_grp_new
            // 
            this.tb_grp_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_grp_new.Location = new System.Drawing.Point(317, 454);
            this.tb_grp_new.Name = "tb_grp_new";
            this.tb_grp_new.Size = new System.Drawing.Size(445, 24);
            this.tb_grp_new.TabIndex = 12;
            // 
            // lb_grp_old
            // 
            this.lb_grp_old.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_grp_old.Location = new System.Drawing.Point(58, 410);
            this.lb_grp_old.Name = "lb_grp_old";
            this.lb_grp_old.Size = new System.Drawing.Size(179, 30);
            this.lb_grp_old.TabIndex = 0;
            this.lb_grp_old.Text = "label1";
            this.lb_grp_old.Click += new System.EventHandler(this.lb_grp_old_Click);
            // 
            // lb_grp_new
            // 
            this.lb_grp_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_grp_new.Location = new System.Drawing.Point(56, 455);
            this.lb_grp_new.Name = "lb_grp_new";
            this.lb_grp_new.Size = new System.Drawing.Size(181, 30);
            this.lb_grp_new.TabIndex = 0;
            this.lb_grp_new.Text = "label2";
            this.lb_grp_new.Click += new System.EventHandler(this.lb_grp_new_Click);
            // 
            // lb_status
            // 
            this.lb_status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lb_status.Enabled = false;
            this.lb_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_status.Location = new System.Drawing.Point(314, 360);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(444, 23);
            this.lb_status.TabIndex = 0;
            this.lb_status.Text = "Seleccionadas: Total: 50, Abiertas: 22, Cerradas: 30";
            // 
            // GF_List_MA_AddPop
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(774, 548);
            this.Controls.Add(this.lb_status);
            this.Controls.Add(this.lb_blist);
            this.Controls.Add(this.nud_blist);
            this.Controls.Add(this.lb_selnivel);
            this.Controls.Add(this.bt_selnivel);
            this.Controls.Add(this.lb_selobj);
            this.Controls.Add(this.bt_selobj);
            this.Controls.Add(this.lb_seltema);
            this.Controls.Add(this.bt_seltema);
            this.Controls.Add(this.lb_closed);
            this.Controls.Add(this.lb_open);
            this.Controls.Add(this.cb_closed);
            this.Controls.Add(this.cb_open);
            this.Controls.Add(this.lv_pregs);
            this.Controls.Add(this.lb_grp_new);
            this.Controls.Add(this.lb_grp_old);
            this.Controls.Add(this.tb_grp_new);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.cb_grp_old);
            this.Controls.Add(this.rb_grp_new);
            this.Controls.Add(this.rb_grp_old);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_List_MA_AddPop";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GF_ListOG_Add";
            this.Load += new System.EventHandler(this.GF_List_MA_AddPop_Load_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_List_MA_AddPop_FormClosing_1);
            ((System.ComponentModel.ISupportInitialize)(this.nud_blist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.ListView lv_pregs;
        private System.Windows.Forms.CheckBox cb_open;
        private System.Windows.Forms.CheckBox cb_closed;
        private System.Windows.Forms.Label lb_open;
        private System.Windows.Forms.Label lb_closed;
        private System.Windows.Forms.Button bt_seltema;
        private System.Windows.Forms.Label lb_seltema;
        private System.Windows.Forms.Label lb_selobj;
        private System.Windows.Forms.Button bt_selobj;
        private System.Windows.Forms.Label lb_selnivel;
        private System.Windows.Forms.Button bt_selnivel;
        public System.Windows.Forms.NumericUpDown nud_blist;
        private System.Windows.Forms.Label lb_blist;
        private System.Windows.Forms.RadioButton rb_grp_old;
        private System.Windows.Forms.RadioButton rb_grp_new;
        public System.Windows.Forms.ComboBox cb_grp_old;
        private System.Windows.Forms.TextBox tb_grp_new;
        private System.Windows.Forms.Label lb_grp_old;
        private System.Windows.Forms.Label lb_grp_new;
        private System.Windows.Forms.Label lb_status;
    }
}
