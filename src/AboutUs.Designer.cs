namespace bratelin
{
    partial class AboutUs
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
            this.lb_reg = new System.Windows.Forms.Label();
            this.llb_web = new System.Windows.Forms.LinkLabel();
            this.bt_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(28, 29);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(519, 29);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lb_reg
            // 
            this.lb_reg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_reg.Location = new System.Drawing.Point(29, 78);
            this.lb_reg.Name = "lb_reg";
            this.lb_reg.Size = new System.Drawing.Size(518, 50);
            this.lb_reg.TabIndex = 1;
            this.lb_reg.Text = "label2";
            // 
            // llb_web
            // 
            this.llb_web.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llb_web.Location = new System.Drawing.Point(29, 140);
            this.llb_web.Name = "llb_web";
            this.llb_web.Size = new System.Drawing.Size(518, 23);
            this.llb_web.TabIndex = 2;
            this.llb_web.TabStop = true;
            this.llb_web.Text = "web";
            this.llb_web.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llb_web_LinkClicked);
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(454, 197);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // AboutUs
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 259);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.llb_web);
            this.Controls.Add(this.lb_reg);
            this.Controls.Add(this.lb_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutUs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutUs";
            this.Load += new System.EventHandler(this.AboutUs_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_reg;
        private System.Windows.Forms.LinkLabel llb_web;
        private System.Windows.Forms.Button bt_ok;
    }
}
