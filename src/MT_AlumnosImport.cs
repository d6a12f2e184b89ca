/*
 * Previews a delimited text file, read from Path as code page 1252, in a list view and lets the
 * user map each column to a field id. The delimiter checkboxes and the other-character box each
 * rebuild the separator set and reload the whole file through LoadCSV. Clicking a header opens
 * MT_AlumnosImport_SelColumn and stores the chosen id in that header's Tag. Each id may sit on one
 * column only. OK is enabled only once ids 1, 2 and 4 are all assigned. Each item's Tag keeps the
 * row's 1-based line number in the file, even after other rows are deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DMSoft;

namespace bratelin
{
    public class MT_AlumnosImport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lb_n1;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
        public System.Windows.Forms.ListView lvw_list;
        private System.Windows.Forms.Button bt_del;
        public System.Windows.Forms.CheckBox ck_comma;
        private System.Windows.Forms.Label lb_comma;
        public System.Windows.Forms.CheckBox ck_semicolon;
        private System.Windows.Forms.Label lb_semicolon;
        public System.Windows.Forms.CheckBox ck_other;
        private System.Windows.Forms.Label lb_other;
        public System.Windows.Forms.CheckBox ck_tab;
        private System.Windows.Forms.Label lb_tab;
        private System.Windows.Forms.TextBox tx_other;
        private System.Windows.Forms.Label lb_delimiters;

        /// <summary>
        /// Copied from the selector only when id 6 is assigned; otherwise they stay empty.
        /// </summary>
        public string Male = "";
        public string Female = "";
        /// <summary>
        /// LoadCSV returns at once while this is empty.
        /// </summary>
        public string Path = "";

        /// <summary>
        /// Holds only the current separator set, rebuilt from scratch on each setSep call.
        /// </summary>
        private string sep = "";

        public MT_AlumnosImport()
        {
            InitializeComponent();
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
            this.lb_n1 = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.bt_del = new System.Windows.Forms.Button();
            this.ck_comma = new System.Windows.Forms.CheckBox();
            this.lb_comma = new System.Windows.Forms.Label();
            this.ck_semicolon = new System.Windows.Forms.CheckBox();
            this.lb_semicolon = new System.Windows.Forms.Label();
            this.ck_other = new System.Windows.Forms.CheckBox();
            this.lb_other = new System.Windows.Forms.Label();
            this.ck_tab = new System.Windows.Forms.CheckBox();
            this.lb_tab = new System.Windows.Forms.Label();
            this.tx_other = new System.Windows.Forms.TextBox();
            this.lb_delimiters = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_n1
            // 
            this.lb_n1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_n1.Location = new System.Drawing.Point(35, 152);
            this.lb_n1.Name = "lb_n1";
            this.lb_n1.Size = new System.Drawing.Size(719, 24);
            this.lb_n1.TabIndex = 2;
            this.lb_n1.Text = "label1";
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(701, 460);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 9;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Enabled = false;
            this.bt_ok.Location = new System.Drawing.Point(578, 460);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 8;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(37, 179);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(716, 266);
            this.lvw_list.TabIndex = 10;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.SelectedIndexChanged += new System.EventHandler(this.lvw_list_SelectedIndexChanged);
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(762, 179);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 11;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // ck_comma
            // 
            this.ck_comma.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_comma.Location = new System.Drawing.Point(38, 58);
            this.ck_comma.Name = "ck_comma";
            this.ck_comma.Size = new System.Drawing.Size(30, 29);
            this.ck_comma.TabIndex = 14;
            this.ck_comma.UseVisualStyleBackColor = true;
            this.ck_comma.CheckedChanged += new System.EventHandler(this.gen_CheckedChanged);
            // 
            // lb_comma
            // 
            this.lb_comma.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_comma.Location = new System.Drawing.Point(74, 62);
            this.lb_comma.Name = "lb_comma";
            this.lb_comma.Size = new System.Drawing.Size(281, 37);
            this.lb_comma.TabIndex = 15;
            this.lb_comma.Text = "label1";
            // 
            // ck_semicolon
            // 
            this.ck_semicolon.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_semicolon.Location = new System.Drawing.Point(436, 58);
            this.ck_semicolon.Name = "ck_semicolon";
            this.ck_semicolon.Size = new System.Drawing.Size(30, 29);
            this.ck_semicolon.TabIndex = 16;
            this.ck_semicolon.UseVisualStyleBackColor = true;
            this.ck_semicolon.CheckedChanged += new System.EventHandler(this.gen_CheckedChanged);
            // 
            // lb_semicolon
            // 
            this.lb_semicolon.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_semicolon.Location = new System.Drawing.Point(472, 62);
            this.lb_semicolon.Name = "lb_semicolon";
            this.lb_semicolon.Size = new System.Drawing.Size(281, 37);
            this.lb_semicolon.TabIndex = 17;
            this.lb_semicolon.Text = "label1";
            this.lb_semicolon.Click += new System.EventHandler(this.label1_Click);
            // 
            // ck_other
            // 
            this.ck_other.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_other.Location = new System.Drawing.Point(436, 101);
            this.ck_other.Name = "ck_other";
            this.ck_other.Size = new System.Drawing.Size(30, 29);
            this.ck_other.TabIndex = 20;
            this.ck_other.UseVisualStyleBackColor = true;
            this.ck_other.CheckedChanged += new System.EventHandler(this.gen_CheckedChanged);
            // 
            // lb_other
            // 
            this.lb_other.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_other.Location = new System.Drawing.Point(472, 105);
            this.lb_other.Name = "lb_other";
            this.lb_other.Size = new System.Drawing.Size(211, 37);
            this.lb_other.TabIndex = 21;
            this.lb_other.Text = "label1";
            // 
            // ck_tab
            // 
            this.ck_tab.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_tab.Location = new System.Drawing.Point(38, 101);
            this.ck_tab.Name = "ck_tab";
            this.ck_tab.Size = new System.Drawing.Size(30, 29);
            this.ck_tab.TabIndex = 18;
            this.ck_tab.UseVisualStyleBackColor = true;
            this.ck_tab.CheckedChanged += new System.EventHandler(this.gen_CheckedChanged);
            // 
            // lb_tab
            // 
            this.lb_tab.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_tab.Location = new System.Drawing.Point(74, 105);
            this.lb_tab.Name = "lb_tab";
            this.lb_tab.Size = new System.Drawing.Size(281, 37);
            this.lb_tab.TabIndex = 19;
            this.lb_tab.Text = "label1";
            // 
            // tx_other
            // 
            this.tx_other.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_other.Location = new System.Drawing.Point(701, 105);
            this.tx_other.MaxLength = 1;
            this.tx_other.Name = "tx_other";
            this.tx_other.Size = new System.Drawing.Size(52, 24);
            this.tx_other.TabIndex = 22;
            this.tx_other.TextChanged += new System.EventHandler(this.tx_other_TextChanged);
            // 
            // lb_delimiters
            // 
            this.lb_delimiters.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_delimiters.Location = new System.Drawing.Point(35, 24);
            this.lb_delimiters.Name = "lb_delimiters";
            this.lb_delimiters.Size = new System.Drawing.Size(719, 24);
            this.lb_delimiters.TabIndex = 23;
            this.lb_delimiters.Text = "label1";
            // 
            // MT_AlumnosImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(841, 513);
            this.Controls.Add(this.lb_delimiters);
            this.Controls.Add(this.tx_other);
            this.Controls.Add(this.ck_other);
            this.Controls.Add(this.lb_other);
            this.Controls.Add(this.ck_tab);
            this.Controls.Add(this.lb_tab);
            this.Controls.Add(this.ck_semicolon);
            this.Controls.Add(this.lb_semicolon);
            this.Controls.Add(this.ck_comma);
            this.Controls.Add(this.lb_comma);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.lvw_list);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.lb_n1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AlumnosImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only skins and localizes the form; no file data is loaded here.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            sc.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);
            sc.SetCustomSkinWnd(ck_comma.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_semicolon.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_tab.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_other.Handle.ToInt32(), "PCheckBox", false);
       
            this.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_TITULO;
            lb_n1.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_INSTCOL;
            lb_delimiters.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_SEP;
            lb_comma.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_SEP_COMMA;
            lb_semicolon.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_SEP_SEMICOLON;
            lb_tab.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_SEP_TAB;
            lb_other.Text = GEN_Locale.MT_ALUMNOS_IMPORTAR_SEP_OTHER;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }

        /// <summary>
        /// Clears both items and columns, so every reload also wipes any column mappings already
        /// made. The column count is fixed by the first line: "a,b,c" with comma checked gives
        /// three columns with Tag 0, meaning unmapped. Extra fields on later lines become subitems
        /// that have no column to show them.
        /// </summary>
        public void LoadCSV()
        {
            System.IO.StreamReader file;
            string line = "";
            string[] reg = null;
            ListViewItem item;
            // Counts every line read, including the first, so the Tags run 1, 2, 3 in file order.
            long rows = 1;

            if (Path.Length <= 0) return;
            
            lvw_list.Items.Clear();
            lvw_list.Columns.Clear();

            file = new System.IO.StreamReader(Path, System.Text.Encoding.GetEncoding(1252));
            while (!file.EndOfStream)
            {
                line = file.ReadLine();

                // With no delimiter chosen, the whole line becomes one column.
                if (setSep().Length > 0)
                {
                    // Adjacent separators yield empty fields: "a,,b" splits into three values.
                    reg = line.Split(setSep());
                }
                else
                {
                    reg = new string[1];
                    reg[0] = line;
                }

                // Only the first line finds the list empty, because every line adds an item below.
                if (lvw_list.Items.Count == 0)
                {
                    for (int i = 0; i < reg.Length; i++)
                    {
                        lvw_list.Columns.Add("");
                        lvw_list.Columns[i].Tag = 0;
                    }
                }

                // Split always returns at least one element, so every line, even a blank one, adds
                // a row.
                if (reg.Length >= 1)
                {
                    // reg[0] es el valor de la primera columna
                    item = lvw_list.Items.Add(reg[0]);
                    item.Tag = rows;
                    for (int i = 1; i < reg.Length; i++)
                    {
                        //regs[i] es el valor de las columnas del 2 en adelante
                        //añade los sub items a la informacion
                        item.SubItems.Add(reg[i]);
                    }
                }

                rows++;
            }
            file.Close();
        }

        /// <summary>
        /// A header click maps the column instead of sorting it.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            MT_AlumnosImport_SelColumn msc = new MT_AlumnosImport_SelColumn();
            msc.Owner = this;

            if (msc.ShowDialog() == DialogResult.OK)
            {
                lvw_list.Columns[e.Column].Text = msc.ColumnName;
                lvw_list.Columns[e.Column].Tag = msc.ColumnSelID;

                // Only field id 6 carries the two extra values taken from the selector.
                if (msc.ColumnSelID == 6)
                {
                    Male = msc.Male;
                    Female = msc.Female;
                }

                // Keeps ids unique: if column 2 held id 1 and the user now gives id 1 to column 0,
                // column 2 is reset to 0 with a blank header.
                foreach(ColumnHeader col in lvw_list.Columns)
                {
                    if (col.Index != e.Column && (int)col.Tag == (int)lvw_list.Columns[e.Column].Tag)
                    {
                        col.Tag = 0;
                        col.Text = "";
                    }
                }

                // For each required id, valid is set true at the first column holding it, and
                // false if no column holds it. The outer loop stops at the first missing id. With
                // column Tags {4, 1, 0}, id 1 is found, id 2 is not, and OK stays disabled.
                bool valid = true;
                int[] colsValidated = { 1, 2, 4 };

                for (int i = 0; i < colsValidated.Length; i++)
                {
                    foreach (ColumnHeader col in lvw_list.Columns)
                    {
                        if ((int)col.Tag == colsValidated[i])
                        {
                            valid = true;
                            break;
                        }
                        else
                            valid = false;
                    }
                    if (!valid)
                        break;
                }
                bt_ok.Enabled = valid;
            }

        }

        /// <summary>
        /// MultiSelect is off, so at most one item is removed. The selection then moves to the
        /// previous row, or to the new first row when row 0 was removed.
        /// </summary>
        private void bt_del_Click(object sender, EventArgs e)
        {
            int i = 0;
            // elimina los datos de la lista
            foreach (ListViewItem item in lvw_list.SelectedItems)
            {
                // Read before Remove, since a removed item's Index becomes -1.
                i = item.Index - 1;
                lvw_list.Items.Remove(item);
                if (lvw_list.Items.Count > 0)
                {
                    if (i >= 0)
                        lvw_list.Items[i].Selected = true;
                    else
                        lvw_list.Items[0].Selected = true;
                }
            }
        }
        
        private void lvw_list_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each checked box adds one character. tx_other's MaxLength of 1 limits "other" to one
        /// character. Comma plus tab gives {',', '\t'}, and nothing checked gives an empty array.
        /// </summary>
        private char[] setSep()
        {
            sep = "";

            if (ck_comma.Checked)
            {
                sep += ",";
            }

            if (ck_semicolon.Checked)
            {
                sep += ";";
            }

            if (ck_tab.Checked)
            {
                sep += "\t";
            }

            if (ck_other.Checked && tx_other.Text.Length > 0)
            {
                sep += tx_other.Text;
            }

            return sep.ToCharArray();
        }

        /// <summary>
        /// Shared by all four checkboxes. The returned array is discarded here because LoadCSV
        /// calls setSep again for each line.
        /// </summary>
        private void gen_CheckedChanged(object sender, EventArgs e)
        {
            setSep();
            LoadCSV();
        }

        /// <summary>
        /// Reloads even while ck_other is unchecked, in which case setSep ignores the text.
        /// </summary>
        private void tx_other_TextChanged(object sender, EventArgs e)
        {
            setSep();
            LoadCSV();
        }

    }
}
