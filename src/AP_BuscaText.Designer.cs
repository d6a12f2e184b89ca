namespace bratelin
{
    partial class AP_BuscaText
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.tb_text = new System.Windows.Forms.TextBox();
            this.rb_contains = new System.Windows.Forms.RadioButton();
            this.rb_exact = new System.Windows.Forms.RadioButton();
            this.lv_pregs = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 6;
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // bt_next
            // 
            this.bt_next.Location = new System.Drawing.Point(701, 486);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(45, 45);
            this.bt_next.TabIndex = 5;
            this.bt_next.UseVisualStyleBackColor = true;
            this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
            // 
            // bt_back
            // 
            this.bt_back.Location = new System.Drawing.Point(620, 486);
            this.bt_back.Name = "bt_back";
            this.bt_back.Size = new System.Drawing.Size(45, 45);
            this.bt_back.TabIndex = 7;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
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
            // tb_text
            // 
            this.tb_text.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.tb_text.Location = new System.Drawing.Point(241, 100);
            this.tb_text.Name = "tb_text";
            this.tb_text.Size = new System.Drawing.Size(489, 24);
            this.tb_text.TabIndex = 1;
            this.tb_text.TextChanged += new System.EventHandler(this.tb_text_TextChanged);
            // 
            // rb_contains
            // 
            this.rb_contains.Checked = true;
            this.rb_contains.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.rb_contains.Location = new System.Drawing.Point(241, 134);
            this.rb_contains.Name = "rb_contains";
            this.rb_contains.Size = new System.Drawing.Size(240, 24);
            this.rb_contains.TabIndex = 2;
            this.rb_contains.TabStop = true;
            this.rb_contains.Text = "radio1";
            this.rb_contains.UseVisualStyleBackColor = true;
            this.rb_contains.CheckedChanged += new System.EventHandler(this.rb_mode_CheckedChanged);
            // 
            // rb_exact
            // 
            this.rb_exact.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.rb_exact.Location = new System.Drawing.Point(490, 134);
            this.rb_exact.Name = "rb_exact";
            this.rb_exact.Size = new System.Drawing.Size(240, 24);
            this.rb_exact.TabIndex = 3;
            this.rb_exact.Text = "radio2";
            this.rb_exact.UseVisualStyleBackColor = true;
            this.rb_exact.CheckedChanged += new System.EventHandler(this.rb_mode_CheckedChanged);
            // 
            // lv_pregs
            // 
            this.lv_pregs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_pregs.FullRowSelect = true;
            this.lv_pregs.HideSelection = false;
            this.lv_pregs.Location = new System.Drawing.Point(241, 172);
            this.lv_pregs.MultiSelect = false;
            this.lv_pregs.Name = "lv_pregs";
            this.lv_pregs.Size = new System.Drawing.Size(489, 294);
            this.lv_pregs.TabIndex = 4;
            this.lv_pregs.UseCompatibleStateImageBehavior = false;
            this.lv_pregs.View = System.Windows.Forms.View.Details;
            // 
            // AP_BuscaText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lv_pregs);
            this.Controls.Add(this.rb_exact);
            this.Controls.Add(this.rb_contains);
            this.Controls.Add(this.tb_text);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_BuscaText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_BuscaText_Load_1);
            this.MouseEnter += new System.EventHandler(this.AP_BuscaText_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_BuscaText_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.TextBox tb_text;
        public System.Windows.Forms.RadioButton rb_contains;
        public System.Windows.Forms.RadioButton rb_exact;
        public System.Windows.Forms.ListView lv_pregs;
    }
}
