/*
 * Wizard step that lists the current user's forms of one type whose render date falls in a chosen
 * range, and lets the user pick exactly one. Load sets the date range from the database. Every
 * change to either date picker reruns fill_form_list, which rebuilds the list and stores each form
 * id in the item's Name. Next advances through GF_FormManager only when one row is selected, and
 * get_profile_chosen_form then loads that id into chosen_form. frm_f must be set through
 * set_frm_filter before Load, because both queries read it.
 */
namespace bratelin
{
    using DMSoft;
    using bratelin.GF_Wizard;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GF_EscogeFID : Form
    {
        /// <summary>
        /// FRM_FF_SURVEYS selects frm_tipo 1 in both queries, and any other value selects frm_tipo
        /// 2.
        /// </summary>
        public frm_filter frm_f;
        private IContainer components;
        private Button bt_cancel;
        private Button bt_next;
        private Button bt_back;
        private Label lb_title;
        public ListView lv_list;
        private Label lb_seldate;
        private DateTimePicker dt_fin;
        private DateTimePicker dt_ini;
        /// <summary>
        /// Created once in the constructor and reused, so each get_profile_chosen_form call reloads
        /// it and replaces the earlier selection's data.
        /// </summary>
        public frm chosen_form;

        public GF_EscogeFID()
        {
            this.chosen_form = new frm();
            this.InitializeComponent();
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1. With no row selected, a warning is shown
            // and the wizard stays on this step.
            if (this.lv_list.SelectedIndices.Count == 1)
            {
                GF_FormManager.GetInstance().GetNext(this);
            }
            else
            {
                WarningMsg msg = new WarningMsg();
                msg.lb_main.Text = GF_Locale.GF_ESCOGEFID_NOCHOSEN;
                msg.ShowDialog();
            }
        }

        private void dt_fin_ValueChanged(object sender, EventArgs e)
        {
            this.fill_form_list();
        }

        private void dt_ini_ValueChanged(object sender, EventArgs e)
        {
            this.fill_form_list();
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call and opens and closes its own connection.
        /// Both dates are compared by day as yyyy-MM-dd and are inclusive at each end, so equal
        /// pickers show that single day. Returns 0 when it completes.
        /// </summary>
        public int fill_form_list()
        {
            ADODB.Connection connection = new ADODB.ConnectionClass();
            ADODB.Recordset recordset = new ADODB.RecordsetClass();
            this.lv_list.Items.Clear();
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            string str = "select frm_id,frm_nombre,frm_descr,date(frm_fecha_rend) as dt ";
            str = str + "from frm_formulario where usu_id=" + GlobalParams.UserID + " ";
            if (this.frm_f == frm_filter.FRM_FF_SURVEYS)
            {
                str = str + "and frm_tipo=1 ";
            }
            else
            {
                str = str + "and frm_tipo=2 ";
            }
            str = str + "and date(frm_fecha_rend)>='" + this.dt_ini.Value.ToString("yyyy-MM-dd") + "' ";
            str = str + "and date(frm_fecha_rend)<='" + this.dt_fin.Value.ToString("yyyy-MM-dd") + "' ";
            recordset.Open(str, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!recordset.EOF)
            {
                // Name keeps frm_id for get_profile_chosen_form, and the visible columns show
                // name, description and the short-format render date.
                ListViewItem item = new ListViewItem {
                    Name = recordset.Fields[0].Value.ToString(),
                    Text = recordset.Fields[1].Value.ToString()
                };
                item.SubItems.Add(recordset.Fields[2].Value.ToString());
                DateTime time = (DateTime) recordset.Fields["dt"].Value;
                item.SubItems.Add(time.ToShortDateString());
                this.lv_list.Items.Add(item);
                recordset.MoveNext();
            }
            recordset.Close();
            connection.Close();
            return 0;
        }

        public int get_profile_chosen_form()
        {
            long id = 0L;
            // Throws if no row is selected, so callers must first pass the single-selection check
            // in bt_next_Click.
            int index = this.lv_list.SelectedIndices[0];
            id = Convert.ToInt64(this.lv_list.Items[index].Name);
            this.chosen_form.load_data(id);
            return 0;
        }

        private void GF_EscogeFID_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks the manager, and its answer becomes e.Cancel, so true keeps
            // the form open. A hidden form closes without the prompt.
            if (base.Visible)
            {
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        private void GF_EscogeFID_Load(object sender, EventArgs e)
        {
            SkinCrafter skin = new SkinCrafter();
            skin.SetCustomSkinWnd(base.Handle.ToInt32(), "GF_Background", false);
            skin.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            skin.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "GF_BBack", false);
            skin.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "GF_BNext", false);
            this.Text = GF_Locale.GF_FORM_TITLEBAR;
            this.lb_title.Text = GF_Locale.GF_ESCOGEFID_TITLE;
            this.lb_seldate.Text = GF_Locale.GF_ESCOGEFID_SELDATE;
            // Each assignment that changes a picker fires its ValueChanged handler, so these
            // defaults already trigger fill_form_list. The values set at the end of Load decide
            // what the list finally shows.
            this.dt_ini.Value = DateTime.Now.AddDays(-7.0);
            this.dt_fin.Value = DateTime.Now;
            ColumnHeader header = new ColumnHeader();
            ColumnHeader header2 = new ColumnHeader();
            ColumnHeader header3 = new ColumnHeader();
            header.Text = GF_Locale.GF_ESCOGEFID_H1;
            header2.Text = GF_Locale.GF_ESCOGEFID_H2;
            header3.Text = GF_Locale.GF_ESCOGEFID_H3;
            // The widths split the list 40/30/30, with 5 taken off the last column, so a width of
            // 485 gives 194, 146 and 141.
            header.Width = Convert.ToInt32((double) (this.lv_list.Width * 0.4));
            header2.Width = Convert.ToInt32((double) (this.lv_list.Width * 0.3));
            header3.Width = Convert.ToInt32((double) (this.lv_list.Width * 0.3)) - 5;
            this.lv_list.Columns.Add(header);
            this.lv_list.Columns.Add(header2);
            this.lv_list.Columns.Add(header3);
            ADODB.Connection connection = new ADODB.ConnectionClass();
            ADODB.Recordset recordset = new ADODB.RecordsetClass();
            string str = "";
            DateTime time = DateTime.Now;
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            // Finds the earliest render date among this user's 10 most recent forms of the current
            // type, so the default range starts early enough to show all of them, or fewer if
            // fewer exist.
            str = "Select date(min(frm_fecha_rend)) as MD from (select frm_fecha_rend from frm_formulario ";
            str = str + "where usu_id = " + GlobalParams.UserID + " ";
            if (this.frm_f == frm_filter.FRM_FF_SURVEYS)
            {
                str = str + "and frm_tipo=1 ";
            }
            else
            {
                str = str + "and frm_tipo=2 ";
            }
            str = str + " order by frm_fecha_rend DESC limit 10) as dummy";
            recordset.Open(str, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            // With no rows or an empty MD value, time stays at DateTime.Now and the range covers
            // only today.
            if ((recordset.RecordCount > 0) && (recordset.Fields["MD"].ActualSize > 0))
            {
                time = Convert.ToDateTime(recordset.Fields["MD"].Value);
            }
            recordset.Close();
            connection.Close();
            // These assignments come after the columns are added, and they refill the list for the
            // final range.
            this.dt_ini.Value = time;
            this.dt_fin.Value = DateTime.Now;
        }

        private void GF_EscogeFID_MouseEnter(object sender, EventArgs e)
        {
            // Brings this form to the front whenever the pointer enters it.
            base.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout setup. The list is single-select with full-row selection, and both pickers are
        /// wired to the handlers that refill it.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lv_list = new System.Windows.Forms.ListView();
            this.lb_seldate = new System.Windows.Forms.Label();
            this.dt_fin = new System.Windows.Forms.DateTimePicker();
            this.dt_ini = new System.Windows.Forms.DateTimePicker();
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
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(485, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lv_list
            // 
            this.lv_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_list.FullRowSelect = true;
            this.lv_list.HideSelection = false;
            this.lv_list.Location = new System.Drawing.Point(245, 170);
            this.lv_list.MultiSelect = false;
            this.lv_list.Name = "lv_list";
            this.lv_list.Size = new System.Drawing.Size(485, 292);
            this.lv_list.TabIndex = 4;
            this.lv_list.UseCompatibleStateImageBehavior = false;
            this.lv_list.View = System.Windows.Forms.View.Details;
            // 
            // lb_seldate
            // 
            this.lb_seldate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_seldate.Location = new System.Drawing.Point(245, 89);
            this.lb_seldate.Name = "lb_seldate";
            this.lb_seldate.Size = new System.Drawing.Size(486, 25);
            this.lb_seldate.TabIndex = 0;
            this.lb_seldate.Text = "label1";
            // 
            // dt_fin
            // 
            this.dt_fin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.dt_fin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_fin.Location = new System.Drawing.Point(530, 130);
            this.dt_fin.Name = "dt_fin";
            this.dt_fin.Size = new System.Drawing.Size(200, 24);
            this.dt_fin.TabIndex = 3;
            this.dt_fin.Value = new System.DateTime(2010, 11, 18, 0, 0, 0, 0);
            this.dt_fin.ValueChanged += new System.EventHandler(this.dt_fin_ValueChanged);
            // 
            // dt_ini
            // 
            this.dt_ini.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.dt_ini.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_ini.Location = new System.Drawing.Point(245, 130);
            this.dt_ini.Name = "dt_ini";
            this.dt_ini.Size = new System.Drawing.Size(200, 24);
            this.dt_ini.TabIndex = 2;
            this.dt_ini.Value = new System.DateTime(2010, 11, 18, 0, 0, 0, 0);
            this.dt_ini.ValueChanged += new System.EventHandler(this.dt_ini_ValueChanged);
            // 
            // GF_EscogeFID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.lb_seldate);
            this.Controls.Add(this.dt_fin);
            this.Controls.Add(this.dt_ini);
            this.Controls.Add(this.lv_list);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_EscogeFID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GF_EscogeFID_Load);
            this.MouseEnter += new System.EventHandler(this.GF_EscogeFID_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_EscogeFID_FormClosing);
            this.ResumeLayout(false);

        }

        public int set_frm_filter(frm_filter f)
        {
            // Must run before the form loads, because Load and fill_form_list build their queries
            // from frm_f.
            this.frm_f = f;
            return 0;
        }
    }
}
