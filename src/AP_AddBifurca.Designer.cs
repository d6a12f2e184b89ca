namespace bratelin
{
    partial class AP_AddBifurca
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_isolated;
        public System.Windows.Forms.RadioButton rb_isolated;
        public System.Windows.Forms.RadioButton rb_new_serie;
        private System.Windows.Forms.Label lb_new_serie;
        public System.Windows.Forms.RadioButton rb_to_serie;
        private System.Windows.Forms.Label lb_to_serie;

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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_isolated = new System.Windows.Forms.Label();
            this.rb_isolated = new System.Windows.Forms.RadioButton();
            this.rb_new_serie = new System.Windows.Forms.RadioButton();
            this.lb_new_serie = new System.Windows.Forms.Label();
            this.rb_to_serie = new System.Windows.Forms.RadioButton();
            this.lb_to_serie = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 5;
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
            this.bt_back.TabIndex = 6;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(238, 58);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 23);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            // 
            // lb_isolated
            // 
            this.lb_isolated.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_isolated.Location = new System.Drawing.Point(283, 164);
            this.lb_isolated.Name = "lb_isolated";
            this.lb_isolated.Size = new System.Drawing.Size(447, 30);
            this.lb_isolated.TabIndex = 0;
            this.lb_isolated.Text = "label1";
            this.lb_isolated.Click += new System.EventHandler(this.lb_isolated_Click);
            // 
            // rb_isolated
            // 
            this.rb_isolated.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_isolated.Location = new System.Drawing.Point(241, 158);
            this.rb_isolated.Name = "rb_isolated";
            this.rb_isolated.Size = new System.Drawing.Size(32, 32);
            this.rb_isolated.TabIndex = 2;
            this.rb_isolated.TabStop = true;
            this.rb_isolated.UseVisualStyleBackColor = true;
            // 
            // rb_new_serie
            // 
            this.rb_new_serie.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_new_serie.Location = new System.Drawing.Point(241, 253);
            this.rb_new_serie.Name = "rb_new_serie";
            this.rb_new_serie.Size = new System.Drawing.Size(32, 32);
            this.rb_new_serie.TabIndex = 3;
            this.rb_new_serie.TabStop = true;
            this.rb_new_serie.UseVisualStyleBackColor = true;
            // 
            // lb_new_serie
            // 
            this.lb_new_serie.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_new_serie.Location = new System.Drawing.Point(283, 259);
            this.lb_new_serie.Name = "lb_new_serie";
            this.lb_new_serie.Size = new System.Drawing.Size(447, 30);
            this.lb_new_serie.TabIndex = 0;
            this.lb_new_serie.Text = "label1";
            this.lb_new_serie.Click += new System.EventHandler(this.lb_new_serie_Click);
            // 
            // rb_to_serie
            // 
            this.rb_to_serie.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_to_serie.Location = new System.Drawing.Point(241, 349);
            this.rb_to_serie.Name = "rb_to_serie";
            this.rb_to_serie.Size = new System.Drawing.Size(32, 32);
            this.rb_to_serie.TabIndex = 4;
            this.rb_to_serie.TabStop = true;
            this.rb_to_serie.UseVisualStyleBackColor = true;
            // 
            // lb_to_serie
            // 
            this.lb_to_serie.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_to_serie.Location = new System.Drawing.Point(283, 355);
            this.lb_to_serie.Name = "lb_to_serie";
            this.lb_to_serie.Size = new System.Drawing.Size(447, 30);
            this.lb_to_serie.TabIndex = 0;
            this.lb_to_serie.Text = "label1";
            this.lb_to_serie.Click += new System.EventHandler(this.lb_to_serie_Click);
            // 
            // AP_AddBifurca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.rb_to_serie);
            this.Controls.Add(this.lb_to_serie);
            this.Controls.Add(this.rb_new_serie);
            this.Controls.Add(this.lb_new_serie);
            this.Controls.Add(this.rb_isolated);
            this.Controls.Add(this.lb_isolated);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_AddBifurca";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_AddBifurca_Load_1);
            this.MouseEnter += new System.EventHandler(this.AP_AddBifurca_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_AddBifurca_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
