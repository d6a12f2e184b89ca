namespace bratelin
{
    partial class CR_Bif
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.rb_res = new System.Windows.Forms.RadioButton();
            this.rb_sta = new System.Windows.Forms.RadioButton();
            this.lb_res = new System.Windows.Forms.Label();
            this.lb_sta = new System.Windows.Forms.Label();
            this.lb_audi = new System.Windows.Forms.Label();
            this.rb_audi = new System.Windows.Forms.RadioButton();
            this.lb_exp = new System.Windows.Forms.Label();
            this.rb_exp = new System.Windows.Forms.RadioButton();
            this.lb_del = new System.Windows.Forms.Label();
            this.rb_del = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 7;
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
            this.bt_back.TabIndex = 8;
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
            // rb_res
            // 
            this.rb_res.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_res.Checked = true;
            this.rb_res.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_res.Location = new System.Drawing.Point(248, 126);
            this.rb_res.Name = "rb_res";
            this.rb_res.Size = new System.Drawing.Size(32, 32);
            this.rb_res.TabIndex = 2;
            this.rb_res.TabStop = true;
            this.rb_res.UseVisualStyleBackColor = true;
            // 
            // rb_sta
            // 
            this.rb_sta.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_sta.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_sta.Location = new System.Drawing.Point(248, 190);
            this.rb_sta.Name = "rb_sta";
            this.rb_sta.Size = new System.Drawing.Size(32, 32);
            this.rb_sta.TabIndex = 3;
            this.rb_sta.TabStop = true;
            this.rb_sta.UseVisualStyleBackColor = true;
            // 
            // lb_res
            // 
            this.lb_res.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_res.Location = new System.Drawing.Point(296, 131);
            this.lb_res.Name = "lb_res";
            this.lb_res.Size = new System.Drawing.Size(413, 32);
            this.lb_res.TabIndex = 8;
            this.lb_res.Text = "label1";
            this.lb_res.Click += new System.EventHandler(this.lb_res_Click);
            // 
            // lb_sta
            // 
            this.lb_sta.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sta.Location = new System.Drawing.Point(296, 195);
            this.lb_sta.Name = "lb_sta";
            this.lb_sta.Size = new System.Drawing.Size(413, 32);
            this.lb_sta.TabIndex = 9;
            this.lb_sta.Text = "label1";
            this.lb_sta.Click += new System.EventHandler(this.lb_sta_Click);
            // 
            // lb_audi
            // 
            this.lb_audi.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_audi.Location = new System.Drawing.Point(296, 259);
            this.lb_audi.Name = "lb_audi";
            this.lb_audi.Size = new System.Drawing.Size(413, 32);
            this.lb_audi.TabIndex = 11;
            this.lb_audi.Text = "label1";
            this.lb_audi.Click += new System.EventHandler(this.lb_audi_Click);
            // 
            // rb_audi
            // 
            this.rb_audi.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_audi.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_audi.Location = new System.Drawing.Point(248, 254);
            this.rb_audi.Name = "rb_audi";
            this.rb_audi.Size = new System.Drawing.Size(32, 32);
            this.rb_audi.TabIndex = 4;
            this.rb_audi.TabStop = true;
            this.rb_audi.UseVisualStyleBackColor = true;
            // 
            // lb_exp
            // 
            this.lb_exp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_exp.Location = new System.Drawing.Point(296, 323);
            this.lb_exp.Name = "lb_exp";
            this.lb_exp.Size = new System.Drawing.Size(413, 32);
            this.lb_exp.TabIndex = 13;
            this.lb_exp.Text = "label1";
            this.lb_exp.Click += new System.EventHandler(this.lb_exp_Click);
            // 
            // rb_exp
            // 
            this.rb_exp.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_exp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_exp.Location = new System.Drawing.Point(248, 318);
            this.rb_exp.Name = "rb_exp";
            this.rb_exp.Size = new System.Drawing.Size(32, 32);
            this.rb_exp.TabIndex = 5;
            this.rb_exp.TabStop = true;
            this.rb_exp.UseVisualStyleBackColor = true;
            // 
            // lb_del
            // 
            this.lb_del.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_del.Location = new System.Drawing.Point(296, 386);
            this.lb_del.Name = "lb_del";
            this.lb_del.Size = new System.Drawing.Size(435, 46);
            this.lb_del.TabIndex = 15;
            this.lb_del.Text = "label1";
            this.lb_del.Click += new System.EventHandler(this.lb_del_Click);
            // 
            // rb_del
            // 
            this.rb_del.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_del.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_del.Location = new System.Drawing.Point(248, 381);
            this.rb_del.Name = "rb_del";
            this.rb_del.Size = new System.Drawing.Size(32, 32);
            this.rb_del.TabIndex = 6;
            this.rb_del.TabStop = true;
            this.rb_del.UseVisualStyleBackColor = true;
            // 
            // CR_Bif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_del);
            this.Controls.Add(this.rb_del);
            this.Controls.Add(this.lb_exp);
            this.Controls.Add(this.rb_exp);
            this.Controls.Add(this.lb_audi);
            this.Controls.Add(this.rb_audi);
            this.Controls.Add(this.lb_sta);
            this.Controls.Add(this.lb_res);
            this.Controls.Add(this.rb_sta);
            this.Controls.Add(this.rb_res);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_Bif";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_Bif_Load);
            this.MouseEnter += new System.EventHandler(this.CR_Bif_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_Bif_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.RadioButton rb_res;
        public System.Windows.Forms.RadioButton rb_sta;
        private System.Windows.Forms.Label lb_res;
        private System.Windows.Forms.Label lb_sta;
        private System.Windows.Forms.Label lb_audi;
        public System.Windows.Forms.RadioButton rb_audi;
        private System.Windows.Forms.Label lb_exp;
        public System.Windows.Forms.RadioButton rb_exp;
        private System.Windows.Forms.Label lb_del;
        public System.Windows.Forms.RadioButton rb_del;
    }
}
