/*
 * A fixed-size wizard step that asks a yes/no question using two button-style radio buttons, each
 * paired with a label that checks it when clicked. On load it skins the window and the cancel and
 * next buttons, fills every label from AP_Wizard.AP_Locale, and preselects the no option. rb_yes
 * and rb_no are public, so the answer stays readable after the step is left. Next passes the form
 * to AP_FormManager.GetNext. Cancel, or any close while the form is visible, goes through
 * AP_FormManager.CloseWarning, whose result decides whether the close is cancelled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DMSoft;

namespace bratelin
{
    public class AP_AddMoreSeries : Form
    {
        private System.ComponentModel.IContainer components;
        private Button bt_cancel;
        private Button bt_next;
        private Label lb_title;
        private Label lb_yes;
        public RadioButton rb_yes;
        public RadioButton rb_no;
        private Label lb_no;

        public AP_AddMoreSeries()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_yes = new System.Windows.Forms.Label();
            this.rb_yes = new System.Windows.Forms.RadioButton();
            this.rb_no = new System.Windows.Forms.RadioButton();
            this.lb_no = new System.Windows.Forms.Label();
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
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(238, 58);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lb_yes
            // 
            this.lb_yes.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_yes.Location = new System.Drawing.Point(283, 324);
            this.lb_yes.Name = "lb_yes";
            this.lb_yes.Size = new System.Drawing.Size(447, 30);
            this.lb_yes.TabIndex = 0;
            this.lb_yes.Text = "label1";
            this.lb_yes.Click += new System.EventHandler(this.lb_yes_Click);
            // 
            // rb_yes
            // 
            this.rb_yes.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_yes.Location = new System.Drawing.Point(241, 318);
            this.rb_yes.Name = "rb_yes";
            this.rb_yes.Size = new System.Drawing.Size(32, 32);
            this.rb_yes.TabIndex = 3;
            this.rb_yes.TabStop = true;
            this.rb_yes.UseVisualStyleBackColor = true;
            // 
            // rb_no
            // 
            this.rb_no.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_no.Location = new System.Drawing.Point(241, 204);
            this.rb_no.Name = "rb_no";
            this.rb_no.Size = new System.Drawing.Size(32, 32);
            this.rb_no.TabIndex = 2;
            this.rb_no.TabStop = true;
            this.rb_no.UseVisualStyleBackColor = true;
            // 
            // lb_no
            // 
            this.lb_no.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_no.Location = new System.Drawing.Point(283, 210);
            this.lb_no.Name = "lb_no";
            this.lb_no.Size = new System.Drawing.Size(447, 30);
            this.lb_no.TabIndex = 0;
            this.lb_no.Text = "label1";
            this.lb_no.Click += new System.EventHandler(this.lb_no_Click);
            // 
            // AP_AddMoreSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.rb_no);
            this.Controls.Add(this.lb_no);
            this.Controls.Add(this.rb_yes);
            this.Controls.Add(this.lb_yes);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_AddMoreSeries";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_AddMoreSeries_Load_1);
            this.MouseEnter += new System.EventHandler(this.AP_AddMoreSeries_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_AddMoreSeries_FormClosing);
            this.ResumeLayout(false);
        }

        private void AP_AddMoreSeries_Load_1(object sender, EventArgs e)
        {
            //INIT SkinCrafter
            SkinCrafter WinSkin = new SkinCrafter();
            WinSkin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            WinSkin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            WinSkin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);
            //INIT generic texts:
            this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Wizard.AP_Locale.AP_ADDMORESERIES_TITLE;
            lb_yes.Text = AP_Wizard.AP_Locale.AP_ADDMORESERIES_YES;
            lb_no.Text = AP_Wizard.AP_Locale.AP_ADDMORESERIES_NO;

            // The no option starts checked, so leaving the step untouched counts as no. Both radio
            // buttons sit directly on this form, so checking one unchecks the other.
            rb_no.Checked = true;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // No check is made here, because one of the two options is always checked.
            AP_FormManager.GetInstance().GetNext(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }

        private void AP_AddMoreSeries_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks for confirmation, so closing it while hidden skips the
            // prompt.
            if (this.Visible == true)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_AddMoreSeries_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void lb_no_Click(object sender, EventArgs e)
        {
            rb_no.Checked = true;
        }

        private void lb_yes_Click(object sender, EventArgs e)
        {
            rb_yes.Checked = true;
        }
    }
}
