namespace bratelin
{
    partial class MT_AlumnosImport_Log
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lb_tot = new System.Windows.Forms.Label();
            this.tx_tot = new System.Windows.Forms.TextBox();
            this.tx_inserted = new System.Windows.Forms.TextBox();
            this.lb_inserted = new System.Windows.Forms.Label();
            this.bt_viewlog = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.tx_warnings = new System.Windows.Forms.TextBox();
            this.lb_warnings = new System.Windows.Forms.Label();
            this.tx_fail = new System.Windows.Forms.TextBox();
            this.lb_fail = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_tot
            // 
            this.lb_tot.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_tot.Location = new System.Drawing.Point(24, 9);
            this.lb_tot.Name = "lb_tot";
            this.lb_tot.Size = new System.Drawing.Size(162, 24);
            this.lb_tot.TabIndex = 0;
            this.lb_tot.Text = "label1";
            // 
            // tx_tot
            // 
            this.tx_tot.Enabled = false;
            this.tx_tot.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_tot.Location = new System.Drawing.Point(205, 6);
            this.tx_tot.Name = "tx_tot";
            this.tx_tot.Size = new System.Drawing.Size(64, 24);
            this.tx_tot.TabIndex = 1;
            // 
            // tx_inserted
            // 
            this.tx_inserted.Enabled = false;
            this.tx_inserted.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_inserted.Location = new System.Drawing.Point(205, 42);
            this.tx_inserted.Name = "tx_inserted";
            this.tx_inserted.Size = new System.Drawing.Size(64, 24);
            this.tx_inserted.TabIndex = 2;
            // 
            // lb_inserted
            // 
            this.lb_inserted.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_inserted.Location = new System.Drawing.Point(24, 45);
            this.lb_inserted.Name = "lb_inserted";
            this.lb_inserted.Size = new System.Drawing.Size(162, 24);
            this.lb_inserted.TabIndex = 2;
            this.lb_inserted.Text = "label1";
            // 
            // bt_viewlog
            // 
            this.bt_viewlog.Location = new System.Drawing.Point(27, 169);
            this.bt_viewlog.Name = "bt_viewlog";
            this.bt_viewlog.Size = new System.Drawing.Size(105, 45);
            this.bt_viewlog.TabIndex = 4;
            this.bt_viewlog.Text = "cancel";
            this.bt_viewlog.UseVisualStyleBackColor = true;
            this.bt_viewlog.Click += new System.EventHandler(this.bt_viewlog_Click);
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(164, 169);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // tx_warnings
            // 
            this.tx_warnings.Enabled = false;
            this.tx_warnings.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_warnings.Location = new System.Drawing.Point(205, 115);
            this.tx_warnings.Name = "tx_warnings";
            this.tx_warnings.Size = new System.Drawing.Size(64, 24);
            this.tx_warnings.TabIndex = 7;
            // 
            // lb_warnings
            // 
            this.lb_warnings.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_warnings.Location = new System.Drawing.Point(24, 118);
            this.lb_warnings.Name = "lb_warnings";
            this.lb_warnings.Size = new System.Drawing.Size(162, 24);
            this.lb_warnings.TabIndex = 8;
            this.lb_warnings.Text = "label1";
            // 
            // tx_fail
            // 
            this.tx_fail.Enabled = false;
            this.tx_fail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_fail.Location = new System.Drawing.Point(205, 79);
            this.tx_fail.Name = "tx_fail";
            this.tx_fail.Size = new System.Drawing.Size(64, 24);
            this.tx_fail.TabIndex = 6;
            // 
            // lb_fail
            // 
            this.lb_fail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_fail.Location = new System.Drawing.Point(24, 82);
            this.lb_fail.Name = "lb_fail";
            this.lb_fail.Size = new System.Drawing.Size(162, 24);
            this.lb_fail.TabIndex = 5;
            this.lb_fail.Text = "label1";
            // 
            // MT_AlumnosImport_Log
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(300, 231);
            this.Controls.Add(this.tx_warnings);
            this.Controls.Add(this.lb_warnings);
            this.Controls.Add(this.tx_fail);
            this.Controls.Add(this.lb_fail);
            this.Controls.Add(this.bt_viewlog);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tx_inserted);
            this.Controls.Add(this.lb_inserted);
            this.Controls.Add(this.tx_tot);
            this.Controls.Add(this.lb_tot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AlumnosImport_Log";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_tot;
        private System.Windows.Forms.Label lb_inserted;
        public System.Windows.Forms.Button bt_viewlog;
        public System.Windows.Forms.Button bt_ok;
        public System.Windows.Forms.TextBox tx_tot;
        public System.Windows.Forms.TextBox tx_inserted;
        public System.Windows.Forms.TextBox tx_warnings;
        private System.Windows.Forms.Label lb_warnings;
        public System.Windows.Forms.TextBox tx_fail;
        private System.Windows.Forms.Label lb_fail;
    }
}
