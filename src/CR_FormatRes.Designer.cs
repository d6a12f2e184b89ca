namespace bratelin
{
    partial class CR_FormatRes
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.rb_adm = new System.Windows.Forms.RadioButton();
            this.rb_grade = new System.Windows.Forms.RadioButton();
            this.lb_adm = new System.Windows.Forms.Label();
            this.lb_grade = new System.Windows.Forms.Label();
            this.lb_perc = new System.Windows.Forms.Label();
            this.rb_perc = new System.Windows.Forms.RadioButton();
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(486, 37);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            // 
            // rb_adm
            // 
            this.rb_adm.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_adm.Checked = true;
            this.rb_adm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_adm.Location = new System.Drawing.Point(248, 167);
            this.rb_adm.Name = "rb_adm";
            this.rb_adm.Size = new System.Drawing.Size(32, 32);
            this.rb_adm.TabIndex = 2;
            this.rb_adm.TabStop = true;
            this.rb_adm.UseVisualStyleBackColor = true;
            // 
            // rb_grade
            // 
            this.rb_grade.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_grade.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_grade.Location = new System.Drawing.Point(248, 231);
            this.rb_grade.Name = "rb_grade";
            this.rb_grade.Size = new System.Drawing.Size(32, 32);
            this.rb_grade.TabIndex = 3;
            this.rb_grade.UseVisualStyleBackColor = true;
            // 
            // lb_adm
            // 
            this.lb_adm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_adm.Location = new System.Drawing.Point(296, 172);
            this.lb_adm.Name = "lb_adm";
            this.lb_adm.Size = new System.Drawing.Size(413, 32);
            this.lb_adm.TabIndex = 8;
            this.lb_adm.Text = "label1";
            this.lb_adm.Click += new System.EventHandler(this.lb_res_Click);
            // 
            // lb_grade
            // 
            this.lb_grade.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_grade.Location = new System.Drawing.Point(296, 236);
            this.lb_grade.Name = "lb_grade";
            this.lb_grade.Size = new System.Drawing.Size(413, 32);
            this.lb_grade.TabIndex = 9;
            this.lb_grade.Text = "label1";
            this.lb_grade.Click += new System.EventHandler(this.lb_sta_Click);
            // 
            // lb_perc
            // 
            this.lb_perc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_perc.Location = new System.Drawing.Point(296, 300);
            this.lb_perc.Name = "lb_perc";
            this.lb_perc.Size = new System.Drawing.Size(413, 32);
            this.lb_perc.TabIndex = 11;
            this.lb_perc.Text = "label1";
            this.lb_perc.Click += new System.EventHandler(this.lb_audi_Click);
            // 
            // rb_perc
            // 
            this.rb_perc.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_perc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_perc.Location = new System.Drawing.Point(248, 295);
            this.rb_perc.Name = "rb_perc";
            this.rb_perc.Size = new System.Drawing.Size(32, 32);
            this.rb_perc.TabIndex = 4;
            this.rb_perc.UseVisualStyleBackColor = true;
            // 
            // CR_FormatRes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_perc);
            this.Controls.Add(this.rb_perc);
            this.Controls.Add(this.lb_grade);
            this.Controls.Add(this.lb_adm);
            this.Controls.Add(this.rb_grade);
            this.Controls.Add(this.rb_adm);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_FormatRes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_FormatRes_Load);
            this.MouseEnter += new System.EventHandler(this.CR_FormatRes_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_FormatRes_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.RadioButton rb_adm;
        public System.Windows.Forms.RadioButton rb_grade;
        private System.Windows.Forms.Label lb_adm;
        private System.Windows.Forms.Label lb_grade;
        private System.Windows.Forms.Label lb_perc;
        public System.Windows.Forms.RadioButton rb_perc;
    }
}
