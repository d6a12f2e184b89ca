namespace bratelin
{
    partial class GF_VistaPrevia_PrintPop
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
            this.bt_ok = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_1 = new System.Windows.Forms.Label();
            this.lb_2 = new System.Windows.Forms.Label();
            this.lb_3 = new System.Windows.Forms.Label();
            this.lb_4 = new System.Windows.Forms.Label();
            this.lb_5 = new System.Windows.Forms.Label();
            this.lb_6 = new System.Windows.Forms.Label();
            this.lb_7 = new System.Windows.Forms.Label();
            this.ck_no = new System.Windows.Forms.CheckBox();
            this.lb_no = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(540, 494);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(12, 9);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(653, 50);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_1
            // 
            this.lb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_1.Location = new System.Drawing.Point(24, 70);
            this.lb_1.Name = "lb_1";
            this.lb_1.Size = new System.Drawing.Size(629, 46);
            this.lb_1.TabIndex = 11;
            this.lb_1.Text = "label1";
            // 
            // lb_2
            // 
            this.lb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_2.Location = new System.Drawing.Point(24, 120);
            this.lb_2.Name = "lb_2";
            this.lb_2.Size = new System.Drawing.Size(629, 46);
            this.lb_2.TabIndex = 12;
            this.lb_2.Text = "label2";
            // 
            // lb_3
            // 
            this.lb_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_3.Location = new System.Drawing.Point(24, 170);
            this.lb_3.Name = "lb_3";
            this.lb_3.Size = new System.Drawing.Size(629, 46);
            this.lb_3.TabIndex = 13;
            this.lb_3.Text = "label3";
            // 
            // lb_4
            // 
            this.lb_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_4.Location = new System.Drawing.Point(24, 220);
            this.lb_4.Name = "lb_4";
            this.lb_4.Size = new System.Drawing.Size(629, 46);
            this.lb_4.TabIndex = 14;
            this.lb_4.Text = "label4";
            // 
            // lb_5
            // 
            this.lb_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_5.Location = new System.Drawing.Point(24, 270);
            this.lb_5.Name = "lb_5";
            this.lb_5.Size = new System.Drawing.Size(629, 46);
            this.lb_5.TabIndex = 15;
            this.lb_5.Text = "label5";
            // 
            // lb_6
            // 
            this.lb_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_6.Location = new System.Drawing.Point(24, 320);
            this.lb_6.Name = "lb_6";
            this.lb_6.Size = new System.Drawing.Size(629, 46);
            this.lb_6.TabIndex = 16;
            this.lb_6.Text = "label6";
            // 
            // lb_7
            // 
            this.lb_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_7.Location = new System.Drawing.Point(24, 370);
            this.lb_7.Name = "lb_7";
            this.lb_7.Size = new System.Drawing.Size(629, 46);
            this.lb_7.TabIndex = 17;
            this.lb_7.Text = "label7";
            // 
            // ck_no
            // 
            this.ck_no.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_no.Location = new System.Drawing.Point(24, 430);
            this.ck_no.Name = "ck_no";
            this.ck_no.Size = new System.Drawing.Size(30, 29);
            this.ck_no.TabIndex = 2;
            this.ck_no.UseVisualStyleBackColor = true;
            // 
            // lb_no
            // 
            this.lb_no.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_no.Location = new System.Drawing.Point(80, 430);
            this.lb_no.Name = "lb_no";
            this.lb_no.Size = new System.Drawing.Size(520, 29);
            this.lb_no.TabIndex = 23;
            this.lb_no.Text = "label1";
            this.lb_no.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_no.Click += new System.EventHandler(this.lb_no_Click);
            // 
            // GF_VistaPrevia_PrintPop
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 563);
            this.Controls.Add(this.ck_no);
            this.Controls.Add(this.lb_no);
            this.Controls.Add(this.lb_1);
            this.Controls.Add(this.lb_2);
            this.Controls.Add(this.lb_3);
            this.Controls.Add(this.lb_4);
            this.Controls.Add(this.lb_5);
            this.Controls.Add(this.lb_6);
            this.Controls.Add(this.lb_7);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_VistaPrevia_PrintPop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GF_VistaPrevia_PrintPop_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_1;
        private System.Windows.Forms.Label lb_2;
        private System.Windows.Forms.Label lb_3;
        private System.Windows.Forms.Label lb_4;
        private System.Windows.Forms.Label lb_5;
        private System.Windows.Forms.Label lb_6;
        private System.Windows.Forms.Label lb_7;
        public System.Windows.Forms.CheckBox ck_no;
        private System.Windows.Forms.Label lb_no;
    }
}
