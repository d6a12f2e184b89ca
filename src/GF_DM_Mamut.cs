/*
 * A wizard page that collects a form record's title, description, date, random id length and
 * include-corp flag, plus the ciclo, sede and curso it belongs to. load_data must run before the
 * page is used. It clears the three id lists, has init_filters refill the ciclo and sede combos,
 * and then either sets defaults or reads an existing frm_formulario row. Choosing a ciclo or sede
 * fires load_cursos, which rebuilds the course combo and curso_id for the current user. Each
 * combo's item i matches element i of its id list, and Next advances through GF_FormManager only
 * after validate_data passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
    public class GF_DM_Mamut : Form
    {
        public GF_DM_Mamut()
        {
            InitializeComponent();
        }

        private void GF_DM_Mamut_Load(object sender, EventArgs e)
        {
            // Apply skin
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd((int)this.Handle, "GF_Background", false);
            sk.SetCustomSkinWnd((int)bt_cancel.Handle, "GF_BCancel", false);
            sk.SetCustomSkinWnd((int)bt_back.Handle, "GF_BBack", false);
            sk.SetCustomSkinWnd((int)bt_next.Handle, "GF_BNext", false);
            sk.SetCustomSkinWnd((int)cb_incl_corp.Handle, "PCheckBox", false);

            // Titles
            Text = GF_Wizard.GF_Locale.GF_FORM_TITLEBAR;
            lb_title.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_TITLE;
            lb_ftitle.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_FTITLE;
            lb_fdescr.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_FDESCR;
            lb_ciclo.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_CICLO;
            lb_curso.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_CURSO;
            lb_date.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_DATE;
            lb_sede.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_SEDE;
            lb_id_len.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_ID_LEN;
            lb_incl_corp.Text = GF_Wizard.GF_Locale.GF_DM_MAMUT_INCLCORP;

            // The data (and its filters) come from load_data, which GF_FormManager runs before
            // the first Show; resetting them here would lose a cloned form's stored values.
        }

        /// <summary>
        /// Returns 0 on every path it completes. A frm_id of 0 means a new record; any other value
        /// is read from frm_formulario. The id lists are cleared first because init_filters only
        /// appends to them, and they must stay aligned with the combos it clears and refills.
        /// </summary>
        public int load_data(long frm_id)
        {
            // Clear array items
            ciclo_id.Clear();
            sede_id.Clear();
            curso_id.Clear();

            // init_filters selects the first ciclo and sede, which already triggers load_cursos,
            // so a new record starts with the first course of that pair selected.
            init_filters();

            if (frm_id == 0)
            {
                // Empty new record - default data

                tb_ftitle.Text = "";
                tb_fdescr.Text = "";
                dt_date.Value = System.DateTime.Now;

            }
            else
            {
                // Existing record - load     

                ADODB.Connection conn = new ADODB.Connection();
                ADODB.Recordset rs = new ADODB.Recordset();

                conn.Open(GlobalParams.ConnStr, null, null, 0);

                String sql;
                int idx;

                sql = "select frm_nombre,frm_descr,frm_fecha_rend,frm_largo_id,frm_info_corp,cur_id ";
                sql += "from frm_formulario ";
                // frm_id is appended as a number. The fields are read without checking EOF, so a
                // row with this id must exist.
                sql += "where frm_id=" + frm_id;

                rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

                tb_ftitle.Text = rs.Fields[0].Value.ToString();
                tb_fdescr.Text = rs.Fields[1].Value.ToString();
                dt_date.Value = DateTime.Parse(rs.Fields[2].Value.ToString());

                // The items run from 2 upward, so a stored length maps to index length minus 2. A
                // stored 8 selects index 6, whose item is 8. A stored value outside 2..12 gives an
                // index the combo rejects.
                cb_id_len.SelectedIndex = Convert.ToInt32(rs.Fields[3].Value.ToString()) - 2;

                // Only the value 1 checks the box; 0 or any other number leaves it unchecked.
                if (Convert.ToInt32(rs.Fields[4].Value.ToString()) == 1)
                {
                    cb_incl_corp.Checked = true;
                }
                else
                {
                    cb_incl_corp.Checked = false;
                }

                // Both sides must be boxed Int64: ArrayList.BinarySearch uses Comparer.Default,
                // which cannot compare an Int64 with an Int32. It also needs curso_id in ascending
                // cur_id order, which load_cursos gives through its "order by". The stored
                // course's ciclo and sede are selected first, so that its list holds the course.
                select_ciclo_sede(conn, Convert.ToInt32(rs.Fields[5].Value), cb_ciclo, ciclo_id, cb_sede, sede_id);
                idx = this.curso_id.BinarySearch(Convert.ToInt64(rs.Fields[5].Value));
                // BinarySearch returns a negative number when the course is absent, for example
                // when the user is not assigned to it. That is mapped to -1, leaving no course
                // selected, so validate_data will block Next.
                cb_curso.SelectedIndex = (idx < 0) ? -1 : idx;
               
                // The connection is closed here, after select_ciclo_sede has used it, because that
                // method neither opens nor closes it.
                rs.Close();
                conn.Close();

            }

            return 0;

        }

        /// <summary>
        /// Selects the ciclo and sede of course cur_id in a data page's filters, which reloads its
        /// course list. GF_DM_Ixlabex uses it too.
        /// </summary>
        internal static void select_ciclo_sede(ADODB.Connection conn, int cur_id, ComboBox cb_ciclo, System.Collections.ArrayList ciclo_id, ComboBox cb_sede, System.Collections.ArrayList sede_id)
        {
            // Uses the caller's open connection and leaves it open; only its own recordset is
            // closed. cur_id is passed as a 4-byte integer parameter.
            ADODB.Command cmd = new ADODB.Command();
            ADODB.Recordset rs = new ADODB.Recordset();
            cmd.ActiveConnection = conn;
            cmd.CommandText = "select cl_id, col_id from cur_curso where cur_id = ?";
            cmd.Parameters.Append(cmd.CreateParameter("", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 4, cur_id));
            rs.Open(cmd, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            // An unknown cur_id returns no row and leaves both selections as they were. Ids are
            // matched as strings because init_filters stores them that way, and an id not in the
            // list gives IndexOf -1, which clears that combo's selection. Each selection that
            // changes fires load_cursos, so afterwards curso_id lists the courses of this ciclo
            // and sede pair.
            if (!rs.EOF)
            {
                cb_ciclo.SelectedIndex = ciclo_id.IndexOf(rs.Fields[0].Value.ToString());
                cb_sede.SelectedIndex = sede_id.IndexOf(rs.Fields[1].Value.ToString());
            }
            rs.Close();
        }

        /// <summary>
        /// Fills the ciclo combo (highest cl_id first) and the sede combo, storing their ids as
        /// strings at matching positions, then offers id lengths 2 to 12. The id lists are not
        /// cleared here, so callers clear them first, as load_data does. Returns 0.
        /// </summary>
        public int init_filters()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Inicializo ciclo.
            cb_ciclo.Items.Clear();

            String sql;
            sql = "select cl_nombre,cl_id from cl_ciclo order by cl_id desc";
            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                cb_ciclo.Items.Add(rs.Fields[0].Value.ToString());
                this.ciclo_id.Add(rs.Fields[1].Value.ToString());
                rs.MoveNext();
            }
            rs.Close();

            // Inicializo el campo de sedes.

            cb_sede.Items.Clear();

            sql = "select col_nombre,col_id from col_colegio order by col_id";
            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                cb_sede.Items.Add(rs.Fields[0].Value.ToString());
                this.sede_id.Add(rs.Fields[1].Value.ToString());
                rs.MoveNext();
            }
            rs.Close();

            // Forzamos un ciclo y un colegio para que se carguen los cursos.

            if (cb_ciclo.Items.Count > 0)
            {
                // Ciclo is set while sede is still unselected after its Items.Clear, so that
                // load_cursos call returns early. Setting sede next loads the courses for the
                // first ciclo and first sede.
                this.cb_ciclo.SelectedIndex = 0;
            }

            if (cb_sede.Items.Count > 0)
            {
                this.cb_sede.SelectedIndex=0;
            }



            // Mostramos la longitud del id aleatorio

            cb_id_len.Items.Clear();
            for (int i = 2; i <= 12; i++)
            {
                cb_id_len.Items.Add(i);

            }

            sql = "select pg_largo_id from pg_parametros_generales ";
            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            // The global default uses the same minus-2 mapping as load_data: a default of 6
            // selects index 4. Only the first row is read, and the code assumes the table has one.
            int def = Convert.ToInt32(rs.Fields[0].Value.ToString());

            // Default
            def = def - 2;
            cb_id_len.SelectedIndex = def;


            rs.Close();


            conn.Close();

            return 0;

        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            int rc;

            // validate_data shows its own warning, so a failed check simply leaves the page open.
            rc = validate_data();

            if (rc == 0)
            {
                GF_FormManager fm = GF_FormManager.GetInstance();
                
                fm.GetNext(this);
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager fm = GF_FormManager.GetInstance();
            fm.GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where GF_FormManager can veto it.
            Close();
        }

        private void GF_DM_Mamut_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible page asks GF_FormManager whether to close, and its answer becomes
            // e.Cancel, so true keeps the form open. A hidden page closes without that prompt.
            if (this.Visible == true) 
            {
                GF_FormManager fm = GF_FormManager.GetInstance();
                e.Cancel = fm.CloseWarning(this);
            }
        }

        private void GF_DM_Mamut_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void cb_ciclo_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_cursos();
        }

        private void cb_sede_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_cursos();
        }

        public int load_cursos()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();

            /* Evitamos que se ejecute durante la inicializacion */
            if (cb_ciclo.SelectedIndex < 0) return -1;
            // These guards matter during init_filters and select_ciclo_sede, when one combo is
            // briefly unselected and its id could not be looked up.
            if (cb_sede.SelectedIndex < 0) return -1;

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            // The course combo and curso_id are cleared together so that index i in one still
            // matches element i in the other.
            this.cb_curso.Items.Clear();
            this.curso_id.Clear();
            String sql;

            sql = "select b.cur_nombre,b.cur_id ";
            sql += "from usu_usuario_cur_curso a ";
            sql += "join cur_curso b ";
            // Only courses assigned to GlobalParams.UserID in usu_usuario_cur_curso are listed,
            // filtered by the ids stored for the selected ciclo and sede.
            sql += "on a.usu_id="+GlobalParams.UserID+" ";
            sql += "and b.cl_id="+this.ciclo_id[this.cb_ciclo.SelectedIndex]+" ";
            sql += "and b.col_id=" + this.sede_id[this.cb_sede.SelectedIndex] + " ";
            sql += "and a.cur_id=b.cur_id ";
            // Ascending cur_id order is what lets load_data find a course with BinarySearch.
            sql += "order by b.cur_id ASC";

            rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                cb_curso.Items.Add(rs.Fields[0].Value.ToString());
                this.curso_id.Add(Convert.ToInt64(rs.Fields[1].Value));
                rs.MoveNext();
            }
            rs.Close();

            // Forzamos uno para que se disparen otros eventos.
            if (cb_curso.Items.Count > 0) cb_curso.SelectedIndex = 0;


            conn.Close();


            // This is reached even when no course matched. cb_curso is then empty with no
            // selection, which validate_data rejects.
            return 0;
        }

        public string get_frm_name()
        {
            // The title passes through QSTV1_Misc.prepare_text_to_bd, and validate_data measures
            // that prepared value rather than the raw text.
            string vlu = this.tb_ftitle.Text;
            vlu = QSTV1_Misc.prepare_text_to_bd(ref vlu);
            return vlu;
        }

        public string get_frm_descr()
        {
            string vlu = this.tb_fdescr.Text;
            vlu = QSTV1_Misc.prepare_text_to_bd(ref vlu);
            return vlu;
        }

        /// <summary>
        /// Checks the prepared title, then the course selection. It shows a modal warning for the
        /// first failure and returns -1, and returns 0 when both are present.
        /// </summary>
        public int validate_data()
        {
            /* Validar nombre */
            if (get_frm_name().Length == 0)
            {
                WarningMsg msg = new WarningMsg();
                msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                msg.lb_main.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_NO_FRM_NAME;
                msg.ShowDialog();
                return -1;
            }

            if (this.cb_curso.SelectedIndex == -1)
            {
                WarningMsg msg = new WarningMsg();
                msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                msg.lb_main.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_NO_CLASS;
                msg.ShowDialog();
                return -1;
            }

            return 0;
        }

        private void lb_incl_corp_Click(object sender, EventArgs e)
        {
            // Clicking the caption label flips the check box, so the label works as part of the
            // toggle.
            if (this.cb_incl_corp.Checked)
            {
                this.cb_incl_corp.Checked = false;
            }
            else
            {
                this.cb_incl_corp.Checked = true;
            }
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
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_ftitle = new System.Windows.Forms.Label();
            this.lb_fdescr = new System.Windows.Forms.Label();
            this.lb_ciclo = new System.Windows.Forms.Label();
            this.lb_curso = new System.Windows.Forms.Label();
            this.tb_ftitle = new System.Windows.Forms.TextBox();
            this.tb_fdescr = new System.Windows.Forms.TextBox();
            this.dt_date = new System.Windows.Forms.DateTimePicker();
            this.lb_date = new System.Windows.Forms.Label();
            this.cb_ciclo = new System.Windows.Forms.ComboBox();
            this.cb_curso = new System.Windows.Forms.ComboBox();
            this.lb_incl_corp = new System.Windows.Forms.Label();
            this.cb_incl_corp = new System.Windows.Forms.CheckBox();
            this.lb_sede = new System.Windows.Forms.Label();
            this.cb_sede = new System.Windows.Forms.ComboBox();
            this.cb_id_len = new System.Windows.Forms.ComboBox();
            this.lb_id_len = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 10;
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
            this.bt_back.TabIndex = 11;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(485, 39);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // lb_ftitle
            // 
            this.lb_ftitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_ftitle.Location = new System.Drawing.Point(245, 114);
            this.lb_ftitle.Name = "lb_ftitle";
            this.lb_ftitle.Size = new System.Drawing.Size(135, 28);
            this.lb_ftitle.TabIndex = 0;
            this.lb_ftitle.Text = "label1";
            // 
            // lb_fdescr
            // 
            this.lb_fdescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_fdescr.Location = new System.Drawing.Point(245, 149);
            this.lb_fdescr.Name = "lb_fdescr";
            this.lb_fdescr.Size = new System.Drawing.Size(135, 28);
            this.lb_fdescr.TabIndex = 0;
            this.lb_fdescr.Text = "label1";
            // 
            // lb_ciclo
            // 
            this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_ciclo.Location = new System.Drawing.Point(245, 292);
            this.lb_ciclo.Name = "lb_ciclo";
            this.lb_ciclo.Size = new System.Drawing.Size(135, 28);
            this.lb_ciclo.TabIndex = 0;
            this.lb_ciclo.Text = "label1";
            // 
            // lb_curso
            // 
            this.lb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_curso.Location = new System.Drawing.Point(245, 328);
            this.lb_curso.Name = "lb_curso";
            this.lb_curso.Size = new System.Drawing.Size(135, 28);
            this.lb_curso.TabIndex = 0;
            this.lb_curso.Text = "label1";
            // 
            // tb_ftitle
            // 
            this.tb_ftitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ftitle.Location = new System.Drawing.Point(386, 114);
            this.tb_ftitle.Name = "tb_ftitle";
            this.tb_ftitle.Size = new System.Drawing.Size(344, 24);
            this.tb_ftitle.TabIndex = 2;
            // 
            // tb_fdescr
            // 
            this.tb_fdescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_fdescr.Location = new System.Drawing.Point(386, 148);
            this.tb_fdescr.Name = "tb_fdescr";
            this.tb_fdescr.Size = new System.Drawing.Size(344, 24);
            this.tb_fdescr.TabIndex = 3;
            // 
            // dt_date
            // 
            this.dt_date.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_date.CustomFormat = GF_Wizard.GF_Locale.GF_FIN_INFO2;
            this.dt_date.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dt_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt_date.Location = new System.Drawing.Point(386, 183);
            this.dt_date.Name = "dt_date";
            this.dt_date.Size = new System.Drawing.Size(344, 24);
            this.dt_date.TabIndex = 4;
            // 
            // lb_date
            // 
            this.lb_date.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_date.Location = new System.Drawing.Point(245, 184);
            this.lb_date.Name = "lb_date";
            this.lb_date.Size = new System.Drawing.Size(135, 28);
            this.lb_date.TabIndex = 0;
            this.lb_date.Text = "label2";
            // 
            // cb_ciclo
            // 
            this.cb_ciclo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ciclo.FormattingEnabled = true;
            this.cb_ciclo.Location = new System.Drawing.Point(386, 293);
            this.cb_ciclo.Name = "cb_ciclo";
            this.cb_ciclo.Size = new System.Drawing.Size(344, 26);
            this.cb_ciclo.TabIndex = 7;
            this.cb_ciclo.SelectedIndexChanged += new System.EventHandler(this.cb_ciclo_SelectedIndexChanged);
            // 
            // cb_curso
            // 
            this.cb_curso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_curso.FormattingEnabled = true;
            this.cb_curso.Location = new System.Drawing.Point(386, 329);
            this.cb_curso.Name = "cb_curso";
            this.cb_curso.Size = new System.Drawing.Size(344, 26);
            this.cb_curso.TabIndex = 8;
            // 
            // lb_incl_corp
            // 
            this.lb_incl_corp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_incl_corp.Location = new System.Drawing.Point(281, 446);
            this.lb_incl_corp.Name = "lb_incl_corp";
            this.lb_incl_corp.Size = new System.Drawing.Size(454, 30);
            this.lb_incl_corp.TabIndex = 25;
            this.lb_incl_corp.Click += new System.EventHandler(this.lb_incl_corp_Click);
            // 
            // cb_incl_corp
            // 
            this.cb_incl_corp.Appearance = System.Windows.Forms.Appearance.Button;
            this.cb_incl_corp.Location = new System.Drawing.Point(245, 437);
            this.cb_incl_corp.Name = "cb_incl_corp";
            this.cb_incl_corp.Size = new System.Drawing.Size(30, 29);
            this.cb_incl_corp.TabIndex = 9;
            this.cb_incl_corp.UseVisualStyleBackColor = true;
            // 
            // lb_sede
            // 
            this.lb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_sede.Location = new System.Drawing.Point(245, 256);
            this.lb_sede.Name = "lb_sede";
            this.lb_sede.Size = new System.Drawing.Size(135, 28);
            this.lb_sede.TabIndex = 0;
            this.lb_sede.Text = "label2";
            // 
            // cb_sede
            // 
            this.cb_sede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sede.FormattingEnabled = true;
            this.cb_sede.Location = new System.Drawing.Point(386, 257);
            this.cb_sede.Name = "cb_sede";
            this.cb_sede.Size = new System.Drawing.Size(344, 26);
            this.cb_sede.TabIndex = 6;
            this.cb_sede.SelectedIndexChanged += new System.EventHandler(this.cb_sede_SelectedIndexChanged);
            // 
            // cb_id_len
            // 
            this.cb_id_len.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_id_len.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_id_len.FormattingEnabled = true;
            this.cb_id_len.Location = new System.Drawing.Point(386, 221);
            this.cb_id_len.Name = "cb_id_len";
            this.cb_id_len.Size = new System.Drawing.Size(344, 26);
            this.cb_id_len.TabIndex = 5;
            // 
            // lb_id_len
            // 
            this.lb_id_len.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lb_id_len.Location = new System.Drawing.Point(245, 220);
            this.lb_id_len.Name = "lb_id_len";
            this.lb_id_len.Size = new System.Drawing.Size(135, 28);
            this.lb_id_len.TabIndex = 0;
            this.lb_id_len.Text = "label2";
            // 
            // GF_DM_Mamut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.cb_id_len);
            this.Controls.Add(this.lb_id_len);
            this.Controls.Add(this.cb_sede);
            this.Controls.Add(this.lb_sede);
            this.Controls.Add(this.lb_incl_corp);
            this.Controls.Add(this.cb_incl_corp);
            this.Controls.Add(this.cb_curso);
            this.Controls.Add(this.cb_ciclo);
            this.Controls.Add(this.lb_date);
            this.Controls.Add(this.dt_date);
            this.Controls.Add(this.tb_fdescr);
            this.Controls.Add(this.tb_ftitle);
            this.Controls.Add(this.lb_curso);
            this.Controls.Add(this.lb_ciclo);
            this.Controls.Add(this.lb_fdescr);
            this.Controls.Add(this.lb_ftitle);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_DM_Mamut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GF_DM_Mamut_Load);
            this.MouseEnter += new System.EventHandler(this.GF_DM_Mamut_MouseEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_DM_Mamut_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IContainer components;
        private Button bt_cancel;
        private Button bt_next;
        private Button bt_back;
        private Label lb_title;
        private Label lb_ftitle;
        private Label lb_fdescr;
        private Label lb_ciclo;
        private Label lb_curso;
        private Label lb_date;
        private ComboBox cb_ciclo;
        public ComboBox cb_curso;
        public TextBox tb_ftitle;
        public TextBox tb_fdescr;
        public DateTimePicker dt_date;
        private Label lb_incl_corp;
        public CheckBox cb_incl_corp;
        private Label lb_sede;
        private ComboBox cb_sede;
        public ComboBox cb_id_len;
        private Label lb_id_len;
        /// <summary>
        /// Parallel to cb_ciclo.Items: element i is the cl_id, as a string, of item i.
        /// </summary>
        public System.Collections.ArrayList ciclo_id = new System.Collections.ArrayList();
        /// <summary>
        /// Parallel to cb_sede.Items: element i is the col_id, as a string, of item i.
        /// </summary>
        public System.Collections.ArrayList sede_id = new System.Collections.ArrayList();
        /// <summary>
        /// Parallel to cb_curso.Items, holding cur_id values as Int64 in ascending order.
        /// </summary>
        public System.Collections.ArrayList curso_id = new System.Collections.ArrayList();
    }
}
