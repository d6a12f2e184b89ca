/*
 * A wizard step that offers three mutually exclusive choices: rb_new, rb_clone and rb_print, each
 * shown as a button-style radio with a clickable caption. Load skins the window and buttons, sets
 * the title bar and heading from GF_Locale, and selects rb_new by default. The three option
 * captions come only from set_labels, whose mode picks one of two text sets. Next, back and close
 * are handed to the GF_FormManager singleton. The radios are public so the manager can read the
 * choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DMSoft;
using bratelin.GF_Wizard;

namespace bratelin
{
    public class GF_Bif_NewClonePrint : Form
    {

        #region - Variables -

        private IContainer components;

        private Button bt_cancel;
        private Button bt_next;
        private Button bt_back;
        private Label lb_title;
        private Label lb_new;
        public RadioButton rb_new;
        public RadioButton rb_clone;
        private Label lb_clone;
        public RadioButton rb_print;
        private Label lb_print;

        #endregion

        #region - Constructor -

        public GF_Bif_NewClonePrint()
        {
            InitializeComponent();
        }

        #endregion

        #region - Events -

        private void GF_Bif_NewClonePrint_Load(object sender, EventArgs e)
        {
            // skin
            SkinCrafter skin = new SkinCrafter();

            skin.SetCustomSkinWnd((Int32)this.Handle, "GF_Background", false);
            skin.SetCustomSkinWnd((Int32)bt_cancel.Handle, "GF_BCancel", false);
            skin.SetCustomSkinWnd((Int32)bt_back.Handle, "GF_BBack", false);
            skin.SetCustomSkinWnd((Int32)bt_next.Handle, "GF_BNext", false);

            // langs
            this.Text = GF_Locale.GF_FORM_TITLEBAR;
            lb_title.Text = GF_Locale.GF_BIF_NEWCLONEPRINT_TITLE;

            // default
            rb_new.Checked = true;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GF_Bif_NewClonePrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // fer el que toqui per poder tancar el form o no
            if (this.Visible)
            {
                // Only a visible form asks the manager, and its result becomes e.Cancel. True
                // cancels the close.
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void GF_Bif_NewClonePrint_MouseEnter(object sender, EventArgs e)
        {
            // Activating on mouse entry gives this window focus when the pointer moves over it.
            this.Activate();
        }

        /// <param name="mode"> 0 : magistral, 1: ogiva </param>
        public Int32 set_labels(Int32 mode)
        {
            // Only 0 selects the _MA texts; any other value, such as 1 or -3, falls to the _OG
            // texts. Load never writes these three labels, so set_labels can be called before or
            // after the form is shown. Until it runs, they keep the designer text "label1".
            if (mode == 0) // magistral
            {
                lb_new.Text     = GF_Locale.GF_BIF_NEWCLONEPRINT_NEW_MA;
                lb_clone.Text   = GF_Locale.GF_BIF_NEWCLONEPRINT_CLONE_MA;
                lb_print.Text   = GF_Locale.GF_BIF_NEWCLONEPRINT_PRINT_MA;
            }
            else
            {
                lb_new.Text     = GF_Locale.GF_BIF_NEWCLONEPRINT_NEW_OG;
                lb_clone.Text   = GF_Locale.GF_BIF_NEWCLONEPRINT_CLONE_OG;
                lb_print.Text   = GF_Locale.GF_BIF_NEWCLONEPRINT_PRINT_OG;
            }

            // The result is 0 for every mode.
            return 0;
        }

        private void lb_new_Click(object sender, EventArgs e)
        {
            // A caption click selects its radio, so each caption acts as part of its option.
            if (!rb_new.Checked) rb_new.Checked = true;
        }

        private void lb_clone_Click(object sender, EventArgs e)
        {
            if (!rb_clone.Checked) rb_clone.Checked = true;
        }

        private void lb_print_Click(object sender, EventArgs e)
        {
            if (!rb_print.Checked) rb_print.Checked = true;
        }

        #endregion

        #region - Destructor -

        /// <summary>
        /// When disposing is true, the components container is disposed before the base Form cleans
        /// up its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region - Windows Form Generated Code -

        /// <summary>
        /// The three radios are added straight to the form's Controls, so they form a single
        /// exclusive group without a panel. Tab order runs next (1), new (2), clone (3), print (4),
        /// cancel (5), back (6).
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_new = new System.Windows.Forms.Label();
            this.rb_new = new System.Windows.Forms.RadioButton();
            this.rb_clone = new System.Windows.Forms.RadioButton();
            this.lb_clone = new System.Windows.Forms.Label();
            this.rb_print = new System.Windows.Forms.RadioButton();
            this.lb_print = new System.Windows.Forms.Label();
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(492, 39);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lb_new
            // 
            this.lb_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_new.Location = new System.Drawing.Point(290, 158);
            this.lb_new.Name = "lb_new";
            this.lb_new.Size = new System.Drawing.Size(440, 28);
            this.lb_new.TabIndex = 0;
            this.lb_new.Text = "label1";
            this.lb_new.Click += new System.EventHandler(this.lb_new_Click);
            // 
            // rb_new
            // 
            this.rb_new.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_new.Location = new System.Drawing.Point(250, 152);
            this.rb_new.Name = "rb_new";
            this.rb_new.Size = new System.Drawing.Size(32, 32);
            this.rb_new.TabIndex = 2;
            this.rb_new.TabStop = true;
            this.rb_new.UseVisualStyleBackColor = true;
            // 
            // rb_clone
            // 
            this.rb_clone.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_clone.Location = new System.Drawing.Point(250, 255);
            this.rb_clone.Name = "rb_clone";
            this.rb_clone.Size = new System.Drawing.Size(32, 32);
            this.rb_clone.TabIndex = 3;
            this.rb_clone.TabStop = true;
            this.rb_clone.UseVisualStyleBackColor = true;
            // 
            // lb_clone
            // 
            this.lb_clone.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_clone.Location = new System.Drawing.Point(290, 261);
            this.lb_clone.Name = "lb_clone";
            this.lb_clone.Size = new System.Drawing.Size(440, 28);
            this.lb_clone.TabIndex = 0;
            this.lb_clone.Text = "label1";
            this.lb_clone.Click += new System.EventHandler(this.lb_clone_Click);
            // 
            // rb_print
            // 
            this.rb_print.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_print.Location = new System.Drawing.Point(250, 357);
            this.rb_print.Name = "rb_print";
            this.rb_print.Size = new System.Drawing.Size(32, 32);
            this.rb_print.TabIndex = 4;
            this.rb_print.TabStop = true;
            this.rb_print.UseVisualStyleBackColor = true;
            // 
            // lb_print
            // 
            this.lb_print.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_print.Location = new System.Drawing.Point(290, 363);
            this.lb_print.Name = "lb_print";
            this.lb_print.Size = new System.Drawing.Size(440, 28);
            this.lb_print.TabIndex = 0;
            this.lb_print.Text = "label1";
            this.lb_print.Click += new System.EventHandler(this.lb_print_Click);
            // 
            // GF_Bif_NewClonePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.rb_print);
            this.Controls.Add(this.lb_print);
            this.Controls.Add(this.rb_clone);
            this.Controls.Add(this.lb_clone);
            this.Controls.Add(this.rb_new);
            this.Controls.Add(this.lb_new);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_Bif_NewClonePrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GF_Bif_NewClonePrint_Load);
            this.MouseEnter += new System.EventHandler(this.GF_Bif_NewClonePrint_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_Bif_NewClonePrint_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
