namespace bratelin
{
    partial class MT_AlumnosPop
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
            this.lb_identificador = new System.Windows.Forms.Label();
            this.nud_identificador = new System.Windows.Forms.NumericUpDown();
            this.lb_n1 = new System.Windows.Forms.Label();
            this.tx_n1 = new System.Windows.Forms.TextBox();
            this.lb_n2 = new System.Windows.Forms.Label();
            this.tx_n2 = new System.Windows.Forms.TextBox();
            this.lb_a1 = new System.Windows.Forms.Label();
            this.tx_a1 = new System.Windows.Forms.TextBox();
            this.lb_a2 = new System.Windows.Forms.Label();
            this.tx_a2 = new System.Windows.Forms.TextBox();
            this.lb_sexo = new System.Windows.Forms.Label();
            this.cb_sexo = new System.Windows.Forms.ComboBox();
            this.lb_natalicio = new System.Windows.Forms.Label();
            this.dt_natalicio = new System.Windows.Forms.DateTimePicker();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nud_identificador)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_identificador
            // 
            this.lb_identificador.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_identificador.Location = new System.Drawing.Point(34, 35);
            this.lb_identificador.Name = "lb_identificador";
            this.lb_identificador.Size = new System.Drawing.Size(162, 24);
            this.lb_identificador.TabIndex = 0;
            this.lb_identificador.Text = "label1";
            // 
            // nud_identificador
            // 
            this.nud_identificador.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.nud_identificador.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_identificador.Location = new System.Drawing.Point(222, 35);
            this.nud_identificador.Name = "nud_identificador";
            this.nud_identificador.Size = new System.Drawing.Size(262, 24);
            this.nud_identificador.TabIndex = 1;
            // 
            // lb_n1
            // 
            this.lb_n1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_n1.Location = new System.Drawing.Point(34, 75);
            this.lb_n1.Name = "lb_n1";
            this.lb_n1.Size = new System.Drawing.Size(162, 24);
            this.lb_n1.TabIndex = 2;
            this.lb_n1.Text = "label1";
            // 
            // tx_n1
            // 
            this.tx_n1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_n1.Location = new System.Drawing.Point(222, 75);
            this.tx_n1.Name = "tx_n1";
            this.tx_n1.Size = new System.Drawing.Size(262, 24);
            this.tx_n1.TabIndex = 3;
            // 
            // lb_n2
            // 
            this.lb_n2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_n2.Location = new System.Drawing.Point(34, 115);
            this.lb_n2.Name = "lb_n2";
            this.lb_n2.Size = new System.Drawing.Size(162, 24);
            this.lb_n2.TabIndex = 4;
            this.lb_n2.Text = "label1";
            // 
            // tx_n2
            // 
            this.tx_n2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_n2.Location = new System.Drawing.Point(222, 115);
            this.tx_n2.Name = "tx_n2";
            this.tx_n2.Size = new System.Drawing.Size(262, 24);
            this.tx_n2.TabIndex = 5;
            // 
            // lb_a1
            // 
            this.lb_a1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_a1.Location = new System.Drawing.Point(34, 155);
            this.lb_a1.Name = "lb_a1";
            this.lb_a1.Size = new System.Drawing.Size(162, 24);
            this.lb_a1.TabIndex = 6;
            this.lb_a1.Text = "label1";
            // 
            // tx_a1
            // 
            this.tx_a1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_a1.Location = new System.Drawing.Point(222, 155);
            this.tx_a1.Name = "tx_a1";
            this.tx_a1.Size = new System.Drawing.Size(262, 24);
            this.tx_a1.TabIndex = 7;
            // 
            // lb_a2
            // 
            this.lb_a2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_a2.Location = new System.Drawing.Point(34, 195);
            this.lb_a2.Name = "lb_a2";
            this.lb_a2.Size = new System.Drawing.Size(162, 24);
            this.lb_a2.TabIndex = 8;
            this.lb_a2.Text = "label1";
            // 
            // tx_a2
            // 
            this.tx_a2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_a2.Location = new System.Drawing.Point(222, 195);
            this.tx_a2.Name = "tx_a2";
            this.tx_a2.Size = new System.Drawing.Size(262, 24);
            this.tx_a2.TabIndex = 9;
            // 
            // lb_sexo
            // 
            this.lb_sexo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sexo.Location = new System.Drawing.Point(34, 235);
            this.lb_sexo.Name = "lb_sexo";
            this.lb_sexo.Size = new System.Drawing.Size(162, 24);
            this.lb_sexo.TabIndex = 10;
            this.lb_sexo.Text = "label1";
            // 
            // cb_sexo
            // 
            this.cb_sexo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sexo.FormattingEnabled = true;
            this.cb_sexo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sexo.Location = new System.Drawing.Point(222, 235);
            this.cb_sexo.Name = "cb_sexo";
            this.cb_sexo.Size = new System.Drawing.Size(262, 24);
            this.cb_sexo.TabIndex = 11;
            // 
            // lb_natalicio
            // 
            this.lb_natalicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_natalicio.Location = new System.Drawing.Point(34, 275);
            this.lb_natalicio.Name = "lb_natalicio";
            this.lb_natalicio.Size = new System.Drawing.Size(162, 24);
            this.lb_natalicio.TabIndex = 12;
            this.lb_natalicio.Text = "label1";
            // 
            // dt_natalicio
            // 
            this.dt_natalicio.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_natalicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_natalicio.Location = new System.Drawing.Point(222, 275);
            this.dt_natalicio.Name = "dt_natalicio";
            this.dt_natalicio.Size = new System.Drawing.Size(262, 24);
            this.dt_natalicio.TabIndex = 13;
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(379, 335);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 15;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(222, 335);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 14;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // MT_AlumnosPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 407);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.nud_identificador);
            this.Controls.Add(this.lb_identificador);
            this.Controls.Add(this.tx_n1);
            this.Controls.Add(this.lb_n1);
            this.Controls.Add(this.tx_n2);
            this.Controls.Add(this.lb_n2);
            this.Controls.Add(this.tx_a1);
            this.Controls.Add(this.lb_a1);
            this.Controls.Add(this.tx_a2);
            this.Controls.Add(this.lb_a2);
            this.Controls.Add(this.cb_sexo);
            this.Controls.Add(this.lb_sexo);
            this.Controls.Add(this.dt_natalicio);
            this.Controls.Add(this.lb_natalicio);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AlumnosPop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nud_identificador)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_identificador;
        public System.Windows.Forms.NumericUpDown nud_identificador;
        private System.Windows.Forms.Label lb_n1;
        public System.Windows.Forms.TextBox tx_n1;
        private System.Windows.Forms.Label lb_n2;
        public System.Windows.Forms.TextBox tx_n2;
        private System.Windows.Forms.Label lb_a1;
        public System.Windows.Forms.TextBox tx_a1;
        private System.Windows.Forms.Label lb_a2;
        public System.Windows.Forms.TextBox tx_a2;
        private System.Windows.Forms.Label lb_sexo;
        public System.Windows.Forms.ComboBox cb_sexo;
        private System.Windows.Forms.Label lb_natalicio;
        public System.Windows.Forms.DateTimePicker dt_natalicio;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;

    }
}
