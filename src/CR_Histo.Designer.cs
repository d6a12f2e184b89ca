namespace bratelin
{
    partial class CR_Histo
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
            this.lvw_form = new System.Windows.Forms.ListView();
            this.lb_sortby = new System.Windows.Forms.Label();
            this.cb_fm = new System.Windows.Forms.ComboBox();
            this.cb_tipo = new System.Windows.Forms.ComboBox();
            this.lb_tipo = new System.Windows.Forms.Label();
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
            // lvw_form
            // 
            this.lvw_form.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(245, 159);
            this.lvw_form.MultiSelect = false;
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 303);
            this.lvw_form.TabIndex = 4;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            this.lvw_form.SelectedIndexChanged += new System.EventHandler(this.lvw_form_SelectedIndexChanged);
            this.lvw_form.DoubleClick += new System.EventHandler(this.lvw_form_DoubleClick);
            this.lvw_form.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_form_ColumnClick);
            // 
            // lb_sortby
            // 
            this.lb_sortby.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sortby.Location = new System.Drawing.Point(504, 89);
            this.lb_sortby.Name = "lb_sortby";
            this.lb_sortby.Size = new System.Drawing.Size(227, 23);
            this.lb_sortby.TabIndex = 13;
            this.lb_sortby.Text = "label1";
            // 
            // cb_fm
            // 
            this.cb_fm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fm.FormattingEnabled = true;
            this.cb_fm.Location = new System.Drawing.Point(504, 115);
            this.cb_fm.Name = "cb_fm";
            this.cb_fm.Size = new System.Drawing.Size(226, 26);
            this.cb_fm.TabIndex = 3;
            this.cb_fm.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // cb_tipo
            // 
            this.cb_tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_tipo.FormattingEnabled = true;
            this.cb_tipo.Location = new System.Drawing.Point(245, 115);
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new System.Drawing.Size(235, 26);
            this.cb_tipo.TabIndex = 2;
            this.cb_tipo.SelectedIndexChanged += new System.EventHandler(this.cb_tipo_SelectedIndexChanged);
            // 
            // lb_tipo
            // 
            this.lb_tipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_tipo.Location = new System.Drawing.Point(245, 89);
            this.lb_tipo.Name = "lb_tipo";
            this.lb_tipo.Size = new System.Drawing.Size(235, 23);
            this.lb_tipo.TabIndex = 15;
            this.lb_tipo.Text = "label1";
            // 
            // CR_Histo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.cb_tipo);
            this.Controls.Add(this.lb_tipo);
            this.Controls.Add(this.cb_fm);
            this.Controls.Add(this.lb_sortby);
            this.Controls.Add(this.lvw_form);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_Histo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_Histo_Load);
            this.MouseEnter += new System.EventHandler(this.CR_Histo_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_Histo_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.ListView lvw_form;
        private System.Windows.Forms.Label lb_sortby;
        private System.Windows.Forms.ComboBox cb_fm;
        private System.Windows.Forms.ComboBox cb_tipo;
        private System.Windows.Forms.Label lb_tipo;
    }
}
