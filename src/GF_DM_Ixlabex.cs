/*
 * Collects a form's title, description, date, ID length (2 to 12), the incl_corp check box and a
 * course chosen through cycle and site filters. load_data calls init_filters to fill the cycle,
 * site and ID-length lists. It then either clears the fields (id 0) or reads one frm_formulario
 * row and selects that row's course. Changing the cycle or site reloads the course list for the
 * current user. The ArrayLists ciclo_id, sede_id and curso_id hold database ids at the same
 * indexes as their combo items. Next advances only after validate_data passes, while back and
 * close go through the form manager.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
	public class GF_DM_Ixlabex : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bt_cancel;
		private System.Windows.Forms.Button bt_next;
		private System.Windows.Forms.Button bt_back;
		private System.Windows.Forms.Label lb_title;
		private System.Windows.Forms.Label lb_ftitle;
		private System.Windows.Forms.Label lb_fdescr;
		private System.Windows.Forms.Label lb_ciclo;
		private System.Windows.Forms.Label lb_curso;
		private System.Windows.Forms.Label lb_date;
		private System.Windows.Forms.ComboBox cb_ciclo;
		public System.Windows.Forms.ComboBox cb_curso;
		public System.Windows.Forms.TextBox tb_ftitle;
		public System.Windows.Forms.TextBox tb_fdescr;
		public System.Windows.Forms.DateTimePicker dt_date;
		private System.Windows.Forms.Label lb_incl_corp;
		public System.Windows.Forms.CheckBox cb_incl_corp;
		private System.Windows.Forms.Label lb_sede;
		private System.Windows.Forms.ComboBox cb_sede;
		/// <summary>
		/// Holds cl_id values as strings, index-aligned with cb_ciclo. load_cursos converts the
		/// selected one with Convert.ToInt64.
		/// </summary>
		public System.Collections.ArrayList ciclo_id = new System.Collections.ArrayList();
		/// <summary>
		/// Holds col_id values as strings, index-aligned with cb_sede.
		/// </summary>
		public System.Collections.ArrayList sede_id = new System.Collections.ArrayList();
		/// <summary>
		/// Holds Int64 cur_id values in ascending order, index-aligned with cb_curso items.
		/// </summary>
		public System.Collections.ArrayList curso_id = new System.Collections.ArrayList();
		public System.Windows.Forms.ComboBox cb_id_len;
		private System.Windows.Forms.Label lb_id_len;

		public GF_DM_Ixlabex()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void GF_DM_Ixlabex_Load(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter dmsc = new DMSoft.SkinCrafter();

			dmsc.SetCustomSkinWnd(this.Handle.ToInt32(), "GF_Background", false);
			dmsc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
			dmsc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "GF_BBack", false);
			dmsc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "GF_BNext", false);
			dmsc.SetCustomSkinWnd(cb_incl_corp.Handle.ToInt32(), "PCheckBox", false);
			
			this.Text = GF_Wizard.GF_Locale.GF_FORM_TITLEBAR;
			lb_title.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_TITLE;
            lb_ftitle.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_FTITLE;
            lb_fdescr.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_FDESCR;
            lb_ciclo.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_CICLO;
            lb_curso.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_CURSO;
            lb_date.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_DATE;
			lb_sede.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_SEDE;
			lb_id_len.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_ID_LEN;
			lb_incl_corp.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_INCL_CORP;
		}

		/// <summary>
		/// Always returns 0. A frm_id of 0 means a new form, so the fields are reset while the
		/// filters keep the defaults init_filters chose.
		/// </summary>
		public int load_data(long frm_id)
		{
			init_filters();

			if(frm_id == 0)//Eliminar campos.
			{
				tb_ftitle.Text = "";
				tb_fdescr.Text = "";
				dt_date.Value = DateTime.Now;
			}
			else //Cargar campos existentes.
			{
				ADODB.Connection conn_adodb = new ADODB.Connection();
				ADODB.Recordset rs = new ADODB.Recordset();
				string query;
				conn_adodb.Open(GlobalParams.ConnStr,null,null,0);

				query="select frm_nombre,frm_descr,frm_fecha_rend,frm_largo_id,frm_info_corp,cur_id ";
				query+="from frm_formulario ";
				query+="where frm_id="+frm_id;
				rs.Open(query,conn_adodb,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockPessimistic,-1);
					tb_ftitle.Text		= rs.Fields[0].Value.ToString();
					tb_fdescr.Text		= rs.Fields[1].Value.ToString();
					dt_date.Value		= System.Convert.ToDateTime(rs.Fields[2].Value.ToString());
					// The ID-length items start at 2, so the index is the stored length minus 2: a
					// length of 8 selects index 6.
					cb_id_len.SelectedIndex = Convert.ToInt32(rs.Fields[3].Value.ToString()) - 2;

					// Only a stored value of 1 checks the box; any other value clears it.
					if(Convert.ToInt32(rs.Fields[4].Value.ToString()) == 1)
						cb_incl_corp.Checked=true;
					else
						cb_incl_corp.Checked=false;
					
					//posicionar combobox en index
					int i;
					// BinarySearch needs curso_id sorted ascending with Int64 elements.
					// load_cursos keeps both rules by ordering by cur_id ASC and adding Int64
					// values. The stored course's ciclo and sede are selected first, so that its
					// list holds the course.
					GF_DM_Mamut.select_ciclo_sede(conn_adodb, Convert.ToInt32(rs.Fields[5].Value), cb_ciclo, ciclo_id, cb_sede, sede_id);
					i = curso_id.BinarySearch(Convert.ToInt64(rs.Fields[5].Value));

					// A negative BinarySearch result means the course is not in the user's
					// filtered list. That leaves no course selected, and validate_data then blocks
					// Next.
					cb_curso.SelectedIndex = (i < 0) ? -1 : i;

				rs.Close();
				
				conn_adodb.Close();			
			}
			return 0;
		}

		public int init_filters()
		{
			ADODB.Connection conn_adodb = new ADODB.Connection();
			ADODB.Recordset rs = new ADODB.Recordset();
			string query;
			conn_adodb.Open(GlobalParams.ConnStr,null,null,0);

			//CICLO LOAD
			cb_ciclo.Items.Clear();		
			ciclo_id.Clear();
			// Sorted by cl_id descending, so the item selected at index 0 below is the highest
			// cl_id.
			query="select cl_nombre,cl_id from cl_ciclo order by cl_id desc";
			rs.Open(query,conn_adodb,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockPessimistic,-1);					
			while(!rs.EOF){
			cb_ciclo.Items.Add(rs.Fields[0].Value.ToString());
			ciclo_id.Add(rs.Fields[1].Value.ToString());
			rs.MoveNext();
			}
			rs.Close();

			//COLEGIO LOAD
			cb_sede.Items.Clear();		
			sede_id.Clear();
			query="select col_nombre,col_id from col_colegio order by col_id";
			rs.Open(query,conn_adodb,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockPessimistic,-1);					
			while(!rs.EOF){
				cb_sede.Items.Add(rs.Fields[0].Value.ToString());
				sede_id.Add(rs.Fields[1].Value.ToString());
				rs.MoveNext();
			}
			rs.Close();

			//SELECCIONAR EL PRIMER ITEM DE CADA FILTRO
			if(cb_ciclo.Items.Count>0)
			{
				cb_ciclo.SelectedIndex=0;
			}
			if(cb_sede.Items.Count>0)
			{
				cb_sede.SelectedIndex=0;
			}


			cb_id_len.Items.Clear();
			// Adds the 11 lengths 2 through 12, so index equals length minus 2.
			for( int i = 2; i <= 12; i++)
			{
				cb_id_len.Items.Add(i);
			}

			query = "select pg_largo_id from pg_parametros_generales ";
			rs.Open(query,conn_adodb,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockPessimistic,-1);
			// pg_largo_id must lie between 2 and 12 for this index to be in range; for example, 5
			// selects index 3.
			int id_len = Convert.ToInt32(rs.Fields[0].Value.ToString()) - 2;
			cb_id_len.SelectedIndex = id_len;
			rs.Close();

			conn_adodb.Close();
			return 0;
		}

		private void bt_next_Click(object sender, System.EventArgs e)
		{
			// On failure validate_data has already shown its warning, and the page stays open.
			if(validate_data()==0){
				GF_FormManager frmManager = GF_FormManager.GetInstance();
				frmManager.GetNext(this);
			}
		}

		private void bt_back_Click(object sender, System.EventArgs e)
		{
			GF_FormManager frmManager = GF_FormManager.GetInstance();
			frmManager.GetBack(this);
		}

		private void bt_cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void GF_DM_Ixlabex_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.Visible)
			{
				GF_FormManager frm = GF_FormManager.GetInstance();
				// If CloseWarning returns true, the close is cancelled and the form stays open.
				e.Cancel = frm.CloseWarning(this);
			}
		}


		private void GF_DM_Ixlabex_MouseEnter(object sender, System.EventArgs e)
		{
			Activate();
		}
		private void cb_ciclo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			load_cursos();
		}

		private void cb_sede_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			load_cursos();
		}

		public int load_cursos()
		{
			ADODB.Connection conn_adodb = new ADODB.Connection();
			ADODB.Recordset rs = new ADODB.Recordset();
			string query;

			// Returns -1 without querying while either filter has no selection, as happens midway
			// through init_filters.
			if(cb_ciclo.SelectedIndex < 0){return -1;}
			if(cb_sede.SelectedIndex < 0){return -1;}

			conn_adodb.Open(GlobalParams.ConnStr,null,null,0);

			//cur_cursos devuelve el cur_id,cur_nombre basandose en la session
			cb_curso.Items.Clear();		
			curso_id.Clear();
			// Returns only the courses linked to the current user that belong to the selected
			// cycle and site.
			query="select b.cur_nombre,b.cur_id ";
	        query+="from usu_usuario_cur_curso a ";
			query+="join cur_curso b ";
			query+="on a.usu_id="+Convert.ToInt64(GlobalParams.UserID)+" ";
			query+="and b.cl_id="+Convert.ToInt64(ciclo_id[cb_ciclo.SelectedIndex])+" ";
			query+="and b.col_id="+Convert.ToInt64(sede_id[cb_sede.SelectedIndex])+" ";
			query+="and a.cur_id=b.cur_id ";
			// Ascending order is what lets load_data binary-search curso_id.
			query+="order by b.cur_id ASC";
			rs.Open(query,conn_adodb,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockPessimistic,-1);					
			while(!rs.EOF){
				cb_curso.Items.Add(rs.Fields[0].Value.ToString());
				curso_id.Add(Convert.ToInt64(rs.Fields[1].Value));
				rs.MoveNext();
			}
			rs.Close();

			// The first course is preselected. With no rows, SelectedIndex stays -1 and
			// validate_data rejects the page.
			if(cb_curso.Items.Count>0)
			{
                cb_curso.SelectedIndex=0;
			}
			
			conn_adodb.Close();
			return 0;

		}
		/// <summary>
		/// validate_data measures this processed value, not the raw text box contents.
		/// </summary>
		public string get_frm_name()
		{
			string value = tb_ftitle.Text;
			value=QSTV1_Misc.prepare_text_to_bd(ref value);
			return value;
		}
		
		public string get_frm_descr()
		{
			string value = tb_fdescr.Text;
			value=QSTV1_Misc.prepare_text_to_bd(ref value);
			return value;
		}


		/// <summary>
		/// Checks the name first, then the course. Shows a modal warning for the first check that
		/// fails and returns -1, or returns 0 when both pass.
		/// </summary>
		public int validate_data()
		{
			if(get_frm_name().Length==0)
			{
				WarningMsg Wm = new WarningMsg();
				Wm.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
				Wm.lb_main.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_NO_FRM_NAME;
				Wm.ShowDialog();
				return -1;
			}
			if(cb_curso.SelectedIndex==-1)
			{
				WarningMsg Wm = new WarningMsg();
				Wm.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
				Wm.lb_main.Text = GF_Wizard.GF_Locale.GF_DM_IXLABEX_NO_CLASS;
				Wm.ShowDialog();
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Clicking the label flips the check box, so the label works as part of that control.
		/// </summary>
		private void lb_incl_corp_Click(object sender, System.EventArgs e)
		{
			if(cb_incl_corp.Checked)
				cb_incl_corp.Checked=false;
			else
				cb_incl_corp.Checked=true;


		}


		#region Windows Form designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.lb_ftitle.Location = new System.Drawing.Point(245, 117);
			this.lb_ftitle.Name = "lb_ftitle";
			this.lb_ftitle.Size = new System.Drawing.Size(135, 28);
			this.lb_ftitle.TabIndex = 0;
			this.lb_ftitle.Text = "label1";
			// 
			// lb_fdescr
			// 
			this.lb_fdescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_fdescr.Location = new System.Drawing.Point(245, 153);
			this.lb_fdescr.Name = "lb_fdescr";
			this.lb_fdescr.Size = new System.Drawing.Size(135, 28);
			this.lb_fdescr.TabIndex = 0;
			this.lb_fdescr.Text = "label1";
			// 
			// lb_ciclo
			// 
			this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_ciclo.Location = new System.Drawing.Point(245, 298);
			this.lb_ciclo.Name = "lb_ciclo";
			this.lb_ciclo.Size = new System.Drawing.Size(135, 28);
			this.lb_ciclo.TabIndex = 0;
			this.lb_ciclo.Text = "label1";
			// 
			// lb_curso
			// 
			this.lb_curso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_curso.Location = new System.Drawing.Point(245, 335);
			this.lb_curso.Name = "lb_curso";
			this.lb_curso.Size = new System.Drawing.Size(135, 28);
			this.lb_curso.TabIndex = 0;
			this.lb_curso.Text = "label1";
			// 
			// tb_ftitle
			// 
			this.tb_ftitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_ftitle.Location = new System.Drawing.Point(386, 117);
			this.tb_ftitle.Name = "tb_ftitle";
			this.tb_ftitle.Size = new System.Drawing.Size(344, 24);
			this.tb_ftitle.TabIndex = 2;
			// 
			// tb_fdescr
			// 
			this.tb_fdescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_fdescr.Location = new System.Drawing.Point(386, 153);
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
			this.dt_date.Location = new System.Drawing.Point(385, 190);
			this.dt_date.Name = "dt_date";
			this.dt_date.Size = new System.Drawing.Size(344, 24);
			this.dt_date.TabIndex = 4;
			// 
			// lb_date
			// 
			this.lb_date.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_date.Location = new System.Drawing.Point(245, 189);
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
			this.cb_ciclo.Location = new System.Drawing.Point(385, 299);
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
			this.cb_curso.Location = new System.Drawing.Point(386, 336);
			this.cb_curso.Name = "cb_curso";
			this.cb_curso.Size = new System.Drawing.Size(343, 26);
			this.cb_curso.TabIndex = 8;
			// 
			// lb_incl_corp
			// 
			this.lb_incl_corp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_incl_corp.Location = new System.Drawing.Point(279, 444);
			this.lb_incl_corp.Name = "lb_incl_corp";
			this.lb_incl_corp.Size = new System.Drawing.Size(454, 30);
			this.lb_incl_corp.TabIndex = 25;
			this.lb_incl_corp.Click += new System.EventHandler(this.lb_incl_corp_Click);
			// 
			// cb_incl_corp
			// 
			this.cb_incl_corp.Appearance = System.Windows.Forms.Appearance.Button;
			this.cb_incl_corp.Location = new System.Drawing.Point(243, 437);
			this.cb_incl_corp.Name = "cb_incl_corp";
			this.cb_incl_corp.Size = new System.Drawing.Size(30, 29);
			this.cb_incl_corp.TabIndex = 9;
			this.cb_incl_corp.UseVisualStyleBackColor = true;
			// 
			// lb_sede
			// 
			this.lb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_sede.Location = new System.Drawing.Point(245, 261);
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
			this.cb_sede.Location = new System.Drawing.Point(385, 262);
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
			this.cb_id_len.Location = new System.Drawing.Point(386, 226);
			this.cb_id_len.Name = "cb_id_len";
			this.cb_id_len.Size = new System.Drawing.Size(344, 26);
			this.cb_id_len.TabIndex = 5;
			// 
			// lb_id_len
			// 
			this.lb_id_len.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_id_len.Location = new System.Drawing.Point(245, 225);
			this.lb_id_len.Name = "lb_id_len";
			this.lb_id_len.Size = new System.Drawing.Size(135, 28);
			this.lb_id_len.TabIndex = 0;
			this.lb_id_len.Text = "label2";
			// 
			// GF_DM_Ixlabex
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
			this.Name = "GF_DM_Ixlabex";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.GF_DM_Ixlabex_Load);
			this.MouseEnter += new System.EventHandler(this.GF_DM_Ixlabex_MouseEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_DM_Ixlabex_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
