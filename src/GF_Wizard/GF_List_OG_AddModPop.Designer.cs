namespace bratelin.GF_Wizard
{
    partial class GF_List_OG_AddModPop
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_tipo = new System.Windows.Forms.Label();
            this.cb_tipo = new System.Windows.Forms.ComboBox();
            this.lb_num = new System.Windows.Forms.Label();
            this.nud_num = new System.Windows.Forms.NumericUpDown();
            this.rb_grp_old = new System.Windows.Forms.RadioButton();
            this.lb_grp_old = new System.Windows.Forms.Label();
            this.cb_grp_old = new System.Windows.Forms.ComboBox();
            this.rb_grp_new = new System.Windows.Forms.RadioButton();
            this.lb_grp_new = new System.Windows.Forms.Label();
            this.tb_grp_new = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nud_num)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(282, 250);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(110, 42);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "button1";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(405, 250);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(110, 42);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "button2";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(16, 12);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(499, 28);
            this.lb_title.Text = "label1";
            // 
            // lb_tipo
            // 
            this.lb_tipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_tipo.Location = new System.Drawing.Point(16, 58);
            this.lb_tipo.Name = "lb_tipo";
            this.lb_tipo.Size = new System.Drawing.Size(190, 26);
            this.lb_tipo.Text = "label1";
            // 
            // cb_tipo
            // 
            this.cb_tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.cb_tipo.Location = new System.Drawing.Point(212, 56);
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new System.Drawing.Size(303, 26);
            this.cb_tipo.TabIndex = 1;
            // 
            // lb_num
            // 
            this.lb_num.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_num.Location = new System.Drawing.Point(16, 100);
            this.lb_num.Name = "lb_num";
            this.lb_num.Size = new System.Drawing.Size(190, 26);
            this.lb_num.Text = "label1";
            // 
            // nud_num
            // 
            this.nud_num.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.nud_num.Location = new System.Drawing.Point(212, 98);
            this.nud_num.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nud_num.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_num.Name = "nud_num";
            this.nud_num.Size = new System.Drawing.Size(60, 24);
            this.nud_num.TabIndex = 2;
            this.nud_num.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // rb_grp_old
            // 
            this.rb_grp_old.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_grp_old.Location = new System.Drawing.Point(16, 146);
            this.rb_grp_old.Name = "rb_grp_old";
            this.rb_grp_old.Size = new System.Drawing.Size(32, 32);
            this.rb_grp_old.TabIndex = 3;
            this.rb_grp_old.TabStop = true;
            this.rb_grp_old.UseVisualStyleBackColor = true;
            this.rb_grp_old.CheckedChanged += new System.EventHandler(this.rb_grp_old_CheckedChanged);
            // 
            // lb_grp_old
            // 
            this.lb_grp_old.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_grp_old.Location = new System.Drawing.Point(54, 152);
            this.lb_grp_old.Name = "lb_grp_old";
            this.lb_grp_old.Size = new System.Drawing.Size(152, 26);
            this.lb_grp_old.Text = "label1";
            this.lb_grp_old.Click += new System.EventHandler(this.lb_grp_old_Click);
            // 
            // cb_grp_old
            // 
            this.cb_grp_old.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_grp_old.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.cb_grp_old.Location = new System.Drawing.Point(212, 150);
            this.cb_grp_old.Name = "cb_grp_old";
            this.cb_grp_old.Size = new System.Drawing.Size(303, 26);
            this.cb_grp_old.TabIndex = 4;
            // 
            // rb_grp_new
            // 
            this.rb_grp_new.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_grp_new.Location = new System.Drawing.Point(16, 192);
            this.rb_grp_new.Name = "rb_grp_new";
            this.rb_grp_new.Size = new System.Drawing.Size(32, 32);
            this.rb_grp_new.TabIndex = 5;
            this.rb_grp_new.TabStop = true;
            this.rb_grp_new.UseVisualStyleBackColor = true;
            // 
            // lb_grp_new
            // 
            this.lb_grp_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_grp_new.Location = new System.Drawing.Point(54, 198);
            this.lb_grp_new.Name = "lb_grp_new";
            this.lb_grp_new.Size = new System.Drawing.Size(152, 26);
            this.lb_grp_new.Text = "label2";
            this.lb_grp_new.Click += new System.EventHandler(this.lb_grp_new_Click);
            // 
            // tb_grp_new
            // 
            this.tb_grp_new.Enabled = false;
            this.tb_grp_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.tb_grp_new.Location = new System.Drawing.Point(212, 196);
            this.tb_grp_new.Name = "tb_grp_new";
            this.tb_grp_new.Size = new System.Drawing.Size(303, 24);
            this.tb_grp_new.TabIndex = 6;
            // 
            // GF_List_OG_AddModPop
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(531, 306);
            this.Controls.Add(this.tb_grp_new);
            this.Controls.Add(this.lb_grp_new);
            this.Controls.Add(this.rb_grp_new);
            this.Controls.Add(this.cb_grp_old);
            this.Controls.Add(this.lb_grp_old);
            this.Controls.Add(this.rb_grp_old);
            this.Controls.Add(this.nud_num);
            this.Controls.Add(this.lb_num);
            this.Controls.Add(this.cb_tipo);
            this.Controls.Add(this.lb_tipo);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_List_OG_AddModPop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GF_ListOG_Add";
            this.Load += new System.EventHandler(this.GF_List_OG_AddModPop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nud_num)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_tipo;
        public System.Windows.Forms.ComboBox cb_tipo;
        private System.Windows.Forms.Label lb_num;
        public System.Windows.Forms.NumericUpDown nud_num;
        public System.Windows.Forms.RadioButton rb_grp_old;
        private System.Windows.Forms.Label lb_grp_old;
        public System.Windows.Forms.ComboBox cb_grp_old;
        public System.Windows.Forms.RadioButton rb_grp_new;
        private System.Windows.Forms.Label lb_grp_new;
        public System.Windows.Forms.TextBox tb_grp_new;
    }
}
