namespace bratelin
{
    partial class AP_NivDif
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
            this.lb_niv = new System.Windows.Forms.Label();
            this.lb_dif = new System.Windows.Forms.Label();
            this.lv_niv = new System.Windows.Forms.ListView();
            this.lv_dif = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 4;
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
            this.bt_back.TabIndex = 5;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lb_niv
            // 
            this.lb_niv.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_niv.Location = new System.Drawing.Point(238, 58);
            this.lb_niv.Name = "lb_niv";
            this.lb_niv.Size = new System.Drawing.Size(492, 23);
            this.lb_niv.TabIndex = 0;
            this.lb_niv.Text = "label1";
            // 
            // lb_dif
            // 
            this.lb_dif.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_dif.Location = new System.Drawing.Point(238, 289);
            this.lb_dif.Name = "lb_dif";
            this.lb_dif.Size = new System.Drawing.Size(492, 23);
            this.lb_dif.TabIndex = 0;
            this.lb_dif.Text = "label1";
            // 
            // lv_niv
            // 
            this.lv_niv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_niv.FullRowSelect = true;
            this.lv_niv.HideSelection = false;
            this.lv_niv.Location = new System.Drawing.Point(241, 97);
            this.lv_niv.MultiSelect = false;
            this.lv_niv.Name = "lv_niv";
            this.lv_niv.Size = new System.Drawing.Size(489, 159);
            this.lv_niv.TabIndex = 2;
            this.lv_niv.UseCompatibleStateImageBehavior = false;
            this.lv_niv.View = System.Windows.Forms.View.Details;
            // 
            // lv_dif
            // 
            this.lv_dif.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_dif.FullRowSelect = true;
            this.lv_dif.HideSelection = false;
            this.lv_dif.Location = new System.Drawing.Point(241, 336);
            this.lv_dif.MultiSelect = false;
            this.lv_dif.Name = "lv_dif";
            this.lv_dif.Size = new System.Drawing.Size(489, 135);
            this.lv_dif.TabIndex = 3;
            this.lv_dif.UseCompatibleStateImageBehavior = false;
            this.lv_dif.View = System.Windows.Forms.View.Details;
            // 
            // AP_NivDif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lv_dif);
            this.Controls.Add(this.lv_niv);
            this.Controls.Add(this.lb_dif);
            this.Controls.Add(this.lb_niv);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_NivDif";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_NivDif_Load);
            this.MouseEnter += new System.EventHandler(this.AP_NivDif_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_NivDif_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_niv;
        private System.Windows.Forms.Label lb_dif;
        private System.Windows.Forms.ListView lv_niv;
        private System.Windows.Forms.ListView lv_dif;
    }
}
