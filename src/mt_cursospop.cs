/*
 * Dialog for entering a course's name, code, description, parent course and level. The caller sets
 * CicloID and then calls LoadBase before showing the form, because LoadBase reads CicloID.
 * LoadBase fills the level list and the parent list from the database. OK is enabled only while
 * the name holds non-whitespace text. Both buttons close the dialog through their DialogResult,
 * leaving the caller to read the public controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public class MT_CursosPop : Form
    {

        /// <summary>
        /// Must be set before LoadBase; parent courses come from the cycle just below this id.
        /// </summary>
        public long CicloID = -1;

        private IContainer components;
        private Label lb_nombre;
        public Button bt_cancel;
        public Button bt_ok;
        public TextBox tx_nombre;
        public TextBox tx_codigo;
        private Label lb_codigo;
        public TextBox tx_descr;
        private Label lb_descr;
        private Label lb_nivel;
        private Label lb_padre;
        public ComboBox cb_padre;
        public ComboBox cb_nivel;


        public MT_CursosPop()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Applies two custom skins to the window and clears the title, then sets localized
        /// captions.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            
            this.Text = "";

            lb_codigo.Text = GEN_Locale.MT_CURSOS_COD;
            lb_nombre.Text = GEN_Locale.MT_CURSOS_NOMBRE;
            lb_descr.Text = GEN_Locale.MT_CURSOS_DESCR;
            lb_nivel.Text =  GEN_Locale.MT_CURSOS_NIVEL;
            lb_padre.Text = GEN_Locale.MT_CURSOS_PADRE;

            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;

        }

        public void LoadBase()
        {
            Connection conn = new ADODB.Connection();
            Recordset adoRSQuery = new ADODB.Recordset();
            String strSQL;

            // Stays -1 when no earlier cycle exists, and the parent query then asks for cl_id =
            // -1.
            long pCiclo = -1; 


            conn.Open(GlobalParams.ConnStr, null, null, 0);
            
            cb_nivel.Items.Clear();
            

            strSQL = "Select niv_id as ID, niv_nombre as NOMBRE ";
            strSQL += "from niv_nivel order by niv_jerarquia ASC;";

            adoRSQuery.Open(strSQL, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

            while (!adoRSQuery.EOF)
            {
                String tmp = "";

                // A name field with ActualSize 0 is added as empty text; the item still keeps its
                // row id.
                if (adoRSQuery.Fields["NOMBRE"].ActualSize > 0)
                    tmp = (adoRSQuery.Fields["NOMBRE"].Value).ToString();

                cb_nivel.Items.Add(new CboxID(tmp, Convert.ToInt64(adoRSQuery.Fields["ID"].Value)));
                adoRSQuery.MoveNext();
            }
            adoRSQuery.Close();


            // Preselects the first level in niv_jerarquia order.
            if (cb_nivel.Items.Count > 0)
                cb_nivel.SelectedIndex = 0;


           
            //cargar los cursos padres del ciclo anterior en caso que exista
            strSQL = "Select cl_id as ID from cl_ciclo where cl_id < " + CicloID.ToString() + " order by cl_id DESC limit 1";

            // Picks the highest cl_id below CicloID; for example, cycles 3, 5 and 8 with CicloID 8
            // give pCiclo 5.
            adoRSQuery.Open(strSQL, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            if (adoRSQuery.RecordCount > 0)
                pCiclo = Convert.ToInt64(adoRSQuery.Fields["ID"].Value);
            adoRSQuery.Close();


            cb_padre.Items.Clear();
            // Entry 0 is always the empty "no parent" item with id -1, so the list is never empty
            // and index 0 selects it.
            cb_padre.Items.Add(new CboxID("", -1)); //ninguno
            strSQL = "Select cur_id as ID, cur_nombre as NOMBRE ";
            strSQL = strSQL + "from cur_curso where cl_id = " + pCiclo.ToString() + " order by cur_nombre ASC;";
            adoRSQuery.Open(strSQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!adoRSQuery.EOF)
            {
                cb_padre.Items.Add(new CboxID((adoRSQuery.Fields["NOMBRE"].Value).ToString(), Convert.ToInt64(adoRSQuery.Fields["ID"].Value)));
                adoRSQuery.MoveNext();
            }
            adoRSQuery.Close();


            if (cb_padre.Items.Count > 0)
                cb_padre.SelectedIndex = 0;

            // One connection serves all three queries and is closed only here.
            conn.Close();
        }

        /// <summary>
        /// bt_ok starts disabled in the designer; this handler keeps it enabled only while the
        /// trimmed name is non-empty.
        /// </summary>
        private void tx_nombre_TextChanged(object sender, EventArgs e)
        {
            if (tx_nombre.Text.Trim().Length > 0)
                bt_ok.Enabled = true;
            else
                bt_ok.Enabled = false;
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
        /// Designer layout; bt_ok returns OK and bt_cancel returns Cancel, and both combos are
        /// DropDownList, so only loaded entries can be picked.
        /// </summary>
        private void InitializeComponent()
        {
            this.tx_nombre = new System.Windows.Forms.TextBox();
            this.lb_nombre = new System.Windows.Forms.Label();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.tx_codigo = new System.Windows.Forms.TextBox();
            this.lb_codigo = new System.Windows.Forms.Label();
            this.tx_descr = new System.Windows.Forms.TextBox();
            this.lb_descr = new System.Windows.Forms.Label();
            this.cb_padre = new System.Windows.Forms.ComboBox();
            this.lb_nivel = new System.Windows.Forms.Label();
            this.lb_padre = new System.Windows.Forms.Label();
            this.cb_nivel = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // tx_nombre
            // 
            this.tx_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_nombre.Location = new System.Drawing.Point(212, 29);
            this.tx_nombre.Name = "tx_nombre";
            this.tx_nombre.Size = new System.Drawing.Size(230, 24);
            this.tx_nombre.TabIndex = 1;
            this.tx_nombre.TextChanged += new System.EventHandler(this.tx_nombre_TextChanged);
            // 
            // lb_nombre
            // 
            this.lb_nombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_nombre.Location = new System.Drawing.Point(34, 29);
            this.lb_nombre.Name = "lb_nombre";
            this.lb_nombre.Size = new System.Drawing.Size(167, 24);
            this.lb_nombre.TabIndex = 2;
            this.lb_nombre.Text = "label1";
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(337, 274);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Enabled = false;
            this.bt_ok.Location = new System.Drawing.Point(212, 274);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // tx_codigo
            // 
            this.tx_codigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_codigo.Location = new System.Drawing.Point(212, 74);
            this.tx_codigo.Name = "tx_codigo";
            this.tx_codigo.Size = new System.Drawing.Size(230, 24);
            this.tx_codigo.TabIndex = 2;
            // 
            // lb_codigo
            // 
            this.lb_codigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_codigo.Location = new System.Drawing.Point(34, 74);
            this.lb_codigo.Name = "lb_codigo";
            this.lb_codigo.Size = new System.Drawing.Size(167, 24);
            this.lb_codigo.TabIndex = 7;
            this.lb_codigo.Text = "label1";
            // 
            // tx_descr
            // 
            this.tx_descr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_descr.Location = new System.Drawing.Point(212, 120);
            this.tx_descr.Name = "tx_descr";
            this.tx_descr.Size = new System.Drawing.Size(230, 24);
            this.tx_descr.TabIndex = 3;
            // 
            // lb_descr
            // 
            this.lb_descr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_descr.Location = new System.Drawing.Point(34, 120);
            this.lb_descr.Name = "lb_descr";
            this.lb_descr.Size = new System.Drawing.Size(167, 24);
            this.lb_descr.TabIndex = 14;
            this.lb_descr.Text = "label1";
            // 
            // cb_padre
            // 
            this.cb_padre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_padre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_padre.FormattingEnabled = true;
            this.cb_padre.Location = new System.Drawing.Point(212, 168);
            this.cb_padre.Name = "cb_padre";
            this.cb_padre.Size = new System.Drawing.Size(230, 26);
            this.cb_padre.TabIndex = 4;
            // 
            // lb_nivel
            // 
            this.lb_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_nivel.Location = new System.Drawing.Point(34, 218);
            this.lb_nivel.Name = "lb_nivel";
            this.lb_nivel.Size = new System.Drawing.Size(167, 24);
            this.lb_nivel.TabIndex = 24;
            this.lb_nivel.Text = "label1";
            // 
            // lb_padre
            // 
            this.lb_padre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_padre.Location = new System.Drawing.Point(34, 168);
            this.lb_padre.Name = "lb_padre";
            this.lb_padre.Size = new System.Drawing.Size(167, 24);
            this.lb_padre.TabIndex = 22;
            this.lb_padre.Text = "label1";
            // 
            // cb_nivel
            // 
            this.cb_nivel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_nivel.FormattingEnabled = true;
            this.cb_nivel.Location = new System.Drawing.Point(212, 218);
            this.cb_nivel.Name = "cb_nivel";
            this.cb_nivel.Size = new System.Drawing.Size(230, 26);
            this.cb_nivel.TabIndex = 5;
            // 
            // MT_CursosPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(487, 354);
            this.Controls.Add(this.cb_nivel);
            this.Controls.Add(this.lb_nivel);
            this.Controls.Add(this.lb_padre);
            this.Controls.Add(this.cb_padre);
            this.Controls.Add(this.tx_descr);
            this.Controls.Add(this.lb_descr);
            this.Controls.Add(this.tx_codigo);
            this.Controls.Add(this.lb_codigo);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.tx_nombre);
            this.Controls.Add(this.lb_nombre);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_CursosPop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
