namespace bratelin
{
    partial class RM_Results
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
            this.components = new System.ComponentModel.Container();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lvw_img = new System.Windows.Forms.ListView();
            this.lb_status = new System.Windows.Forms.Label();
            this.bt_unselalldest = new System.Windows.Forms.Button();
            this.bt_selalldest = new System.Windows.Forms.Button();
            this.bt_mod = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lb_dclick = new System.Windows.Forms.Label();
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
            this.bt_next.TabIndex = 1;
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(486, 37);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            // 
            // lvw_img
            // 
            this.lvw_img.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_img.CheckBoxes = true;
            this.lvw_img.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_img.FullRowSelect = true;
            this.lvw_img.HideSelection = false;
            this.lvw_img.Location = new System.Drawing.Point(248, 123);
            this.lvw_img.Name = "lvw_img";
            this.lvw_img.Size = new System.Drawing.Size(417, 326);
            this.lvw_img.TabIndex = 2;
            this.lvw_img.UseCompatibleStateImageBehavior = false;
            this.lvw_img.View = System.Windows.Forms.View.Details;
            this.lvw_img.SelectedIndexChanged += new System.EventHandler(this.lvw_img_SelectedIndexChanged);
            this.lvw_img.DoubleClick += new System.EventHandler(this.lvw_img_DoubleClick);
            this.lvw_img.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_img_ColumnClick);
            // 
            // lb_status
            // 
            this.lb_status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lb_status.Enabled = false;
            this.lb_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_status.Location = new System.Drawing.Point(248, 90);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(417, 30);
            this.lb_status.TabIndex = 12;
            this.lb_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_unselalldest
            // 
            this.bt_unselalldest.Location = new System.Drawing.Point(677, 378);
            this.bt_unselalldest.Name = "bt_unselalldest";
            this.bt_unselalldest.Size = new System.Drawing.Size(54, 54);
            this.bt_unselalldest.TabIndex = 5;
            this.bt_unselalldest.UseVisualStyleBackColor = true;
            this.bt_unselalldest.Click += new System.EventHandler(this.bt_unselalldest_Click);
            // 
            // bt_selalldest
            // 
            this.bt_selalldest.Location = new System.Drawing.Point(677, 307);
            this.bt_selalldest.Name = "bt_selalldest";
            this.bt_selalldest.Size = new System.Drawing.Size(54, 54);
            this.bt_selalldest.TabIndex = 4;
            this.bt_selalldest.UseVisualStyleBackColor = true;
            this.bt_selalldest.Click += new System.EventHandler(this.bt_selalldest_Click);
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(677, 123);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 3;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // lb_dclick
            // 
            this.lb_dclick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dclick.Location = new System.Drawing.Point(245, 452);
            this.lb_dclick.Name = "lb_dclick";
            this.lb_dclick.Size = new System.Drawing.Size(420, 21);
            this.lb_dclick.TabIndex = 19;
            this.lb_dclick.Text = "(Click on ...)";
            this.lb_dclick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RM_Results
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_dclick);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.bt_unselalldest);
            this.Controls.Add(this.bt_selalldest);
            this.Controls.Add(this.lb_status);
            this.Controls.Add(this.lvw_img);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RM_Results";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.RM_Results_Load);
            this.MouseEnter += new System.EventHandler(this.RM_Results_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RM_Results_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.ListView lvw_img;
        private System.Windows.Forms.Label lb_status;
        private System.Windows.Forms.Button bt_unselalldest;
        private System.Windows.Forms.Button bt_selalldest;
        private System.Windows.Forms.Button bt_mod;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lb_dclick;
    }
}
