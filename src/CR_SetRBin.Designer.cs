namespace bratelin
{
    partial class CR_SetRBin
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se están utilizando.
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_1 = new System.Windows.Forms.RadioButton();
            this.lb_1 = new System.Windows.Forms.Label();
            this.lb_2 = new System.Windows.Forms.Label();
            this.rb_2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_1
            // 
            this.rb_1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_1.Location = new System.Drawing.Point(24, 23);
            this.rb_1.Name = "rb_1";
            this.rb_1.Size = new System.Drawing.Size(40, 40);
            this.rb_1.TabIndex = 7;
            this.rb_1.UseVisualStyleBackColor = true;
            this.rb_1.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            this.rb_1.Click += new System.EventHandler(this.rb_gen_Click);
            // 
            // lb_1
            // 
            this.lb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_1.Location = new System.Drawing.Point(96, 26);
            this.lb_1.Name = "lb_1";
            this.lb_1.Size = new System.Drawing.Size(203, 32);
            this.lb_1.TabIndex = 9;
            this.lb_1.Text = "label1";
            this.lb_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_2
            // 
            this.lb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_2.Location = new System.Drawing.Point(96, 87);
            this.lb_2.Name = "lb_2";
            this.lb_2.Size = new System.Drawing.Size(203, 32);
            this.lb_2.TabIndex = 11;
            this.lb_2.Text = "label1";
            this.lb_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rb_2
            // 
            this.rb_2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_2.Location = new System.Drawing.Point(24, 84);
            this.rb_2.Name = "rb_2";
            this.rb_2.Size = new System.Drawing.Size(40, 40);
            this.rb_2.TabIndex = 10;
            this.rb_2.UseVisualStyleBackColor = true;
            this.rb_2.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            this.rb_2.Click += new System.EventHandler(this.rb_gen_Click);
            // 
            // CR_SetRBin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 176);
            this.Controls.Add(this.lb_2);
            this.Controls.Add(this.rb_2);
            this.Controls.Add(this.lb_1);
            this.Controls.Add(this.rb_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_SetRBin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_SetRBin_Load);
            this.VisibleChanged += new System.EventHandler(this.CR_SetRBin_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lb_1;
        private System.Windows.Forms.Label lb_2;
        public System.Windows.Forms.RadioButton rb_1;
        public System.Windows.Forms.RadioButton rb_2;

    }
}
