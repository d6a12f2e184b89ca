/*
 * A fixed-size dialog that collects a name and an optional description, with its text boxes and
 * buttons left public so the code that opens it can read the entered values. Load applies skin
 * regions and localized captions. OK starts disabled and is enabled only while the name holds a
 * non-blank value. Both buttons carry a DialogResult, so either one closes the dialog with that
 * result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
    public class MT_CiclosPop : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lb_nombre;
        public TextBox tx_nombre;
        public TextBox tx_descr;
        private Label lb_descr;
        public Button bt_cancel;
        public Button bt_ok;

        public MT_CiclosPop()
        {
            InitializeComponent();
        }


        //************Inicio configuracion general de la forma padre*****************************
        private void MT_Load(object sender, EventArgs e)
        {
        
            // pone colores y fuentes
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            // Clears the "MT_Users" title set in InitializeComponent, so the dialog shows no
            // caption.
            this.Text = "";

            //carga las etiquetas propias del idioma donde se este ejecutando la aplicacion
            this.lb_nombre.Text = GEN_Locale.MT_CICLOS_NOMBRE;
            this.lb_descr.Text = GEN_Locale.MT_CICLOS_DESCR;
           
            this.bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            this.bt_ok.Text = GEN_Locale.GEN_OK;


        }
        //**************Fin configuracion general de la forma padre******************************

        private void tx_nombre_TextChanged(object sender, EventArgs e)
        {
            // Trimming means a name of only spaces keeps OK disabled: "  " trims to length 0,
            // while " a " trims to length 1 and enables it.
            if (this.tx_nombre.Text.Trim().Length > 0)
            {
                // bt_ok is created disabled in InitializeComponent, so this handler is the only
                // place that enables it.
                bt_ok.Enabled = true;
            }
            else
            {
                bt_ok.Enabled = false;
            }
        }
       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       
      
        /// <summary>
        /// Both text boxes and labels share the same 11.25 pt font and the 34/222 column positions.
        /// Only tx_nombre has a TextChanged handler, so the description never affects whether OK is
        /// enabled.
        /// </summary>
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
            this.lb_nombre.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
           
            this.lb_nombre.Location = new Point(34, 35);
            this.lb_nombre.Name = "lb_nombre";
            this.lb_nombre.Size = new Size(162, 24);
            this.lb_nombre.TabIndex = 0;
            this.lb_nombre.Text = "label1";
            
            //
            // tx_nombre
            // 
            this.tx_nombre.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
             this.tx_nombre.Location = new Point(222, 35);
            this.tx_nombre.Name = "tx_nombre";
            this.tx_nombre.Size = new Size(262, 24);
            this.tx_nombre.TabIndex = 1;
            this.tx_nombre.TextChanged += new EventHandler(this.tx_nombre_TextChanged);
          
            //
            // tx_descr
            // 
            this.tx_descr.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
           this.tx_descr.Location = new Point(222, 78);
            this.tx_descr.Name = "tx_descr";
            this.tx_descr.Size = new Size(262, 24);
            this.tx_descr.TabIndex = 2;
    
            //
            // lb_descr
            // 
            this.lb_descr.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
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
            this.bt_ok.Enabled = false;
            this.bt_ok.Location = new Point(222, 138);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
         
            // 
            // MT_CiclosPop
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
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "MT_CiclosPop";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new EventHandler(this.MT_Load);
             this.ResumeLayout(false);
            this.PerformLayout();
        }        
    }
}
