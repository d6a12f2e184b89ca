namespace bratelin
{
    partial class CR_RepSelAlu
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
            this.lvw_form = new System.Windows.Forms.ListView();
            this.ck_det = new System.Windows.Forms.CheckBox();
            this.ck_tema = new System.Windows.Forms.CheckBox();
            this.ck_obj = new System.Windows.Forms.CheckBox();
            this.ck_grupo = new System.Windows.Forms.CheckBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvw_form
            // 
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(24, 23);
            this.lvw_form.MultiSelect = true;
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 250);
            this.lvw_form.TabIndex = 0;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            // 
            // ck_det
            // 
            this.ck_det.Checked = true;
            this.ck_det.Location = new System.Drawing.Point(24, 285);
            this.ck_det.Name = "ck_det";
            this.ck_det.Size = new System.Drawing.Size(240, 24);
            this.ck_det.TabIndex = 1;
            this.ck_det.Text = "label1";
            // 
            // ck_tema
            // 
            this.ck_tema.Location = new System.Drawing.Point(270, 285);
            this.ck_tema.Name = "ck_tema";
            this.ck_tema.Size = new System.Drawing.Size(240, 24);
            this.ck_tema.TabIndex = 2;
            this.ck_tema.Text = "label1";
            // 
            // ck_obj
            // 
            this.ck_obj.Location = new System.Drawing.Point(24, 315);
            this.ck_obj.Name = "ck_obj";
            this.ck_obj.Size = new System.Drawing.Size(240, 24);
            this.ck_obj.TabIndex = 3;
            this.ck_obj.Text = "label1";
            // 
            // ck_grupo
            // 
            this.ck_grupo.Location = new System.Drawing.Point(270, 315);
            this.ck_grupo.Name = "ck_grupo";
            this.ck_grupo.Size = new System.Drawing.Size(240, 24);
            this.ck_grupo.TabIndex = 4;
            this.ck_grupo.Text = "label1";
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(404, 350);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 35);
            this.bt_ok.TabIndex = 5;
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(290, 350);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 35);
            this.bt_cancel.TabIndex = 6;
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // CR_RepSelAlu
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 400);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.ck_grupo);
            this.Controls.Add(this.ck_obj);
            this.Controls.Add(this.ck_tema);
            this.Controls.Add(this.ck_det);
            this.Controls.Add(this.lvw_form);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_RepSelAlu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_RepSelAlu_Load);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ListView lvw_form;
        public System.Windows.Forms.CheckBox ck_det;
        public System.Windows.Forms.CheckBox ck_tema;
        public System.Windows.Forms.CheckBox ck_obj;
        public System.Windows.Forms.CheckBox ck_grupo;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
