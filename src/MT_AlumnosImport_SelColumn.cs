/*
 * Dialog that asks the user which of seven student fields an import column holds, and closes with
 * OK as soon as one toggle is checked. MT_Load skins the window, gives each toggle an integer Tag
 * from 1 to 7 and labels it through GetColName, so the Tag is the key every handler shares.
 * Clicking a label flips its toggle. ck_gen_CheckedChanged turns the Tag into ColumnSelID and
 * ColumnName. Choosing gender first opens a sub-dialog for the male and female codes, and
 * cancelling that sub-dialog resets the choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
    public class MT_AlumnosImport_SelColumn : Form
    {
        /// <summary>
        /// Zero means no field chosen, otherwise 1 to 7 from the checked toggle's Tag. bt_ok also
        /// closes the dialog with OK and leaves this at 0 if nothing was checked.
        /// </summary>
        public int ColumnSelID = 0;
        IContainer components = null;
        public Button bt_cancel;
        public Button bt_ok;
        public CheckBox ck_name1;
        Label lb_name1;
        public CheckBox ck_name2;
        Label lb_name2;
        public CheckBox ck_lname1;
        Label lb_lname1;
        public CheckBox ck_lname2;
        Label lb_lname2;
        public CheckBox ck_id;
        Label lb_id;
        public CheckBox ck_gender;
        Label lb_gender;
        public string ColumnName = "";
        /// <summary>
        /// Male and Female are filled only when gender is chosen and its sub-dialog returns OK;
        /// otherwise they keep their previous values.
        /// </summary>
        public string Male = "";
        public string Female = "";
        public CheckBox ck_bdate;
        Label lb_bdate;

        public MT_AlumnosImport_SelColumn()
        {
            // Necesario para admitir el Diseñador de Windows Forms
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            // Skins are applied by window handle, which the Load event can rely on because the
            // handle already exists by then.
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            //Apply a Skin
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            sc.SetCustomSkinWnd(ck_id.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_name1.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_name2.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_lname1.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_lname2.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_gender.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_bdate.Handle.ToInt32(), "PCheckBox", false);
            //Locales
            this.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_SELCOL_TITULO;
            //**buttons
            ck_id.Tag = 1;
            // Each Tag must match a case in GetColName, and ck_gen_CheckedChanged unboxes it as
            // int, so every toggle wired to that handler needs an int Tag here.
            lb_id.Text = GetColName(1);

            ck_name1.Tag = 2;
            lb_name1.Text = GetColName(2);

            ck_name2.Tag = 3;
            lb_name2.Text = GetColName(3);

            ck_lname1.Tag = 4;
            lb_lname1.Text = GetColName(4);

            ck_lname2.Tag = 5;
            lb_lname2.Text = GetColName(5);

            ck_gender.Tag = 6;
            lb_gender.Text = GetColName(6);

            ck_bdate.Tag = 7;
            lb_bdate.Text = GetColName(7);
            
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_CONTINUE;

        }        

        /// <summary>
        /// Flipping Checked raises CheckedChanged, so a label click selects the field just as
        /// clicking the toggle does.
        /// </summary>
        private void lb_id_Click(object sender, EventArgs e)
        {
            ck_id.Checked = !ck_id.Checked;
        }

        private void lb_name1_Click(object sender, EventArgs e)
        {
            ck_name1.Checked = !ck_name1.Checked;
        }

        private void lb_lname2_Click(object sender, EventArgs e)
        {
            ck_lname2.Checked = !ck_lname2.Checked;
        }

        private void lb_gender_Click(object sender, EventArgs e)
        {
            ck_gender.Checked = !ck_gender.Checked;
        }

        private void lb_name2_Click(object sender, EventArgs e)
        {
            ck_name2.Checked = !ck_name2.Checked;
        }

        private void lb_lname1_Click(object sender, EventArgs e)
        {
            ck_lname1.Checked = !ck_lname1.Checked;
        }

        private void lb_bdate_Click(object sender, EventArgs e)
        {
            ck_bdate.Checked = !ck_bdate.Checked; 
        }

        private void ck_gen_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // Unchecking also raises this event; returning here keeps an uncheck, including the
            // reset after a cancelled gender dialog, from selecting anything.
            if (!cb.Checked)
            {
                return;
            }
            ColumnSelID = (int) cb.Tag;
            ColumnName = GetColName((int)cb.Tag);
            // For gender the caller also needs the codes used for male and female, so the
            // selection only counts if the sub-dialog confirms them.
            if (cb==ck_gender)
            {
                var form_setgender = new MT_AlumnosImport_SelColumn_SetGender();
                form_setgender.Owner = this;
                if (form_setgender.ShowDialog()== DialogResult.OK)
                {
                    Male = form_setgender.tx_male.Text;
                    Female = form_setgender.tx_female.Text;
                }
                else
                {
                    ColumnSelID = 0;
                    ColumnName = "";
                    // This re-enters the handler with Checked false, which returns at the guard
                    // above. DialogResult stays unset, so this dialog remains open for another
                    // choice.
                    ck_gender.Checked = false;
                    return;
                }
            }
            // Setting DialogResult closes the modal form. For example, checking ck_name2 (Tag 3)
            // gives ColumnSelID 3 and ColumnName from GetColName(3).
            this.DialogResult = DialogResult.OK;          
        }

        string GetColName(int ID)
        {
            // Any ID outside 1 to 7, such as 0, falls through and yields an empty string.
            switch (ID)
            {
                case 1:
                    return GEN_Locale.MT_ALUMNOS_IDENTIFICADOR;
                case 2:
                    return GEN_Locale.MT_ALUMNOS_NOMBRE1;
                case 3:
                    return GEN_Locale.MT_ALUMNOS_NOMBRE2;
                case 4:
                    return GEN_Locale.MT_ALUMNOS_APELLIDO1;
                case 5:
                    return GEN_Locale.MT_ALUMNOS_APELLIDO2;
                case 6:
                    return GEN_Locale.MT_ALUMNOS_SEXO;
                case 7:
                    return GEN_Locale.MT_ALUMNOS_NATALICIO;
            }

            return "";
        }

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.ck_name1 = new System.Windows.Forms.CheckBox();
            this.lb_name1 = new System.Windows.Forms.Label();
            this.ck_name2 = new System.Windows.Forms.CheckBox();
            this.lb_name2 = new System.Windows.Forms.Label();
            this.ck_lname1 = new System.Windows.Forms.CheckBox();
            this.lb_lname1 = new System.Windows.Forms.Label();
            this.ck_lname2 = new System.Windows.Forms.CheckBox();
            this.lb_lname2 = new System.Windows.Forms.Label();
            this.ck_id = new System.Windows.Forms.CheckBox();
            this.lb_id = new System.Windows.Forms.Label();
            this.ck_gender = new System.Windows.Forms.CheckBox();
            this.lb_gender = new System.Windows.Forms.Label();
            this.ck_bdate = new System.Windows.Forms.CheckBox();
            this.lb_bdate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // bt_cancel
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(428, 234);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 0;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // bt_ok
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(301, 234);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 4;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // ck_name1
            this.ck_name1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_name1.Location = new System.Drawing.Point(20, 78);
            this.ck_name1.Name = "ck_name1";
            this.ck_name1.Size = new System.Drawing.Size(30, 29);
            this.ck_name1.TabIndex = 1;
            this.ck_name1.UseVisualStyleBackColor = true;
            this.ck_name1.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_name1
            this.lb_name1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_name1.Location = new System.Drawing.Point(60, 80);
            this.lb_name1.Name = "lb_name1";
            this.lb_name1.Size = new System.Drawing.Size(197, 27);
            this.lb_name1.TabIndex = 42;
            this.lb_name1.Text = "label1";
            this.lb_name1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_name1.Click += new System.EventHandler(this.lb_name1_Click);
            // ck_name2
            this.ck_name2.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_name2.Location = new System.Drawing.Point(279, 80);
            this.ck_name2.Name = "ck_name2";
            this.ck_name2.Size = new System.Drawing.Size(30, 29);
            this.ck_name2.TabIndex = 2;
            this.ck_name2.UseVisualStyleBackColor = true;
            this.ck_name2.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_name2
            this.lb_name2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_name2.Location = new System.Drawing.Point(319, 82);
            this.lb_name2.Name = "lb_name2";
            this.lb_name2.Size = new System.Drawing.Size(214, 27);
            this.lb_name2.TabIndex = 44;
            this.lb_name2.Text = "label1";
            this.lb_name2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_name2.Click += new System.EventHandler(this.lb_name2_Click);
            // ck_lname1
            this.ck_lname1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_lname1.Location = new System.Drawing.Point(20, 131);
            this.ck_lname1.Name = "ck_lname1";
            this.ck_lname1.Size = new System.Drawing.Size(30, 29);
            this.ck_lname1.TabIndex = 3;
            this.ck_lname1.UseVisualStyleBackColor = true;
            this.ck_lname1.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_lname1
            this.lb_lname1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_lname1.Location = new System.Drawing.Point(60, 133);
            this.lb_lname1.Name = "lb_lname1";
            this.lb_lname1.Size = new System.Drawing.Size(197, 27);
            this.lb_lname1.TabIndex = 46;
            this.lb_lname1.Text = "label1";
            this.lb_lname1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_lname1.Click += new System.EventHandler(this.lb_lname1_Click);
            // ck_lname2
            this.ck_lname2.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_lname2.Location = new System.Drawing.Point(279, 133);
            this.ck_lname2.Name = "ck_lname2";
            this.ck_lname2.Size = new System.Drawing.Size(30, 29);
            this.ck_lname2.TabIndex = 49;
            this.ck_lname2.UseVisualStyleBackColor = true;
            this.ck_lname2.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_lname2
            this.lb_lname2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_lname2.Location = new System.Drawing.Point(319, 135);
            this.lb_lname2.Name = "lb_lname2";
            this.lb_lname2.Size = new System.Drawing.Size(214, 27);
            this.lb_lname2.TabIndex = 50;
            this.lb_lname2.Text = "label1";
            this.lb_lname2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_lname2.Click += new System.EventHandler(this.lb_lname2_Click);
            // ck_id
            this.ck_id.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_id.Location = new System.Drawing.Point(20, 26);
            this.ck_id.Name = "ck_id";
            this.ck_id.Size = new System.Drawing.Size(30, 29);
            this.ck_id.TabIndex = 51;
            this.ck_id.UseVisualStyleBackColor = true;
            this.ck_id.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_id
            this.lb_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_id.Location = new System.Drawing.Point(60, 28);
            this.lb_id.Name = "lb_id";
            this.lb_id.Size = new System.Drawing.Size(197, 27);
            this.lb_id.TabIndex = 52;
            this.lb_id.Text = "label1";
            this.lb_id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_id.Click += new System.EventHandler(this.lb_id_Click);
            // ck_gender
            this.ck_gender.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_gender.Location = new System.Drawing.Point(279, 26);
            this.ck_gender.Name = "ck_gender";
            this.ck_gender.Size = new System.Drawing.Size(30, 29);
            this.ck_gender.TabIndex = 53;
            this.ck_gender.UseVisualStyleBackColor = true;
            this.ck_gender.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_gender
            this.lb_gender.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_gender.Location = new System.Drawing.Point(319, 28);
            this.lb_gender.Name = "lb_gender";
            this.lb_gender.Size = new System.Drawing.Size(214, 27);
            this.lb_gender.TabIndex = 54;
            this.lb_gender.Text = "label1";
            this.lb_gender.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_gender.Click += new System.EventHandler(this.lb_gender_Click);
            // ck_bdate
            this.ck_bdate.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_bdate.Location = new System.Drawing.Point(20, 186);
            this.ck_bdate.Name = "ck_bdate";
            this.ck_bdate.Size = new System.Drawing.Size(30, 29);
            this.ck_bdate.TabIndex = 55;
            this.ck_bdate.UseVisualStyleBackColor = true;
            this.ck_bdate.CheckedChanged += new System.EventHandler(this.ck_gen_CheckedChanged);
            // lb_bdate
            this.lb_bdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_bdate.Location = new System.Drawing.Point(60, 188);
            this.lb_bdate.Name = "lb_bdate";
            this.lb_bdate.Size = new System.Drawing.Size(197, 27);
            this.lb_bdate.TabIndex = 56;
            this.lb_bdate.Text = "label1";
            this.lb_bdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_bdate.Click += new System.EventHandler(this.lb_bdate_Click);
            // MT_AlumnosImport_SelColumn
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(570, 301);
            this.Controls.Add(this.ck_bdate);
            this.Controls.Add(this.lb_bdate);
            this.Controls.Add(this.ck_gender);
            this.Controls.Add(this.lb_gender);
            this.Controls.Add(this.ck_id);
            this.Controls.Add(this.lb_id);
            this.Controls.Add(this.ck_lname2);
            this.Controls.Add(this.lb_lname2);
            this.Controls.Add(this.ck_lname1);
            this.Controls.Add(this.lb_lname1);
            this.Controls.Add(this.ck_name2);
            this.Controls.Add(this.lb_name2);
            this.Controls.Add(this.ck_name1);
            this.Controls.Add(this.lb_name1);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AlumnosImport_SelColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
