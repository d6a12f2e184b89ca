namespace bratelin
{
    partial class RM_Advice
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
            this.bt_ok = new System.Windows.Forms.Button();
            this.lb_main = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lb_imgA = new System.Windows.Forms.Label();
            this.lb_imgB = new System.Windows.Forms.Label();
            this.ck_no = new System.Windows.Forms.CheckBox();
            this.lb_no = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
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
            // lb_main
            // 
            this.lb_main.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_main.Location = new System.Drawing.Point(12, 9);
            this.lb_main.Name = "lb_main";
            this.lb_main.Size = new System.Drawing.Size(653, 133);
            this.lb_main.TabIndex = 5;
            this.lb_main.Text = "label1";
            this.lb_main.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::bratelin.Properties.Resources.img_pos;
            this.pictureBox1.Location = new System.Drawing.Point(90, 169);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(206, 240);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::bratelin.Properties.Resources.img_malas;
            this.pictureBox2.Location = new System.Drawing.Point(360, 169);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(240, 240);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // lb_imgA
            // 
            this.lb_imgA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_imgA.Location = new System.Drawing.Point(90, 412);
            this.lb_imgA.Name = "lb_imgA";
            this.lb_imgA.Size = new System.Drawing.Size(206, 33);
            this.lb_imgA.TabIndex = 7;
            this.lb_imgA.Text = "label1";
            this.lb_imgA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_imgB
            // 
            this.lb_imgB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_imgB.Location = new System.Drawing.Point(360, 412);
            this.lb_imgB.Name = "lb_imgB";
            this.lb_imgB.Size = new System.Drawing.Size(240, 33);
            this.lb_imgB.TabIndex = 8;
            this.lb_imgB.Text = "label2";
            this.lb_imgB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ck_no
            // 
            this.ck_no.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_no.Location = new System.Drawing.Point(91, 462);
            this.ck_no.Name = "ck_no";
            this.ck_no.Size = new System.Drawing.Size(30, 29);
            this.ck_no.TabIndex = 2;
            this.ck_no.UseVisualStyleBackColor = true;
            // 
            // lb_no
            // 
            this.lb_no.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_no.Location = new System.Drawing.Point(147, 462);
            this.lb_no.Name = "lb_no";
            this.lb_no.Size = new System.Drawing.Size(453, 29);
            this.lb_no.TabIndex = 23;
            this.lb_no.Text = "label1";
            this.lb_no.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_no.Click += new System.EventHandler(this.lb_acepto_Click);
            // 
            // RM_Advice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 563);
            this.Controls.Add(this.ck_no);
            this.Controls.Add(this.lb_no);
            this.Controls.Add(this.lb_imgB);
            this.Controls.Add(this.lb_imgA);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lb_main);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RM_Advice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.RM_Error_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label lb_main;
        private System.Windows.Forms.PictureBox pictureBox2;
        public System.Windows.Forms.Label lb_imgA;
        public System.Windows.Forms.Label lb_imgB;
        public System.Windows.Forms.CheckBox ck_no;
        private System.Windows.Forms.Label lb_no;
    }
}
