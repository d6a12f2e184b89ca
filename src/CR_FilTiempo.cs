/*
 * A wizard step that lets the user pick a date range and then one of the forms rendered in that
 * range, filtered by the statistic type and course chosen on earlier steps. Those choices are read
 * from the CR_FormManager singleton. Load applies skins and localized texts, builds the list's
 * three columns and sets both date pickers. Each picker change reruns GetForms, which rebuilds the
 * SQL query and refills the list, so the list tracks the current range. Next, Back and closing all
 * hand control back to CR_FormManager.
 */
#region Using directives

using DMSoft;
using bratelin.CR_Wizard;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Xsl;

using ADODB;

#endregion

namespace bratelin
{
    public class CR_FilTiempo : Form
    {
        public CR_FilTiempo()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }
        
        void InitializeComponent() {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.dt_ini = new System.Windows.Forms.DateTimePicker();
            this.dt_fin = new System.Windows.Forms.DateTimePicker();
            this.lvw_form = new System.Windows.Forms.ListView();
            this.lb_seldate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 5;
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
            this.bt_back.TabIndex = 6;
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
            // dt_ini
            // 
            this.dt_ini.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_ini.Location = new System.Drawing.Point(245, 130);
            this.dt_ini.Name = "dt_ini";
            this.dt_ini.Size = new System.Drawing.Size(200, 20);
            this.dt_ini.TabIndex = 2;
            this.dt_ini.Value = new System.DateTime(2010, 11, 18, 0, 0, 0, 0);
            this.dt_ini.ValueChanged += new System.EventHandler(this.dt_ini_ValueChanged);
            // 
            // dt_fin
            // 
            this.dt_fin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_fin.Location = new System.Drawing.Point(530, 130);
            this.dt_fin.Name = "dt_fin";
            this.dt_fin.Size = new System.Drawing.Size(200, 20);
            this.dt_fin.TabIndex = 3;
            this.dt_fin.Value = new System.DateTime(2010, 11, 18, 0, 0, 0, 0);
            this.dt_fin.ValueChanged += new System.EventHandler(this.dt_fin_ValueChanged);
            // 
            // lvw_form
            // 
            this.lvw_form.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_form.FullRowSelect = true;
            this.lvw_form.HideSelection = false;
            this.lvw_form.Location = new System.Drawing.Point(245, 170);
            this.lvw_form.Name = "lvw_form";
            this.lvw_form.Size = new System.Drawing.Size(485, 292);
            this.lvw_form.TabIndex = 4;
            this.lvw_form.UseCompatibleStateImageBehavior = false;
            this.lvw_form.View = System.Windows.Forms.View.Details;
            this.lvw_form.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_form_ColumnClick);
            // 
            // lb_seldate
            // 
            this.lb_seldate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_seldate.Location = new System.Drawing.Point(245, 87);
            this.lb_seldate.Name = "lb_seldate";
            this.lb_seldate.Size = new System.Drawing.Size(486, 25);
            this.lb_seldate.TabIndex = 12;
            this.lb_seldate.Text = "label1";
            // 
            // CR_FilTiempo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_seldate);
            this.Controls.Add(this.lvw_form);
            this.Controls.Add(this.dt_fin);
            this.Controls.Add(this.dt_ini);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_FilTiempo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_FilTiempo_Load);
            this.MouseEnter += new System.EventHandler(this.CR_FilTiempo_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CR_FilTiempo_FormClosing);
            this.ResumeLayout(false);
        }
        
        #region Nombres de Controles
        
        /// <summary>
        /// Replaces the list contents with the forms rendered by the selected user, for the current
        /// course, whose render date falls between the two dates. Each row holds name, course name
        /// and short date, and its Tag holds the form id.
        /// </summary>
        void GetForms(DateTime mindate, DateTime maxdate)
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string query = "";
            ListViewItem temp;
            DateTime datatemp = DateTime.Now;
            Int64 curid = 0;
            Int64 usuid = 0;
            string tags = "";

            // The statistic type decides which earlier step supplies the course id: types 1 and 2
            // use cr_filcurso, types 3 and 4 use cr_filalumno. Any other value leaves curid at 0,
            // so the query can only match a course with id 0.
            int esid = CR_FormManager.GetInstance().cr_selestad.ESTID;
            usuid = CR_FormManager.GetInstance().cr_selestad.USID;
            
            if ( esid == (int) STUD_TYPE_ID.PROF_BY_CLASIF || esid == (int) STUD_TYPE_ID.PROF_BY_OBJ )
                curid = CR_FormManager.GetInstance().cr_filcurso.CURID;
            else if ( esid == (int) STUD_TYPE_ID.FORM_BY_CLASIF || esid == (int) STUD_TYPE_ID.FORM_BY_OBJ )
                curid = CR_FormManager.GetInstance().cr_filalumno.CURID;
            
            
            // Cleared before querying so that each rerun replaces the rows instead of appending to
            // them.
            lvw_form.Items.Clear();
            
            conn.Open(GlobalParams.ConnStr,null,null,0);
            
            // The join to the form-question table, and the optional tag join, yield one row per
            // matching question. DISTINCT collapses these so each form appears once.
            query =         "Select distinct(F.frm_id) as FRMID,date(F.frm_fecha_rend) as dt,F.frm_nombre,cur_nombre from frm_formulario F ";
            query = query + "join cur_curso CU ";
            query = query + "on CU.cur_id = " + curid.ToString() + " ";
            query = query + "and F.cur_id = CU.cur_id ";
            query = query + "join preg_pregunta_frm_formulario PF ";
            query = query + "on F.usu_id = " + usuid.ToString() + " ";
            query = query + "and F.cur_id = " + curid.ToString() + " ";
            // Only the date part is compared, with both bounds inclusive. The yyyy-MM-dd format
            // drops the time of day the pickers carry. If the start is later than the end, no row
            // matches and the list stays empty.
            query = query + "and date(F.frm_fecha_rend) >= '" + mindate.ToString("yyyy-MM-dd") + "' and date(F.frm_fecha_rend) <= '" + maxdate.ToString("yyyy-MM-dd") + "' ";
            query = query + "and F.frm_id = PF.frm_id ";
            // For the course-wide types, only forms with at least one question tagged with a
            // selected topic or objective are kept. The SelectedIDs text is placed as-is inside IN
            // ( ). The per-student types add no tag join, so every form of the course in range is
            // listed.
            if ( esid == (int) STUD_TYPE_ID.PROF_BY_CLASIF )
            {
                tags = CR_FormManager.GetInstance().cr_filtema.SelectedIDs;
                query = query + "join preg_pregunta_clp_clasif_preg CLP ";
                query = query + "on CLP.clp_id in ( " + tags + ") ";
                query = query + "and PF.preg_id = CLP.preg_id ";
            }
            else if ( esid == (int) STUD_TYPE_ID.PROF_BY_OBJ )
            {
                tags = CR_FormManager.GetInstance().cr_filobjetivo.SelectedIDs;
                query = query + "join preg_pregunta_obj_objetivo OBJ ";
                query = query + "on OBJ.obj_id in ( " + tags + ") ";
                query = query + "and PF.preg_id = OBJ.preg_id ";
            }
            // Column 2 is the dt date, so the newest forms come first.
            query = query + "order by 2 DESC; ";
            
            rs.Open(query,conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic,-1);
            
            while ( !rs.EOF )
            {
                // Sub-items are added in the same order as the three headers created in Load:
                // name, course, date.
                temp = new ListViewItem(rs.Fields["frm_nombre"].Value.ToString());
                temp.SubItems.Add(rs.Fields["cur_nombre"].Value.ToString());
                datatemp = (DateTime) rs.Fields["dt"].Value;
                temp.SubItems.Add(datatemp.ToShortDateString());
                // The form id is stored as Int64 in Tag, so any reader of the selected item must
                // unbox it as Int64.
                temp.Tag = Convert.ToInt64(rs.Fields["FRMID"].Value);
                lvw_form.Items.Add(temp);
                rs.MoveNext();
            }
            rs.Close();
            conn.Close();
        }
        
        #endregion
        
        #region Eventos UI
        
        
        private System.Windows.Forms.Button bt_cancel;
        private System.Windows.Forms.Button bt_next;
        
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
        /// <summary>
        /// Public, so code outside the form can read the selected item and its Tag.
        /// </summary>
        public System.Windows.Forms.ListView lvw_form;
        private System.Windows.Forms.DateTimePicker dt_ini;
        private System.Windows.Forms.DateTimePicker dt_fin;
        private System.Windows.Forms.Button bt_back;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_seldate;
        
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
        
        void CR_FilTiempo_Load(object sender, EventArgs e)
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string query = "";
            DateTime MinDate = DateTime.Now;
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            
            // Each window handle gets its own named skin: the form background and the three
            // buttons.
            sc.SetCustomSkinWnd(this.Handle.ToInt32(),"CR_Background",false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(),"CR_BCancel",false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(),"CR_BBack",false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(),"CR_BNext",false);
            
            this.Text = CR_Locale.CR_FILTIEMPO_TITLEBAR;
            lb_title.Text = CR_Locale.CR_FILTIEMPO_TITLE;
            lb_seldate.Text = CR_Locale.CR_SELECTFORM_SELDATE;
            // Each column gets one third of the list width.
            lvw_form.Columns.Add(CR_Locale.CR_SELECTFORM_LVHEADER1,(lvw_form.Width / 3));
            lvw_form.Columns.Add(CR_Locale.CR_SELECTFORM_LVHEADER2,(lvw_form.Width / 3));
            lvw_form.Columns.Add(CR_Locale.CR_SELECTFORM_LVHEADER3,(lvw_form.Width / 3));
            
            Pgsql.Conecta(ref conn);
            // Finds the oldest date among the current user's ten most recent renders. This query
            // uses GlobalParams.UserID, while GetForms filters by the USID of the selection step.
            query = "Select date(min(frm_fecha_rend)) as MD from (select frm_fecha_rend from frm_formulario ";
            query = query + "where usu_id = " + GlobalParams.UserID.ToString() + " "; 
            query += "order by frm_fecha_rend DESC limit 10) as dummy";
            rs.Open(query,conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic,-1);
            // If there are no rows or the MIN result is empty, for example when the user has no
            // forms, MinDate stays at the current time.
            if ( rs.RecordCount > 0 && rs.Fields["MD"].ActualSize > 0 )
                MinDate = Convert.ToDateTime(rs.Fields["MD"].Value);
            rs.Close();
            conn.Close();
            
            // Each assignment that changes a picker value fires its ValueChanged handler. That is
            // what first fills the list through GetForms.
            dt_ini.Value = MinDate;
            dt_fin.Value = DateTime.Now;
        }
        
        void CR_FilTiempo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks CR_FormManager. A true result from CloseWarning cancels the
            // close, and a hidden form closes without the warning.
            if ( this.Visible )
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }
        
        void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        void CR_FilTiempo_MouseEnter(object sender, EventArgs e)
        {
            // The form is brought to the front as soon as the mouse enters it.
            this.Activate();
        }
        
        void bt_next_Click(object sender, EventArgs e)
        {
            // A form must be chosen before moving on. Otherwise a warning dialog is shown and the
            // wizard stays on this step.
            if ( lvw_form.SelectedItems.Count <= 0 )
            {
                ClickOKMsg msg = new ClickOKMsg();
                msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                msg.lb_main.Text = CR_Locale.CR_SMESSAGE_VAL12_MAINTEXT;
                msg.ShowDialog();
                return;
            }
            CR_FormManager.GetInstance().GetNext(this);
        }
        
        void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }
        
        void dt_ini_ValueChanged(object sender, EventArgs e)
        {
            GetForms(dt_ini.Value, dt_fin.Value);
        }
        
        void dt_fin_ValueChanged(object sender, EventArgs e)
        {
            GetForms(dt_ini.Value, dt_fin.Value);
        }
        
        void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort lvwSorter = new ListViewColumnSort(e.Column);
            // The direction is toggled from the list's own Sorting property, which is then
            // updated. Two clicks therefore give ascending and then descending, whatever column
            // was clicked last.
            if ( lvw_form.Sorting == SortOrder.Ascending )
                lvwSorter.Sorting = SortOrder.Descending;
            else 
                lvwSorter.Sorting = SortOrder.Ascending;
            lvw_form.Sorting = lvwSorter.Sorting;
            
            // Name and course columns are compared as strings, and the date column as a date.
            // Other column indexes leave the sorter's default comparison.
            switch ( e.Column )
            {
                case 0:
                    lvwSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    lvwSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 2:
                    lvwSorter.CompararPor = ListViewColumnSort.TipoCompare.Fecha;
                    break;
            }
            
            // Assigning ListViewItemSorter makes the ListView sort its items at once.
            lvw_form.ListViewItemSorter = lvwSorter;
        }
    }

    /// <summary>
    /// The four statistics of CR_SelEstad (its ESTID): PROF = a course, FORM = one student;
    /// CLASIF = by topic, OBJ = by objective.
    /// </summary>
    public enum STUD_TYPE_ID
    {
        PROF_BY_CLASIF = 1,
        PROF_BY_OBJ = 2,
        FORM_BY_CLASIF = 3,
        FORM_BY_OBJ = 4
    }
}
