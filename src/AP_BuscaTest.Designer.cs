namespace bratelin
{
    partial class AP_BuscaTest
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
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_since = new System.Windows.Forms.Label();
            this.lb_to = new System.Windows.Forms.Label();
            this.lv_tests = new System.Windows.Forms.ListView();
            this.dt_since = new System.Windows.Forms.DateTimePicker();
            this.dt_to = new System.Windows.Forms.DateTimePicker();
            this.lb_curso = new System.Windows.Forms.Label();
            this.cb_curso = new System.Windows.Forms.ComboBox();
            this.bt_back = new System.Windows.Forms.Button();
            this.lv_pregs = new System.Windows.Forms.ListView();
            this.lb_pregs = new System.Windows.Forms.Label();
            this.cb_ciclo = new System.Windows.Forms.ComboBox();
            this.lb_ciclo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 8;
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
            // lb_since
            // 
            this.lb_since.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_since.Location = new System.Drawing.Point(238, 105);
            this.lb_since.Name = "lb_since";
            this.lb_since.Size = new System.Drawing.Size(108, 24);
            this.lb_since.TabIndex = 0;
            this.lb_since.Text = "label1";
            // 
            // lb_to
            // 
            this.lb_to.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_to.Location = new System.Drawing.Point(485, 105);
            this.lb_to.Name = "lb_to";
            this.lb_to.Size = new System.Drawing.Size(108, 24);
            this.lb_to.TabIndex = 0;
            this.lb_to.Text = "label1";
            // 
            // lv_tests
            // 
            this.lv_tests.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_tests.FullRowSelect = true;
            this.lv_tests.HideSelection = false;
            this.lv_tests.Location = new System.Drawing.Point(241, 179);
            this.lv_tests.MultiSelect = false;
            this.lv_tests.Name = "lv_tests";
            this.lv_tests.Size = new System.Drawing.Size(489, 108);
            this.lv_tests.TabIndex = 6;
            this.lv_tests.UseCompatibleStateImageBehavior = false;
            this.lv_tests.View = System.Windows.Forms.View.Details;
            this.lv_tests.SelectedIndexChanged += new System.EventHandler(this.lv_tests_SelectedIndexChanged);
            // 
            // dt_since
            // 
            this.dt_since.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_since.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_since.Location = new System.Drawing.Point(352, 105);
            this.dt_since.Name = "dt_since";
            this.dt_since.Size = new System.Drawing.Size(120, 24);
            this.dt_since.TabIndex = 2;
            this.dt_since.ValueChanged += new System.EventHandler(this.dt_since_ValueChanged);
            // 
            // dt_to
            // 
            this.dt_to.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_to.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_to.Location = new System.Drawing.Point(599, 105);
            this.dt_to.Name = "dt_to";
            this.dt_to.Size = new System.Drawing.Size(131, 24);
            this.dt_to.TabIndex = 4;
            this.dt_to.ValueChanged += new System.EventHandler(this.dt_to_ValueChanged);
            // 
            // lb_curso
            // 
            this.lb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_curso.Location = new System.Drawing.Point(485, 134);
            this.lb_curso.Name = "lb_curso";
            this.lb_curso.Size = new System.Drawing.Size(108, 27);
            this.lb_curso.TabIndex = 0;
            this.lb_curso.Text = "label1";
            // 
            // cb_curso
            // 
            this.cb_curso.DropDownHeight = 206;
            this.cb_curso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_curso.FormattingEnabled = true;
            this.cb_curso.IntegralHeight = false;
            this.cb_curso.Location = new System.Drawing.Point(599, 135);
            this.cb_curso.Name = "cb_curso";
            this.cb_curso.Size = new System.Drawing.Size(131, 26);
            this.cb_curso.TabIndex = 5;
            this.cb_curso.SelectedIndexChanged += new System.EventHandler(this.cb_curso_SelectedIndexChanged);
            // 
            // bt_back
            // 
            this.bt_back.Location = new System.Drawing.Point(620, 486);
            this.bt_back.Name = "bt_back";
            this.bt_back.Size = new System.Drawing.Size(45, 45);
            this.bt_back.TabIndex = 9;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lv_pregs
            // 
            this.lv_pregs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_pregs.FullRowSelect = true;
            this.lv_pregs.HideSelection = false;
            this.lv_pregs.Location = new System.Drawing.Point(241, 335);
            this.lv_pregs.MultiSelect = false;
            this.lv_pregs.Name = "lv_pregs";
            this.lv_pregs.Size = new System.Drawing.Size(489, 131);
            this.lv_pregs.TabIndex = 7;
            this.lv_pregs.UseCompatibleStateImageBehavior = false;
            this.lv_pregs.View = System.Windows.Forms.View.Details;
            // 
            // lb_pregs
            // 
            this.lb_pregs.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_pregs.Location = new System.Drawing.Point(238, 300);
            this.lb_pregs.Name = "lb_pregs";
            this.lb_pregs.Size = new System.Drawing.Size(492, 23);
            this.lb_pregs.TabIndex = 0;
            this.lb_pregs.Text = "label1";
            // 
            // cb_ciclo
            // 
            this.cb_ciclo.DropDownHeight = 206;
            this.cb_ciclo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ciclo.FormattingEnabled = true;
            this.cb_ciclo.IntegralHeight = false;
            this.cb_ciclo.Location = new System.Drawing.Point(352, 135);
            this.cb_ciclo.Name = "cb_ciclo";
            this.cb_ciclo.Size = new System.Drawing.Size(120, 26);
            this.cb_ciclo.TabIndex = 3;
            this.cb_ciclo.SelectedIndexChanged += new System.EventHandler(this.cb_ciclo_SelectedIndexChanged);
            // 
            // lb_ciclo
            // 
            this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_ciclo.Location = new System.Drawing.Point(238, 134);
            this.lb_ciclo.Name = "lb_ciclo";
            this.lb_ciclo.Size = new System.Drawing.Size(108, 27);
            this.lb_ciclo.TabIndex = 0;
            this.lb_ciclo.Text = "label1";
            // 
            // AP_BuscaTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.cb_ciclo);
            this.Controls.Add(this.lb_ciclo);
            this.Controls.Add(this.lb_pregs);
            this.Controls.Add(this.lv_pregs);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.cb_curso);
            this.Controls.Add(this.lb_curso);
            this.Controls.Add(this.dt_to);
            this.Controls.Add(this.dt_since);
            this.Controls.Add(this.lv_tests);
            this.Controls.Add(this.lb_to);
            this.Controls.Add(this.lb_since);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_BuscaTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_BuscaTest_Load_1);
            this.MouseEnter += new System.EventHandler(this.AP_BuscaTest_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_BuscaTest_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_since;
        private System.Windows.Forms.Label lb_to;
        private System.Windows.Forms.ListView lv_tests;
        private System.Windows.Forms.DateTimePicker dt_since;
        private System.Windows.Forms.DateTimePicker dt_to;
        private System.Windows.Forms.Label lb_curso;
        private System.Windows.Forms.ComboBox cb_curso;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.ListView lv_pregs;
        private System.Windows.Forms.Label lb_pregs;
        private System.Windows.Forms.ComboBox cb_ciclo;
        private System.Windows.Forms.Label lb_ciclo;

    }
}
