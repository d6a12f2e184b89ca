/*
 * Shows a fixed-size dialog with a name box and a description box. Its OK and Cancel buttons carry
 * DialogResult values, so a modal show closes with OK or Cancel and the caller reads the public
 * text boxes afterward. On Load it skins the window and swaps the placeholder texts for GEN_Locale
 * strings.
 */
using System;
using ADODB;
using System.Drawing;
using System.Windows.Forms;
using System.Security;


namespace bratelin
{
    public class MT_TematicasPop : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lb_nombre;
        private Label lb_descr;
        public Button bt_cancel;
        public Button bt_ok;
        public TextBox tx_nombre;
        public TextBox tx_descr;

        public MT_TematicasPop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the localized texts replace the designer's
        /// "label1", "ok" and "cancel" placeholders before the form is first shown.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {

            DMSoft.SkinCrafter g = new DMSoft.SkinCrafter();
            g.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            g.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            this.Text = "";

            lb_nombre.Text = GEN_Locale.MT_TEMATICAS_NOMBRE;
            lb_descr.Text = GEN_Locale.MT_TEMATICAS_DESCR;

            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }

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
            this.lb_nombre = new Label();
            this.tx_nombre = new TextBox();
            this.tx_descr = new TextBox();
            this.lb_descr = new Label();
            this.bt_cancel = new Button();
            this.bt_ok = new Button();
            this.SuspendLayout();
            // 
            // lb_nombre
            // 
            this.lb_nombre.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_nombre.Location = new Point(34, 35);
            this.lb_nombre.Name = "lb_nombre";
            this.lb_nombre.Size = new Size(162, 24);
            this.lb_nombre.TabIndex = 0;
            this.lb_nombre.Text = "label1";
            // 
            // tx_nombre
            // 
            this.tx_nombre.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_nombre.Location = new Point(222, 35);
            this.tx_nombre.Name = "tx_nombre";
            this.tx_nombre.Size = new Size(262, 24);
            this.tx_nombre.TabIndex = 1;
            // 
            // tx_descr
            // 
            this.tx_descr.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_descr.Location = new Point(222, 78);
            this.tx_descr.Name = "tx_descr";
            this.tx_descr.Size = new Size(262, 24);
            this.tx_descr.TabIndex = 2;
            // 
            // lb_descr
            // 
            this.lb_descr.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_descr.Location = new Point(34, 78);
            this.lb_descr.Name = "lb_descr";
            this.lb_descr.Size = new Size(162, 24);
            this.lb_descr.TabIndex = 2;
            this.lb_descr.Text = "label1";
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = DialogResult.Cancel;
            this.bt_cancel.Location = new Point(379, 138);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new Size(105, 45);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = DialogResult.OK;
            this.bt_ok.Location = new Point(222, 138);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // MT_TematicasPop
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = SystemColors.ControlLight;
            this.ClientSize = new Size(517, 210);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tx_descr);
            this.Controls.Add(this.lb_descr);
            this.Controls.Add(this.tx_nombre);
            this.Controls.Add(this.lb_nombre);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_TematicasPop";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
