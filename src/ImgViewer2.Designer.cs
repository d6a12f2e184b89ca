namespace bratelin
{
    partial class ImgViewer2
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
            this.pan_back = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pan_controls = new System.Windows.Forms.Panel();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_fit = new System.Windows.Forms.Button();
            this.bt_out = new System.Windows.Forms.Button();
            this.bt_in = new System.Windows.Forms.Button();
            this.pan_back.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pan_controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan_back
            // 
            this.pan_back.AutoScroll = true;
            this.pan_back.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pan_back.BackColor = System.Drawing.Color.White;
            this.pan_back.Controls.Add(this.pictureBox1);
            this.pan_back.Location = new System.Drawing.Point(8, 8);
            this.pan_back.Name = "pan_back";
            this.pan_back.Size = new System.Drawing.Size(757, 491);
            this.pan_back.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(133, 79);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(323, 123);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // pan_controls
            // 
            this.pan_controls.Controls.Add(this.bt_save);
            this.pan_controls.Controls.Add(this.bt_fit);
            this.pan_controls.Controls.Add(this.bt_out);
            this.pan_controls.Controls.Add(this.bt_in);
            this.pan_controls.Location = new System.Drawing.Point(8, 505);
            this.pan_controls.Name = "pan_controls";
            this.pan_controls.Size = new System.Drawing.Size(753, 79);
            this.pan_controls.TabIndex = 3;
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(570, 12);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(59, 59);
            this.bt_save.TabIndex = 4;
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_fit
            // 
            this.bt_fit.Location = new System.Drawing.Point(314, 12);
            this.bt_fit.Name = "bt_fit";
            this.bt_fit.Size = new System.Drawing.Size(112, 59);
            this.bt_fit.TabIndex = 2;
            this.bt_fit.UseVisualStyleBackColor = true;
            this.bt_fit.Click += new System.EventHandler(this.bt_fit_Click);
            // 
            // bt_out
            // 
            this.bt_out.Location = new System.Drawing.Point(196, 12);
            this.bt_out.Name = "bt_out";
            this.bt_out.Size = new System.Drawing.Size(112, 59);
            this.bt_out.TabIndex = 1;
            this.bt_out.UseVisualStyleBackColor = true;
            this.bt_out.Click += new System.EventHandler(this.button2_Click);
            // 
            // bt_in
            // 
            this.bt_in.Location = new System.Drawing.Point(432, 12);
            this.bt_in.Name = "bt_in";
            this.bt_in.Size = new System.Drawing.Size(112, 59);
            this.bt_in.TabIndex = 3;
            this.bt_in.UseVisualStyleBackColor = true;
            this.bt_in.Click += new System.EventHandler(this.button1_Click);
            // 
            // ImgViewer2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 587);
            this.Controls.Add(this.pan_controls);
            this.Controls.Add(this.pan_back);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 515);
            this.Name = "ImgViewer2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ImgViewer_Load);
            this.VisibleChanged += new System.EventHandler(this.ImgViewer_VisibleChanged);
            this.Resize += new System.EventHandler(this.ImgViewer_Resize);
            this.pan_back.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pan_controls.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pan_back;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pan_controls;
        public System.Windows.Forms.Button bt_in;
        public System.Windows.Forms.Button bt_out;
        public System.Windows.Forms.Button bt_fit;
        public System.Windows.Forms.Button bt_save;
    }
}
