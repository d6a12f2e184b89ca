namespace bratelin
{
    partial class Suplantador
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
            this.lb_user = new System.Windows.Forms.Label();
            this.cb_user = new System.Windows.Forms.ComboBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_user
            // 
            this.lb_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_user.Location = new System.Drawing.Point(23, 29);
            this.lb_user.Name = "lb_user";
            this.lb_user.Size = new System.Drawing.Size(182, 23);
            this.lb_user.TabIndex = 0;
            this.lb_user.Text = "label1";
            // 
            // cb_user
            // 
            this.cb_user.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_user.Location = new System.Drawing.Point(211, 29);
            this.cb_user.Name = "cb_user";
            this.cb_user.Size = new System.Drawing.Size(253, 26);
            this.cb_user.TabIndex = 1;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(360, 80);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(104, 47);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // Suplantador
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 145);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.cb_user);
            this.Controls.Add(this.lb_user);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Suplantador";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Suplantador";
            this.Load += new System.EventHandler(this.Suplantador_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_user;
        public System.Windows.Forms.ComboBox cb_user;
        private System.Windows.Forms.Button bt_ok;
    }
}
