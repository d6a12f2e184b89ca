namespace bratelin
{
    partial class AP_Opciones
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bt_opcavan = new System.Windows.Forms.Button();
            this.pa_opcs = new System.Windows.Forms.Panel();
            this.ts_bt_bold = new System.Windows.Forms.ToolStripButton();
            this.ts_bt_italic = new System.Windows.Forms.ToolStripButton();
            this.ts_bt_add_img = new System.Windows.Forms.ToolStripButton();
            this.ts_bt_img_rem = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(238, 58);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackgroundImage = global::bratelin.Properties.Resources.BackTB_AP;
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_bt_bold,
            this.ts_bt_italic,
            this.ts_bt_add_img,
            this.ts_bt_img_rem});
            this.toolStrip1.Location = new System.Drawing.Point(523, 84);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.ShowItemToolTips = false;
            this.toolStrip1.Size = new System.Drawing.Size(207, 52);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ts_bt_bold
            // 
            this.ts_bt_bold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_bt_bold.Image = global::bratelin.Properties.Resources.NegritaNormal;
            this.ts_bt_bold.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_bt_bold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_bt_bold.Name = "ts_bt_bold";
            this.ts_bt_bold.Size = new System.Drawing.Size(47, 49);
            this.ts_bt_bold.Text = "toolStripButton1";
            this.ts_bt_bold.Click += new System.EventHandler(this.ts_bt_bold_Click);
            // 
            // ts_bt_italic
            // 
            this.ts_bt_italic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_bt_italic.Image = global::bratelin.Properties.Resources.CursivaNormal;
            this.ts_bt_italic.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_bt_italic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_bt_italic.Name = "ts_bt_italic";
            this.ts_bt_italic.Size = new System.Drawing.Size(47, 49);
            this.ts_bt_italic.Text = "toolStripButton2";
            this.ts_bt_italic.Click += new System.EventHandler(this.ts_bt_italic_Click);
            // 
            // ts_bt_add_img
            // 
            this.ts_bt_add_img.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_bt_add_img.Image = global::bratelin.Properties.Resources.AG_NORMAL;
            this.ts_bt_add_img.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_bt_add_img.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_bt_add_img.Name = "ts_bt_add_img";
            this.ts_bt_add_img.Size = new System.Drawing.Size(47, 49);
            this.ts_bt_add_img.Text = "+ img";
            this.ts_bt_add_img.Click += new System.EventHandler(this.ts_bt_add_img_Click);
            // 
            // ts_bt_img_rem
            // 
            this.ts_bt_img_rem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_bt_img_rem.Image = global::bratelin.Properties.Resources.ELI_NORMAL;
            this.ts_bt_img_rem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_bt_img_rem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_bt_img_rem.Name = "ts_bt_img_rem";
            this.ts_bt_img_rem.Size = new System.Drawing.Size(47, 49);
            this.ts_bt_img_rem.Text = "- img";
            this.ts_bt_img_rem.Click += new System.EventHandler(this.ts_bt_img_rem_Click);
            // 
            // bt_opcavan
            // 
            this.bt_opcavan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.bt_opcavan.Location = new System.Drawing.Point(241, 92);
            this.bt_opcavan.Name = "bt_opcavan";
            this.bt_opcavan.Size = new System.Drawing.Size(260, 36);
            this.bt_opcavan.TabIndex = 2;
            this.bt_opcavan.Text = "button1";
            this.bt_opcavan.UseVisualStyleBackColor = true;
            this.bt_opcavan.Click += new System.EventHandler(this.bt_opcavan_Click);
            // 
            // pa_opcs
            // 
            this.pa_opcs.AutoScroll = true;
            this.pa_opcs.BackColor = System.Drawing.Color.Transparent;
            this.pa_opcs.Location = new System.Drawing.Point(238, 140);
            this.pa_opcs.Name = "pa_opcs";
            this.pa_opcs.Size = new System.Drawing.Size(492, 334);
            this.pa_opcs.TabIndex = 4;
            // 
            // AP_Opciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.pa_opcs);
            this.Controls.Add(this.bt_opcavan);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_Opciones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_Opciones_Load);
            this.MouseEnter += new System.EventHandler(this.AP_Opciones_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_Opciones_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Button bt_opcavan;
        private System.Windows.Forms.Panel pa_opcs;
        private System.Windows.Forms.ToolStripButton ts_bt_bold;
        private System.Windows.Forms.ToolStripButton ts_bt_italic;
        private System.Windows.Forms.ToolStripButton ts_bt_add_img;
        private System.Windows.Forms.ToolStripButton ts_bt_img_rem;
    }
}
