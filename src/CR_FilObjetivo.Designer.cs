namespace bratelin
{
    partial class CR_FilObjetivo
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Nodo3");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Nodo4");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Nodo5");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Nodo0", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Nodo6");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Nodo7");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Nodo8");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Nodo1", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Nodo2");
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.tv_pond = new System.Windows.Forms.TreeView();
            this.tb_nombre = new System.Windows.Forms.TextBox();
            this.il_marcas = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 4;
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
            this.bt_back.TabIndex = 5;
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
            // tv_pond
            // 
            this.tv_pond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tv_pond.HideSelection = false;
            this.tv_pond.Indent = 32;
            this.tv_pond.ItemHeight = 32;
            this.tv_pond.Location = new System.Drawing.Point(245, 133);
            this.tv_pond.Name = "tv_pond";
            treeNode1.Name = "Nodo3";
            treeNode1.Text = "Nodo3";
            treeNode2.Name = "Nodo4";
            treeNode2.Text = "Nodo4";
            treeNode3.Name = "Nodo5";
            treeNode3.Text = "Nodo5";
            treeNode4.Name = "Nodo0";
            treeNode4.Text = "Nodo0";
            treeNode5.Name = "Nodo6";
            treeNode5.Text = "Nodo6";
            treeNode6.Name = "Nodo7";
            treeNode6.Text = "Nodo7";
            treeNode7.Name = "Nodo8";
            treeNode7.Text = "Nodo8";
            treeNode8.Name = "Nodo1";
            treeNode8.Text = "Nodo1";
            treeNode9.Name = "Nodo2";
            treeNode9.Text = "Nodo2";
            this.tv_pond.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode8,
            treeNode9});
            this.tv_pond.Size = new System.Drawing.Size(485, 328);
            this.tv_pond.TabIndex = 3;
            this.tv_pond.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_pond_MouseClick);
            // 
            // tb_nombre
            // 
            this.tb_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_nombre.Location = new System.Drawing.Point(245, 90);
            this.tb_nombre.Name = "tb_nombre";
            this.tb_nombre.Size = new System.Drawing.Size(485, 24);
            this.tb_nombre.TabIndex = 2;
            // 
            // il_marcas
            // 
            this.il_marcas.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_marcas.ImageSize = new System.Drawing.Size(32, 32);
            this.il_marcas.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CR_FilObjetivo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.tb_nombre);
            this.Controls.Add(this.tv_pond);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_FilObjetivo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_FilObjetivo_Load);
            this.MouseEnter += new System.EventHandler(this.CR_FilObjetivo_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_FilObjetivo_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        public System.Windows.Forms.TreeView tv_pond;
        private System.Windows.Forms.TextBox tb_nombre;
        private System.Windows.Forms.ImageList il_marcas;
    }
}
