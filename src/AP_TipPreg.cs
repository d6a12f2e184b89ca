/*
 * A wizard step that asks the user to pick one of two options, "closed" or "open", shown as
 * button-style radio buttons with clickable labels. On load it skins the window and its three
 * navigation buttons through SkinCrafter, takes its texts from AP_Locale and preselects "closed".
 * Next and Back hand the form to the AP_FormManager singleton. Cancel closes the form, and a close
 * while visible asks the manager's CloseWarning whether to cancel it. rb_closed and rb_open are
 * public, so code outside the form can read the choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DMSoft;
using bratelin;
using bratelin.AP_Wizard;

namespace bratelin
{
    public class AP_TipPreg : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_closed;
        public System.Windows.Forms.RadioButton rb_closed;
        public System.Windows.Forms.RadioButton rb_open;
        private System.Windows.Forms.Label lb_open;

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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_closed = new System.Windows.Forms.Label();
            this.rb_closed = new System.Windows.Forms.RadioButton();
            this.rb_open = new System.Windows.Forms.RadioButton();
            this.lb_open = new System.Windows.Forms.Label();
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(238, 58);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lb_closed
            // 
            this.lb_closed.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_closed.Location = new System.Drawing.Point(283, 199);
            this.lb_closed.Name = "lb_closed";
            this.lb_closed.Size = new System.Drawing.Size(447, 30);
            this.lb_closed.TabIndex = 0;
            this.lb_closed.Text = "label1";
            this.lb_closed.Click += new System.EventHandler(this.lb_closed_Click);
            // 
            // rb_closed
            // 
            this.rb_closed.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_closed.Location = new System.Drawing.Point(241, 193);
            this.rb_closed.Name = "rb_closed";
            this.rb_closed.Size = new System.Drawing.Size(32, 32);
            this.rb_closed.TabIndex = 2;
            this.rb_closed.TabStop = true;
            this.rb_closed.UseVisualStyleBackColor = true;
            // 
            // rb_open
            // 
            this.rb_open.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_open.Location = new System.Drawing.Point(241, 326);
            this.rb_open.Name = "rb_open";
            this.rb_open.Size = new System.Drawing.Size(32, 32);
            this.rb_open.TabIndex = 3;
            this.rb_open.TabStop = true;
            this.rb_open.UseVisualStyleBackColor = true;
            // 
            // lb_open
            // 
            this.lb_open.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_open.Location = new System.Drawing.Point(283, 332);
            this.lb_open.Name = "lb_open";
            this.lb_open.Size = new System.Drawing.Size(447, 30);
            this.lb_open.TabIndex = 0;
            this.lb_open.Text = "label1";
            this.lb_open.Click += new System.EventHandler(this.lb_open_Click);
            // 
            // AP_TipPreg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = bratelin.Properties.Resources.fondo_ajustado;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.rb_open);
            this.Controls.Add(this.lb_open);
            this.Controls.Add(this.rb_closed);
            this.Controls.Add(this.lb_closed);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AP_TipPreg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.AP_TipPreg_Load_1);
            this.MouseEnter += new System.EventHandler(this.AP_TipPreg_MouseEnter_1);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_TipPreg_FormClosing);
            this.ResumeLayout(false);
        }

        public AP_TipPreg()
        {
            InitializeComponent();
        }

        private void AP_TipPreg_Load_1(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(),                "AP_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(),           "AP_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(),             "AP_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(),             "AP_BNext", false);

            this.Text           = AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text       = AP_Locale.AP_TIPPREG_TITLE;
            lb_closed.Text      = AP_Locale.AP_TIPPREG_CLOSED;
            lb_open.Text        = AP_Locale.AP_TIPPREG_OPEN;

            // Preselecting "closed" gives the step a default answer, so Next never runs with
            // neither option checked after load.
            this.rb_closed.Checked = true; 
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }


        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AP_TipPreg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A true result from CloseWarning cancels the close and keeps the form open; a hidden
            // form closes without the prompt.
            if (this.Visible)
            {
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void AP_TipPreg_MouseEnter_1(object sender, EventArgs e)
        {
            // Brings the form to the foreground whenever the pointer moves onto it.
            this.Activate();
        }

        private void lb_closed_Click(object sender, EventArgs e)
        {
            // Lets the label act as part of the button; both radio buttons share the form as
            // parent, so checking one clears the other.
            this.rb_closed.Checked = true; 
        }

        private void lb_open_Click(object sender, EventArgs e)
        {
            this.rb_open.Checked = true;
        }
    }
}
