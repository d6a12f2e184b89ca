/*
 * Shows and edits one row of general settings from pg_parametros_generales: score and grade
 * bounds, decimal counts and ID length, each in its own numeric spinner. MT_Load applies the skin,
 * the localized labels and the tooltips, then calls CargaParams. CargaParams reads the row through
 * ADODB into a Params object held in Corp. If no id was read, it saves the spinners' current
 * values as the first row. It then fills the spinners. All eleven spinners share
 * nud_Gen_ValueChanged, which calls GuardarTodo to write every value back at once. Corp must exist
 * before any save, so CargaParams has to run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public class MT_Parametros : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.NumericUpDown nud_ptjdec;
        private System.Windows.Forms.Label lb_ptjdec;
        public System.Windows.Forms.NumericUpDown nud_ptjcastigo;
        private System.Windows.Forms.Label lb_ptjcastigo;
        public System.Windows.Forms.NumericUpDown nud_ptjmax;
        private System.Windows.Forms.Label lb_ptjmax;
        public System.Windows.Forms.NumericUpDown nud_ptjmin;
        private System.Windows.Forms.Label lb_ptjmin;
        public System.Windows.Forms.NumericUpDown nud_largoid;
        private System.Windows.Forms.Label lb_largoid;
        public System.Windows.Forms.NumericUpDown nud_pcdec;
        private System.Windows.Forms.Label lb_pcdec;
        public System.Windows.Forms.NumericUpDown nud_notadec;
        private System.Windows.Forms.Label lb_notadec;
        public System.Windows.Forms.NumericUpDown nud_notabapp;
        private System.Windows.Forms.Label lb_notabapp;
        public System.Windows.Forms.NumericUpDown nud_notaporc;
        private System.Windows.Forms.Label lb_notaporc;
        public System.Windows.Forms.NumericUpDown nud_notamin;
        private System.Windows.Forms.Label lb_notamin;
        public System.Windows.Forms.NumericUpDown nud_notamax;
        private System.Windows.Forms.Label lb_notamax;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;

        /// <summary>
        /// Holds the loaded settings. GuardarTodo overwrites its fields and keeps the id returned
        /// by InsertUpdatePG, so later saves go to the same row.
        /// </summary>
        Params Corp;
        /// <summary>
        /// Gate for nud_Gen_ValueChanged. It is false while CargaParams sets spinner values from
        /// code, so those assignments do not each trigger a save. It is true afterwards, so each
        /// user edit saves at once.
        /// </summary>
        bool ValueChanged = false;

        public MT_Parametros()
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
            this.components = new System.ComponentModel.Container();
            this.nud_ptjdec = new System.Windows.Forms.NumericUpDown();
            this.lb_ptjdec = new System.Windows.Forms.Label();
            this.nud_ptjcastigo = new System.Windows.Forms.NumericUpDown();
            this.lb_ptjcastigo = new System.Windows.Forms.Label();
            this.nud_ptjmax = new System.Windows.Forms.NumericUpDown();
            this.lb_ptjmax = new System.Windows.Forms.Label();
            this.nud_ptjmin = new System.Windows.Forms.NumericUpDown();
            this.lb_ptjmin = new System.Windows.Forms.Label();
            this.nud_largoid = new System.Windows.Forms.NumericUpDown();
            this.lb_largoid = new System.Windows.Forms.Label();
            this.nud_pcdec = new System.Windows.Forms.NumericUpDown();
            this.lb_pcdec = new System.Windows.Forms.Label();
            this.nud_notadec = new System.Windows.Forms.NumericUpDown();
            this.lb_notadec = new System.Windows.Forms.Label();
            this.nud_notabapp = new System.Windows.Forms.NumericUpDown();
            this.lb_notabapp = new System.Windows.Forms.Label();
            this.nud_notaporc = new System.Windows.Forms.NumericUpDown();
            this.lb_notaporc = new System.Windows.Forms.Label();
            this.nud_notamin = new System.Windows.Forms.NumericUpDown();
            this.lb_notamin = new System.Windows.Forms.Label();
            this.nud_notamax = new System.Windows.Forms.NumericUpDown();
            this.lb_notamax = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjdec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjcastigo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_largoid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pcdec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notadec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notabapp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notaporc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notamin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notamax)).BeginInit();
            this.SuspendLayout();
            // 
            // nud_ptjdec
            // 
            this.nud_ptjdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ptjdec.Location = new System.Drawing.Point(479, 188);
            this.nud_ptjdec.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_ptjdec.Name = "nud_ptjdec";
            this.nud_ptjdec.Size = new System.Drawing.Size(75, 24);
            this.nud_ptjdec.TabIndex = 8;
            this.nud_ptjdec.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_ptjdec
            // 
            this.lb_ptjdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ptjdec.Location = new System.Drawing.Point(308, 188);
            this.lb_ptjdec.Name = "lb_ptjdec";
            this.lb_ptjdec.Size = new System.Drawing.Size(165, 45);
            this.lb_ptjdec.TabIndex = 60;
            this.lb_ptjdec.Text = "label1";
            // 
            // nud_ptjcastigo
            // 
            this.nud_ptjcastigo.DecimalPlaces = 2;
            this.nud_ptjcastigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ptjcastigo.Location = new System.Drawing.Point(479, 140);
            this.nud_ptjcastigo.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_ptjcastigo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_ptjcastigo.Name = "nud_ptjcastigo";
            this.nud_ptjcastigo.Size = new System.Drawing.Size(75, 24);
            this.nud_ptjcastigo.TabIndex = 6;
            this.nud_ptjcastigo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_ptjcastigo.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_ptjcastigo
            // 
            this.lb_ptjcastigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ptjcastigo.Location = new System.Drawing.Point(308, 140);
            this.lb_ptjcastigo.Name = "lb_ptjcastigo";
            this.lb_ptjcastigo.Size = new System.Drawing.Size(165, 45);
            this.lb_ptjcastigo.TabIndex = 58;
            this.lb_ptjcastigo.Text = "label1";
            // 
            // nud_ptjmax
            // 
            this.nud_ptjmax.DecimalPlaces = 2;
            this.nud_ptjmax.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ptjmax.Location = new System.Drawing.Point(479, 92);
            this.nud_ptjmax.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_ptjmax.Name = "nud_ptjmax";
            this.nud_ptjmax.Size = new System.Drawing.Size(75, 24);
            this.nud_ptjmax.TabIndex = 4;
            this.nud_ptjmax.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_ptjmax
            // 
            this.lb_ptjmax.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ptjmax.Location = new System.Drawing.Point(308, 92);
            this.lb_ptjmax.Name = "lb_ptjmax";
            this.lb_ptjmax.Size = new System.Drawing.Size(165, 45);
            this.lb_ptjmax.TabIndex = 56;
            this.lb_ptjmax.Text = "label1";
            // 
            // nud_ptjmin
            // 
            this.nud_ptjmin.DecimalPlaces = 2;
            this.nud_ptjmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_ptjmin.Location = new System.Drawing.Point(479, 44);
            this.nud_ptjmin.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_ptjmin.Name = "nud_ptjmin";
            this.nud_ptjmin.Size = new System.Drawing.Size(75, 24);
            this.nud_ptjmin.TabIndex = 2;
            this.nud_ptjmin.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_ptjmin
            // 
            this.lb_ptjmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ptjmin.Location = new System.Drawing.Point(308, 44);
            this.lb_ptjmin.Name = "lb_ptjmin";
            this.lb_ptjmin.Size = new System.Drawing.Size(165, 45);
            this.lb_ptjmin.TabIndex = 54;
            this.lb_ptjmin.Text = "label1";
            this.lb_ptjmin.Click += new System.EventHandler(this.lb_ptjmin_Click);
            // 
            // nud_largoid
            // 
            this.nud_largoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_largoid.Location = new System.Drawing.Point(479, 284);
            this.nud_largoid.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nud_largoid.Name = "nud_largoid";
            this.nud_largoid.Size = new System.Drawing.Size(75, 24);
            this.nud_largoid.TabIndex = 11;
            this.nud_largoid.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_largoid
            // 
            this.lb_largoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_largoid.Location = new System.Drawing.Point(308, 284);
            this.lb_largoid.Name = "lb_largoid";
            this.lb_largoid.Size = new System.Drawing.Size(165, 45);
            this.lb_largoid.TabIndex = 52;
            this.lb_largoid.Text = "label1";
            // 
            // nud_pcdec
            // 
            this.nud_pcdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_pcdec.Location = new System.Drawing.Point(479, 236);
            this.nud_pcdec.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_pcdec.Name = "nud_pcdec";
            this.nud_pcdec.Size = new System.Drawing.Size(75, 24);
            this.nud_pcdec.TabIndex = 10;
            this.nud_pcdec.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_pcdec
            // 
            this.lb_pcdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_pcdec.Location = new System.Drawing.Point(308, 236);
            this.lb_pcdec.Name = "lb_pcdec";
            this.lb_pcdec.Size = new System.Drawing.Size(165, 45);
            this.lb_pcdec.TabIndex = 50;
            this.lb_pcdec.Text = "label1";
            // 
            // nud_notadec
            // 
            this.nud_notadec.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_notadec.Location = new System.Drawing.Point(201, 236);
            this.nud_notadec.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_notadec.Name = "nud_notadec";
            this.nud_notadec.Size = new System.Drawing.Size(75, 24);
            this.nud_notadec.TabIndex = 9;
            this.nud_notadec.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_notadec
            // 
            this.lb_notadec.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_notadec.Location = new System.Drawing.Point(30, 236);
            this.lb_notadec.Name = "lb_notadec";
            this.lb_notadec.Size = new System.Drawing.Size(165, 51);
            this.lb_notadec.TabIndex = 48;
            this.lb_notadec.Text = "label1";
            // 
            // nud_notabapp
            // 
            this.nud_notabapp.DecimalPlaces = 2;
            this.nud_notabapp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_notabapp.Location = new System.Drawing.Point(201, 188);
            this.nud_notabapp.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_notabapp.Name = "nud_notabapp";
            this.nud_notabapp.Size = new System.Drawing.Size(75, 24);
            this.nud_notabapp.TabIndex = 7;
            this.nud_notabapp.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_notabapp
            // 
            this.lb_notabapp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_notabapp.Location = new System.Drawing.Point(30, 188);
            this.lb_notabapp.Name = "lb_notabapp";
            this.lb_notabapp.Size = new System.Drawing.Size(165, 51);
            this.lb_notabapp.TabIndex = 46;
            this.lb_notabapp.Text = "label1";
            // 
            // nud_notaporc
            // 
            this.nud_notaporc.DecimalPlaces = 2;
            this.nud_notaporc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_notaporc.Location = new System.Drawing.Point(201, 140);
            this.nud_notaporc.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_notaporc.Name = "nud_notaporc";
            this.nud_notaporc.Size = new System.Drawing.Size(75, 24);
            this.nud_notaporc.TabIndex = 5;
            this.nud_notaporc.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_notaporc
            // 
            this.lb_notaporc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_notaporc.Location = new System.Drawing.Point(30, 140);
            this.lb_notaporc.Name = "lb_notaporc";
            this.lb_notaporc.Size = new System.Drawing.Size(165, 51);
            this.lb_notaporc.TabIndex = 44;
            this.lb_notaporc.Text = "label1";
            // 
            // nud_notamin
            // 
            this.nud_notamin.DecimalPlaces = 2;
            this.nud_notamin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_notamin.Location = new System.Drawing.Point(201, 44);
            this.nud_notamin.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_notamin.Name = "nud_notamin";
            this.nud_notamin.Size = new System.Drawing.Size(75, 24);
            this.nud_notamin.TabIndex = 1;
            this.nud_notamin.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_notamin
            // 
            this.lb_notamin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_notamin.Location = new System.Drawing.Point(30, 44);
            this.lb_notamin.Name = "lb_notamin";
            this.lb_notamin.Size = new System.Drawing.Size(165, 51);
            this.lb_notamin.TabIndex = 42;
            this.lb_notamin.Text = "label1";
            // 
            // nud_notamax
            // 
            this.nud_notamax.DecimalPlaces = 2;
            this.nud_notamax.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_notamax.Location = new System.Drawing.Point(201, 92);
            this.nud_notamax.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nud_notamax.Name = "nud_notamax";
            this.nud_notamax.Size = new System.Drawing.Size(75, 24);
            this.nud_notamax.TabIndex = 3;
            this.nud_notamax.ValueChanged += new System.EventHandler(this.nud_Gen_ValueChanged);
            // 
            // lb_notamax
            // 
            this.lb_notamax.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_notamax.Location = new System.Drawing.Point(30, 92);
            this.lb_notamax.Name = "lb_notamax";
            this.lb_notamax.Size = new System.Drawing.Size(165, 51);
            this.lb_notamax.TabIndex = 40;
            this.lb_notamax.Text = "label1";
            // 
            // MT_Parametros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.nud_ptjdec);
            this.Controls.Add(this.lb_ptjdec);
            this.Controls.Add(this.nud_ptjcastigo);
            this.Controls.Add(this.lb_ptjcastigo);
            this.Controls.Add(this.nud_ptjmax);
            this.Controls.Add(this.lb_ptjmax);
            this.Controls.Add(this.nud_ptjmin);
            this.Controls.Add(this.lb_ptjmin);
            this.Controls.Add(this.nud_largoid);
            this.Controls.Add(this.lb_largoid);
            this.Controls.Add(this.nud_pcdec);
            this.Controls.Add(this.lb_pcdec);
            this.Controls.Add(this.nud_notadec);
            this.Controls.Add(this.lb_notadec);
            this.Controls.Add(this.nud_notabapp);
            this.Controls.Add(this.lb_notabapp);
            this.Controls.Add(this.nud_notaporc);
            this.Controls.Add(this.lb_notaporc);
            this.Controls.Add(this.nud_notamin);
            this.Controls.Add(this.lb_notamin);
            this.Controls.Add(this.nud_notamax);
            this.Controls.Add(this.lb_notamax);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Parametros";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjdec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjcastigo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjmax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ptjmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_largoid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_pcdec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notadec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notabapp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notaporc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notamin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_notamax)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the labels and tooltips before CargaParams, so the spinners are filled behind
        /// labels that are already translated.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter x = new DMSoft.SkinCrafter();
            x.SetCustomSkinWnd((int)this.Handle, "MT_Background", false);

            lb_notamin.Text = GEN_Locale.MT_PARAMETROS_NOTAMIN;
            lb_notamax.Text = GEN_Locale.MT_PARAMETROS_NOTAMAX;
            lb_notabapp.Text = GEN_Locale.MT_PARAMETROS_NOTAAPP;
            lb_notaporc.Text = GEN_Locale.MT_PARAMETROS_NOTAPORCEV;
            lb_notadec.Text = GEN_Locale.MT_PARAMETROS_NOTADEC;
            lb_ptjmin.Text = GEN_Locale.MT_PARAMETROS_PTJMIN;
            lb_ptjmax.Text = GEN_Locale.MT_PARAMETROS_PTJMAX;
            lb_ptjcastigo.Text = GEN_Locale.MT_PARAMETROS_PTJCASTIGO;
            lb_ptjdec.Text = GEN_Locale.MT_PARAMETROS_PTJDEC;
            lb_pcdec.Text = GEN_Locale.MT_PARAMETROS_PORCDEC;
            lb_largoid.Text = GEN_Locale.MT_PARAMETROS_LARGOID;

            toolTip1.SetToolTip(lb_notaporc, GEN_Locale.NOTAPORCEV_TTIP);
            toolTip2.SetToolTip(lb_ptjcastigo, GEN_Locale.PTJCASTIGO_TTIP);

            CargaParams();
        }

        private void CargaParams()
        {
            ADODB.Recordset rs = new Recordset();
            ADODB.Connection conn = new Connection();
            string strsql = "";


            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();
            // The query matches every row but reads only the first, so only one settings row is
            // ever shown or edited.
            strsql = "Select * from pg_parametros_generales PG where 1=1 limit 1 ;";

            rs.Open(strsql, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

            Corp = new Params();
            // Without a row, Corp keeps whatever values a new Params starts with.
            if (rs.RecordCount > 0)
            {
                // Each column is copied only when ActualSize is above zero. A null or empty field
                // leaves the matching Params property unchanged, and Convert never sees it.
                if (rs.Fields["pg_id"].ActualSize > 0) { Corp.ParametroID = Convert.ToInt64(rs.Fields["pg_id"].Value); }
                if (rs.Fields["pg_puntaje_max"].ActualSize > 0) { Corp.PuntajeMaximo = Convert.ToDecimal(rs.Fields["pg_puntaje_max"].Value); }
                if (rs.Fields["pg_puntaje_min"].ActualSize > 0) { Corp.PuntajeMinimo = Convert.ToDecimal(rs.Fields["pg_puntaje_min"].Value); }
                if (rs.Fields["pg_puntaje_div"].ActualSize > 0) { Corp.PuntajeCastigo = Convert.ToDecimal(rs.Fields["pg_puntaje_div"].Value); }
                if (rs.Fields["pg_nota_max"].ActualSize > 0) { Corp.NotaMaxima = Convert.ToDecimal(rs.Fields["pg_nota_max"].Value); }
                if (rs.Fields["pg_nota_min"].ActualSize > 0) { Corp.NotaMinima = Convert.ToDecimal(rs.Fields["pg_nota_min"].Value); }
                if (rs.Fields["pg_nota_app"].ActualSize > 0) { Corp.NotaAprobacion = Convert.ToDecimal(rs.Fields["pg_nota_app"].Value); }
                if (rs.Fields["pg_nota_porc"].ActualSize > 0) { Corp.NotaPorcentajeEv = Convert.ToDecimal(rs.Fields["pg_nota_porc"].Value); }
                if (rs.Fields["pg_ndec_porc"].ActualSize > 0) { Corp.PorcentajeNumDecimales = Convert.ToInt32(rs.Fields["pg_ndec_porc"].Value); }
                if (rs.Fields["pg_ndec_nota"].ActualSize > 0) { Corp.NotaNumDecimales = Convert.ToInt32(rs.Fields["pg_ndec_nota"].Value); }
                if (rs.Fields["pg_ndec_ptje"].ActualSize > 0) { Corp.PuntajeNumDecimales = Convert.ToInt32(rs.Fields["pg_ndec_ptje"].Value); }
                if (rs.Fields["pg_largo_id"].ActualSize > 0) { Corp.LargoID = Convert.ToInt32(rs.Fields["pg_largo_id"].Value); }
            }

            // The transaction wraps only this read and is committed before any save, so
            // GuardarTodo does not run inside it.
            rs.Close();
            conn.CommitTrans();
            conn.Close();

            // With no settings row, the screen's own values are saved as the first one.
            if (Corp.ParametroID <= 0) { GuardarTodo(); }

            // Turned off before the spinners are filled. Otherwise each of the eleven assignments
            // below would call GuardarTodo with a mix of old and new values.
            ValueChanged = false;

            // NumericUpDown throws when Value is outside its Minimum and Maximum. For example, an
            // ID length of 13 exceeds the limit of 12, and a penalty score of 0 is below the
            // minimum of 1.
            nud_largoid.Value = Corp.LargoID;
            nud_notabapp.Value = Corp.NotaAprobacion;
            nud_notadec.Value = Corp.NotaNumDecimales;
            nud_notamax.Value = Corp.NotaMaxima;
            nud_notamin.Value = Corp.NotaMinima;
            nud_notaporc.Value = Corp.NotaPorcentajeEv;
            nud_pcdec.Value = Corp.PorcentajeNumDecimales;
            nud_ptjcastigo.Value = Corp.PuntajeCastigo;
            nud_ptjdec.Value = Corp.PuntajeNumDecimales;
            nud_ptjmax.Value = Corp.PuntajeMaximo;
            nud_ptjmin.Value = Corp.PuntajeMinimo;

            ValueChanged = true;

        }

        /// <summary>
        /// Copies every spinner into Corp and saves them all together, so one edit writes the whole
        /// row. Corp must already exist, which CargaParams ensures.
        /// </summary>
        private void GuardarTodo()
        {
            Corp.LargoID = nud_largoid.Value;
            Corp.NotaAprobacion = nud_notabapp.Value;
            Corp.NotaNumDecimales = nud_notadec.Value;
            Corp.NotaMaxima = nud_notamax.Value;
            Corp.NotaMinima = nud_notamin.Value;
            Corp.NotaPorcentajeEv = nud_notaporc.Value;
            Corp.PorcentajeNumDecimales = nud_pcdec.Value;
            Corp.PuntajeCastigo = nud_ptjcastigo.Value;
            Corp.PuntajeNumDecimales = nud_ptjdec.Value;
            Corp.PuntajeMaximo = nud_ptjmax.Value;
            Corp.PuntajeMinimo = nud_ptjmin.Value;

            // Storing the returned id means a first insert turns later calls into updates of the
            // same row.
            Corp.ParametroID = Corp.InsertUpdatePG(Corp);
        }
        private void lb_ptjmin_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every spinner uses this handler. It saves only after CargaParams has finished loading
        /// and set the gate back to true.
        /// </summary>
        private void nud_Gen_ValueChanged(object sender, EventArgs e)
        {
            if (!ValueChanged) { return; }

            GuardarTodo();
        }
    }
}
