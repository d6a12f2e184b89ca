/*
 * Shows a fixed-size dialog for a user's login, password, names, e-mail, birth date, sex,
 * language, profile and account state. LoadBase fills the four drop-down lists from GlobalParams
 * and the database. The public controls are read after the OK or Cancel button closes the dialog
 * with its DialogResult. Each list item is a CboxID pairing display text with a numeric ID. The
 * Load handler applies skins and localized captions, and PassChanged records whether the password
 * box was edited.
 */
using System;
using ADODB;
using System.Drawing;
using System.Windows.Forms;
using System.Security;


namespace bratelin
{
    public class MT_UsuariosPop : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lb_login;
        private Label lb_n1;
        private Label lb_a1;
        public Button bt_cancel;
        public Button bt_ok;
        public TextBox tx_login;
        public TextBox tx_n1;
        public TextBox tx_a1;
        public TextBox tx_a2;
        private Label lb_a2;
        public TextBox tx_n2;
        private Label lb_n2;
        public TextBox tx_pass;
        private Label lb_pass;
        public TextBox tx_email;
        private Label lb_email;
        private Label lb_natalicio;
        private Label lb_idioma;
        private Label lb_sexo;
        private Label lb_perfil;
        private Label lb_vigencia;
        public DateTimePicker dt_natalicio;
        public ComboBox cb_sexo;
        public ComboBox cb_vigencia;
        public ComboBox cb_idioma;
        public ComboBox cb_perfil;
        /// <summary>
        /// Set by any change to the tx_pass text, including assignments made in code, and reset by
        /// LoadBase. A value written into tx_pass before LoadBase therefore leaves the flag false,
        /// while one written after LoadBase makes it true.
        /// </summary>
        public bool PassChanged;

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
            this.lb_login = new Label();
            this.tx_login = new TextBox();
            this.tx_n1 = new TextBox();
            this.lb_n1 = new Label();
            this.tx_a1 = new TextBox();
            this.lb_a1 = new Label();
            this.bt_cancel = new Button();
            this.bt_ok = new Button();
            this.tx_a2 = new TextBox();
            this.lb_a2 = new Label();
            this.tx_n2 = new TextBox();
            this.lb_n2 = new Label();
            this.tx_pass = new TextBox();
            this.lb_pass = new Label();
            this.tx_email = new TextBox();
            this.lb_email = new Label();
            this.lb_natalicio = new Label();
            this.dt_natalicio = new DateTimePicker();
            this.cb_sexo = new ComboBox();
            this.lb_idioma = new Label();
            this.lb_sexo = new Label();
            this.cb_idioma = new ComboBox();
            this.cb_perfil = new ComboBox();
            this.lb_perfil = new Label();
            this.lb_vigencia = new Label();
            this.cb_vigencia = new ComboBox();
            this.SuspendLayout();
            // 
            // lb_login
            // 
            this.lb_login.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_login.Location = new Point(34, 35);
            this.lb_login.Name = "lb_login";
            this.lb_login.Size = new Size(167, 24);
            this.lb_login.TabIndex = 0;
            this.lb_login.Text = "label1";
            // 
            // tx_login
            // 
            this.tx_login.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_login.Location = new Point(212, 35);
            this.tx_login.Name = "tx_login";
            this.tx_login.Size = new Size(189, 24);
            this.tx_login.TabIndex = 1;
            // 
            // tx_n1
            // 
            this.tx_n1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_n1.Location = new Point(212, 78);
            this.tx_n1.Name = "tx_n1";
            this.tx_n1.Size = new Size(189, 24);
            this.tx_n1.TabIndex = 3;
            // 
            // lb_n1
            // 
            this.lb_n1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_n1.Location = new Point(34, 78);
            this.lb_n1.Name = "lb_n1";
            this.lb_n1.Size = new Size(167, 24);
            this.lb_n1.TabIndex = 2;
            this.lb_n1.Text = "label1";
            // 
            // tx_a1
            // 
            this.tx_a1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_a1.Location = new Point(212, 123);
            this.tx_a1.Name = "tx_a1";
            this.tx_a1.Size = new Size(189, 24);
            this.tx_a1.TabIndex = 5;
            // 
            // lb_a1
            // 
            this.lb_a1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_a1.Location = new Point(34, 123);
            this.lb_a1.Name = "lb_a1";
            this.lb_a1.Size = new Size(167, 24);
            this.lb_a1.TabIndex = 4;
            this.lb_a1.Text = "label1";
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = DialogResult.Cancel;
            this.bt_cancel.Location = new Point(694, 319);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new Size(105, 45);
            this.bt_cancel.TabIndex = 14;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = DialogResult.OK;
            this.bt_ok.Location = new Point(571, 319);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new Size(105, 45);
            this.bt_ok.TabIndex = 13;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // tx_a2
            // 
            this.tx_a2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_a2.Location = new Point(610, 123);
            this.tx_a2.Name = "tx_a2";
            this.tx_a2.Size = new Size(189, 24);
            this.tx_a2.TabIndex = 6;
            // 
            // lb_a2
            // 
            this.lb_a2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_a2.Location = new Point(432, 123);
            this.lb_a2.Name = "lb_a2";
            this.lb_a2.Size = new Size(167, 24);
            this.lb_a2.TabIndex = 10;
            this.lb_a2.Text = "label1";
            // 
            // tx_n2
            // 
            this.tx_n2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_n2.Location = new Point(610, 78);
            this.tx_n2.Name = "tx_n2";
            this.tx_n2.Size = new Size(189, 24);
            this.tx_n2.TabIndex = 4;
            // 
            // lb_n2
            // 
            this.lb_n2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_n2.Location = new Point(432, 78);
            this.lb_n2.Name = "lb_n2";
            this.lb_n2.Size = new Size(167, 24);
            this.lb_n2.TabIndex = 7;
            this.lb_n2.Text = "label1";
            // 
            // tx_pass
            // 
            this.tx_pass.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_pass.Location = new Point(610, 35);
            this.tx_pass.Name = "tx_pass";
            this.tx_pass.Size = new Size(189, 24);
            this.tx_pass.TabIndex = 2;
            this.tx_pass.UseSystemPasswordChar = true;
            this.tx_pass.TextChanged += new EventHandler(this.tx_pass_TextChanged);
            // 
            // lb_pass
            // 
            this.lb_pass.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_pass.Location = new Point(432, 35);
            this.lb_pass.Name = "lb_pass";
            this.lb_pass.Size = new Size(167, 24);
            this.lb_pass.TabIndex = 5;
            this.lb_pass.Text = "label1";
            // 
            // tx_email
            // 
            this.tx_email.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.tx_email.Location = new Point(610, 169);
            this.tx_email.Name = "tx_email";
            this.tx_email.Size = new Size(189, 24);
            this.tx_email.TabIndex = 8;
            // 
            // lb_email
            // 
            this.lb_email.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_email.Location = new Point(432, 169);
            this.lb_email.Name = "lb_email";
            this.lb_email.Size = new Size(167, 24);
            this.lb_email.TabIndex = 14;
            this.lb_email.Text = "label1";
            // 
            // lb_natalicio
            // 
            this.lb_natalicio.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_natalicio.Location = new Point(34, 169);
            this.lb_natalicio.Name = "lb_natalicio";
            this.lb_natalicio.Size = new Size(167, 24);
            this.lb_natalicio.TabIndex = 12;
            this.lb_natalicio.Text = "label1";
            // 
            // dt_natalicio
            // 
            this.dt_natalicio.Format = DateTimePickerFormat.Short;
            this.dt_natalicio.Location = new Point(212, 169);
            this.dt_natalicio.Name = "dt_natalicio";
            this.dt_natalicio.Size = new Size(189, 20);
            this.dt_natalicio.TabIndex = 7;
            this.dt_natalicio.Value = new DateTime(2010, 11, 18, 0, 0, 0, 0);
            // 
            // cb_sexo
            // 
            this.cb_sexo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_sexo.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cb_sexo.FormattingEnabled = true;
            this.cb_sexo.Location = new Point(212, 211);
            this.cb_sexo.Name = "cb_sexo";
            this.cb_sexo.Size = new Size(189, 26);
            this.cb_sexo.TabIndex = 9;
            // 
            // lb_idioma
            // 
            this.lb_idioma.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_idioma.Location = new Point(432, 214);
            this.lb_idioma.Name = "lb_idioma";
            this.lb_idioma.Size = new Size(167, 24);
            this.lb_idioma.TabIndex = 24;
            this.lb_idioma.Text = "label1";
            // 
            // lb_sexo
            // 
            this.lb_sexo.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_sexo.Location = new Point(34, 214);
            this.lb_sexo.Name = "lb_sexo";
            this.lb_sexo.Size = new Size(167, 24);
            this.lb_sexo.TabIndex = 22;
            this.lb_sexo.Text = "label1";
            // 
            // cb_idioma
            // 
            this.cb_idioma.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_idioma.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cb_idioma.FormattingEnabled = true;
            this.cb_idioma.Location = new Point(610, 214);
            this.cb_idioma.Name = "cb_idioma";
            this.cb_idioma.Size = new Size(189, 26);
            this.cb_idioma.TabIndex = 10;
            // 
            // cb_perfil
            // 
            this.cb_perfil.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_perfil.Enabled = false;
            this.cb_perfil.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cb_perfil.FormattingEnabled = true;
            this.cb_perfil.Location = new Point(610, 260);
            this.cb_perfil.Name = "cb_perfil";
            this.cb_perfil.Size = new Size(189, 26);
            this.cb_perfil.TabIndex = 12;
            // 
            // lb_perfil
            // 
            this.lb_perfil.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_perfil.Location = new Point(432, 260);
            this.lb_perfil.Name = "lb_perfil";
            this.lb_perfil.Size = new Size(167, 24);
            this.lb_perfil.TabIndex = 28;
            this.lb_perfil.Text = "label1";
            // 
            // lb_vigencia
            // 
            this.lb_vigencia.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lb_vigencia.Location = new Point(34, 260);
            this.lb_vigencia.Name = "lb_vigencia";
            this.lb_vigencia.Size = new Size(167, 24);
            this.lb_vigencia.TabIndex = 27;
            this.lb_vigencia.Text = "label1";
            // 
            // cb_vigencia
            // 
            this.cb_vigencia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_vigencia.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cb_vigencia.FormattingEnabled = true;
            this.cb_vigencia.Location = new Point(212, 257);
            this.cb_vigencia.Name = "cb_vigencia";
            this.cb_vigencia.Size = new Size(189, 26);
            this.cb_vigencia.TabIndex = 11;
            // 
            // MT_UsuariosPop
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = SystemColors.ControlLight;
            this.ClientSize = new Size(841, 396);
            this.Controls.Add(this.cb_perfil);
            this.Controls.Add(this.lb_perfil);
            this.Controls.Add(this.lb_vigencia);
            this.Controls.Add(this.cb_vigencia);
            this.Controls.Add(this.cb_idioma);
            this.Controls.Add(this.lb_idioma);
            this.Controls.Add(this.lb_sexo);
            this.Controls.Add(this.cb_sexo);
            this.Controls.Add(this.dt_natalicio);
            this.Controls.Add(this.tx_email);
            this.Controls.Add(this.lb_email);
            this.Controls.Add(this.lb_natalicio);
            this.Controls.Add(this.tx_a2);
            this.Controls.Add(this.lb_a2);
            this.Controls.Add(this.tx_n2);
            this.Controls.Add(this.lb_n2);
            this.Controls.Add(this.tx_pass);
            this.Controls.Add(this.lb_pass);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tx_a1);
            this.Controls.Add(this.lb_a1);
            this.Controls.Add(this.tx_n1);
            this.Controls.Add(this.lb_n1);
            this.Controls.Add(this.tx_login);
            this.Controls.Add(this.lb_login);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_UsuariosPop";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Opens one ADODB connection from GlobalParams.ConnStr and reuses one recordset for two
        /// queries, closing it before it is reopened for the next query.
        /// </summary>
        public void LoadBase()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string dummy = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            this.PassChanged = false;

            cb_sexo.Items.Clear();
            cb_sexo.Items.Add(new CboxID(GlobalParams.Sexo2String(1), 1L));
            cb_sexo.Items.Add(new CboxID(GlobalParams.Sexo2String(2), 2L));
            // Sex always starts on the first entry, the item with ID 1.
            cb_sexo.SelectedIndex = 0;

            cb_idioma.Items.Clear();
            cb_idioma.Items.Add(new CboxID(GlobalParams.Lang2String(1), 1L));
            // Selects whichever of the two language entries maps to the current GlobalParams.lang;
            // if neither matches, no language is selected.
            if (GlobalParams.Lang2ID(1) == GlobalParams.lang) cb_idioma.SelectedIndex = cb_idioma.Items.Count - 1;
            cb_idioma.Items.Add(new CboxID(GlobalParams.Lang2String(2), 2L));
            if (GlobalParams.Lang2ID(2) == GlobalParams.lang) cb_idioma.SelectedIndex = cb_idioma.Items.Count - 1;


            cb_perfil.Items.Clear();
            dummy = "Select per_id as ID ";
            dummy += "from per_perfil;";
            rs.Open(dummy, conn, CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                // The text comes from mapping the raw per_id through ID2Perfil and Perfil2String,
                // while the stored ID stays the raw per_id.
                cb_perfil.Items.Add(new CboxID(GlobalParams.Perfil2String(GlobalParams.ID2Perfil(Convert.ToInt32(rs.Fields["ID"].Value))), Convert.ToInt64(rs.Fields["ID"].Value)));
                // Every row whose mapped profile is not 1 overwrites the selection, so the last
                // such row read wins; if all rows map to 1, nothing is selected. The list is
                // disabled in the designer, so the user cannot change this choice.
                if (GlobalParams.ID2Perfil(Convert.ToInt32(rs.Fields["ID"].Value)) != 1)
                {
                    cb_perfil.SelectedIndex = cb_perfil.Items.Count - 1;
                }
                rs.MoveNext();
            }
            rs.Close();

            cb_vigencia.Items.Clear();
            dummy = "Select etc_id as ID ";
            dummy += "from etc_estado_cuenta;";
            rs.Open(dummy, conn, CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                cb_vigencia.Items.Add(new CboxID(GlobalParams.ETC2String(GlobalParams.ID2ETC(Convert.ToInt32(rs.Fields["ID"].Value))), Convert.ToInt64(rs.Fields["ID"].Value)));
                rs.MoveNext();
            }
            rs.Close();
            // Guards against an empty account-state table, where setting index 0 would throw.
            if (cb_vigencia.Items.Count > 0) cb_vigencia.SelectedIndex = 0;
            
            conn.Close();
        }

        public MT_UsuariosPop()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {

            DMSoft.SkinCrafter g = new DMSoft.SkinCrafter();
            g.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            g.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            this.Text = "";

            lb_login.Text = GEN_Locale.MT_USUARIOS_LOGIN;
            lb_pass.Text = GEN_Locale.MT_USUARIOS_PASS;
            lb_n1.Text = GEN_Locale.MT_USUARIOS_NOMBRE1;
            lb_n2.Text = GEN_Locale.MT_USUARIOS_NOMBRE2;
            lb_a1.Text = GEN_Locale.MT_USUARIOS_APELLIDO1;
            lb_a2.Text = GEN_Locale.MT_USUARIOS_APELLIDO2;

            lb_email.Text = GEN_Locale.MT_USUARIOS_EMAIL;
            lb_vigencia.Text = GEN_Locale.MT_USUARIOS_ESTADO_VIGENCIA;
            lb_idioma.Text = GEN_Locale.MT_USUARIOS_IDIOMA;
            lb_perfil.Text = GEN_Locale.MT_USUARIOS_PERFIL;
            lb_sexo.Text = GEN_Locale.MT_USUARIOS_SEXO;
            lb_natalicio.Text = GEN_Locale.MT_USUARIOS_NATALICIO;


            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }

        private void tx_pass_TextChanged(object sender, EventArgs e)
        {
            this.PassChanged = true;
        }
    }
}
