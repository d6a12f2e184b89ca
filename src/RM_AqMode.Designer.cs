namespace bratelin
{
    partial class RM_AqMode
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
            this.rb_auto = new System.Windows.Forms.RadioButton();
            this.rb_man = new System.Windows.Forms.RadioButton();
            this.lb_auto = new System.Windows.Forms.Label();
            this.lb_man = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 4;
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
            this.bt_back.TabIndex = 5;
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
            // rb_auto
            // 
            this.rb_auto.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_auto.Checked = true;
            this.rb_auto.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_auto.Location = new System.Drawing.Point(248, 126);
            this.rb_auto.Name = "rb_auto";
            this.rb_auto.Size = new System.Drawing.Size(32, 32);
            this.rb_auto.TabIndex = 2;
            this.rb_auto.TabStop = true;
            this.rb_auto.UseVisualStyleBackColor = true;
            // 
            // rb_man
            // 
            this.rb_man.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_man.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_man.Location = new System.Drawing.Point(248, 190);
            this.rb_man.Name = "rb_man";
            this.rb_man.Size = new System.Drawing.Size(32, 32);
            this.rb_man.TabIndex = 3;
            this.rb_man.TabStop = true;
            this.rb_man.UseVisualStyleBackColor = true;
            // 
            // lb_auto
            // 
            this.lb_auto.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_auto.Location = new System.Drawing.Point(296, 131);
            this.lb_auto.Name = "lb_auto";
            this.lb_auto.Size = new System.Drawing.Size(413, 32);
            this.lb_auto.TabIndex = 8;
            this.lb_auto.Text = "label1";
            this.lb_auto.Click += new System.EventHandler(this.lb_auto_Click);
            // 
            // lb_man
            // 
            this.lb_man.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_man.Location = new System.Drawing.Point(296, 195);
            this.lb_man.Name = "lb_man";
            this.lb_man.Size = new System.Drawing.Size(413, 32);
            this.lb_man.TabIndex = 9;
            this.lb_man.Text = "label1";
            this.lb_man.Click += new System.EventHandler(this.lb_man_Click);
            // 
            // RM_AqMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_man);
            this.Controls.Add(this.lb_auto);
            this.Controls.Add(this.rb_man);
            this.Controls.Add(this.rb_auto);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RM_AqMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.RM_AqMode_Load);
            this.MouseEnter += new System.EventHandler(this.RM_AqMode_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RM_AqMode_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.RadioButton rb_auto;
        public System.Windows.Forms.RadioButton rb_man;
        private System.Windows.Forms.Label lb_auto;
        private System.Windows.Forms.Label lb_man;
    }
}
