namespace bratelin
{
    partial class AP_BuscaBifurca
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
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_test = new System.Windows.Forms.Label();
            this.rb_test = new System.Windows.Forms.RadioButton();
            this.rb_text = new System.Windows.Forms.RadioButton();
            this.lb_text = new System.Windows.Forms.Label();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_series_instr = new System.Windows.Forms.Label();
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
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(238, 58);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lb_test
            // 
            this.lb_test.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_test.Location = new System.Drawing.Point(283, 364);
            this.lb_test.Name = "lb_test";
            this.lb_test.Size = new System.Drawing.Size(447, 30);
            this.lb_test.TabIndex = 0;
            this.lb_test.Text = "label1";
            this.lb_test.Click += new System.EventHandler(this.lb_test_Click);
            // 
            // rb_test
            // 
            this.rb_test.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_test.Location = new System.Drawing.Point(241, 358);
            this.rb_test.Name = "rb_test";
            this.rb_test.Size = new System.Drawing.Size(32, 32);
            this.rb_test.TabIndex = 3;
            this.rb_test.TabStop = true;
            this.rb_test.UseVisualStyleBackColor = true;
            // 
            // rb_text
            // 
            this.rb_text.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_text.Location = new System.Drawing.Point(241, 244);
            this.rb_text.Name = "rb_text";
            this.rb_text.Size = new System.Drawing.Size(32, 32);
            this.rb_text.TabIndex = 2;
            this.rb_text.TabStop = true;
            this.rb_text.UseVisualStyleBackColor = true;
            // 
            // lb_text
            // 
            this.lb_text.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_text.Location = new System.Drawing.Point(283, 250);
            this.lb_text.Name = "lb_text";
            this.lb_text.Size = new System.Drawing.Size(447, 30);
            this.lb_text.TabIndex = 0;
            this.lb_text.Text = "label1";
            this.lb_text.Click += new System.EventHandler(this.lb_text_Click);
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
            // lb_series_instr
            // 
            this.lb_series_instr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_series_instr.Location = new System.Drawing.Point(238, 112);
            this.lb_series_instr.Name = "lb_series_instr";
            this.lb_series_instr.Size = new System.Drawing.Size(492, 102);
            this.lb_series_instr.TabIndex = 6;
            this.lb_series_instr.Text = "label1";
            // 
            // AP_BuscaBifurca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_series_instr);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.rb_text);
            this.Controls.Add(this.lb_text);
            this.Controls.Add(this.rb_test);
            this.Controls.Add(this.lb_test);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_BuscaBifurca";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_BuscaBifurca_Load_1);
            this.MouseEnter += new System.EventHandler(this.AP_BuscaBifurca_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_BuscaBifurca_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_test;
        public System.Windows.Forms.RadioButton rb_test;
        public System.Windows.Forms.RadioButton rb_text;
        private System.Windows.Forms.Label lb_text;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_series_instr;
    }
}
