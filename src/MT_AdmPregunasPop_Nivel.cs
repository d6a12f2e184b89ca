/*
 * Shows a fixed-size dialog that lists the rows of niv_nivel, with name and description columns
 * and each row's niv_id in the item's Tag. On Load it skins the window, sets the localized texts,
 * adds the two columns and then calls CargaNiveles. CargaNiveles fills the list in niv_jerarquia
 * order. Clicking a column header flips the sort direction and installs a comparer. The OK and
 * Cancel buttons end the dialog through their DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DMSoft;

namespace bratelin
{
    public class MT_AdmPregunasPop_Nivel : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
        /// <summary>
        /// Public, so code that shows this dialog can read the selected item's Tag and
        /// ck_unclassified.Checked once it closes.
        /// </summary>
        public System.Windows.Forms.ListView lvw_list;
        public System.Windows.Forms.CheckBox ck_unclassified;
        public System.Windows.Forms.Label lb_unclassified;

        public MT_AdmPregunasPop_Nivel()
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.ck_unclassified = new System.Windows.Forms.CheckBox();
            this.lb_unclassified = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(380, 360);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 3;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(258, 360);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(30, 25);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(455, 278);
            this.lvw_list.TabIndex = 1;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // ck_unclassified
            // 
            this.ck_unclassified.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_unclassified.Location = new System.Drawing.Point(32, 318);
            this.ck_unclassified.Name = "ck_unclassified";
            this.ck_unclassified.Size = new System.Drawing.Size(30, 29);
            this.ck_unclassified.TabIndex = 35;
            this.ck_unclassified.UseVisualStyleBackColor = true;
            // 
            // lb_unclassified
            // 
            this.lb_unclassified.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_unclassified.Location = new System.Drawing.Point(68, 322);
            this.lb_unclassified.Name = "lb_unclassified";
            this.lb_unclassified.Size = new System.Drawing.Size(403, 25);
            this.lb_unclassified.TabIndex = 36;
            this.lb_unclassified.Text = "label1";
            // 
            // MT_AdmPregunasPop_Nivel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 417);
            this.Controls.Add(this.ck_unclassified);
            this.Controls.Add(this.lb_unclassified);
            this.Controls.Add(this.lvw_list);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AdmPregunasPop_Nivel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on Load, when the window handles that the skin calls take already exist.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            sc.SetCustomSkinWnd(ck_unclassified.Handle.ToInt32(), "PCheckBox", false);

            this.Text = "";
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
            lb_unclassified.Text = GEN_Locale.MT_ADMPREG_FILTRO_UNCLASSIFIED;

            // niveles
            lvw_list.Columns.Add(GEN_Locale.MT_NIVELES_NOMBRE, 200);
            // The second column fills the rest of the list's width: with the designer width of 455
            // it gets 455 - 200 = 255.
            lvw_list.Columns.Add(GEN_Locale.MT_NIVELES_DESCR, lvw_list.Width - 200);

            // Must follow the column setup, so that each description subitem lands in the second
            // column.
            CargaNiveles();
        }

        /// <summary>
        /// Public and repeatable: each call clears the list before reloading every row from the
        /// database.
        /// </summary>
        public void CargaNiveles()
        {
            ADODB.Recordset rec = new ADODB.Recordset();
            ADODB.Connection con = new ADODB.Connection();
            string sql;
            ListViewItem item;
            string NOMBRE = "";
            string DESCR = "";

            lvw_list.Items.Clear();
            // Resets the sort left by an earlier header click, so the rows keep the query's
            // niv_jerarquia order.
            lvw_list.Sorting = SortOrder.None;
            con.Open(GlobalParams.ConnStr, null, null, 0);
            con.BeginTrans();
            sql = "Select niv_id as ID, niv_nombre as NOMBRE, niv_descr as DESCR ";
            sql += "from niv_nivel order by niv_jerarquia ASC;";
            rec.Open(sql, con, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!rec.EOF)
            {
                NOMBRE = "";
                DESCR = "";

                // A NULL or zero-length field leaves the empty string that was reset above.
                if (rec.Fields["NOMBRE"].ActualSize > 0)
                    NOMBRE = rec.Fields["NOMBRE"].Value.ToString();

                if (rec.Fields["DESCR"].ActualSize > 0)
                    DESCR = rec.Fields["DESCR"].Value.ToString();

                item = lvw_list.Items.Add(NOMBRE);
                item.SubItems.Add(DESCR);
                // The id is stored as a string, so callers reading the Tag get text, not a number.
                item.Tag = rec.Fields["ID"].Value.ToString();

                rec.MoveNext();
            }

            rec.Close();
            con.CommitTrans();
            con.Close();
        }

        /// <summary>
        /// Ascending goes to Descending; None or Descending goes to Ascending. The first click
        /// after loading therefore sorts ascending. The direction is shared by both columns, so
        /// clicking column 1 right after an ascending sort on column 0 sorts column 1 descending.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort ColSort = new ListViewColumnSort(e.Column);
            if (lvw_list.Sorting == SortOrder.Ascending)
            {
                // Orden de la lista descendente.
                ColSort.Sorting = SortOrder.Descending;
            }
            else
            {
                // Orden de la lista ascendente.
                ColSort.Sorting = SortOrder.Ascending;
            }
            // Sorting is set before the comparer is assigned, and the list re-sorts when
            // ListViewItemSorter is set.
            lvw_list.Sorting = ColSort.Sorting;

            // Both columns compare as strings; any other index keeps ListViewColumnSort's default
            // comparison.
            switch (e.Column)
            {
                case 0:
                    ColSort.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    ColSort.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }

            // Mete la columna de clasificacion en la lista para ordenarla.
            lvw_list.ListViewItemSorter = ColSort;
        }
    }
}
