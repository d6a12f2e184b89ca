/*
 * A small modal dialog that asks for the text used for male and for female in an imported student
 * column. The OK button stays disabled until both text boxes hold non-blank text. The buttons
 * carry DialogResult values, so ShowDialog returns OK or Cancel. The caller then reads the public
 * tx_male and tx_female boxes.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DMSoft;


#endregion

namespace bratelin
{
    public class MT_AlumnosImport_SelColumn_SetGender : Form
    {
        void InitializeComponent() {
            this.lb_male = new System.Windows.Forms.Label();
            this.tx_male = new System.Windows.Forms.TextBox();
            this.tx_female = new System.Windows.Forms.TextBox();
            this.lb_female = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_male
            // 
            this.lb_male.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_male.Location = new System.Drawing.Point(34, 35);
            this.lb_male.Name = "lb_male";
            this.lb_male.Size = new System.Drawing.Size(162, 24);
            this.lb_male.TabIndex = 0;
            this.lb_male.Text = "label1";
            // 
            // tx_male
            // 
            this.tx_male.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_male.Location = new System.Drawing.Point(222, 35);
            this.tx_male.Name = "tx_male";
            this.tx_male.Size = new System.Drawing.Size(262, 24);
            this.tx_male.TabIndex = 1;
            this.tx_male.TextChanged += new System.EventHandler(this.tx_nombre_TextChanged);
            // 
            // tx_female
            // 
            this.tx_female.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_female.Location = new System.Drawing.Point(222, 78);
            this.tx_female.Name = "tx_female";
            this.tx_female.Size = new System.Drawing.Size(262, 24);
            this.tx_female.TabIndex = 2;
            this.tx_female.TextChanged += new System.EventHandler(this.tx_nombre_TextChanged);
            // 
            // lb_female
            // 
            this.lb_female.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_female.Location = new System.Drawing.Point(34, 78);
            this.lb_female.Name = "lb_female";
            this.lb_female.Size = new System.Drawing.Size(162, 24);
            this.lb_female.TabIndex = 2;
            this.lb_female.Text = "label1";
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(379, 138);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Enabled = false;
            this.bt_ok.Location = new System.Drawing.Point(222, 138);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // MT_AlumnosImport_SelColumn_SetGender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 210);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tx_female);
            this.Controls.Add(this.lb_female);
            this.Controls.Add(this.tx_male);
            this.Controls.Add(this.lb_male);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AlumnosImport_SelColumn_SetGender";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        #region Nombres de Controles
        #endregion
        
        #region Eventos UI
        #endregion
        
        #region Miembros de Datos
        #endregion
        
        #region Metodos de Interfaces
        #endregion
        
        #region Metodos Privados
        #endregion
        
        #region Interface Publica
        #endregion
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lb_male;
        /// <summary>
        /// Public so the caller can read the entered values after the dialog closes.
        /// </summary>
        public System.Windows.Forms.TextBox tx_male;
        public System.Windows.Forms.TextBox tx_female;
        private System.Windows.Forms.Label lb_female;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        public MT_AlumnosImport_SelColumn_SetGender()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }
        
        void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            
            // Two skins are applied to the same window handle: a background, and then a frame.
            sc.SetCustomSkinWnd(this.Handle.ToInt32(),"PopBackground",false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(),"PopFrame",true);
            
            this.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_INSTSEXO;
            
            lb_male.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_DEFMASC;
            lb_female.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_DEFFEM;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }
        
        /// <summary>
        /// Shared by both text boxes. Trim makes text that is only whitespace count as empty, so OK
        /// is enabled only when both boxes hold visible characters.
        /// </summary>
        void tx_nombre_TextChanged(object sender, EventArgs e)
        {
            bool bok = true;
            
            if ( tx_male.Text.Trim().Length <= 0 )
                bok = false;
            if ( tx_female.Text.Trim().Length <= 0 )
                bok = false;
            
            bt_ok.Enabled = bok;
        }
    }
}
