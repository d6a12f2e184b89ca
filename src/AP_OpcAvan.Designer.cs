namespace bratelin
{
    partial class AP_OpcAvan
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
            this.rb_random = new System.Windows.Forms.RadioButton();
            this.rb_fixed = new System.Windows.Forms.RadioButton();
            this.cb_force = new System.Windows.Forms.CheckBox();
            this.nud_show = new System.Windows.Forms.NumericUpDown();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nud_show)).BeginInit();
            this.SuspendLayout();
            // 
            // rb_random
            // 
            this.rb_random.Checked = true;
            this.rb_random.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.rb_random.Location = new System.Drawing.Point(16, 14);
            this.rb_random.Name = "rb_random";
            this.rb_random.Size = new System.Drawing.Size(388, 24);
            this.rb_random.TabIndex = 0;
            this.rb_random.TabStop = true;
            this.rb_random.Text = "radio1";
            this.rb_random.UseVisualStyleBackColor = true;
            this.rb_random.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // rb_fixed
            // 
            this.rb_fixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.rb_fixed.Location = new System.Drawing.Point(16, 42);
            this.rb_fixed.Name = "rb_fixed";
            this.rb_fixed.Size = new System.Drawing.Size(388, 24);
            this.rb_fixed.TabIndex = 1;
            this.rb_fixed.Text = "radio2";
            this.rb_fixed.UseVisualStyleBackColor = true;
            // 
            // cb_force
            // 
            this.cb_force.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cb_force.Location = new System.Drawing.Point(36, 72);
            this.cb_force.Name = "cb_force";
            this.cb_force.Size = new System.Drawing.Size(300, 24);
            this.cb_force.TabIndex = 2;
            this.cb_force.Text = "check1";
            this.cb_force.UseVisualStyleBackColor = true;
            this.cb_force.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
            // 
            // nud_show
            // 
            this.nud_show.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.nud_show.Location = new System.Drawing.Point(340, 72);
            this.nud_show.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.nud_show.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.nud_show.Name = "nud_show";
            this.nud_show.Size = new System.Drawing.Size(44, 22);
            this.nud_show.TabIndex = 3;
            this.nud_show.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(236, 104);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(80, 28);
            this.bt_ok.TabIndex = 4;
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(324, 104);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(80, 28);
            this.bt_cancel.TabIndex = 5;
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // AP_OpcAvan
            // 
            this.AcceptButton = this.bt_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(420, 146);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.nud_show);
            this.Controls.Add(this.cb_force);
            this.Controls.Add(this.rb_fixed);
            this.Controls.Add(this.rb_random);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_OpcAvan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_OpcAvan_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nud_show)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.RadioButton rb_random;
        public System.Windows.Forms.RadioButton rb_fixed;
        public System.Windows.Forms.CheckBox cb_force;
        public System.Windows.Forms.NumericUpDown nud_show;
        public System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
