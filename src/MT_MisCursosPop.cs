/*
 * Shows a modal list of the course rows whose cl_id and col_id match CicloID and SedeID, with name
 * and code columns that sort on a header click. The caller sets both IDs before showing the form,
 * because MT_Load reads them through CargaCursos. Each item's Tag holds the course ID as text, and
 * the caller reads the choice from the public lvw_list after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ADODB;

namespace bratelin
{
    public class MT_MisCursosPop : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
        public System.Windows.Forms.ListView lvw_list;

        public long CicloID;
        public long SedeID;


        public MT_MisCursosPop()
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
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(380, 221);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 3;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(258, 221);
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
            this.lvw_list.Location = new System.Drawing.Point(30, 28);
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(455, 177);
            this.lvw_list.TabIndex = 1;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // MT_MisCursosPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 287);
            this.Controls.Add(this.lvw_list);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_MisCursosPop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
        }

        private void MT_Load(Object sender, EventArgs e)
        {
            DMSoft.SkinCrafter obj = new DMSoft.SkinCrafter();
            obj.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            obj.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            // Locale
            Text = "";
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;

            lvw_list.Columns.Add(GEN_Locale.MT_CURSOS_NOMBRE, 200);
            // The code column takes the rest of the list width: at 455 pixels it gets 255.
            lvw_list.Columns.Add(GEN_Locale.MT_CURSOS_COD, lvw_list.Width - 200);

            CargaCursos();
        }

        /// <summary>
        /// Reloads the list, leaving a cell empty when the name or code is null or empty. Sorting
        /// is reset to None so items keep query order and the next header click sorts ascending.
        /// </summary>
        private void CargaCursos()
        {
            Recordset rs = new Recordset();
            Connection cn = new Connection();
            string sqlcmd = "";
            string NOMBRE = "";
            string COD = "";
            ListViewItem item;

            lvw_list.Items.Clear();
            lvw_list.Sorting = SortOrder.None;

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            // The read runs inside a transaction that is committed after the recordset closes.
            cn.BeginTrans();
            sqlcmd = "Select cur_id as ID, cur_nombre as NOMBRE, cur_codigo as COD ";
            sqlcmd += "from cur_curso where cl_id = " + CicloID.ToString();
            sqlcmd += " and col_id = " + SedeID.ToString() + ";";

            rs.Open(sqlcmd, cn,
                ADODB.CursorTypeEnum.adOpenKeyset,
                    ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                NOMBRE = "";
                COD = "";

                if (rs.Fields["NOMBRE"].ActualSize > 0)
                { NOMBRE = rs.Fields["NOMBRE"].Value.ToString(); }
                if (rs.Fields["COD"].ActualSize > 0)
                { COD = rs.Fields["COD"].Value.ToString(); }

                item = lvw_list.Items.Add(NOMBRE);
                item.SubItems.Add(COD);
                item.Tag = rs.Fields["ID"].Value.ToString();
                rs.MoveNext();
            }

            rs.Close();
            cn.CommitTrans();
            cn.Close();
        }

        /// <summary>
        /// Flips direction from the list's current Sorting, where None or Descending gives
        /// Ascending. Both columns compare as strings. Assigning ListViewItemSorter sorts the items
        /// at once.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
         {
             ListViewColumnSort lvwColumnSorter = new ListViewColumnSort(e.Column);

             if (lvw_list.Sorting == SortOrder.Ascending)
             { lvwColumnSorter.Sorting = SortOrder.Descending; }
             else
             { lvwColumnSorter.Sorting = SortOrder.Ascending; }

             lvw_list.Sorting = lvwColumnSorter.Sorting;

             switch (e.Column)
             {
                 case 0:
                     lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                     break;
                 case 1:
                     lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                     break;
             }

             lvw_list.ListViewItemSorter = lvwColumnSorter;
        }}}
