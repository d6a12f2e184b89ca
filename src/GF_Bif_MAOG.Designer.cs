namespace bratelin
{
    partial class GF_Bif_MAOG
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.rb_mamut = new System.Windows.Forms.RadioButton();
            this.lb_mamut = new System.Windows.Forms.Label();
            this.rb_ixlabex = new System.Windows.Forms.RadioButton();
            this.lb_ixlabex = new System.Windows.Forms.Label();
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 39);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // rb_mamut
            // 
            this.rb_mamut.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_mamut.Location = new System.Drawing.Point(250, 178);
            this.rb_mamut.Name = "rb_mamut";
            this.rb_mamut.Size = new System.Drawing.Size(32, 32);
            this.rb_mamut.TabIndex = 2;
            this.rb_mamut.TabStop = true;
            this.rb_mamut.UseVisualStyleBackColor = true;
            // 
            // lb_mamut
            // 
            this.lb_mamut.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_mamut.Location = new System.Drawing.Point(290, 184);
            this.lb_mamut.Name = "lb_mamut";
            this.lb_mamut.Size = new System.Drawing.Size(440, 28);
            this.lb_mamut.TabIndex = 0;
            this.lb_mamut.Text = "label1";
            this.lb_mamut.Click += new System.EventHandler(this.lb_mamut_Click);
            // 
            // rb_ixlabex
            // 
            this.rb_ixlabex.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_ixlabex.Location = new System.Drawing.Point(250, 306);
            this.rb_ixlabex.Name = "rb_ixlabex";
            this.rb_ixlabex.Size = new System.Drawing.Size(32, 32);
            this.rb_ixlabex.TabIndex = 3;
            this.rb_ixlabex.TabStop = true;
            this.rb_ixlabex.UseVisualStyleBackColor = true;
            // 
            // lb_ixlabex
            // 
            this.lb_ixlabex.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_ixlabex.Location = new System.Drawing.Point(290, 312);
            this.lb_ixlabex.Name = "lb_ixlabex";
            this.lb_ixlabex.Size = new System.Drawing.Size(440, 28);
            this.lb_ixlabex.TabIndex = 0;
            this.lb_ixlabex.Text = "label1";
            this.lb_ixlabex.Click += new System.EventHandler(this.lb_ixlabex_Click);
            // 
            // GF_Bif_MAOG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.rb_ixlabex);
            this.Controls.Add(this.lb_ixlabex);
            this.Controls.Add(this.rb_mamut);
            this.Controls.Add(this.lb_mamut);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_Bif_MAOG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GF_Bif_MAOG_Load);
            this.MouseEnter += new System.EventHandler(this.GF_Bif_MAOG_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_Bif_MAOG_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.RadioButton rb_mamut;
        private System.Windows.Forms.Label lb_mamut;
        public System.Windows.Forms.RadioButton rb_ixlabex;
        private System.Windows.Forms.Label lb_ixlabex;
    }
}
