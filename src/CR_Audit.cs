/*
 * Shows one wizard step that lists ra.Alumno entries from the selected frm's Resultados, lets the
 * user filter them by form and sort them, and opens the stored images of the double-clicked entry.
 * Load applies the skin and localized text, fills the form combobox, builds the list and recreates
 * the data\atmp folder. GetResults rebuilds the list, and each ListViewItem carries Alumno.Id in
 * its Tag and FormaID in the Tag of its second subitem, which the double-click handler reads back
 * for its database query. The Back, Next and close actions are handed to the CR_FormManager
 * singleton, passing this form.
 */
using System;
using System.IO;
using System.Drawing;
 using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ADODB ;

namespace bratelin
{
    public class CR_Audit : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        /// <summary>
        /// Column 0 shows Alumno.Identificador; item Tag holds Alumno.Id and SubItems[1].Tag holds
        /// FormaID, both read by lvw_form_DoubleClick.
        /// </summary>
        private System.Windows.Forms.ListView lvw_form;
        private System.Windows.Forms.Label lb_sortby;
        private System.Windows.Forms.ToolTip tt_import;
        private System.Windows.Forms.ComboBox cb_fm;
        private System.Windows.Forms.Label lb_dclick;

        public CR_Audit()
        {
            InitializeComponent();
        }

        private void CR_Audit_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            skin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            /* Set Localized content */
            Text = CR_Wizard.CR_Locale.CR_IMAGELIST_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_IMAGELIST_TITLE;
            lb_sortby.Text = CR_Wizard.CR_Locale.CR_IMAGELIST_FORM;
            lb_dclick.Text = CR_Wizard.CR_Locale.CR_IMAGELIST_DCLICK;
            lvw_form.Columns.Add( CR_Wizard.CR_Locale.CR_IMAGELIST_LVHEADER1, lvw_form.Width );

            /* Forms into combobox */
            cb_fm.Items.Clear();
            // Each DetalleFormas entry becomes a CboxID with its Id; the "all" entry is appended
            // last with -1, which GetResults treats as no filter.
            foreach (CR_Wizard.Forma f in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
            {
                cb_fm.Items.Add(new CboxID(f.Nombre, f.Id));
            }
            cb_fm.Items.Add(new CboxID(CR_Wizard.CR_Locale.CR_IMAGELIST_ALL, -1));
            // Setting the index from -1 to 0 already raises cb_fm_SelectedIndexChanged, wired in
            // InitializeComponent; with no DetalleFormas, index 0 is the "all" entry.
            cb_fm.SelectedIndex = 0;
            // In IxlabexOMR mode the combobox is locked, so the list stays on the first entry.
            if (CR_FormManager.GetInstance().cr_selform.frm.Modo == CR_Wizard.InfoPregunta.Tipo.IxlabexOMR)
            {
                cb_fm.Enabled = false;
            }
            /* Get Results for Select Form*/
            CboxID id = (CboxID)cb_fm.SelectedItem;
            GetResults(id.Value);

            /* Prepare Temp Directories */
            if (Directory.Exists(GlobalParams.AppPath + "\\data"))
            {
                // The recursive delete removes everything under data before atmp is recreated; a
                // failed creation is swallowed and Load continues.
                Directory.Delete(GlobalParams.AppPath + "\\data", true);
            }
            try
            {
                Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\atmp");
            }
            catch (Exception ex)
            {
                // o sea q le brincoteen
            }
        }

        /// <summary>
        /// A FMID of zero or less lists every result; otherwise only results whose FormaID equals
        /// FMID, e.g. FMID 3 keeps only FormaID 3.
        /// </summary>
        public void GetResults(long FMID)
        {
            lvw_form.Items.Clear();
            // Sorting is cleared before the items are added, and the ascending numeric sorter on
            // column 0 is applied only after the list is full.
            lvw_form.Sorting = SortOrder.None;
            foreach (CR_Wizard.ResultadoAlumno ra in CR_FormManager.GetInstance().cr_selform.frm.Resultados )
            {
                if (FMID <=0 || ra.FormaID == FMID)
                {
                    ListViewItem lvi = new ListViewItem( ra.Alumno.Identificador.ToString() );
                    lvi.Tag = ra.Alumno.Id;
                    lvi.SubItems.Add( ra.Alumno.NombreCompleto);
                    lvi.SubItems[1].Tag = ra.FormaID;
                    lvw_form.Items.Add(lvi);
                }
            }

            /* Order Asc columnIndex 0 */
            ListViewColumnSort s = new ListViewColumnSort(0);
            s.Sorting = SortOrder.Ascending;
            s.CompararPor = ListViewColumnSort.TipoCompare.Numero;
            lvw_form.ListViewItemSorter = s;
            lvw_form.Sorting = s.Sorting;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void CR_Audit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks CloseWarning; its return value decides whether the close is
            // cancelled.
            if (Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }
        private void CR_Audit_MouseEnter(object sender, EventArgs e)
        {
            // Hovering the pointer over the form activates it, giving it focus.
            Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
             CR_FormManager.GetInstance().GetNext(this);
        }
        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Picking the "all" entry passes -1, so GetResults lists all results; the sorter is then
        /// reset to ascending numeric on column 0.
        /// </summary>
        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            long id = 0;
            CboxID ci = (CboxID)cb_fm.SelectedItem;
            id = ci.Value;
            GetResults(id);

            /* Order */
            ListViewColumnSort s = new ListViewColumnSort(0);
            s.Sorting = SortOrder.Ascending;
            lvw_form.Sorting = s.Sorting;
            s.CompararPor = ListViewColumnSort.TipoCompare.Numero;
            lvw_form.ListViewItemSorter = s;

        }

        /// <summary>
        /// Queries rpimg_respaldo_imagen for the selected item's form and Alumno ids, writes each
        /// returned image to a temp file and opens the viewer on the last file written.
        /// </summary>
        private void lvw_form_DoubleClick(object sender, EventArgs e)
        {
            ADODB.Connection oConn = new ADODB.Connection(); 
            ADODB.Recordset oRS = new ADODB.Recordset();
            string stq = "";

            string Path = GlobalParams.AppPath + "\\data\\atmp\\";
            long fm_id = 0;
            long alu_id = 0;

            /* Obtain FormNumber */
            if (lvw_form.SelectedItems.Count <= 0)
                return;

            // The Tags were stored as longs by GetResults and are narrowed here through
            // Convert.ToInt32.
            fm_id = Convert.ToInt32(lvw_form.SelectedItems[0].SubItems[1].Tag);
            alu_id = Convert.ToInt32(lvw_form.SelectedItems[0].Tag);

            oConn.Open(GlobalParams.ConnStr, null, null, 0);
            stq = "Select rpimg_file from rpimg_respaldo_imagen ";
            stq += "where fm_id = "+ fm_id +" ";
            stq += "and alu_id = "+ alu_id +"; ";

            oRS.Open(stq, oConn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!oRS.EOF)
            {
                // GetTempFileName creates a zero-byte .tmp file to reserve a unique name; the
                // image is then written under the same base name with the detected extension.
                Path = System.IO.Path.GetTempFileName();
                byte [] imgBinario = (byte []) oRS.Fields["rpimg_file"].Value;

                /* Append current type extension to tmp file */
                Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), System.IO.Path.GetFileNameWithoutExtension(Path) + "." + GetImageMimeType(imgBinario));
                System.IO.File.WriteAllBytes(Path, imgBinario);
                oRS.MoveNext();
            }
            oRS.Close();
            oConn.Close();

            /* Launch ImageViewer $;) */

            ImgViewer2 vr = new ImgViewer2();
            // Only the last file written reaches the viewer; when the query returns no rows, Path
            // still holds the data\atmp folder path.
            vr.Path = Path;
            vr.ShowDialog();
            vr.Close();
            vr.Dispose();
        }

        /// <summary>
        /// Each header click flips the order from the list's current Sorting, so Ascending becomes
        /// Descending and anything else becomes Ascending.
        /// </summary>
        private void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort s = new ListViewColumnSort(e.Column);
            /* Determine column order */
            if (lvw_form.Sorting == SortOrder.Ascending)
            {
                s.Sorting = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                s.Sorting = SortOrder.Ascending;
            }
            lvw_form.Sorting = s.Sorting;
            switch (e.Column)
            {
                // Column 0 compares as numbers and column 1 as strings; other columns keep the
                // sorter's default comparison.
                case 0:
                    s.CompararPor = ListViewColumnSort.TipoCompare.Numero;
                    break;
                case 1:
                    s.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }
            // Assigning a new sorter re-sorts the list with the chosen column and order.
            lvw_form.ListViewItemSorter = s;
        }

        private void lvw_form_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Decodes the bytes with GDI+ only to read RawFormat and maps it to an extension token;
        /// Exif maps to "jpeg" and MemoryBmp to "bmp".
        /// </summary>
        public static string GetImageMimeType(byte[] imageData)
        {
            string ret = "tmp";
            try
            {
                Guid result;
                using (var stream = new MemoryStream(imageData))
                {
                    using (var image = System.Drawing.Image.FromStream(stream))
                    {
                        result = image.RawFormat.Guid;
                    }
                }
                if (result == System.Drawing.Imaging.ImageFormat.Png.Guid) { ret = "png"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Bmp.Guid) { ret = "bmp"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Emf.Guid) { ret = "x-emf"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Exif.Guid) { ret = "jpeg"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Gif.Guid) { ret = "gif"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Icon.Guid) { ret = "ico"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Jpeg.Guid) { ret = "jpeg"; }
                else if (result == System.Drawing.Imaging.ImageFormat.MemoryBmp.Guid) { ret = "bmp"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Tiff.Guid) { ret = "tiff"; }
                else if (result == System.Drawing.Imaging.ImageFormat.Wmf.Guid) { ret = "wmf"; }
            }
            catch { }
            
            // Returns "tmp" when the bytes are null or cannot be decoded, since the exception is
            // caught, or when the format matches none of the listed ones.
            return ret;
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
        /// Designer layout code; the handlers wired here include cb_fm's SelectedIndexChanged,
        /// which is in place before Load fills the combobox.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lvw_form = new System.Windows.Forms.ListView();
            this.lb_sortby = new System.Windows.Forms.Label();
            this.tt_import = new System.Windows.Forms.ToolTip(this.components);
            this.cb_fm = new System.Windows.Forms.ComboBox();
            this.lb_dclick = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 4;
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
            this.bt_back.TabIndex = 5;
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
            // lvw_form
            // 
            this.lvw_form.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(245, 156);
            this.lvw_form.MultiSelect = false;
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 291);
            this.lvw_form.TabIndex = 3;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            this.lvw_form.SelectedIndexChanged += new System.EventHandler(this.lvw_form_SelectedIndexChanged);
            this.lvw_form.DoubleClick += new System.EventHandler(this.lvw_form_DoubleClick);
            this.lvw_form.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_form_ColumnClick);
            // 
            // lb_sortby
            // 
            this.lb_sortby.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sortby.Location = new System.Drawing.Point(245, 89);
            this.lb_sortby.Name = "lb_sortby";
            this.lb_sortby.Size = new System.Drawing.Size(486, 23);
            this.lb_sortby.TabIndex = 13;
            this.lb_sortby.Text = "label1";
            // 
            // cb_fm
            // 
            this.cb_fm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fm.FormattingEnabled = true;
            this.cb_fm.Location = new System.Drawing.Point(245, 115);
            this.cb_fm.Name = "cb_fm";
            this.cb_fm.Size = new System.Drawing.Size(485, 26);
            this.cb_fm.TabIndex = 2;
            this.cb_fm.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // lb_dclick
            // 
            this.lb_dclick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dclick.Location = new System.Drawing.Point(245, 450);
            this.lb_dclick.Name = "lb_dclick";
            this.lb_dclick.Size = new System.Drawing.Size(486, 21);
            this.lb_dclick.TabIndex = 16;
            this.lb_dclick.Text = "(Click on....)";
            this.lb_dclick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CR_Audit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_dclick);
            this.Controls.Add(this.cb_fm);
            this.Controls.Add(this.lb_sortby);
            this.Controls.Add(this.lvw_form);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_Audit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_Audit_Load);
            this.MouseEnter += new System.EventHandler(this.CR_Audit_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_Audit_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
