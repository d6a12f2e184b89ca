namespace bratelin
{
    partial class CR_Results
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lvw_res = new System.Windows.Forms.ListView();
            this.lb_min = new System.Windows.Forms.Label();
            this.tb_min = new System.Windows.Forms.TextBox();
            this.tb_max = new System.Windows.Forms.TextBox();
            this.lb_max = new System.Windows.Forms.Label();
            this.tb_avg = new System.Windows.Forms.TextBox();
            this.lb_avg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 3;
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
            this.bt_back.TabIndex = 4;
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
            // lvw_res
            // 
            this.lvw_res.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_res.FullRowSelect = true;
            this.lvw_res.HideSelection = false;
            this.lvw_res.Location = new System.Drawing.Point(246, 101);
            this.lvw_res.MultiSelect = false;
            this.lvw_res.Name = "lvw_res";
            this.lvw_res.Size = new System.Drawing.Size(485, 303);
            this.lvw_res.TabIndex = 2;
            this.lvw_res.UseCompatibleStateImageBehavior = false;
            this.lvw_res.View = System.Windows.Forms.View.Details;
            this.lvw_res.SelectedIndexChanged += new System.EventHandler(this.lvw_res_SelectedIndexChanged);
            this.lvw_res.DoubleClick += new System.EventHandler(this.lvw_form_DoubleClick);
            this.lvw_res.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_form_ColumnClick);
            // 
            // lb_min
            // 
            this.lb_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_min.Location = new System.Drawing.Point(243, 415);
            this.lb_min.Name = "lb_min";
            this.lb_min.Size = new System.Drawing.Size(150, 24);
            this.lb_min.TabIndex = 12;
            this.lb_min.Text = "label1";
            // 
            // tb_min
            // 
            this.tb_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_min.Location = new System.Drawing.Point(246, 442);
            this.tb_min.Name = "tb_min";
            this.tb_min.ReadOnly = true;
            this.tb_min.Size = new System.Drawing.Size(147, 24);
            this.tb_min.TabIndex = 13;
            this.tb_min.TabStop = false;
            this.tb_min.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_max
            // 
            this.tb_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_max.Location = new System.Drawing.Point(416, 442);
            this.tb_max.Name = "tb_max";
            this.tb_max.ReadOnly = true;
            this.tb_max.Size = new System.Drawing.Size(147, 24);
            this.tb_max.TabIndex = 15;
            this.tb_max.TabStop = false;
            this.tb_max.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lb_max
            // 
            this.lb_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_max.Location = new System.Drawing.Point(413, 415);
            this.lb_max.Name = "lb_max";
            this.lb_max.Size = new System.Drawing.Size(150, 24);
            this.lb_max.TabIndex = 14;
            this.lb_max.Text = "label2";
            // 
            // tb_avg
            // 
            this.tb_avg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_avg.Location = new System.Drawing.Point(584, 442);
            this.tb_avg.Name = "tb_avg";
            this.tb_avg.ReadOnly = true;
            this.tb_avg.Size = new System.Drawing.Size(147, 24);
            this.tb_avg.TabIndex = 17;
            this.tb_avg.TabStop = false;
            this.tb_avg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_avg.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            // 
            // lb_avg
            // 
            this.lb_avg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_avg.Location = new System.Drawing.Point(581, 415);
            this.lb_avg.Name = "lb_avg";
            this.lb_avg.Size = new System.Drawing.Size(150, 24);
            this.lb_avg.TabIndex = 16;
            this.lb_avg.Text = "label3";
            // 
            // CR_Results
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.tb_avg);
            this.Controls.Add(this.lb_avg);
            this.Controls.Add(this.tb_max);
            this.Controls.Add(this.lb_max);
            this.Controls.Add(this.tb_min);
            this.Controls.Add(this.lb_min);
            this.Controls.Add(this.lvw_res);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_Results";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_Results_Load);
            this.Shown += new System.EventHandler(this.CR_Results_Shown);
            this.MouseEnter += new System.EventHandler(this.CR_Results_MouseEnter);
            this.VisibleChanged += new System.EventHandler(this.CR_Results_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_Results_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.ListView lvw_res;
        private System.Windows.Forms.Label lb_min;
        private System.Windows.Forms.TextBox tb_min;
        private System.Windows.Forms.TextBox tb_max;
        private System.Windows.Forms.Label lb_max;
        private System.Windows.Forms.TextBox tb_avg;
        private System.Windows.Forms.Label lb_avg;
    }
}
