/*
 * Lets the user pick one form record from a list filtered by date range, then moves a wizard
 * forward. On load, the window is skinned and given localized text. The start date is set to the
 * oldest of the current user's ten most recent frm_fecha_rend dates, and the end date to now.
 * Those date changes raise the pickers' ValueChanged handlers, which fill the list through
 * GetForms. Next runs HasEID and a few lookups on the selected id. It then either calls GetNext
 * directly or builds the form on a worker thread that a 200 ms UI timer polls. The worker and the
 * timer share the fields ac, tm and ToNext.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DMSoft;

using ADODB;

#endregion

namespace bratelin
{
    public class CR_SelForm : Form
    {
        /// <summary>
        /// Assigned by DoWork through the manager's cr_selform instance, built from the selected
        /// id.
        /// </summary>
        public CR_Wizard.Formulario frm;
        /// <summary>
        /// Taken from the selected item's Tag in bt_next_Click, and written again by DoWork.
        /// </summary>
        public long FormularioID;
        public CR_Wizard.ParametrosGenerales PGenerales;
        /// <summary>
        /// Starts as IxlabexOMR and is only overwritten when the question lookup in bt_next_Click
        /// returns a row.
        /// </summary>
        public CR_Wizard.InfoPregunta.Tipo tipo = CR_Wizard.InfoPregunta.Tipo.IxlabexOMR;
        /// <summary>
        /// Holds the worker thread while a load is running. bt_next_Click ignores clicks while it
        /// is non-null, and OnTimerTick sets it back to null.
        /// </summary>
        Thread ac;
        System.Windows.Forms.Timer tm;
        /// <summary>
        /// Written by the worker thread and read on the UI thread only after the worker has
        /// stopped.
        /// </summary>
        bool ToNext;

        private IContainer components;
        private Button bt_cancel;
        private Button bt_next;
        private Button bt_back;
        private Label lb_title;
        private DateTimePicker dt_ini;
        private DateTimePicker dt_fin;
        private Label lb_seldate;
        public ListView lvw_form;

        public CR_SelForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The pickers get their initial values before their ValueChanged handlers are attached, so
        /// this setup does not call GetForms.
        /// </summary>
        private void InitializeComponent()
        {
            bt_cancel = new Button();
            bt_next = new Button();
            bt_back = new Button();
            lb_title = new Label();
            dt_ini = new DateTimePicker();
            dt_fin = new DateTimePicker();
            lvw_form = new ListView();
            lb_seldate = new Label();
            SuspendLayout();
            // 
            // bt_cancel
            // 
            bt_cancel.Location = new Point(224, 486);
            bt_cancel.Name = "bt_cancel";
            bt_cancel.Size = new Size(45, 45);
            bt_cancel.TabIndex = 5;
            bt_cancel.UseVisualStyleBackColor = true;
            bt_cancel.Click += bt_cancel_Click;
            // 
            // bt_next
            // 
            bt_next.Location = new Point(701, 486);
            bt_next.Name = "bt_next";
            bt_next.Size = new Size(45, 45);
            bt_next.TabIndex = 1;
            bt_next.UseVisualStyleBackColor = true;
            bt_next.Click += bt_next_Click;
            // 
            // bt_back
            // 
            bt_back.Location = new Point(620, 486);
            bt_back.Name = "bt_back";
            bt_back.Size = new Size(45, 45);
            bt_back.TabIndex = 6;
            bt_back.UseVisualStyleBackColor = true;
            bt_back.Click += bt_back_Click;
            // 
            // lb_title
            // 
            lb_title.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lb_title.Location = new Point(245, 50);
            lb_title.Name = "lb_title";
            lb_title.Size = new Size(486, 37);
            lb_title.TabIndex = 5;
            lb_title.Text = "label1";
            // 
            // dt_ini
            // 
            dt_ini.Format = DateTimePickerFormat.Short;
            dt_ini.Location = new Point(245, 130);
            dt_ini.Name = "dt_ini";
            dt_ini.Size = new Size(200, 20);
            dt_ini.TabIndex = 2;
            dt_ini.Value = new DateTime(2010, 11, 18, 0, 0, 0, 0);
            dt_ini.ValueChanged += dt_ini_ValueChanged;
            // 
            // dt_fin
            // 
            dt_fin.Format = DateTimePickerFormat.Short;
            dt_fin.Location = new Point(530, 130);
            dt_fin.Name = "dt_fin";
            dt_fin.Size = new Size(200, 20);
            dt_fin.TabIndex = 3;
            dt_fin.Value = new DateTime(2010, 11, 18, 0, 0, 0, 0);
            dt_fin.ValueChanged += dt_fin_ValueChanged;
            // 
            // lvw_form
            // 
            lvw_form.BorderStyle = BorderStyle.None;
            lvw_form.FullRowSelect = true;
            lvw_form.HideSelection = false;
            lvw_form.Location = new Point(245, 170);
            lvw_form.MultiSelect = false;
            lvw_form.Name = "lvw_form";
            lvw_form.Size = new Size(485, 292);
            lvw_form.TabIndex = 4;
            lvw_form.UseCompatibleStateImageBehavior = false;
            lvw_form.View = View.Details;
            lvw_form.ColumnClick += lvw_form_ColumnClick;
            // 
            // lb_seldate
            // 
            lb_seldate.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lb_seldate.Location = new Point(245, 87);
            lb_seldate.Name = "lb_seldate";
            lb_seldate.Size = new Size(486, 25);
            lb_seldate.TabIndex = 12;
            lb_seldate.Text = "label1";
            // 
            // CR_SelForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(779, 544);
            Controls.Add(lb_seldate);
            Controls.Add(lvw_form);
            Controls.Add(dt_fin);
            Controls.Add(dt_ini);
            Controls.Add(lb_title);
            Controls.Add(bt_back);
            Controls.Add(bt_next);
            Controls.Add(bt_cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CR_SelForm";
            StartPosition = FormStartPosition.Manual;
            Text = "Form1";
            Load += CR_SelForm_Load;
            MouseEnter += CR_SelForm_MouseEnter;
            FormClosing += CR_SelForm_FormClosing;
            ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        private void CR_SelForm_Load(object sender, EventArgs e)
        {
            var conn = new Connection();
            // This connection is opened through Pgsql.Conecta, while the other methods open theirs
            // with GlobalParams.ConnStr.
            var rs = new Recordset();
            String Query = "";
            // Stays as now when the user has no dated rows, so the range then covers only today.
            DateTime Epoch = DateTime.Now;
            var sc = new SkinCrafter();
            // Each window handle is passed as an int, together with a skin resource name.
            sc.SetCustomSkinWnd(Handle.ToInt32(), "CR_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            Text = CR_Wizard.CR_Locale.CR_SELECTFORM_TITLEBAR;
            lb_title.Text = CR_Wizard.CR_Locale.CR_SELECTFORM_TITLE;
            lb_seldate.Text = CR_Wizard.CR_Locale.CR_SELECTFORM_SELDATE;
            // Each column gets a third of the list width. With a width of 485, integer division
            // gives 161 px per column.
            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_SELECTFORM_LVHEADER1, (lvw_form.Width)/3);
            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_SELECTFORM_LVHEADER2, (lvw_form.Width)/3);
            lvw_form.Columns.Add(CR_Wizard.CR_Locale.CR_SELECTFORM_LVHEADER3, (lvw_form.Width)/3);
            PGenerales = new CR_Wizard.ParametrosGenerales();

            /* Fecha minima, 10 ultimas aplicaciones */
            Pgsql.Conecta(ref conn);
            // The inner query keeps the user's ten newest dates and the outer min picks the oldest
            // of them. With 25 forms, for example, this is the date of the 10th newest.
            Query = "Select date(min(frm_fecha_rend)) as MD from (select frm_fecha_rend from frm_formulario ";
            Query = Query + "where usu_id = " + GlobalParams.UserID.ToString() + " ";
            Query = Query + "order by frm_fecha_rend DESC limit 10) as dummy";
            rs.Open(Query, conn, CursorTypeEnum.adOpenStatic,
                    LockTypeEnum.adLockOptimistic, -1);
            // min over no rows still returns one row holding NULL, so ActualSize is checked to
            // skip an empty value.
            if (rs.RecordCount > 0 && rs.Fields["MD"].ActualSize > 0)
            {
                Epoch = Convert.ToDateTime(rs.Fields["MD"].Value);
            }
            rs.Close();
            conn.Close();
            // These assignments fire dt_ini_ValueChanged and then dt_fin_ValueChanged when the
            // values differ, so the list is loaded and ends up covering Epoch through today.
            dt_ini.Value = Epoch;
            dt_fin.Value = DateTime.Now;
        }

        /// <summary>
        /// Clears the list and reloads the current user's forms within the inclusive date range.
        /// Each item shows frm_nombre, cur_nombre and the date, and its Tag holds frm_id.
        /// </summary>
        private void GetForms(DateTime mindate, DateTime maxdate)
        {
            var conn = new Connection();
            var rs = new Recordset();
            String Query = "";
            ListViewItem item;
            DateTime fm;

            lvw_form.Items.Clear();
            conn.Open(GlobalParams.ConnStr, null, null, 0);
            Query = "Select frm_id,date(frm_fecha_rend) as dt,frm_nombre,cur_nombre from frm_formulario FRM ";
            Query = Query + "join cur_curso CU ";
            Query = Query + "on FRM.cur_id = CU.cur_id ";
            Query = Query + "and usu_id = " + GlobalParams.UserID.ToString() + " ";
            // Both bounds are formatted as yyyy-MM-dd and compared with date() of the timestamp.
            // Times are ignored, so a maxdate of today at 15:30 still includes every form from
            // today.
            Query = Query + "and date(frm_fecha_rend) >= '" + mindate.ToString("yyyy-MM-dd") + "' and date(frm_fecha_rend) <= '" +
                    maxdate.ToString("yyyy-MM-dd") + "' ";
            // Column 2 is dt, so the newest dates come first.
            Query = Query + " order by 2 DESC;";
            rs.Open(Query, conn, CursorTypeEnum.adOpenStatic,
                    LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                item = new ListViewItem(rs.Fields["frm_nombre"].Value.ToString());
                item.SubItems.Add(rs.Fields["cur_nombre"].Value.ToString());
                /* La fecha almacenada es un timestamp */
                fm = (DateTime)rs.Fields["dt"].Value;
                item.SubItems.Add(fm.ToShortDateString());
                // bt_next_Click reads this Tag back as the form id.
                item.Tag = Convert.ToInt64(rs.Fields["frm_id"].Value);
                lvw_form.Items.Add(item);
                rs.MoveNext();
            }
            rs.Close();
            conn.Close();
        }

        /// <summary>
        /// Counts fm_forma_alu_alumno rows whose fm_id belongs to an fm_forma of this frm_id, and
        /// returns true only when the count is above zero.
        /// </summary>
        private bool HasEID(long FRMID)
        {
            var conn = new Connection();
            var rs = new Recordset();
            String Query = "";
            bool retval = false;

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            Query = "Select count(fm_id) as C from fm_forma_alu_alumno ";
            Query = Query + "where fm_id in (select fm_id from fm_forma where frm_id = " + FRMID.ToString() + "); ";
            rs.Open(Query, conn, CursorTypeEnum.adOpenStatic,
                    LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0 && Convert.ToInt32(rs.Fields["C"].Value) > 0)
            {
                retval = true;
            }
            rs.Close();
            conn.Close();
            return (retval);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CR_SelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hidden form closes without asking; a visible one is kept open when CloseWarning
            // returns true.
            if (Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void CR_SelForm_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over the form brings it to the front.
            Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            var conn = new Connection();
            var rs = new Recordset();
            String Query = "", temp = "";
            DateTime dt = DateTime.Now;
            long COID = 0;
            long USID = 0;
            string USName = "";

            // A load is still running, so this click is ignored.
            if (ac != null)
            {
                return;
            }
            if (lvw_form.SelectedItems.Count > 0)
            {
                // When not registered, the modal PopDemo dialog must be closed before the
                // selection is processed.
                if (!GlobalParams.Registered)
                {
                    var demo = new PopDemo {Owner = this};
                    demo.ShowDialog(this);
                }
                FormularioID = Convert.ToInt64(lvw_form.SelectedItems[0].Tag);
                // Without HasEID the else branch shows a message and the wizard stays on this
                // page.
                if (true == HasEID(Convert.ToInt64(lvw_form.SelectedItems[0].Tag)))
                {
                    conn.Open(GlobalParams.ConnStr, null, null, 0);
                    // Takes only the newest correction for the form. With none, COID and USID stay
                    // 0 and dt stays now.
                    Query = "Select co_id as COID,date(co_fecha) as dt,usu_id as USID from co_correccion ";
                    Query = Query + "where frm_id = " + FormularioID.ToString() + " order by 2 DESC limit 1;";
                    rs.Open(Query, conn, CursorTypeEnum.adOpenStatic,
                            LockTypeEnum.adLockOptimistic, -1);
                    if (rs.RecordCount > 0)
                    {
                        dt = (DateTime)rs.Fields["dt"].Value;
                        COID = Convert.ToInt64(rs.Fields["COID"].Value);
                        USID = Convert.ToInt64(rs.Fields["USID"].Value);
                    }
                    rs.Close();
                    // Looks up the login only when a correction was found; otherwise USName stays
                    // empty.
                    if (USID > 0)
                    {
                        Query = "Select usu_login as USU from usu_usuario ";
                        Query = Query + "where usu_id = " + USID.ToString() + " limit 1;";
                        rs.Open(Query, conn, CursorTypeEnum.adOpenStatic,
                                LockTypeEnum.adLockOptimistic, -1);
                        if (rs.RecordCount > 0)
                        {
                            USName = rs.Fields["USU"].Value.ToString();
                        }
                        rs.Close();
                    }
                    // The exam type comes from one linked question. tp_id 1 maps to BrateLin and
                    // any other value to IxlabexOMR. With no linked questions, tipo keeps its
                    // previous value.
                    Query = "Select tp_id from preg_pregunta P join preg_pregunta_frm_formulario PF ";
                    Query = Query + "on frm_id = " + lvw_form.SelectedItems[0].Tag.ToString() + " ";
                    Query = Query + "and P.preg_id = PF.preg_id limit 1;";
                    rs.Open(Query, conn, CursorTypeEnum.adOpenStatic,
                            LockTypeEnum.adLockOptimistic, -1);
                    if (rs.RecordCount > 0)
                    {
                        if (Convert.ToInt32(rs.Fields["tp_id"].Value) == 1)
                        {
                            tipo = CR_Wizard.InfoPregunta.Tipo.BrateLin;
                        }
                        else
                        {
                            tipo = CR_Wizard.InfoPregunta.Tipo.IxlabexOMR;
                        }
                    }
                    rs.Close();
                    conn.Close();
                    // Warns only when an earlier correction exists and rb_res is checked. The text
                    // is P1, the login, P2, then the correction date.
                    if (COID > 0 && true == CR_FormManager.GetInstance().cr_bif.rb_res.Checked)
                    {
                        temp = CR_Wizard.CR_Locale.CR_SMESSAGE_VAL0_MAINTEXT_P1 + USName + " ";
                        temp = temp + CR_Wizard.CR_Locale.CR_SMESSAGE_VAL0_MAINTEXT_P2 + " " + dt.ToShortDateString() + ".";
                        var cl = new ClickOKMsg();
                        cl.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                        cl.lb_main.Text = temp;
                        cl.ShowDialog();
                    }
                    // BrateLin, audit or export needs the form built first, so it is loaded on the
                    // worker thread. Otherwise the wizard advances without building frm.
                    if (CR_Wizard.InfoPregunta.Tipo.BrateLin == tipo ||
                        true == CR_FormManager.GetInstance().cr_bif.rb_audi.Checked ||
                        true == CR_FormManager.GetInstance().cr_bif.rb_exp.Checked)
                    {
                        CR_FormManager.GetInstance().cr_progressbar.pb_bar.Value = 0;
                        // Centers the progress window over this form. For example, Width 800, bar
                        // width 300 and Left 100 give (800-300)/2+100 = 350.
                        CR_FormManager.GetInstance().cr_progressbar.Left = (Width - CR_FormManager.GetInstance().cr_progressbar.Width)/2 + Left;
                        CR_FormManager.GetInstance().cr_progressbar.Top = (Height - CR_FormManager.GetInstance().cr_progressbar.Height)/2 + Top;
                        CR_FormManager.GetInstance().cr_progressbar.Show(this);
                        ac = new Thread(DoWork);
                        CR_FormManager.GetInstance().cr_progressbar.current = ac;
                        // FormularioID is passed boxed as the object argument that DoWork converts
                        // back.
                        ac.Start(FormularioID);
                        // A Windows Forms timer ticks on the UI thread, so GetNext and Hide run
                        // there and not on the worker.
                        tm = new System.Windows.Forms.Timer();
                        tm.Interval = 200;
                        tm.Tick += OnTimerTick;
                        tm.Enabled = true;
                    }
                    else
                    {
                        CR_FormManager.GetInstance().GetNext(this);
                    }
                }
                else
                {
                    var cl = new ClickOKMsg();
                    cl.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    cl.lb_main.Text = CR_Wizard.CR_Locale.CR_SMESSAGE_VAL1_MAINTEXT;
                    cl.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Polls until the worker reaches Stopped, then stops polling and clears ac so Next works
        /// again. It advances when ToNext is true; otherwise it hides the progress bar and stays on
        /// this page.
        /// </summary>
        private void OnTimerTick(Object sender, EventArgs e)
        {
            if (ac.ThreadState == ThreadState.Stopped)
            {
                tm.Enabled = false;
                ac = null;
                if (ToNext == true)
                {
                    CR_FormManager.GetInstance().GetNext(this);
                }
                else
                    CR_FormManager.GetInstance().cr_progressbar.Hide();
            }
        }

        /// <summary>
        /// Runs on the worker thread. ToNext is reset first so a value from an earlier run cannot
        /// carry over, and any exception from building the form leaves it false.
        /// </summary>
        private void DoWork(Object value)
        {
            ToNext = false;
            try
            {
                // Writes through the manager's cr_selform instance, not through this.
                CR_FormManager.GetInstance().cr_selform.frm = new CR_Wizard.Formulario(Convert.ToInt64(value));
                CR_FormManager.GetInstance().cr_selform.FormularioID = Convert.ToInt64(value);
                ToNext = true;
            }
            catch (Exception)
            {
                ToNext = false;
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            // The manager decides which page comes before this one.
            CR_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Both pickers reload with both current values, so changing either end refreshes the list.
        /// </summary>
        private void dt_ini_ValueChanged(object sender, EventArgs e)
        {
            DateTime iniDate, finDate;
            iniDate = dt_ini.Value;
            finDate = dt_fin.Value;
            GetForms(iniDate, finDate);
        }

        private void dt_fin_ValueChanged(object sender, EventArgs e)
        {
            DateTime iniDate, finDate;
            iniDate = dt_ini.Value;
            finDate = dt_fin.Value;
            GetForms(iniDate, finDate);
        }

        private void lvw_form_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var mSorting = new ListViewColumnSort(e.Column);
            // The direction flips based on the list's current Sorting, not per column. Clicking
            // any column after an ascending sort therefore sorts descending.
            if (lvw_form.Sorting == SortOrder.Ascending)
            {
                mSorting.Sorting = SortOrder.Descending;
            }
            else
            {
                mSorting.Sorting = SortOrder.Ascending;
            }
            lvw_form.Sorting = mSorting.Sorting;
            // Columns 0 and 1 compare as strings and column 2 as dates. Any other index leaves
            // CompararPor as the sorter sets it.
            switch (e.Column)
            {
                case 0:
                    mSorting.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    mSorting.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 2:
                    mSorting.CompararPor = ListViewColumnSort.TipoCompare.Fecha;
                    break;
            }
            /* Seteando propiedades de ordenamiento */
            lvw_form.ListViewItemSorter = mSorting;
        }
    }
}
