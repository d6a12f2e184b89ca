namespace bratelin
{
    partial class MT_ConfServidor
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
            this.lb_listtitle = new System.Windows.Forms.Label();
            this.lb_server = new System.Windows.Forms.Label();
            this.tx_server = new System.Windows.Forms.TextBox();
            this.lb_port = new System.Windows.Forms.Label();
            this.tx_port = new System.Windows.Forms.TextBox();
            this.lb_db = new System.Windows.Forms.Label();
            this.tx_db = new System.Windows.Forms.TextBox();
            this.lb_user = new System.Windows.Forms.Label();
            this.tx_user = new System.Windows.Forms.TextBox();
            this.lb_pass = new System.Windows.Forms.Label();
            this.tx_pass = new System.Windows.Forms.TextBox();
            this.bt_guardar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_listtitle
            // 
            this.lb_listtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_listtitle.Location = new System.Drawing.Point(33, 22);
            this.lb_listtitle.Name = "lb_listtitle";
            this.lb_listtitle.Size = new System.Drawing.Size(450, 24);
            this.lb_listtitle.TabIndex = 0;
            this.lb_listtitle.Text = "label1";
            // 
            // lb_server
            // 
            this.lb_server.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_server.Location = new System.Drawing.Point(36, 70);
            this.lb_server.Name = "lb_server";
            this.lb_server.Size = new System.Drawing.Size(180, 24);
            this.lb_server.TabIndex = 1;
            this.lb_server.Text = "label1";
            // 
            // tx_server
            // 
            this.tx_server.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_server.Location = new System.Drawing.Point(222, 70);
            this.tx_server.Name = "tx_server";
            this.tx_server.Size = new System.Drawing.Size(262, 24);
            this.tx_server.TabIndex = 2;
            // 
            // lb_port
            // 
            this.lb_port.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_port.Location = new System.Drawing.Point(36, 115);
            this.lb_port.Name = "lb_port";
            this.lb_port.Size = new System.Drawing.Size(180, 24);
            this.lb_port.TabIndex = 3;
            this.lb_port.Text = "label1";
            // 
            // tx_port
            // 
            this.tx_port.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_port.Location = new System.Drawing.Point(222, 115);
            this.tx_port.Name = "tx_port";
            this.tx_port.Size = new System.Drawing.Size(262, 24);
            this.tx_port.TabIndex = 4;
            // 
            // lb_db
            // 
            this.lb_db.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_db.Location = new System.Drawing.Point(36, 160);
            this.lb_db.Name = "lb_db";
            this.lb_db.Size = new System.Drawing.Size(180, 24);
            this.lb_db.TabIndex = 5;
            this.lb_db.Text = "label1";
            // 
            // tx_db
            // 
            this.tx_db.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_db.Location = new System.Drawing.Point(222, 160);
            this.tx_db.Name = "tx_db";
            this.tx_db.Size = new System.Drawing.Size(262, 24);
            this.tx_db.TabIndex = 6;
            // 
            // lb_user
            // 
            this.lb_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_user.Location = new System.Drawing.Point(36, 205);
            this.lb_user.Name = "lb_user";
            this.lb_user.Size = new System.Drawing.Size(180, 24);
            this.lb_user.TabIndex = 7;
            this.lb_user.Text = "label1";
            // 
            // tx_user
            // 
            this.tx_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_user.Location = new System.Drawing.Point(222, 205);
            this.tx_user.Name = "tx_user";
            this.tx_user.Size = new System.Drawing.Size(262, 24);
            this.tx_user.TabIndex = 8;
            // 
            // lb_pass
            // 
            this.lb_pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_pass.Location = new System.Drawing.Point(36, 250);
            this.lb_pass.Name = "lb_pass";
            this.lb_pass.Size = new System.Drawing.Size(180, 24);
            this.lb_pass.TabIndex = 9;
            this.lb_pass.Text = "label1";
            // 
            // tx_pass
            // 
            this.tx_pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_pass.Location = new System.Drawing.Point(222, 250);
            this.tx_pass.Name = "tx_pass";
            this.tx_pass.Size = new System.Drawing.Size(262, 24);
            this.tx_pass.TabIndex = 10;
            this.tx_pass.UseSystemPasswordChar = true;
            // 
            // bt_guardar
            // 
            this.bt_guardar.Location = new System.Drawing.Point(379, 300);
            this.bt_guardar.Name = "bt_guardar";
            this.bt_guardar.Size = new System.Drawing.Size(105, 45);
            this.bt_guardar.TabIndex = 11;
            this.bt_guardar.Text = "apply";
            this.bt_guardar.UseVisualStyleBackColor = true;
            this.bt_guardar.Click += new System.EventHandler(this.bt_guardar_Click);
            // 
            // MT_ConfServidor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_guardar);
            this.Controls.Add(this.tx_server);
            this.Controls.Add(this.lb_server);
            this.Controls.Add(this.tx_port);
            this.Controls.Add(this.lb_port);
            this.Controls.Add(this.tx_db);
            this.Controls.Add(this.lb_db);
            this.Controls.Add(this.tx_user);
            this.Controls.Add(this.lb_user);
            this.Controls.Add(this.tx_pass);
            this.Controls.Add(this.lb_pass);
            this.Controls.Add(this.lb_listtitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_ConfServidor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_listtitle;
        private System.Windows.Forms.Label lb_server;
        public System.Windows.Forms.TextBox tx_server;
        private System.Windows.Forms.Label lb_port;
        public System.Windows.Forms.TextBox tx_port;
        private System.Windows.Forms.Label lb_db;
        public System.Windows.Forms.TextBox tx_db;
        private System.Windows.Forms.Label lb_user;
        public System.Windows.Forms.TextBox tx_user;
        private System.Windows.Forms.Label lb_pass;
        public System.Windows.Forms.TextBox tx_pass;
        public System.Windows.Forms.Button bt_guardar;
    }
}
