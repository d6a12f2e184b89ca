namespace bratelin
{
    partial class CR_FilAlumno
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
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lvw_form = new System.Windows.Forms.ListView();
            this.lb_ciclo = new System.Windows.Forms.Label();
            this.cb_ciclo = new System.Windows.Forms.ComboBox();
            this.cb_curso = new System.Windows.Forms.ComboBox();
            this.lb_curso = new System.Windows.Forms.Label();
            this.tx_id = new System.Windows.Forms.TextBox();
            this.lb_id = new System.Windows.Forms.Label();
            this.lb_nombre = new System.Windows.Forms.Label();
            this.tx_nombre = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 7;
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
            this.bt_back.TabIndex = 8;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(486, 37);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            // 
            // lvw_form
            // 
            this.lvw_form.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(245, 238);
            this.lvw_form.MultiSelect = false;
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 224);
            this.lvw_form.TabIndex = 6;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            this.lvw_form.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_form_ColumnClick);
            // 
            // lb_ciclo
            // 
            this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_ciclo.Location = new System.Drawing.Point(245, 85);
            this.lb_ciclo.Name = "lb_ciclo";
            this.lb_ciclo.Size = new System.Drawing.Size(227, 23);
            this.lb_ciclo.TabIndex = 13;
            this.lb_ciclo.Text = "label1";
            // 
            // cb_ciclo
            // 
            this.cb_ciclo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cb_ciclo.FormattingEnabled = true;
            this.cb_ciclo.Location = new System.Drawing.Point(245, 111);
            this.cb_ciclo.Name = "cb_ciclo";
            this.cb_ciclo.Size = new System.Drawing.Size(226, 26);
            this.cb_ciclo.TabIndex = 2;
            this.cb_ciclo.SelectedIndexChanged += new System.EventHandler(this.cb_ciclo_SelectedIndexChanged);
            // 
            // cb_curso
            // 
            this.cb_curso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cb_curso.FormattingEnabled = true;
            this.cb_curso.Location = new System.Drawing.Point(496, 111);
            this.cb_curso.Name = "cb_curso";
            this.cb_curso.Size = new System.Drawing.Size(235, 26);
            this.cb_curso.TabIndex = 3;
            this.cb_curso.SelectedIndexChanged += new System.EventHandler(this.cb_curso_SelectedIndexChanged);
            // 
            // lb_curso
            // 
            this.lb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_curso.Location = new System.Drawing.Point(496, 85);
            this.lb_curso.Name = "lb_curso";
            this.lb_curso.Size = new System.Drawing.Size(235, 23);
            this.lb_curso.TabIndex = 15;
            this.lb_curso.Text = "label1";
            // 
            // tx_id
            // 
            this.tx_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tx_id.Location = new System.Drawing.Point(245, 179);
            this.tx_id.Name = "tx_id";
            this.tx_id.Size = new System.Drawing.Size(227, 24);
            this.tx_id.TabIndex = 4;
            this.tx_id.TextChanged += new System.EventHandler(this.cb_curso_SelectedIndexChanged);
            // 
            // lb_id
            // 
            this.lb_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_id.Location = new System.Drawing.Point(245, 153);
            this.lb_id.Name = "lb_id";
            this.lb_id.Size = new System.Drawing.Size(235, 23);
            this.lb_id.TabIndex = 18;
            this.lb_id.Text = "label1";
            // 
            // lb_nombre
            // 
            this.lb_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_nombre.Location = new System.Drawing.Point(496, 153);
            this.lb_nombre.Name = "lb_nombre";
            this.lb_nombre.Size = new System.Drawing.Size(234, 23);
            this.lb_nombre.TabIndex = 19;
            this.lb_nombre.Text = "label1";
            // 
            // tx_nombre
            // 
            this.tx_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tx_nombre.Location = new System.Drawing.Point(496, 179);
            this.tx_nombre.Name = "tx_nombre";
            this.tx_nombre.Size = new System.Drawing.Size(235, 24);
            this.tx_nombre.TabIndex = 5;
            this.tx_nombre.TextChanged += new System.EventHandler(this.cb_curso_SelectedIndexChanged);
            // 
            // CR_FilAlumno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.tx_nombre);
            this.Controls.Add(this.lb_nombre);
            this.Controls.Add(this.lb_id);
            this.Controls.Add(this.tx_id);
            this.Controls.Add(this.cb_curso);
            this.Controls.Add(this.lb_curso);
            this.Controls.Add(this.cb_ciclo);
            this.Controls.Add(this.lb_ciclo);
            this.Controls.Add(this.lvw_form);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_FilAlumno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_FilAlumno_Load);
            this.MouseEnter += new System.EventHandler(this.CR_FilAlumno_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_FilAlumno_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_ciclo;
        private System.Windows.Forms.ComboBox cb_ciclo;
        private System.Windows.Forms.ComboBox cb_curso;
        private System.Windows.Forms.Label lb_curso;
        private System.Windows.Forms.TextBox tx_id;
        private System.Windows.Forms.Label lb_id;
        private System.Windows.Forms.Label lb_nombre;
        private System.Windows.Forms.TextBox tx_nombre;
        public System.Windows.Forms.ListView lvw_form;
    }
}
