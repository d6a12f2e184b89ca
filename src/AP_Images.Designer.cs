namespace bratelin {
    partial class AP_Images {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pa_src = new System.Windows.Forms.Panel();
            this.pb_src = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.pa_dest = new System.Windows.Forms.Panel();
            this.pb_dest = new System.Windows.Forms.PictureBox();
            this.lb_orig = new System.Windows.Forms.Label();
            this.lb_cut = new System.Windows.Forms.Label();
            this.lb_stat = new System.Windows.Forms.Label();
            this.pa_src.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_src)).BeginInit();
            this.pa_dest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dest)).BeginInit();
            this.SuspendLayout();
            // 
            // pa_src
            // 
            this.pa_src.AutoScroll = true;
            this.pa_src.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pa_src.BackColor = System.Drawing.Color.DarkGray;
            this.pa_src.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pa_src.Controls.Add(this.pb_src);
            this.pa_src.Location = new System.Drawing.Point(22, 54);
            this.pa_src.Name = "pa_src";
            this.pa_src.Size = new System.Drawing.Size(706, 241);
            this.pa_src.TabIndex = 0;
            // 
            // pb_src
            // 
            this.pb_src.Location = new System.Drawing.Point(0, 0);
            this.pb_src.Name = "pb_src";
            this.pb_src.Size = new System.Drawing.Size(572, 219);
            this.pb_src.TabIndex = 2;
            this.pb_src.TabStop = false;
            this.pb_src.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_src_MouseMove);
            this.pb_src.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_src_MouseDown_1);
            this.pb_src.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pb_src_MouseUp_1);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button1
            // 
            this.button1.Image = global::bratelin.Properties.Resources.folder;
            this.button1.Location = new System.Drawing.Point(688, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 40);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(440, 511);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(132, 52);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "button2";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(596, 511);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(132, 52);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "button3";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // pa_dest
            // 
            this.pa_dest.AutoScroll = true;
            this.pa_dest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pa_dest.BackColor = System.Drawing.Color.DarkGray;
            this.pa_dest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pa_dest.Controls.Add(this.pb_dest);
            this.pa_dest.Location = new System.Drawing.Point(23, 361);
            this.pa_dest.Name = "pa_dest";
            this.pa_dest.Size = new System.Drawing.Size(601, 94);
            this.pa_dest.TabIndex = 3;
            // 
            // pb_dest
            // 
            this.pb_dest.Location = new System.Drawing.Point(0, 0);
            this.pb_dest.Name = "pb_dest";
            this.pb_dest.Size = new System.Drawing.Size(445, 73);
            this.pb_dest.TabIndex = 2;
            this.pb_dest.TabStop = false;
            // 
            // lb_orig
            // 
            this.lb_orig.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_orig.Location = new System.Drawing.Point(20, 18);
            this.lb_orig.Name = "lb_orig";
            this.lb_orig.Size = new System.Drawing.Size(604, 30);
            this.lb_orig.TabIndex = 0;
            this.lb_orig.Text = "label1";
            // 
            // lb_cut
            // 
            this.lb_cut.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_cut.Location = new System.Drawing.Point(19, 334);
            this.lb_cut.Name = "lb_cut";
            this.lb_cut.Size = new System.Drawing.Size(605, 24);
            this.lb_cut.TabIndex = 0;
            this.lb_cut.Text = "label1";
            // 
            // lb_stat
            // 
            this.lb_stat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lb_stat.Enabled = false;
            this.lb_stat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_stat.Location = new System.Drawing.Point(22, 298);
            this.lb_stat.Name = "lb_stat";
            this.lb_stat.Size = new System.Drawing.Size(706, 24);
            this.lb_stat.TabIndex = 0;
            this.lb_stat.Text = "label1";
            // 
            // AP_Images
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 575);
            this.Controls.Add(this.lb_stat);
            this.Controls.Add(this.lb_cut);
            this.Controls.Add(this.lb_orig);
            this.Controls.Add(this.pa_dest);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pa_src);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 515);
            this.Name = "AP_Images";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImgViewer";
            this.Load += new System.EventHandler(this.AP_Images_Load_1);
            this.pa_src.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_src)).EndInit();
            this.pa_dest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_dest)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pa_src;
        private System.Windows.Forms.PictureBox pb_src;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Panel pa_dest;
        private System.Windows.Forms.PictureBox pb_dest;
        private System.Windows.Forms.Label lb_orig;
        private System.Windows.Forms.Label lb_cut;
        private System.Windows.Forms.Label lb_stat;
    }
}
