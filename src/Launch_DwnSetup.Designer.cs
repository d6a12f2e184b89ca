namespace bratelin
{
    partial class Launch_DwnSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RichTextBox rtb_features;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lb_dwn_bytes;
        private System.Windows.Forms.Label lb_found;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtb_features = new System.Windows.Forms.RichTextBox();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lb_dwn_bytes = new System.Windows.Forms.Label();
            this.lb_found = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rtb_features
            // 
            this.rtb_features.BackColor = System.Drawing.Color.White;
            this.rtb_features.Location = new System.Drawing.Point(12, 36);
            this.rtb_features.Name = "rtb_features";
            this.rtb_features.ReadOnly = true;
            this.rtb_features.Size = new System.Drawing.Size(566, 111);
            this.rtb_features.TabIndex = 9;
            this.rtb_features.Text = "- Feature 1\n- Feature 2\n- Feature 3\n";
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(460, 218);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(118, 32);
            this.bt_cancel.TabIndex = 8;
            this.bt_cancel.Text = "Cancel Download";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 170);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(566, 23);
            this.progressBar1.TabIndex = 7;
            // 
            // lb_dwn_bytes
            // 
            this.lb_dwn_bytes.AutoSize = true;
            this.lb_dwn_bytes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dwn_bytes.Location = new System.Drawing.Point(9, 150);
            this.lb_dwn_bytes.Name = "lb_dwn_bytes";
            this.lb_dwn_bytes.Size = new System.Drawing.Size(89, 17);
            this.lb_dwn_bytes.TabIndex = 6;
            this.lb_dwn_bytes.Text = "Downloading";
            // 
            // lb_found
            // 
            this.lb_found.AutoSize = true;
            this.lb_found.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_found.Location = new System.Drawing.Point(8, 13);
            this.lb_found.Name = "lb_found";
            this.lb_found.Size = new System.Drawing.Size(243, 20);
            this.lb_found.TabIndex = 5;
            this.lb_found.Text = "New Update (v1.3.4.0) Found";
            // 
            // Launch_DwnSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 269);
            this.Controls.Add(this.rtb_features);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lb_dwn_bytes);
            this.Controls.Add(this.lb_found);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Launch_DwnSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Launch_DwnSetup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Upd_DwnSetup_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
