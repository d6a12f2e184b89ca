namespace bratelin
{
    partial class MT_MisCursos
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
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.cb_ciclo = new System.Windows.Forms.ComboBox();
            this.lb_ciclo = new System.Windows.Forms.Label();
            this.lb_sede = new System.Windows.Forms.Label();
            this.cb_sede = new System.Windows.Forms.ComboBox();
            this.bt_del = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(505, 143);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 4;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(37, 142);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 372);
            this.lvw_list.TabIndex = 3;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // cb_ciclo
            // 
            this.cb_ciclo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ciclo.FormattingEnabled = true;
            this.cb_ciclo.Location = new System.Drawing.Point(221, 92);
            this.cb_ciclo.Name = "cb_ciclo";
            this.cb_ciclo.Size = new System.Drawing.Size(263, 26);
            this.cb_ciclo.TabIndex = 2;
            this.cb_ciclo.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // lb_ciclo
            // 
            this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ciclo.Location = new System.Drawing.Point(34, 92);
            this.lb_ciclo.Name = "lb_ciclo";
            this.lb_ciclo.Size = new System.Drawing.Size(167, 24);
            this.lb_ciclo.TabIndex = 23;
            this.lb_ciclo.Text = "label1";
            // 
            // lb_sede
            // 
            this.lb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sede.Location = new System.Drawing.Point(34, 44);
            this.lb_sede.Name = "lb_sede";
            this.lb_sede.Size = new System.Drawing.Size(167, 24);
            this.lb_sede.TabIndex = 25;
            this.lb_sede.Text = "label1";
            // 
            // cb_sede
            // 
            this.cb_sede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sede.FormattingEnabled = true;
            this.cb_sede.Location = new System.Drawing.Point(221, 44);
            this.cb_sede.Name = "cb_sede";
            this.cb_sede.Size = new System.Drawing.Size(263, 26);
            this.cb_sede.TabIndex = 1;
            this.cb_sede.SelectedIndexChanged += new System.EventHandler(this.cb_sede_SelectedIndexChanged);
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(505, 210);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 5;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // MT_MisCursos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.lb_sede);
            this.Controls.Add(this.cb_sede);
            this.Controls.Add(this.lb_ciclo);
            this.Controls.Add(this.cb_ciclo);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_MisCursos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_add;
        public System.Windows.Forms.ListView lvw_list;
        private System.Windows.Forms.ComboBox cb_ciclo;
        private System.Windows.Forms.Label lb_ciclo;
        private System.Windows.Forms.Label lb_sede;
        private System.Windows.Forms.ComboBox cb_sede;
        private System.Windows.Forms.Button bt_del;
    }
}
