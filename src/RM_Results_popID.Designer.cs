namespace bratelin
{
    partial class RM_Results_popID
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
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.rb_id = new System.Windows.Forms.RadioButton();
            this.rb_anonimo = new System.Windows.Forms.RadioButton();
            this.lb_id = new System.Windows.Forms.Label();
            this.lb_anonimo = new System.Windows.Forms.Label();
            this.nud_id = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nud_id)).BeginInit();
            this.SuspendLayout();
            // 
            // rb_id
            // 
            this.rb_id.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_id.Checked = true;
            this.rb_id.Location = new System.Drawing.Point(20, 20);
            this.rb_id.Name = "rb_id";
            this.rb_id.Size = new System.Drawing.Size(30, 29);
            this.rb_id.TabIndex = 0;
            this.rb_id.TabStop = true;
            this.rb_id.UseVisualStyleBackColor = true;
            // 
            // lb_id
            // 
            this.lb_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_id.Location = new System.Drawing.Point(60, 20);
            this.lb_id.Name = "lb_id";
            this.lb_id.Size = new System.Drawing.Size(130, 29);
            this.lb_id.TabIndex = 5;
            this.lb_id.Text = "label1";
            this.lb_id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_id.Click += new System.EventHandler(this.lb_id_Click);
            // 
            // nud_id
            // 
            this.nud_id.DecimalPlaces = 0;
            this.nud_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_id.Location = new System.Drawing.Point(196, 22);
            this.nud_id.Maximum = new decimal(new int[] { -727379969, 232, 0, 0 });
            this.nud_id.Name = "nud_id";
            this.nud_id.Size = new System.Drawing.Size(170, 24);
            this.nud_id.TabIndex = 1;
            // 
            // rb_anonimo
            // 
            this.rb_anonimo.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_anonimo.Location = new System.Drawing.Point(20, 65);
            this.rb_anonimo.Name = "rb_anonimo";
            this.rb_anonimo.Size = new System.Drawing.Size(30, 29);
            this.rb_anonimo.TabIndex = 2;
            this.rb_anonimo.UseVisualStyleBackColor = true;
            this.rb_anonimo.CheckedChanged += new System.EventHandler(this.rb_anonimo_CheckedChanged);
            // 
            // lb_anonimo
            // 
            this.lb_anonimo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_anonimo.Location = new System.Drawing.Point(60, 65);
            this.lb_anonimo.Name = "lb_anonimo";
            this.lb_anonimo.Size = new System.Drawing.Size(306, 29);
            this.lb_anonimo.TabIndex = 6;
            this.lb_anonimo.Text = "label2";
            this.lb_anonimo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_anonimo.Click += new System.EventHandler(this.lb_anonimo_Click);
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(150, 115);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(261, 115);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // RM_Results_popID
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(386, 175);
            this.Controls.Add(this.lb_anonimo);
            this.Controls.Add(this.rb_anonimo);
            this.Controls.Add(this.nud_id);
            this.Controls.Add(this.lb_id);
            this.Controls.Add(this.rb_id);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RM_Results_popID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.RM_Results_popID_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nud_id)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.RadioButton rb_id;
        public System.Windows.Forms.RadioButton rb_anonimo;
        private System.Windows.Forms.Label lb_id;
        private System.Windows.Forms.Label lb_anonimo;
        public System.Windows.Forms.NumericUpDown nud_id;
    }
}
