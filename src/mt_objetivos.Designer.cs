namespace bratelin
{
    partial class MT_Objetivos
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
            this.components = new System.ComponentModel.Container();
            this.bt_del = new System.Windows.Forms.Button();
            this.bt_add = new System.Windows.Forms.Button();
            this.lb_listtitle = new System.Windows.Forms.Label();
            this.bt_mod = new System.Windows.Forms.Button();
            this.lb_nivel = new System.Windows.Forms.Label();
            this.cb_nivel = new System.Windows.Forms.ComboBox();
            this.tv_pond = new System.Windows.Forms.TreeView();
            this.il_marcas = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(505, 244);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 5;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(505, 114);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 3;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lb_listtitle
            // 
            this.lb_listtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_listtitle.Location = new System.Drawing.Point(33, 78);
            this.lb_listtitle.Name = "lb_listtitle";
            this.lb_listtitle.Size = new System.Drawing.Size(450, 24);
            this.lb_listtitle.TabIndex = 12;
            this.lb_listtitle.Text = "label1";
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(505, 179);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 4;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // lb_nivel
            // 
            this.lb_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_nivel.Location = new System.Drawing.Point(33, 34);
            this.lb_nivel.Name = "lb_nivel";
            this.lb_nivel.Size = new System.Drawing.Size(167, 24);
            this.lb_nivel.TabIndex = 27;
            this.lb_nivel.Text = "label1";
            // 
            // cb_nivel
            // 
            this.cb_nivel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_nivel.FormattingEnabled = true;
            this.cb_nivel.Location = new System.Drawing.Point(220, 34);
            this.cb_nivel.Name = "cb_nivel";
            this.cb_nivel.Size = new System.Drawing.Size(263, 26);
            this.cb_nivel.TabIndex = 1;
            this.cb_nivel.SelectedIndexChanged += new System.EventHandler(this.cb_nivel_SelectedIndexChanged);
            // 
            // tv_pond
            // 
            this.tv_pond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tv_pond.HideSelection = false;
            this.tv_pond.Indent = 32;
            this.tv_pond.ItemHeight = 32;
            this.tv_pond.Location = new System.Drawing.Point(36, 114);
            this.tv_pond.Name = "tv_pond";
            this.tv_pond.Size = new System.Drawing.Size(447, 399);
            this.tv_pond.TabIndex = 2;
            this.tv_pond.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_pond_MouseClick);
            // 
            // il_marcas
            // 
            this.il_marcas.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_marcas.ImageSize = new System.Drawing.Size(32, 32);
            this.il_marcas.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MT_Objetivos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.tv_pond);
            this.Controls.Add(this.lb_nivel);
            this.Controls.Add(this.cb_nivel);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.lb_listtitle);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_add);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Objetivos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button bt_del;
        private System.Windows.Forms.Button bt_add;
        private System.Windows.Forms.Label lb_listtitle;
        private System.Windows.Forms.Button bt_mod;
        private System.Windows.Forms.Label lb_nivel;
        private System.Windows.Forms.ComboBox cb_nivel;
        public System.Windows.Forms.TreeView tv_pond;
        private System.Windows.Forms.ImageList il_marcas;
    }
}
