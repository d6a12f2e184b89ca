namespace bratelin
{
    partial class CR_Pondera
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.tv_pond = new System.Windows.Forms.TreeView();
            this.lb_avg = new System.Windows.Forms.Label();
            this.il_pondera = new System.Windows.Forms.ImageList(this.components);
            this.cb_fm = new System.Windows.Forms.ComboBox();
            this.lb_sortby = new System.Windows.Forms.Label();
            this.rb_avg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 5;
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
            this.bt_back.TabIndex = 6;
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
            this.tv_pond.Size = new System.Drawing.Size(485, 276);
            this.tv_pond.TabIndex = 3;
            this.tv_pond.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_pond_MouseClick);
            this.tv_pond.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_pond_AfterSelect);
            this.tv_pond.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_pond_NodeMouseClick);
            this.tv_pond.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_pond_BeforeSelect);
            // 
            // lb_avg
            // 
            this.lb_avg.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_avg.Location = new System.Drawing.Point(301, 430);
            this.lb_avg.Name = "lb_avg";
            this.lb_avg.Size = new System.Drawing.Size(430, 37);
            this.lb_avg.TabIndex = 13;
            this.lb_avg.Text = "label1";
            // 
            // il_pondera
            // 
            this.il_pondera.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_pondera.ImageSize = new System.Drawing.Size(32, 32);
            this.il_pondera.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cb_fm
            // 
            this.cb_fm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fm.FormattingEnabled = true;
            this.cb_fm.Location = new System.Drawing.Point(478, 90);
            this.cb_fm.Name = "cb_fm";
            this.cb_fm.Size = new System.Drawing.Size(251, 26);
            this.cb_fm.TabIndex = 2;
            this.cb_fm.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // lb_sortby
            // 
            this.lb_sortby.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sortby.Location = new System.Drawing.Point(245, 90);
            this.lb_sortby.Name = "lb_sortby";
            this.lb_sortby.Size = new System.Drawing.Size(227, 23);
            this.lb_sortby.TabIndex = 15;
            this.lb_sortby.Text = "label1";
            // 
            // rb_avg
            // 
            this.rb_avg.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_avg.Location = new System.Drawing.Point(245, 426);
            this.rb_avg.Name = "rb_avg";
            this.rb_avg.Size = new System.Drawing.Size(30, 29);
            this.rb_avg.TabIndex = 4;
            this.rb_avg.UseVisualStyleBackColor = true;
            this.rb_avg.CheckedChanged += new System.EventHandler(this.rb_avg_CheckedChanged);
            // 
            // CR_Pondera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.rb_avg);
            this.Controls.Add(this.cb_fm);
            this.Controls.Add(this.lb_sortby);
            this.Controls.Add(this.lb_avg);
            this.Controls.Add(this.tv_pond);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_Pondera";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_Pondera_Load);
            this.Shown += new System.EventHandler(this.CR_Pondera_Shown);
            this.MouseEnter += new System.EventHandler(this.CR_Pondera_MouseEnter);
            this.VisibleChanged += new System.EventHandler(this.CR_Pondera_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_Pondera_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_avg;
        private System.Windows.Forms.ImageList il_pondera;
        private System.Windows.Forms.ComboBox cb_fm;
        private System.Windows.Forms.Label lb_sortby;
        public System.Windows.Forms.TreeView tv_pond;
        public System.Windows.Forms.CheckBox rb_avg;
    }
}
