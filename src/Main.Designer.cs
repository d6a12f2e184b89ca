namespace bratelin
{
    partial class Main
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
            this.bt_GF = new System.Windows.Forms.Button();
            this.bt_CR = new System.Windows.Forms.Button();
            this.bt_RM = new System.Windows.Forms.Button();
            this.bt_AP = new System.Windows.Forms.Button();
            this.lb_ap_title = new System.Windows.Forms.Label();
            this.lb_ap_desc = new System.Windows.Forms.Label();
            this.lb_gf_desc = new System.Windows.Forms.Label();
            this.lb_gf_title = new System.Windows.Forms.Label();
            this.lb_rm_desc = new System.Windows.Forms.Label();
            this.lb_rm_title = new System.Windows.Forms.Label();
            this.lb_cr_desc = new System.Windows.Forms.Label();
            this.lb_cr_title = new System.Windows.Forms.Label();
            this.ms_top = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wizardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ms_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // bt_GF
            // 
            this.bt_GF.Location = new System.Drawing.Point(70, 223);
            this.bt_GF.Name = "bt_GF";
            this.bt_GF.Size = new System.Drawing.Size(136, 96);
            this.bt_GF.TabIndex = 2;
            this.bt_GF.UseVisualStyleBackColor = true;
            this.bt_GF.MouseLeave += new System.EventHandler(this.bt_RM_MouseLeave);
            this.bt_GF.Click += new System.EventHandler(this.bt_GF_Click);
            this.bt_GF.MouseEnter += new System.EventHandler(this.bt_RM_MouseEnter);
            // 
            // bt_CR
            // 
            this.bt_CR.Location = new System.Drawing.Point(70, 494);
            this.bt_CR.Name = "bt_CR";
            this.bt_CR.Size = new System.Drawing.Size(136, 96);
            this.bt_CR.TabIndex = 4;
            this.bt_CR.UseVisualStyleBackColor = true;
            this.bt_CR.MouseLeave += new System.EventHandler(this.bt_RM_MouseLeave);
            this.bt_CR.Click += new System.EventHandler(this.bt_CR_Click);
            this.bt_CR.MouseEnter += new System.EventHandler(this.bt_RM_MouseEnter);
            // 
            // bt_RM
            // 
            this.bt_RM.Location = new System.Drawing.Point(70, 359);
            this.bt_RM.Name = "bt_RM";
            this.bt_RM.Size = new System.Drawing.Size(136, 96);
            this.bt_RM.TabIndex = 3;
            this.bt_RM.UseVisualStyleBackColor = true;
            this.bt_RM.MouseLeave += new System.EventHandler(this.bt_RM_MouseLeave);
            this.bt_RM.Click += new System.EventHandler(this.bt_RM_Click);
            this.bt_RM.MouseEnter += new System.EventHandler(this.bt_RM_MouseEnter);
            // 
            // bt_AP
            // 
            this.bt_AP.Location = new System.Drawing.Point(70, 88);
            this.bt_AP.Name = "bt_AP";
            this.bt_AP.Size = new System.Drawing.Size(136, 96);
            this.bt_AP.TabIndex = 1;
            this.bt_AP.UseVisualStyleBackColor = true;
            this.bt_AP.MouseLeave += new System.EventHandler(this.bt_RM_MouseLeave);
            this.bt_AP.Click += new System.EventHandler(this.bt_AP_Click);
            this.bt_AP.MouseEnter += new System.EventHandler(this.bt_RM_MouseEnter);
            // 
            // lb_ap_title
            // 
            this.lb_ap_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ap_title.Location = new System.Drawing.Point(244, 88);
            this.lb_ap_title.Name = "lb_ap_title";
            this.lb_ap_title.Size = new System.Drawing.Size(550, 23);
            this.lb_ap_title.TabIndex = 8;
            this.lb_ap_title.Text = "label1";
            this.lb_ap_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_ap_desc
            // 
            this.lb_ap_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ap_desc.Location = new System.Drawing.Point(244, 120);
            this.lb_ap_desc.Name = "lb_ap_desc";
            this.lb_ap_desc.Size = new System.Drawing.Size(550, 64);
            this.lb_ap_desc.TabIndex = 9;
            this.lb_ap_desc.Text = "label1";
            // 
            // lb_gf_desc
            // 
            this.lb_gf_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_gf_desc.Location = new System.Drawing.Point(244, 255);
            this.lb_gf_desc.Name = "lb_gf_desc";
            this.lb_gf_desc.Size = new System.Drawing.Size(550, 64);
            this.lb_gf_desc.TabIndex = 11;
            this.lb_gf_desc.Text = "label1";
            // 
            // lb_gf_title
            // 
            this.lb_gf_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_gf_title.Location = new System.Drawing.Point(244, 223);
            this.lb_gf_title.Name = "lb_gf_title";
            this.lb_gf_title.Size = new System.Drawing.Size(550, 23);
            this.lb_gf_title.TabIndex = 10;
            this.lb_gf_title.Text = "label1";
            this.lb_gf_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_rm_desc
            // 
            this.lb_rm_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_rm_desc.Location = new System.Drawing.Point(244, 391);
            this.lb_rm_desc.Name = "lb_rm_desc";
            this.lb_rm_desc.Size = new System.Drawing.Size(550, 64);
            this.lb_rm_desc.TabIndex = 13;
            this.lb_rm_desc.Text = "label1";
            // 
            // lb_rm_title
            // 
            this.lb_rm_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_rm_title.Location = new System.Drawing.Point(244, 359);
            this.lb_rm_title.Name = "lb_rm_title";
            this.lb_rm_title.Size = new System.Drawing.Size(550, 23);
            this.lb_rm_title.TabIndex = 12;
            this.lb_rm_title.Text = "label1";
            this.lb_rm_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_cr_desc
            // 
            this.lb_cr_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_cr_desc.Location = new System.Drawing.Point(244, 526);
            this.lb_cr_desc.Name = "lb_cr_desc";
            this.lb_cr_desc.Size = new System.Drawing.Size(550, 64);
            this.lb_cr_desc.TabIndex = 15;
            this.lb_cr_desc.Text = "label1";
            // 
            // lb_cr_title
            // 
            this.lb_cr_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_cr_title.Location = new System.Drawing.Point(244, 494);
            this.lb_cr_title.Name = "lb_cr_title";
            this.lb_cr_title.Size = new System.Drawing.Size(550, 23);
            this.lb_cr_title.TabIndex = 14;
            this.lb_cr_title.Text = "label1";
            this.lb_cr_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ms_top
            // 
            this.ms_top.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ms_top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.wizardsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.ms_top.Location = new System.Drawing.Point(0, 0);
            this.ms_top.Name = "ms_top";
            this.ms_top.Size = new System.Drawing.Size(866, 24);
            this.ms_top.TabIndex = 19;
            this.ms_top.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // wizardsToolStripMenuItem
            // 
            this.wizardsToolStripMenuItem.Name = "wizardsToolStripMenuItem";
            this.wizardsToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.wizardsToolStripMenuItem.Text = "Wizards";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(866, 650);
            this.Controls.Add(this.lb_cr_desc);
            this.Controls.Add(this.lb_cr_title);
            this.Controls.Add(this.lb_rm_desc);
            this.Controls.Add(this.lb_rm_title);
            this.Controls.Add(this.lb_gf_desc);
            this.Controls.Add(this.lb_gf_title);
            this.Controls.Add(this.lb_ap_desc);
            this.Controls.Add(this.lb_ap_title);
            this.Controls.Add(this.bt_RM);
            this.Controls.Add(this.bt_CR);
            this.Controls.Add(this.bt_GF);
            this.Controls.Add(this.bt_AP);
            this.Controls.Add(this.ms_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.ms_top;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Main_Load);
            this.MouseEnter += new System.EventHandler(this.Main_MouseEnter);
            this.Activated += new System.EventHandler(this.Main_Activated);
            this.VisibleChanged += new System.EventHandler(this.Main_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.ms_top.ResumeLayout(false);
            this.ms_top.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bt_GF;
        private System.Windows.Forms.Button bt_CR;
        private System.Windows.Forms.Button bt_RM;
        private System.Windows.Forms.Button bt_AP;
        public System.Windows.Forms.Label lb_ap_title;
        public System.Windows.Forms.Label lb_ap_desc;
        public System.Windows.Forms.Label lb_gf_desc;
        public System.Windows.Forms.Label lb_gf_title;
        public System.Windows.Forms.Label lb_rm_desc;
        public System.Windows.Forms.Label lb_rm_title;
        public System.Windows.Forms.Label lb_cr_desc;
        public System.Windows.Forms.Label lb_cr_title;
        private System.Windows.Forms.MenuStrip ms_top;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wizardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
    }
}
