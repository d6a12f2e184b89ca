namespace bratelin
{
    partial class MT_AdmPreguntasPop_SelFiltro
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
            this.ck_tema = new System.Windows.Forms.CheckBox();
            this.lb_tema = new System.Windows.Forms.Label();
            this.ck_obj = new System.Windows.Forms.CheckBox();
            this.lb_obj = new System.Windows.Forms.Label();
            this.ck_nivel = new System.Windows.Forms.CheckBox();
            this.lb_nivel = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ck_tema
            // 
            this.ck_tema.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_tema.Location = new System.Drawing.Point(34, 35);
            this.ck_tema.Name = "ck_tema";
            this.ck_tema.Size = new System.Drawing.Size(30, 29);
            this.ck_tema.TabIndex = 0;
            this.ck_tema.Tag = "";
            this.ck_tema.UseVisualStyleBackColor = true;
            this.ck_tema.Click += new System.EventHandler(this.ck_Click);
            // 
            // lb_tema
            // 
            this.lb_tema.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_tema.Location = new System.Drawing.Point(70, 39);
            this.lb_tema.Name = "lb_tema";
            this.lb_tema.Size = new System.Drawing.Size(400, 24);
            this.lb_tema.TabIndex = 1;
            this.lb_tema.Text = "label1";
            // 
            // ck_obj
            // 
            this.ck_obj.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_obj.Location = new System.Drawing.Point(34, 80);
            this.ck_obj.Name = "ck_obj";
            this.ck_obj.Size = new System.Drawing.Size(30, 29);
            this.ck_obj.TabIndex = 2;
            this.ck_obj.Tag = "";
            this.ck_obj.UseVisualStyleBackColor = true;
            this.ck_obj.Click += new System.EventHandler(this.ck_Click);
            // 
            // lb_obj
            // 
            this.lb_obj.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_obj.Location = new System.Drawing.Point(70, 84);
            this.lb_obj.Name = "lb_obj";
            this.lb_obj.Size = new System.Drawing.Size(400, 24);
            this.lb_obj.TabIndex = 3;
            this.lb_obj.Text = "label1";
            // 
            // ck_nivel
            // 
            this.ck_nivel.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_nivel.Location = new System.Drawing.Point(34, 125);
            this.ck_nivel.Name = "ck_nivel";
            this.ck_nivel.Size = new System.Drawing.Size(30, 29);
            this.ck_nivel.TabIndex = 4;
            this.ck_nivel.Tag = "";
            this.ck_nivel.UseVisualStyleBackColor = true;
            this.ck_nivel.Click += new System.EventHandler(this.ck_Click);
            // 
            // lb_nivel
            // 
            this.lb_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_nivel.Location = new System.Drawing.Point(70, 129);
            this.lb_nivel.Name = "lb_nivel";
            this.lb_nivel.Size = new System.Drawing.Size(400, 24);
            this.lb_nivel.TabIndex = 5;
            this.lb_nivel.Text = "label1";
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(379, 180);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(222, 180);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // MT_AdmPreguntasPop_SelFiltro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 250);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.lb_tema);
            this.Controls.Add(this.ck_tema);
            this.Controls.Add(this.lb_obj);
            this.Controls.Add(this.ck_obj);
            this.Controls.Add(this.lb_nivel);
            this.Controls.Add(this.ck_nivel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AdmPreguntasPop_SelFiltro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.CheckBox ck_tema;
        private System.Windows.Forms.Label lb_tema;
        public System.Windows.Forms.CheckBox ck_obj;
        private System.Windows.Forms.Label lb_obj;
        public System.Windows.Forms.CheckBox ck_nivel;
        private System.Windows.Forms.Label lb_nivel;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;

    }
}
