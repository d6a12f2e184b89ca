namespace bratelin
{
    partial class CR_Rubric
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Button bt_import;
        private System.Windows.Forms.Label lb_sortby;
        private System.Windows.Forms.ToolTip tt_import;
        private System.Windows.Forms.ComboBox cb_fm;
        public System.Windows.Forms.ListView lvw_form;
        private System.Windows.Forms.Label lb_dclick;
        private System.Windows.Forms.Label lb_import;
        private System.Windows.Forms.Label lb_import_exp;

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
            this.lvw_form = new System.Windows.Forms.ListView();
            this.bt_import = new System.Windows.Forms.Button();
            this.lb_sortby = new System.Windows.Forms.Label();
            this.tt_import = new System.Windows.Forms.ToolTip(this.components);
            this.cb_fm = new System.Windows.Forms.ComboBox();
            this.lb_dclick = new System.Windows.Forms.Label();
            this.lb_import = new System.Windows.Forms.Label();
            this.lb_import_exp = new System.Windows.Forms.Label();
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
            this.lb_title.Location = new System.Drawing.Point(248, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(483, 37);
            this.lb_title.TabIndex = 5;
            this.lb_title.Text = "label1";
            // 
            // lvw_form
            // 
            this.lvw_form.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(246, 197);
            this.lvw_form.MultiSelect = false;
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 250);
            this.lvw_form.TabIndex = 4;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            this.lvw_form.SelectedIndexChanged += new System.EventHandler(this.lvw_form_SelectedIndexChanged);
            this.lvw_form.DoubleClick += new System.EventHandler(this.lvw_form_DoubleClick);
            // 
            // bt_import
            // 
            this.bt_import.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_import.Location = new System.Drawing.Point(248, 91);
            this.bt_import.Name = "bt_import";
            this.bt_import.Size = new System.Drawing.Size(59, 47);
            this.bt_import.TabIndex = 2;
            this.bt_import.UseVisualStyleBackColor = true;
            this.bt_import.Click += new System.EventHandler(this.bt_import_Click);
            // 
            // lb_sortby
            // 
            this.lb_sortby.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sortby.Location = new System.Drawing.Point(245, 168);
            this.lb_sortby.Name = "lb_sortby";
            this.lb_sortby.Size = new System.Drawing.Size(277, 23);
            this.lb_sortby.TabIndex = 13;
            this.lb_sortby.Text = "label1";
            // 
            // cb_fm
            // 
            this.cb_fm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fm.FormattingEnabled = true;
            this.cb_fm.Location = new System.Drawing.Point(528, 165);
            this.cb_fm.Name = "cb_fm";
            this.cb_fm.Size = new System.Drawing.Size(203, 26);
            this.cb_fm.TabIndex = 3;
            this.cb_fm.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // lb_dclick
            // 
            this.lb_dclick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dclick.Location = new System.Drawing.Point(245, 450);
            this.lb_dclick.Name = "lb_dclick";
            this.lb_dclick.Size = new System.Drawing.Size(486, 21);
            this.lb_dclick.TabIndex = 15;
            this.lb_dclick.Text = "(Click on....)";
            this.lb_dclick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_import
            // 
            this.lb_import.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_import.Location = new System.Drawing.Point(323, 101);
            this.lb_import.Name = "lb_import";
            this.lb_import.Size = new System.Drawing.Size(408, 24);
            this.lb_import.TabIndex = 16;
            this.lb_import.Text = "Import using OMR";
            // 
            // lb_import_exp
            // 
            this.lb_import_exp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_import_exp.Location = new System.Drawing.Point(323, 128);
            this.lb_import_exp.Name = "lb_import_exp";
            this.lb_import_exp.Size = new System.Drawing.Size(408, 28);
            this.lb_import_exp.TabIndex = 17;
            this.lb_import_exp.Text = "(exp)";
            // 
            // CR_Rubric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_import_exp);
            this.Controls.Add(this.lb_import);
            this.Controls.Add(this.lb_dclick);
            this.Controls.Add(this.cb_fm);
            this.Controls.Add(this.lb_sortby);
            this.Controls.Add(this.bt_import);
            this.Controls.Add(this.lvw_form);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_Rubric";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_Rubric_Load);
            this.MouseEnter += new System.EventHandler(this.CR_Rubric_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_Rubric_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
