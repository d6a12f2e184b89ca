namespace bratelin
{
    partial class PopRegister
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
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_mail = new System.Windows.Forms.Label();
            this.tb_mail = new System.Windows.Forms.TextBox();
            this.lb_serial = new System.Windows.Forms.Label();
            this.tb_serial = new System.Windows.Forms.TextBox();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_title.Location = new System.Drawing.Point(28, 29);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(419, 29);
            this.lb_title.TabIndex = 7;
            this.lb_title.Text = "label1";
            // 
            // lb_mail
            // 
            this.lb_mail.BackColor = System.Drawing.Color.FromArgb(227, 229, 228);
            this.lb_mail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_mail.Location = new System.Drawing.Point(29, 88);
            this.lb_mail.Name = "lb_mail";
            this.lb_mail.Size = new System.Drawing.Size(156, 21);
            this.lb_mail.TabIndex = 14;
            this.lb_mail.Text = "E-mail";
            // 
            // tb_mail
            // 
            this.tb_mail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tb_mail.Location = new System.Drawing.Point(186, 88);
            this.tb_mail.MaxLength = 500;
            this.tb_mail.Name = "tb_mail";
            this.tb_mail.Size = new System.Drawing.Size(373, 24);
            this.tb_mail.TabIndex = 11;
            // 
            // lb_serial
            // 
            this.lb_serial.BackColor = System.Drawing.Color.FromArgb(227, 229, 228);
            this.lb_serial.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_serial.Location = new System.Drawing.Point(29, 137);
            this.lb_serial.Name = "lb_serial";
            this.lb_serial.Size = new System.Drawing.Size(156, 21);
            this.lb_serial.TabIndex = 13;
            this.lb_serial.Text = "Serial";
            // 
            // tb_serial
            // 
            this.tb_serial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tb_serial.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tb_serial.Location = new System.Drawing.Point(186, 137);
            this.tb_serial.MaxLength = 25;
            this.tb_serial.Name = "tb_serial";
            this.tb_serial.Size = new System.Drawing.Size(373, 24);
            this.tb_serial.TabIndex = 12;
            this.tb_serial.TextChanged += new System.EventHandler(this.tb_serial_TextChanged);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bt_cancel.Location = new System.Drawing.Point(454, 197);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 16;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bt_ok.Enabled = false;
            this.bt_ok.Location = new System.Drawing.Point(318, 197);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 15;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // PopRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(575, 259);
            this.ControlBox = false;
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.lb_mail);
            this.Controls.Add(this.tb_mail);
            this.Controls.Add(this.lb_serial);
            this.Controls.Add(this.tb_serial);
            this.Controls.Add(this.lb_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopRegister";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutUs";
            this.Load += new System.EventHandler(this.PopRegister_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_mail;
        public System.Windows.Forms.TextBox tb_mail;
        private System.Windows.Forms.Label lb_serial;
        public System.Windows.Forms.TextBox tb_serial;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
    }
}
