namespace bratelin
{
    partial class CR_SetRO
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
            this.rb_1 = new System.Windows.Forms.RadioButton();
            this.lb_1 = new System.Windows.Forms.Label();
            this.lb_2 = new System.Windows.Forms.Label();
            this.rb_2 = new System.Windows.Forms.RadioButton();
            this.lb_3 = new System.Windows.Forms.Label();
            this.rb_3 = new System.Windows.Forms.RadioButton();
            this.lb_4 = new System.Windows.Forms.Label();
            this.rb_4 = new System.Windows.Forms.RadioButton();
            this.lb_5 = new System.Windows.Forms.Label();
            this.rb_5 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_1
            // 
            this.rb_1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_1.Location = new System.Drawing.Point(22, 53);
            this.rb_1.Name = "rb_1";
            this.rb_1.Size = new System.Drawing.Size(40, 40);
            this.rb_1.TabIndex = 7;
            this.rb_1.UseVisualStyleBackColor = true;
            this.rb_1.Click += new System.EventHandler(this.rb_gen_Click);
            this.rb_1.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // lb_1
            // 
            this.lb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_1.Location = new System.Drawing.Point(22, 18);
            this.lb_1.Name = "lb_1";
            this.lb_1.Size = new System.Drawing.Size(40, 32);
            this.lb_1.TabIndex = 9;
            this.lb_1.Text = "label1";
            // 
            // lb_2
            // 
            this.lb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_2.Location = new System.Drawing.Point(102, 18);
            this.lb_2.Name = "lb_2";
            this.lb_2.Size = new System.Drawing.Size(40, 32);
            this.lb_2.TabIndex = 11;
            this.lb_2.Text = "label1";
            // 
            // rb_2
            // 
            this.rb_2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_2.Location = new System.Drawing.Point(102, 53);
            this.rb_2.Name = "rb_2";
            this.rb_2.Size = new System.Drawing.Size(40, 40);
            this.rb_2.TabIndex = 10;
            this.rb_2.UseVisualStyleBackColor = true;
            this.rb_2.Click += new System.EventHandler(this.rb_gen_Click);
            this.rb_2.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // lb_3
            // 
            this.lb_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_3.Location = new System.Drawing.Point(182, 18);
            this.lb_3.Name = "lb_3";
            this.lb_3.Size = new System.Drawing.Size(40, 32);
            this.lb_3.TabIndex = 13;
            this.lb_3.Text = "label1";
            // 
            // rb_3
            // 
            this.rb_3.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_3.Location = new System.Drawing.Point(182, 53);
            this.rb_3.Name = "rb_3";
            this.rb_3.Size = new System.Drawing.Size(40, 40);
            this.rb_3.TabIndex = 12;
            this.rb_3.UseVisualStyleBackColor = true;
            this.rb_3.Click += new System.EventHandler(this.rb_gen_Click);
            this.rb_3.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // lb_4
            // 
            this.lb_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_4.Location = new System.Drawing.Point(262, 18);
            this.lb_4.Name = "lb_4";
            this.lb_4.Size = new System.Drawing.Size(40, 32);
            this.lb_4.TabIndex = 15;
            this.lb_4.Text = "label1";
            // 
            // rb_4
            // 
            this.rb_4.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_4.Location = new System.Drawing.Point(262, 53);
            this.rb_4.Name = "rb_4";
            this.rb_4.Size = new System.Drawing.Size(40, 40);
            this.rb_4.TabIndex = 14;
            this.rb_4.UseVisualStyleBackColor = true;
            this.rb_4.Click += new System.EventHandler(this.rb_gen_Click);
            this.rb_4.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // lb_5
            // 
            this.lb_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_5.Location = new System.Drawing.Point(342, 18);
            this.lb_5.Name = "lb_5";
            this.lb_5.Size = new System.Drawing.Size(40, 32);
            this.lb_5.TabIndex = 17;
            this.lb_5.Text = "label1";
            // 
            // rb_5
            // 
            this.rb_5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_5.Location = new System.Drawing.Point(342, 53);
            this.rb_5.Name = "rb_5";
            this.rb_5.Size = new System.Drawing.Size(40, 40);
            this.rb_5.TabIndex = 16;
            this.rb_5.UseVisualStyleBackColor = true;
            this.rb_5.Click += new System.EventHandler(this.rb_gen_Click);
            this.rb_5.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // CR_SetRO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 124);
            this.Controls.Add(this.lb_5);
            this.Controls.Add(this.rb_5);
            this.Controls.Add(this.lb_4);
            this.Controls.Add(this.rb_4);
            this.Controls.Add(this.lb_3);
            this.Controls.Add(this.rb_3);
            this.Controls.Add(this.lb_2);
            this.Controls.Add(this.rb_2);
            this.Controls.Add(this.lb_1);
            this.Controls.Add(this.rb_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_SetRO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_SetRO_Load);
            this.VisibleChanged += new System.EventHandler(this.CR_SetRO_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_SetRO_FormClosing);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.RadioButton rb_1;
        private System.Windows.Forms.Label lb_1;
        private System.Windows.Forms.Label lb_2;
        public System.Windows.Forms.RadioButton rb_2;
        private System.Windows.Forms.Label lb_3;
        public System.Windows.Forms.RadioButton rb_3;
        private System.Windows.Forms.Label lb_4;
        public System.Windows.Forms.RadioButton rb_4;
        private System.Windows.Forms.Label lb_5;
        public System.Windows.Forms.RadioButton rb_5;
    }
}
