namespace bratelin
{
    partial class CR_InfoPuntaje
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
            this.lb_max = new System.Windows.Forms.Label();
            this.nud_max = new System.Windows.Forms.NumericUpDown();
            this.lb_min = new System.Windows.Forms.Label();
            this.nud_min = new System.Windows.Forms.NumericUpDown();
            this.lb_desc = new System.Windows.Forms.Label();
            this.nud_desc = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nud_max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_desc)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 2;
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
            this.bt_back.TabIndex = 3;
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
            // lb_max
            // 
            this.lb_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_max.Location = new System.Drawing.Point(245, 130);
            this.lb_max.Name = "lb_max";
            this.lb_max.Size = new System.Drawing.Size(250, 24);
            this.lb_max.TabIndex = 7;
            this.lb_max.Text = "label1";
            this.lb_max.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nud_max
            // 
            this.nud_max.DecimalPlaces = 0;
            this.nud_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_max.Location = new System.Drawing.Point(507, 130);
            this.nud_max.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nud_max.Name = "nud_max";
            this.nud_max.Size = new System.Drawing.Size(215, 24);
            this.nud_max.TabIndex = 6;
            // 
            // lb_min
            // 
            this.lb_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_min.Location = new System.Drawing.Point(245, 180);
            this.lb_min.Name = "lb_min";
            this.lb_min.Size = new System.Drawing.Size(250, 24);
            this.lb_min.TabIndex = 9;
            this.lb_min.Text = "label1";
            this.lb_min.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nud_min
            // 
            this.nud_min.DecimalPlaces = 0;
            this.nud_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_min.Location = new System.Drawing.Point(507, 180);
            this.nud_min.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nud_min.Name = "nud_min";
            this.nud_min.Size = new System.Drawing.Size(215, 24);
            this.nud_min.TabIndex = 8;
            // 
            // lb_desc
            // 
            this.lb_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_desc.Location = new System.Drawing.Point(245, 230);
            this.lb_desc.Name = "lb_desc";
            this.lb_desc.Size = new System.Drawing.Size(250, 24);
            this.lb_desc.TabIndex = 11;
            this.lb_desc.Text = "label1";
            this.lb_desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nud_desc
            // 
            this.nud_desc.DecimalPlaces = 0;
            this.nud_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_desc.Location = new System.Drawing.Point(507, 230);
            this.nud_desc.Maximum = new decimal(new int[] {100000, 0, 0, 0});
            this.nud_desc.Name = "nud_desc";
            this.nud_desc.Size = new System.Drawing.Size(215, 24);
            this.nud_desc.TabIndex = 10;
            // 
            // CR_InfoPuntaje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.nud_desc);
            this.Controls.Add(this.lb_desc);
            this.Controls.Add(this.nud_min);
            this.Controls.Add(this.lb_min);
            this.Controls.Add(this.nud_max);
            this.Controls.Add(this.lb_max);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_InfoPuntaje";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_InfoPuntaje_Load);
            this.MouseEnter += new System.EventHandler(this.CR_InfoPuntaje_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_InfoPuntaje_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nud_max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_desc)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_max;
        public System.Windows.Forms.NumericUpDown nud_max;
        private System.Windows.Forms.Label lb_min;
        public System.Windows.Forms.NumericUpDown nud_min;
        private System.Windows.Forms.Label lb_desc;
        public System.Windows.Forms.NumericUpDown nud_desc;
    }
}
