namespace bratelin
{
    partial class Preferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvw_menu = new System.Windows.Forms.ListView();
            this.ch_menu = new System.Windows.Forms.ColumnHeader();
            this.pn_pantalla = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lvw_menu
            // 
            this.lvw_menu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_menu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_menu});
            this.lvw_menu.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_menu.FullRowSelect = true;
            this.lvw_menu.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvw_menu.HideSelection = false;
            this.lvw_menu.Location = new System.Drawing.Point(20, 20);
            this.lvw_menu.MultiSelect = false;
            this.lvw_menu.Name = "lvw_menu";
            this.lvw_menu.Size = new System.Drawing.Size(210, 564);
            this.lvw_menu.TabIndex = 0;
            this.lvw_menu.UseCompatibleStateImageBehavior = false;
            this.lvw_menu.View = System.Windows.Forms.View.Details;
            this.lvw_menu.SelectedIndexChanged += new System.EventHandler(this.lvw_menu_SelectedIndexChanged);
            // 
            // ch_menu
            // 
            this.ch_menu.Width = 205;
            // 
            // pn_pantalla
            // 
            this.pn_pantalla.Location = new System.Drawing.Point(240, 20);
            this.pn_pantalla.Name = "pn_pantalla";
            this.pn_pantalla.Size = new System.Drawing.Size(608, 564);
            this.pn_pantalla.TabIndex = 1;
            // 
            // Preferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(866, 604);
            this.Controls.Add(this.pn_pantalla);
            this.Controls.Add(this.lvw_menu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Preferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.Preferences_Load);
            this.VisibleChanged += new System.EventHandler(this.Preferences_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Preferences_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListView lvw_menu;
        private System.Windows.Forms.ColumnHeader ch_menu;
        public System.Windows.Forms.Panel pn_pantalla;
    }
}
