namespace bratelin
{
    partial class GF_PopSelTema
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
            this.bt_ok = new System.Windows.Forms.Button();
            this.il_marcas = new System.Windows.Forms.ImageList(this.components);
            this.tv_pond = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(380, 406);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(258, 406);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // il_marcas
            // 
            this.il_marcas.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_marcas.ImageSize = new System.Drawing.Size(32, 32);
            this.il_marcas.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tv_pond
            // 
            this.tv_pond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tv_pond.HideSelection = false;
            this.tv_pond.Indent = 32;
            this.tv_pond.ItemHeight = 32;
            this.tv_pond.Location = new System.Drawing.Point(38, 27);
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
            this.tv_pond.Size = new System.Drawing.Size(447, 362);
            this.tv_pond.TabIndex = 3;
            this.tv_pond.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_pond_MouseClick);
            this.tv_pond.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_pond_AfterSelect);
            // 
            // GF_PopSelTema
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 463);
            this.Controls.Add(this.tv_pond);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_PopSelTema";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.ImageList il_marcas;
        public System.Windows.Forms.TreeView tv_pond;

    }
}
