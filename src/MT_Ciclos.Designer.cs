namespace bratelin
{
    partial class MT_Ciclos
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
            this.bt_del = new System.Windows.Forms.Button();
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.lb_listtitle = new System.Windows.Forms.Label();
            this.bt_mod = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(498, 193);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 4;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(498, 63);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 2;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(36, 62);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 450);
            this.lvw_list.TabIndex = 1;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            // 
            // lb_listtitle
            // 
            this.lb_listtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_listtitle.Location = new System.Drawing.Point(33, 22);
            this.lb_listtitle.Name = "lb_listtitle";
            this.lb_listtitle.Size = new System.Drawing.Size(450, 24);
            this.lb_listtitle.TabIndex = 12;
            this.lb_listtitle.Text = "label1";
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(498, 128);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 3;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // MT_Ciclos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.lb_listtitle);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Ciclos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_del;
        private System.Windows.Forms.Button bt_add;
        public System.Windows.Forms.ListView lvw_list;
        private System.Windows.Forms.Label lb_listtitle;
        private System.Windows.Forms.Button bt_mod;
    }
}
