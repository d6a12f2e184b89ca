using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
    partial class CR_SetPond
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se están utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lb_ini = new System.Windows.Forms.Label();
            this.tb_pond = new System.Windows.Forms.TrackBar();
            this.lb_fin = new System.Windows.Forms.Label();
            this.rb_lock = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tb_pond)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_ini
            // 
            this.lb_ini.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ini.Location = new System.Drawing.Point(13, 29);
            this.lb_ini.Name = "lb_ini";
            this.lb_ini.Size = new System.Drawing.Size(40, 32);
            this.lb_ini.TabIndex = 9;
            this.lb_ini.Text = "0%";
            // 
            // tb_pond
            // 
            this.tb_pond.AutoSize = false;
            this.tb_pond.Location = new System.Drawing.Point(59, 29);
            this.tb_pond.Name = "tb_pond";
            this.tb_pond.Size = new System.Drawing.Size(267, 45);
            this.tb_pond.TabIndex = 1;
            this.tb_pond.ValueChanged += new System.EventHandler(this.tb_pond_ValueChanged);
            this.tb_pond.Scroll += new System.EventHandler(this.tb_pond_Scroll);
            this.tb_pond.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_pond_KeyUp);
            this.tb_pond.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tb_pond_MouseUp);
            // 
            // lb_fin
            // 
            this.lb_fin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_fin.Location = new System.Drawing.Point(332, 29);
            this.lb_fin.Name = "lb_fin";
            this.lb_fin.Size = new System.Drawing.Size(40, 32);
            this.lb_fin.TabIndex = 18;
            this.lb_fin.Text = "100%";
            // 
            // rb_lock
            // 
            this.rb_lock.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_lock.Location = new System.Drawing.Point(387, 24);
            this.rb_lock.Name = "rb_lock";
            this.rb_lock.Size = new System.Drawing.Size(50, 50);
            this.rb_lock.TabIndex = 2;
            this.rb_lock.UseVisualStyleBackColor = true;
            this.rb_lock.CheckedChanged += new System.EventHandler(this.rb_lock_CheckedChanged);
            // 
            // CR_SetPond
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 98);
            this.Controls.Add(this.rb_lock);
            this.Controls.Add(this.lb_fin);
            this.Controls.Add(this.tb_pond);
            this.Controls.Add(this.lb_ini);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_SetPond";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_SetPond_Load);
            this.Shown += new System.EventHandler(this.CR_SetPond_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tb_pond)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Label lb_ini;
        private TrackBar tb_pond;
        private Label lb_fin;
        public CheckBox rb_lock;
        private ToolTip toolTip1;
    }
}
