namespace bratelin
{
    partial class PopDemo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Label lb_inst;
        private System.Windows.Forms.Button bt_buy;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button bt_reg;

        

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
            this.bt_ok = new System.Windows.Forms.Button();
            this.lb_inst = new System.Windows.Forms.Label();
            this.bt_buy = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bt_reg = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(448, 319);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(124, 45);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "button1";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.button1_Click);
            // 
            // lb_inst
            // 
            this.lb_inst.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_inst.Location = new System.Drawing.Point(226, 239);
            this.lb_inst.Name = "lb_inst";
            this.lb_inst.Size = new System.Drawing.Size(346, 56);
            this.lb_inst.TabIndex = 4;
            this.lb_inst.Text = "label1";
            // 
            // bt_buy
            // 
            this.bt_buy.Location = new System.Drawing.Point(71, 319);
            this.bt_buy.Name = "bt_buy";
            this.bt_buy.Size = new System.Drawing.Size(124, 45);
            this.bt_buy.TabIndex = 6;
            this.bt_buy.Text = "button1";
            this.bt_buy.UseVisualStyleBackColor = true;
            this.bt_buy.Click += new System.EventHandler(this.bt_buy_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(226, 33);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(419, 29);
            this.lb_title.TabIndex = 7;
            this.lb_title.Text = "label1";
            // 
            // lb_1
            // 
            this.lb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_1.Location = new System.Drawing.Point(226, 72);
            this.lb_1.Name = "lb_1";
            this.lb_1.Size = new System.Drawing.Size(346, 155);
            this.lb_1.TabIndex = 8;
            this.lb_1.Text = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::bratelin.Properties.Resources.icn_alerta_medium;
            this.pictureBox1.Location = new System.Drawing.Point(24, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(157, 177);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // bt_reg
            // 
            this.bt_reg.Location = new System.Drawing.Point(230, 319);
            this.bt_reg.Name = "bt_reg";
            this.bt_reg.Size = new System.Drawing.Size(183, 45);
            this.bt_reg.TabIndex = 10;
            this.bt_reg.Text = "bt_reg";
            this.bt_reg.UseVisualStyleBackColor = true;
            this.bt_reg.Click += new System.EventHandler(this.bt_reg_Click);
            // 
            // PopDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(591, 372);
            this.ControlBox = false;
            this.Controls.Add(this.bt_reg);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lb_1);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_buy);
            this.Controls.Add(this.lb_inst);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopDemo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutUs";
            this.Load += new System.EventHandler(this.PopDemo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
