/*
 * A wizard step with two button-style radio options, rb_rend and rb_rango, and a pair of
 * two-decimal min/max inputs that are enabled only while rb_rend is unchecked. Load applies
 * SkinCrafter skins by window handle and fills every caption from CR_Locale. Next, back and close
 * are handed to the CR_FormManager singleton, which decides where the wizard goes and whether
 * closing is allowed. The radios and inputs are public, so other code can read the chosen option
 * and the values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DMSoft;
using bratelin.CR_Wizard;

namespace bratelin
{
    public class CR_FilRango : Form
    {

        #region - Variables -

        private IContainer components;

        private Button bt_cancel;
        private Button bt_next;
        private Button bt_back;
        private Label lb_title;
        private Label lb_max;
        private Label lb_min;
        public NumericUpDown nud_max;
        public NumericUpDown nud_min;
        private Label lb_rend;
        private Label lb_rango;
        public RadioButton rb_rend;
        public RadioButton rb_rango;

        #endregion

        #region - Destructor -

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
        /// The BeginInit/EndInit pair around the two NumericUpDowns holds back value checks until
        /// DecimalPlaces and Value are set. The designer checks rb_rango, so the min/max controls
        /// start enabled. Tab order runs next (1), rb_rend (2), rb_rango (3), nud_min (4), nud_max
        /// (5), cancel (6), back (7).
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_max = new System.Windows.Forms.Label();
            this.nud_max = new System.Windows.Forms.NumericUpDown();
            this.nud_min = new System.Windows.Forms.NumericUpDown();
            this.lb_min = new System.Windows.Forms.Label();
            this.lb_rend = new System.Windows.Forms.Label();
            this.lb_rango = new System.Windows.Forms.Label();
            this.rb_rend = new System.Windows.Forms.RadioButton();
            this.rb_rango = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nud_max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_min)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 6;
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
            this.bt_back.TabIndex = 7;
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
            // lb_max
            // 
            this.lb_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_max.Location = new System.Drawing.Point(297, 312);
            this.lb_max.Name = "lb_max";
            this.lb_max.Size = new System.Drawing.Size(190, 24);
            this.lb_max.TabIndex = 6;
            this.lb_max.Text = "label1";
            // 
            // nud_max
            // 
            this.nud_max.DecimalPlaces = 2;
            this.nud_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_max.Location = new System.Drawing.Point(507, 312);
            this.nud_max.Name = "nud_max";
            this.nud_max.Size = new System.Drawing.Size(215, 24);
            this.nud_max.TabIndex = 5;
            this.nud_max.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // nud_min
            // 
            this.nud_min.DecimalPlaces = 2;
            this.nud_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_min.Location = new System.Drawing.Point(507, 262);
            this.nud_min.Name = "nud_min";
            this.nud_min.Size = new System.Drawing.Size(215, 24);
            this.nud_min.TabIndex = 4;
            // 
            // lb_min
            // 
            this.lb_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_min.Location = new System.Drawing.Point(297, 264);
            this.lb_min.Name = "lb_min";
            this.lb_min.Size = new System.Drawing.Size(190, 24);
            this.lb_min.TabIndex = 10;
            this.lb_min.Text = "label1";
            // 
            // lb_rend
            // 
            this.lb_rend.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_rend.Location = new System.Drawing.Point(297, 119);
            this.lb_rend.Name = "lb_rend";
            this.lb_rend.Size = new System.Drawing.Size(413, 32);
            this.lb_rend.TabIndex = 19;
            this.lb_rend.Text = "label1";
            this.lb_rend.Click += new System.EventHandler(this.lb_rend_Click);
            // 
            // lb_rango
            // 
            this.lb_rango.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_rango.Location = new System.Drawing.Point(297, 197);
            this.lb_rango.Name = "lb_rango";
            this.lb_rango.Size = new System.Drawing.Size(413, 32);
            this.lb_rango.TabIndex = 18;
            this.lb_rango.Text = "label1";
            this.lb_rango.Click += new System.EventHandler(this.lb_rango_Click);
            // 
            // rb_rend
            // 
            this.rb_rend.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_rend.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_rend.Location = new System.Drawing.Point(249, 114);
            this.rb_rend.Name = "rb_rend";
            this.rb_rend.Size = new System.Drawing.Size(32, 32);
            this.rb_rend.TabIndex = 2;
            this.rb_rend.TabStop = true;
            this.rb_rend.UseVisualStyleBackColor = true;
            this.rb_rend.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // rb_rango
            // 
            this.rb_rango.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_rango.Checked = true;
            this.rb_rango.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_rango.Location = new System.Drawing.Point(249, 192);
            this.rb_rango.Name = "rb_rango";
            this.rb_rango.Size = new System.Drawing.Size(32, 32);
            this.rb_rango.TabIndex = 3;
            this.rb_rango.TabStop = true;
            this.rb_rango.UseVisualStyleBackColor = true;
            this.rb_rango.CheckedChanged += new System.EventHandler(this.rb_gen_CheckedChanged);
            // 
            // CR_FilRango
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_rend);
            this.Controls.Add(this.lb_rango);
            this.Controls.Add(this.rb_rend);
            this.Controls.Add(this.rb_rango);
            this.Controls.Add(this.nud_min);
            this.Controls.Add(this.lb_min);
            this.Controls.Add(this.nud_max);
            this.Controls.Add(this.lb_max);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_FilRango";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_FilRango_Load);
            this.MouseEnter += new System.EventHandler(this.CR_FilRango_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_FilRango_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nud_max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_min)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region - Constructor -

        public CR_FilRango()
        {
            InitializeComponent();
        }

        #endregion

        #region - Events -

        private void CR_FilRango_Load(object sender, EventArgs e)
        {
            // skin
            SkinCrafter skin = new SkinCrafter();

            // Reading Handle here is safe because Load runs after the window exists; the skin is
            // applied per handle, so each button is skinned on its own.
            skin.SetCustomSkinWnd((Int32)this.Handle, "CR_Background", false);
            skin.SetCustomSkinWnd((Int32)bt_cancel.Handle, "CR_BCancel", false);
            skin.SetCustomSkinWnd((Int32)bt_back.Handle, "CR_BBack", false);
            skin.SetCustomSkinWnd((Int32)bt_next.Handle, "CR_BNext", false);

            // langs
            this.Text = CR_Locale.CR_FILRANGO_TITLEBAR;
            lb_title.Text = CR_Locale.CR_FILRANGO_TITLE;
            lb_max.Text = CR_Locale.CR_FILRANGO_RANGO_FIN;
            lb_min.Text = CR_Locale.CR_FILRANGO_RANGO_INI;
            lb_rend.Text = CR_Locale.CR_FILRANGO_REND;
            lb_rango.Text = CR_Locale.CR_FILRANGO_RANGO;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }        

        private void CR_FilRango_FormClosing(object sender, FormClosingEventArgs e)
        {
            // fer el que toqui per poder tancar el form o no
            if (this.Visible)
            {
                // The manager's answer becomes e.Cancel, so true keeps the form open. A hidden
                // form closes without the prompt.
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }        

        private void CR_FilRango_MouseEnter(object sender, EventArgs e)
        {
            // Activating on mouse entry gives this window focus as soon as the pointer moves over
            // it.
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);    
        }

        private void lb_rend_Click(object sender, EventArgs e)
        {
            // Clicking the caption selects its radio, so the whole row acts as one option.
            if (!rb_rend.Checked) rb_rend.Checked = true;
        }

        private void lb_rango_Click(object sender, EventArgs e)
        {
            if (!rb_rango.Checked) rb_rango.Checked = true;
        }

        private void rb_gen_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, which reads the current state and not the sender. It
            // therefore gives the same result whether the change event comes from the radio being
            // checked or the one being cleared. For example, clicking lb_rend checks rb_rend and
            // disables all four min/max controls.
            Boolean enabled = true;

            if (rb_rend.Checked) enabled = false;

            lb_min.Enabled = enabled;
            lb_max.Enabled = enabled;
            nud_min.Enabled = enabled;
            nud_max.Enabled = enabled;
        }

        #endregion

    }
}
