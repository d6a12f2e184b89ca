/*
 * A borderless Windows Forms screen loads questions from the database into a checkbox list and
 * then applies one bulk action to the checked ones. At load, OpcionesOrigen fills the origin
 * combo, and selecting an entry makes OpcionesDestino offer the matching actions. The fetch button
 * runs Obtener, which shows a filter or user dialog and fills the list through ObtienePropias or
 * ObtienePublicas; each item carries a Pregunta in its Tag, and later steps read only its ID. The
 * apply button dispatches on the destination value to ReclasificaPropias, CaducaPreg,
 * SelPrivacidad or CopiarPublica. Each of these opens its own ADODB connection, works item by item
 * with transactions built from concatenated SQL text, and most of them remove handled items from
 * the list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ADODB;
using System.IO;


namespace bratelin
{
	/// <summary>
	/// The checked items of lvw_list are the only input to every write action in the form, and the
	/// origin and destination combos decide which loader and which action run.
	/// </summary>
	public class MT_AdmPreguntas : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent never creates this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each item's text is the question glosa and its Tag is a Pregunta. Sub-items 1 to 3 hold
        /// the classification, objective and access text, and SelPrivacidad rewrites sub-item 3 in
        /// place.
        /// </summary>
        public System.Windows.Forms.ListView lvw_list;
        /// <summary>
        /// Entries are CboxID objects whose Value selects a case in bt_posicionar_Click.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_dest;
        /// <summary>
        /// Starts true and is cleared by the first OpcionesOrigen call, which MT_Load makes.
        /// bt_obtener_Click only calls Obtener once this is false.
        /// </summary>
        bool PrimeraCarga = true;
        private System.Windows.Forms.Label lb_dest;
        private System.Windows.Forms.Label lb_org;
        /// <summary>
        /// Entries are CboxID objects whose Value picks both the destination list in
        /// OpcionesDestino and the fetch branch in Obtener.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_org;
        private System.Windows.Forms.Button bt_unselalldest;
        private System.Windows.Forms.Button bt_selalldest;
        private System.Windows.Forms.Button bt_posicionar;
        private System.Windows.Forms.Button bt_obtener;

        /// <summary>
        /// In-memory question record used as the Tag of list items. The loaders fill only the ID
        /// and one GlosaPregunta, and every action reads only the ID.
        /// </summary>
        internal class Pregunta
        {
            private long id = 0;
            private long usuid = 0;
            private long fpid = 0;
            private long tpid = 0;
            private int fijarpos = 0;
            private int publica = 0;
            /// <summary>
            /// Defaults to the moment the object is built; the loaders never set it from a database
            /// value.
            /// </summary>
            private DateTime creacion = System.DateTime.Now;
            private ArrayList glosas = new ArrayList();
            private ArrayList opciones = new ArrayList();
            private ArrayList romanas = new ArrayList();
            private SecComun scomun = null;
            public Pregunta(long ID)
            {
                id = ID;
            }
            public long ID
            {
                set
                {
                    id = value;
                }
                get
                {
                    return id;
                }
            }

            public long UsuarioID
            {
                set
                {
                    usuid = value;
                }
                get
                {
                    return usuid;
                }
            }

            public long FormatoID
            {
                set
                {
                    fpid = value;
                }
                get
                {
                    return fpid;
                }
            }

            public long TipoID
            {
                set
                {
                    tpid = value;
                }
                get
                {
                    return tpid;
                }
            }

            public int FijarPosicion
            {
                set
                {
                    fijarpos = value;
                }
                get
                {
                    return fijarpos;
                }
            }

            public int EsPublica
            {
                set
                {
                    publica = value;
                }
                get
                {
                    return publica;
                }
            }

            public DateTime FechaCreacion
            {
                set
                {
                    creacion = value;
                }
                get
                {
                    return creacion;
                }
            }

            /// <summary>
            /// The setter appends the assigned list to the existing one as a single element and
            /// does not replace it. Callers add glosas through the getter instead, as the loaders
            /// do with GlosasPregunta.Add.
            /// </summary>
            public ArrayList GlosasPregunta
            {
                set
                {
                    glosas.Add(value);
                }
                get
                {
                    return glosas;
                }
            }

            /// <summary>
            /// Like GlosasPregunta, assigning appends the whole list as one entry, and Romanas
            /// below behaves the same way.
            /// </summary>
            public ArrayList Opciones
            {
                set
                {
                    opciones.Add(value);
                }
                get
                {
                    return opciones;
                }
            }

            public ArrayList Romanas
            {
                set
                {
                    romanas.Add(value);
                }
                get
                {
                    return romanas;
                }
            }
            /// <summary>
            /// A plain reference with no append behaviour; it starts as null.
            /// </summary>
            public SecComun SeccionComun
            {
                set
                {
                    scomun = value;
                }
                get
                {
                    return scomun;
                }
            }
        }
        /// <summary>
        /// Shared base for the parts attached to a question: an id (0 by default), a text (empty by
        /// default) and optional image bytes (null by default).
        /// </summary>
        internal class AnexoPregunta
        {
            long id = 0;
            public long ID
            {
                set
                {
                    id = value;
                }
                get
                {
                    return id;
                }
            }

            string glosa = "";
            public string Glosa
            {
                set
                {
                    glosa = value;
                }
                get
                {
                    return glosa;
                }
            }

            byte[] imagen = null;
            public byte[] Imagen
            {
                set
                {
                    imagen = value;
                }
                get
                {
                    return imagen;
                }
            }
        }
        /// <summary>
        /// Adds an integer Valor to the shared fields, matching the op_valor column that
        /// CopiarPublica copies for options.
        /// </summary>
        internal class Opcion:AnexoPregunta
        {
            int valor = 0;
            public int Valor
            {
                set
                {
                    valor = value;
                }
                get
                {
                    return valor;
                }
            }
        }
        /// <summary>
        /// Romana, GlosaPregunta and SecComun add no members; the type alone tells which kind of
        /// attachment an AnexoPregunta holds.
        /// </summary>
        internal class Romana : AnexoPregunta
        {
        }
        internal class GlosaPregunta : AnexoPregunta
        {
        }
        internal class SecComun : AnexoPregunta
        {
        }

		/// <summary>
		/// Builds the controls only. Skins, texts, columns and combo contents are set later in
		/// MT_Load.
		/// </summary>
		public MT_AdmPreguntas()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The list shows check boxes and allows single selection with full-row
        /// highlight. Both combos are drop-down lists, so only entries added in code can be chosen.
        /// The event hooks set here include cb_org's selection change, wired to
        /// cb_sede_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvw_list = new System.Windows.Forms.ListView();
            this.cb_dest = new System.Windows.Forms.ComboBox();
            this.lb_dest = new System.Windows.Forms.Label();
            this.lb_org = new System.Windows.Forms.Label();
            this.cb_org = new System.Windows.Forms.ComboBox();
            this.bt_unselalldest = new System.Windows.Forms.Button();
            this.bt_selalldest = new System.Windows.Forms.Button();
            this.bt_posicionar = new System.Windows.Forms.Button();
            this.bt_obtener = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.CheckBoxes = true;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(37, 107);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(468, 344);
            this.lvw_list.TabIndex = 3;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.SelectedIndexChanged += new System.EventHandler(this.lvw_list_SelectedIndexChanged);
            this.lvw_list.DoubleClick += new System.EventHandler(this.lvw_list_DoubleClick);
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // cb_dest
            // 
            this.cb_dest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_dest.FormattingEnabled = true;
            this.cb_dest.Location = new System.Drawing.Point(37, 498);
            this.cb_dest.Name = "cb_dest";
            this.cb_dest.Size = new System.Drawing.Size(313, 26);
            this.cb_dest.TabIndex = 7;
            // 
            // lb_dest
            // 
            this.lb_dest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dest.Location = new System.Drawing.Point(34, 471);
            this.lb_dest.Name = "lb_dest";
            this.lb_dest.Size = new System.Drawing.Size(342, 24);
            this.lb_dest.TabIndex = 23;
            this.lb_dest.Text = "label1";
            // 
            // lb_org
            // 
            this.lb_org.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_org.Location = new System.Drawing.Point(34, 33);
            this.lb_org.Name = "lb_org";
            this.lb_org.Size = new System.Drawing.Size(167, 24);
            this.lb_org.TabIndex = 25;
            this.lb_org.Text = "label1";
            // 
            // cb_org
            // 
            this.cb_org.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_org.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_org.FormattingEnabled = true;
            this.cb_org.Location = new System.Drawing.Point(37, 60);
            this.cb_org.Name = "cb_org";
            this.cb_org.Size = new System.Drawing.Size(313, 26);
            this.cb_org.TabIndex = 1;
            this.cb_org.SelectedIndexChanged += new System.EventHandler(this.cb_sede_SelectedIndexChanged);
            this.cb_org.DropDown += new System.EventHandler(this.cb_org_DropDown);
            // 
            // bt_unselalldest
            // 
            this.bt_unselalldest.Location = new System.Drawing.Point(516, 169);
            this.bt_unselalldest.Name = "bt_unselalldest";
            this.bt_unselalldest.Size = new System.Drawing.Size(54, 54);
            this.bt_unselalldest.TabIndex = 5;
            this.bt_unselalldest.UseVisualStyleBackColor = true;
            this.bt_unselalldest.Click += new System.EventHandler(this.bt_unselalldest_Click);
            // 
            // bt_selalldest
            // 
            this.bt_selalldest.Location = new System.Drawing.Point(517, 107);
            this.bt_selalldest.Name = "bt_selalldest";
            this.bt_selalldest.Size = new System.Drawing.Size(54, 54);
            this.bt_selalldest.TabIndex = 4;
            this.bt_selalldest.UseVisualStyleBackColor = true;
            this.bt_selalldest.Click += new System.EventHandler(this.bt_selalldest_Click);
            // 
            // bt_posicionar
            // 
            this.bt_posicionar.Location = new System.Drawing.Point(374, 492);
            this.bt_posicionar.Name = "bt_posicionar";
            this.bt_posicionar.Size = new System.Drawing.Size(131, 39);
            this.bt_posicionar.TabIndex = 8;
            this.bt_posicionar.Text = "button1";
            this.bt_posicionar.UseVisualStyleBackColor = true;
            this.bt_posicionar.Click += new System.EventHandler(this.bt_posicionar_Click);
            // 
            // bt_obtener
            // 
            this.bt_obtener.Location = new System.Drawing.Point(374, 53);
            this.bt_obtener.Name = "bt_obtener";
            this.bt_obtener.Size = new System.Drawing.Size(131, 41);
            this.bt_obtener.TabIndex = 26;
            this.bt_obtener.Text = "button1";
            this.bt_obtener.UseVisualStyleBackColor = true;
            this.bt_obtener.Click += new System.EventHandler(this.bt_obtener_Click);
            // 
            // MT_AdmPreguntas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_obtener);
            this.Controls.Add(this.bt_posicionar);
            this.Controls.Add(this.bt_unselalldest);
            this.Controls.Add(this.bt_selalldest);
            this.Controls.Add(this.lb_org);
            this.Controls.Add(this.cb_org);
            this.Controls.Add(this.lb_dest);
            this.Controls.Add(this.cb_dest);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_AdmPreguntas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Iniciales
        /// <summary>
        /// Runs when the form loads. It skins the form and the two select buttons, sets the
        /// localized texts, creates the four list columns, fills the origin combo and sets up the
        /// tooltips.
        /// </summary>
        private void MT_Load(object sender, System.EventArgs e)
        {
            DMSoft.SkinCrafter lSC = new DMSoft.SkinCrafter();
            lSC.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            lSC.SetCustomSkinWnd(bt_selalldest.Handle.ToInt32(), "SelAll", false);
            lSC.SetCustomSkinWnd(bt_unselalldest.Handle.ToInt32(), "UnSelAll", false);

            this.lb_org.Text = GEN_Locale.MT_ADMPREG_SELORG;
            this.lb_dest.Text = GEN_Locale.MT_ADMPREG_SELDEST;
            this.bt_posicionar.Text = GEN_Locale.GEN_APPLY;
            this.bt_obtener.Text = GEN_Locale.MT_ADMPREG_GET;
            // Columns 0 to 3 line up with the item text and the three sub-items the loaders add,
            // in that order.
            lvw_list.Columns.Add(GEN_Locale.MT_ADMPREG_PREGUNTA, 150);
            lvw_list.Columns.Add(GEN_Locale.MT_ADMPREG_CLASIF, 150);
            lvw_list.Columns.Add(GEN_Locale.MT_ADMPREG_OBJETIVO, 150);
            lvw_list.Columns.Add(GEN_Locale.MT_ADMPREG_ACCESO, 150);
            // Selecting the first origin entry inside this call raises cb_org's
            // SelectedIndexChanged, which fills the destination combo. The call also clears
            // PrimeraCarga.
            OpcionesOrigen();

            // Tooltip timing comes from GlobalParams, and only the select-all and unselect-all
            // buttons get tips.
            ToolTip tt = new ToolTip();
            tt.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            tt.InitialDelay = GlobalParams.TT_InitialDelay;
            tt.ReshowDelay = GlobalParams.TT_ReshowDelay;
            tt.ShowAlways = GlobalParams.TT_ShowAlways;
            tt.SetToolTip(this.bt_selalldest, GEN_Locale.GEN_SELALL);
            tt.SetToolTip(this.bt_unselalldest, GEN_Locale.GEN_UNSELALL);
        }

        /// <summary>
        /// Rebuilds the origin combo. Both branches add the same single entry, with value 1; the
        /// only difference is that the first call also clears PrimeraCarga.
        /// </summary>
        public void OpcionesOrigen()
        {
            cb_org.Items.Clear();
            if (PrimeraCarga)
            {
                    cb_org.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_ORG_CLPPERSONAL, 1));
                PrimeraCarga = false;
            }
            else
            {
                    cb_org.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_ORG_CLPPERSONAL, 1));
            }
            // With at least one entry the first one is selected, and the selection-change handler
            // then runs OpcionesDestino with its value.
            if (cb_org.Items.Count > 0)
            {
                cb_org.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Maps an origin value to the actions it allows. Value 1 adds reclassify (1) and the
        /// action that runs CaducaPreg (4); value 2 adds copy (6); 3 and any other value leave the
        /// combo empty. For example, with origin 1, reclassify is preselected, so
        /// bt_posicionar_Click runs its case 1 unless the user picks the other entry.
        /// </summary>
        public void OpcionesDestino(long OpcionOrigen)
        {
            cb_dest.Items.Clear();
            switch(OpcionOrigen)
            {
                case 1:
                    cb_dest.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_DEST_RECLASIF, 1));
                    cb_dest.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_DEST_DECLARARCAD, 4));
                    break;
                case 2:
                    cb_dest.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_DEST_COPIAR, 6));
                    break;
                case 3:
                    break;
            }
            // An empty combo keeps no selection, and bt_posicionar_Click then returns early.
            if (cb_dest.Items.Count > 0)
            {
                cb_dest.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Normalizes a comma-separated id list by keeping only the pieces that parse as a long and
        /// joining them again with commas. For example, " 3, x,05" becomes "3,5". "-1" survives as
        /// "-1". An empty string gives an empty string, because its single empty piece fails to
        /// parse. Null is returned unchanged.
        /// </summary>
        private static string LimpiaIDs(string ids)
        {
            if (ids == null)
            {
                return ids;
            }
            ArrayList limpios = new ArrayList();
            foreach (string id in ids.Split(','))
            {
                long valor;
                if (long.TryParse(id.Trim(), out valor))
                {
                    limpios.Add(valor.ToString());
                }
            }
            // The ArrayList holds strings, so it is turned into a string array before string.Join.
            return string.Join(",", (string[])limpios.ToArray(typeof(string)));
        }

        /// <summary>
        /// Fills the list with another user's questions that are marked public (preg_publica = 1)
        /// and have no caducidad row. OWNERID is the Tag of the user row picked in Obtener's case
        /// 2. Each result row becomes one list item.
        /// </summary>
        private void ObtienePublicas(long OWNERID)
        {
            ADODB.Recordset objUserRS = new ADODB.RecordsetClass();
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            string sqlcmd = "";
            //Cargar Lista Items
            lvw_list.Items.Clear();
            // Resetting Sorting keeps query order in the list and makes the next column click sort
            // ascending.
            lvw_list.Sorting = System.Windows.Forms.SortOrder.None;

            Conn.Open(GlobalParams.ConnStr, null, null, 0);
            // The transaction wraps only this read and is committed after the recordset is closed.
            Conn.BeginTrans();
            // The question id is aliased as PID, so the loop reads it under a single name even
            // though the * repeats preg_id from the joined tables.
            sqlcmd = "Select PREG.preg_id as PID, * from preg_pregunta PREG join glpr_glosa_pregunta GP ";
            sqlcmd += "on PREG.usu_id = " + OWNERID.ToString() + " ";
            sqlcmd += "and PREG.preg_publica = 1 ";
            sqlcmd += "and PREG.preg_id = GP.preg_id ";
            // The left joins keep questions that have no classification or objective. Each
            // matching link still produces its own row, so a question with two classifications or
            // two glosas appears twice in the list.
            sqlcmd += "left join preg_pregunta_clp_clasif_preg PC ";
            sqlcmd += "on PREG.preg_id = PC.preg_id ";
            sqlcmd += "left join clp_clasif_preg CLP ";
            sqlcmd += "on PC.clp_id = CLP.clp_id ";
            sqlcmd += "left join preg_pregunta_obj_objetivo PO ";
            sqlcmd += "on PREG.preg_id = PO.preg_id ";
            sqlcmd += "left join obj_objetivo OBJ ";
            sqlcmd += "on PO.obj_id = OBJ.obj_id ";
            // Questions with a caducidad row are dropped, and rows come back ordered by glosa id,
            // ascending.
            sqlcmd += "where PREG.preg_id not in (Select preg_id from cadpre_caducidad_pregunta) ";
            sqlcmd += "order by glpr_id ASC; ";

            objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (objUserRS.EOF == false)
            {
                string Glosa = "";
                long PID = 0;
                long GLPRID = 0;
                string CLPN = "";
                string OBJN = "";
                string Acceso = "";
                int preg_publica = 0;

                // Each field is read only when ActualSize is above zero; otherwise the defaults
                // set above stay (empty text, id 0, access value 0).
                if (objUserRS.Fields["glpr_glosa"].ActualSize > 0)
                {
                    Glosa = objUserRS.Fields["glpr_glosa"].Value.ToString();
                    // The stored glosa passes through QSTV1_Misc.remove_text_format_bd before it
                    // is shown as the item text.
                    Glosa = QSTV1_Misc.remove_text_format_bd(ref Glosa);
                }
                if (objUserRS.Fields["PID"].ActualSize > 0)
                {
                    PID = System.Convert.ToInt64(objUserRS.Fields["PID"].Value);
                }
                if (objUserRS.Fields["glpr_id"].ActualSize > 0)
                {
                    GLPRID = System.Convert.ToInt64(objUserRS.Fields["glpr_id"].Value);
                }
                if (objUserRS.Fields["clp_nombre"].ActualSize > 0)
                {
                    CLPN = objUserRS.Fields["clp_nombre"].Value.ToString();
                }
                if (objUserRS.Fields["obj_nombre"].ActualSize > 0)
                {
                    OBJN = objUserRS.Fields["obj_nombre"].Value.ToString();
                }
                if (objUserRS.Fields["preg_publica"].ActualSize > 0)
                {
                    preg_publica = System.Convert.ToInt32(objUserRS.Fields["preg_publica"].Value);
                }
                // The access column text is derived from preg_publica through the two GlobalParams
                // helpers.
                Acceso = GlobalParams.Acceso2String(GlobalParams.ID2Acceso(preg_publica));

                // The Tag keeps only the question id and this one glosa; the later actions use
                // nothing but the id.
                Pregunta Preg = new Pregunta(PID);
                GlosaPregunta GP = new GlosaPregunta();
                GP.ID = GLPRID;
                GP.Glosa = Glosa;
                Preg.GlosasPregunta.Add(GP);

                // An empty classification or objective name is shown as
                // GEN_Locale.MT_ADMPREG_SINCLASIF, so those columns are never blank.
                if (CLPN.Length <= 0)
                {
                    CLPN = GEN_Locale.MT_ADMPREG_SINCLASIF;
                }
                if (OBJN.Length <= 0)
                {
                    OBJN = GEN_Locale.MT_ADMPREG_SINCLASIF;
                }

                ListViewItem lvwitm = lvw_list.Items.Add(Glosa);
                lvwitm.Tag = Preg;
                lvwitm.SubItems.Add(CLPN);
                lvwitm.SubItems.Add(OBJN);
                lvwitm.SubItems.Add(Acceso);
                objUserRS.MoveNext();
            }
            objUserRS.Close();
            Conn.CommitTrans();
            Conn.Close();
        }
        /// <summary>
        /// Fills the list with the current user's questions, filtered by three id lists for
        /// classification, objective and level, taken from the filter dialog's check box tags. For
        /// each list, a non-empty value other than exactly "-1" becomes an inner join limited to
        /// those ids. An empty value keeps a plain left join, and "-1" adds a left join plus a test
        /// for having no link of that kind.
        /// </summary>
        private void ObtienePropias(string CLPID,string OBJID,string NIVID)
        {
            ADODB.Recordset objUserRS = new ADODB.RecordsetClass();
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            string sqlcmd = "";
            string sqlwhere = "";
            // The lists are cleaned before being pasted into the in (...) clauses, so only numeric
            // pieces reach the SQL text.
            CLPID = LimpiaIDs(CLPID);
            OBJID = LimpiaIDs(OBJID);
            NIVID = LimpiaIDs(NIVID);
            //Cargar Lista Items
            lvw_list.Items.Clear();
            lvw_list.Sorting = System.Windows.Forms.SortOrder.None;

            Conn.Open(GlobalParams.ConnStr, null, null, 0);
            Conn.BeginTrans();
            sqlcmd = "Select PREG.preg_id as PID,GP.glpr_glosa as GLPR,* from preg_pregunta PREG join glpr_glosa_pregunta GP ";
            sqlcmd += "on PREG.usu_id = " + GlobalParams.UserID.ToString() + " ";
            sqlcmd += "and PREG.preg_id = GP.preg_id ";

            // Example: CLPID "2,7" adds an inner join on PC.clp_id in (2,7), so only questions
            // linked to classification 2 or 7 remain, one row per matching link. A mixed list such
            // as "-1,3" is not exactly "-1" and also takes this branch.
            if (CLPID.Trim().Length > 0 && CLPID != "-1")
            {
                sqlcmd += "join preg_pregunta_clp_clasif_preg PC ";
                sqlcmd += "on PC.clp_id in ( " + CLPID + ") ";
                sqlcmd += "and PREG.preg_id = PC.preg_id ";
                sqlcmd += "join clp_clasif_preg CLP ";
                sqlcmd += "on PC.clp_id = CLP.clp_id ";
            }
            else
            {
                sqlcmd += "left join preg_pregunta_clp_clasif_preg PC ";
                sqlcmd += "on PREG.preg_id = PC.preg_id ";
                sqlcmd += "left join clp_clasif_preg CLP ";
                sqlcmd += "on PC.clp_id = CLP.clp_id ";
                // For exactly "-1", a not-in test on questions that have any classification link
                // is added to the where clause.
                if (CLPID == "-1")
                {
                    // Only questions with no classification link at all pass this test.
                    sqlwhere += "and PREG.preg_id not in ";
                    sqlwhere += "(select preg_id from preg_pregunta_clp_clasif_preg) ";
                }
            }
            // Objective ids follow the same rule: an inner join for a real list, and a left join
            // plus a not-in test for exactly "-1".
            if (OBJID.Trim().Length > 0 && OBJID != "-1")
            {
                sqlcmd += "join preg_pregunta_obj_objetivo PO ";
                sqlcmd += "on PO.obj_id in ( " + OBJID + ") ";
                sqlcmd += "and PREG.preg_id = PO.preg_id ";
                sqlcmd += "join obj_objetivo OBJ ";
                sqlcmd += "on PO.obj_id = OBJ.obj_id ";
            }
            else
            {
                sqlcmd += "left join preg_pregunta_obj_objetivo PO ";
                sqlcmd += "on PREG.preg_id = PO.preg_id ";
                sqlcmd += "left join obj_objetivo OBJ ";
                sqlcmd += "on PO.obj_id = OBJ.obj_id ";
                if (OBJID == "-1")
                {
                    sqlwhere += "and PREG.preg_id not in ";
                    sqlwhere += "(select preg_id from preg_pregunta_obj_objetivo) ";
                }
            }
            // Levels use the same pattern. The NIV columns are joined but never read in the loop,
            // so this filter only narrows which rows come back.
            if (NIVID.Trim().Length > 0 && NIVID != "-1")
            {
                sqlcmd += "join preg_pregunta_niv_nivel pniv ";
                sqlcmd += "on pniv.niv_id in ( " + NIVID + ") ";
                sqlcmd += "and PREG.preg_id = pniv.preg_id ";
                sqlcmd += "join niv_nivel NIV ";
                sqlcmd += "on pniv.niv_id = NIV.niv_id ";
            }
            else
            {
                sqlcmd += "left join preg_pregunta_niv_nivel pniv ";
                sqlcmd += "on PREG.preg_id = pniv.preg_id ";
                sqlcmd += "left join niv_nivel NIV ";
                sqlcmd += "on pniv.niv_id = NIV.niv_id ";
                if (NIVID == "-1")
                {
                    sqlwhere += "and PREG.preg_id not in ";
                    sqlwhere += "(select preg_id from preg_pregunta_niv_nivel) ";
                }
            }
            // The fixed clause drops questions with a caducidad row and must come before sqlwhere,
            // because each sqlwhere piece starts with "and".
            sqlcmd += "where PREG.preg_id not in (Select preg_id from cadpre_caducidad_pregunta) ";
            sqlcmd += sqlwhere;
            // Ordering by glosa id gives a stable list order until the user sorts a column.
            sqlcmd += "order by glpr_id ASC; ";

            objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (objUserRS.EOF == false)
            {
                string Glosa = "";
                long PID = 0;
                long GLPRID = 0;
                string CLPN = "";
                string OBJN = "";
                string Acceso = "";
                int preg_publica = 0;

                // The glosa is read through the GLPR alias from the select list, not through the
                // glpr_glosa column that ObtienePublicas uses.
                if (objUserRS.Fields["GLPR"].ActualSize > 0)
                {
                    Glosa = objUserRS.Fields["GLPR"].Value.ToString();
                    Glosa = QSTV1_Misc.remove_text_format_bd(ref Glosa);
                }
                if (objUserRS.Fields["PID"].ActualSize > 0)
                {
                    PID = System.Convert.ToInt64(objUserRS.Fields["PID"].Value);
                }
                if (objUserRS.Fields["glpr_id"].ActualSize > 0)
                {
                    GLPRID = System.Convert.ToInt64(objUserRS.Fields["glpr_id"].Value);
                }
                if (objUserRS.Fields["clp_nombre"].ActualSize > 0)
                {
                    CLPN = objUserRS.Fields["clp_nombre"].Value.ToString();
                }
                if (objUserRS.Fields["obj_nombre"].ActualSize > 0)
                {
                    OBJN = objUserRS.Fields["obj_nombre"].Value.ToString();
                }
                if (objUserRS.Fields["preg_publica"].ActualSize > 0)
                {
                    preg_publica = System.Convert.ToInt32(objUserRS.Fields["preg_publica"].Value);
                }
                Acceso = GlobalParams.Acceso2String(GlobalParams.ID2Acceso(preg_publica));

                // Each row becomes one item tagged with a new Pregunta, built in the same way as
                // in ObtienePublicas.
                Pregunta Preg = new Pregunta(PID);
                GlosaPregunta GP = new GlosaPregunta();
                GP.ID = GLPRID;
                GP.Glosa = Glosa;
                Preg.GlosasPregunta.Add(GP);

                if (CLPN.Length <= 0)
                {
                    CLPN = GEN_Locale.MT_ADMPREG_SINCLASIF;
                }
                if (OBJN.Length <= 0)
                {
                    OBJN = GEN_Locale.MT_ADMPREG_SINCLASIF;
                }

                ListViewItem lvwitm = lvw_list.Items.Add(Glosa);
                lvwitm.Tag = Preg;
                lvwitm.SubItems.Add(CLPN);
                lvwitm.SubItems.Add(OBJN);
                lvwitm.SubItems.Add(Acceso);
                objUserRS.MoveNext();
            }
            objUserRS.Close();
            Conn.CommitTrans();
            Conn.Close();
        }
        /// <summary>
        /// Copies each checked question into the current user's account, one transaction per
        /// question, then links the copy to the ids chosen in the filter dialog. A copy gets the
        /// question row, its complexity and level links, its glosas, options and romanas with their
        /// image links, and a common section that copies from the same original section can share.
        /// Copied items leave the list; skipped items stay.
        /// </summary>
        private void CopiarPublica(string CLPID, string OBJID, string NIVID)
        {
            ADODB.Recordset objUserRS = new ADODB.RecordsetClass();
            ADODB.Command objComm = new ADODB.CommandClass();
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            object objeto = System.Type.Missing;
            string sqlcmd = "";
            // nPID receives the new question id, oSCID the original's section id and nSCID the
            // section used for the copy. oPID is reused for each newly inserted glosa, option or
            // romana id.
            long nPID = 0;
            long oPID = 0;
            long oSCID = 0;
            long nSCID = 0;
            ArrayList refids;
            bool caducada = false;
            // publica is never changed below, so every copy is stored with preg_publica 0.
            int publica = 0;
            CLPID = LimpiaIDs(CLPID);
            OBJID = LimpiaIDs(OBJID);
            NIVID = LimpiaIDs(NIVID);

            // One connection serves all items. Each checked item gets its own BeginTrans with a
            // matching commit or rollback, and unchecked items are passed over without a
            // transaction.
            Conn.Open(GlobalParams.ConnStr, null, null, 0);

            foreach (ListViewItem idx in lvw_list.Items)
            {
                if (idx.Checked)
                {
                    Conn.BeginTrans();
                    Pregunta PregOrigen = idx.Tag as Pregunta;
                    caducada = false;
                    // Looks for a recorded copy of this question that has no caducidad row. If one
                    // exists, the flag is set, nothing is written, and the transaction is rolled
                    // back, so an original with a live recorded copy is not copied again.
                    sqlcmd = "select hijo_id from cpreg_copia_pregunta where padre_id = " + PregOrigen.ID.ToString() + " ";
                    sqlcmd += "and hijo_id not in (select preg_id from cadpre_caducidad_pregunta);";
                    objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                    if (objUserRS.RecordCount > 0)
                    {
                        caducada = true;
                    }
                    objUserRS.Close();

                    if (!caducada)
                    {
                        oSCID = 0;
                        // Reads the section linked to the original. When there are several links,
                        // the first row of the recordset is used.
                        sqlcmd = "Select sc_id as ID from sc_seccion_comun_preg_pregunta where preg_id = " + PregOrigen.ID.ToString() + " ";
                        objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        if (objUserRS.RecordCount > 0)
                        {
                            oSCID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                        }
                        objUserRS.Close();

                        if (oSCID > 0)
                        {
                            nSCID = 0;
                            // Searches for a section already linked to any recorded copy of any
                            // question in the original section. For example, originals 10 and 11
                            // share section 5: if a copy of 10 is recorded in cpreg_copia_pregunta
                            // and linked to section 9, copying 11 reuses section 9 instead of
                            // duplicating section 5 again.
                            sqlcmd = "Select sc_id as ID from sc_seccion_comun_preg_pregunta ";
                            sqlcmd += "where preg_id in ( ";
                            sqlcmd += "     select hijo_id from cpreg_copia_pregunta where padre_id in ";
                            sqlcmd += "         (select preg_id from sc_seccion_comun_preg_pregunta where sc_id = " + oSCID.ToString() + " ) ";
                            sqlcmd += "                 ) limit 1;";
                            objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                            if (objUserRS.RecordCount > 0)
                            {
                                nSCID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                            }
                            objUserRS.Close();

                            if (nSCID <= 0)
                            {
                                // Runs only when no copy of that section exists yet. The section
                                // text is duplicated and the new sc_id is read back.
                                // The image links are then repeated for that id, so images
                                // are shared by img_id, not duplicated.
                                sqlcmd = "insert into sc_seccion_comun (sc_glosa) select sc_glosa from sc_seccion_comun where sc_id = " + oSCID.ToString() + " ";
                                objComm.ActiveConnection = Conn;
                                objComm.CommandText = sqlcmd;
                                objComm.Execute(out objeto, ref objeto, 0);

                                // @@IDENTITY gives the last identity generated on this connection,
                                // so it is read right after the insert and before any other insert
                                // runs.
                                sqlcmd = "Select @@IDENTITY as ID;";
                                objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                                if (objUserRS.RecordCount > 0)
                                {
                                    nSCID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                                }
                                objUserRS.Close();

                                sqlcmd = "insert into sc_seccion_comun_img_imagen (sc_id,img_id) select '" + nSCID.ToString() + "', img_id from sc_seccion_comun_img_imagen where sc_id = " + oSCID.ToString() + "; ";
                                objComm.ActiveConnection = Conn;
                                objComm.CommandText = sqlcmd;
                                objComm.Execute(out objeto, ref objeto, 0);
                            }
                           
                        }


                        // The copy belongs to the current user, takes the current time as its
                        // creation date, and keeps the original's fp_id, tp_id and preg_fijar_pos.
                        sqlcmd = "insert into preg_pregunta (usu_id,preg_fecha_creacion,fp_id,tp_id,preg_publica,preg_fijar_pos) ";
                        sqlcmd += " select '" + GlobalParams.UserID.ToString() + "',now(),fp_id,tp_id," + publica.ToString() + ",preg_fijar_pos ";
                        sqlcmd += " from preg_pregunta where preg_id = " + PregOrigen.ID.ToString() + "; ";

                        objComm.ActiveConnection = Conn;
                        objComm.CommandText = sqlcmd;
                        objComm.Execute(out objeto, ref objeto, 0);


                        nPID = 0;
                        // The new question id is read back right after the
                        // insert. Every child row below is attached to this value.
                        sqlcmd = "Select @@IDENTITY as ID;";
                        objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        if (objUserRS.RecordCount > 0)
                        {
                            nPID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                        }
                        objUserRS.Close();

                        // Links the new question to the section id held in nSCID, so the copy
                        // shares the section text found or created above.
                        if (nSCID > 0)
                        {
                            sqlcmd = "insert into sc_seccion_comun_preg_pregunta (sc_id,preg_id) values ";
                            sqlcmd += " (" + nSCID.ToString() + "," + nPID.ToString() + " );";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                        }

                        // Complexity and level links are copied unchanged. The level links may be
                        // replaced further down when the filter supplies levels.
                        sqlcmd = "insert into preg_pregunta_comp_complejidad_pregunta (comp_id,preg_id) ";
                        sqlcmd += " select comp_id," + nPID.ToString() + " " +
                         " from preg_pregunta_comp_complejidad_pregunta where preg_id = " + PregOrigen.ID.ToString() + ";";

                        objComm.ActiveConnection = Conn;
                        objComm.CommandText = sqlcmd;
                        objComm.Execute(out objeto, ref objeto, 0);

                        sqlcmd = "insert into preg_pregunta_niv_nivel (niv_id,preg_id) ";
                        sqlcmd += " select niv_id," + nPID.ToString() + " " +
                         " from preg_pregunta_niv_nivel where preg_id = " + PregOrigen.ID.ToString() + ";";

                        objComm.ActiveConnection = Conn;
                        objComm.CommandText = sqlcmd;
                        objComm.Execute(out objeto, ref objeto, 0);

                        // Child ids are gathered into a list first, because the same recordset
                        // object is reused for the identity reads inside the loop and must be
                        // closed before each one.
                        refids = new ArrayList();
                        sqlcmd = "select glpr_id as ID from glpr_glosa_pregunta where preg_id = " + PregOrigen.ID.ToString() + ";";
                        objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        while (objUserRS.EOF == false)
                        {
                            refids.Add(System.Convert.ToInt64(objUserRS.Fields["ID"].Value));
                            objUserRS.MoveNext();
                        }
                        objUserRS.Close();
                        foreach (long GlosaID in refids)
                        {
                            // Each glosa is duplicated for the new question. Its new id is read
                            // back and given the same img_id links as the old glosa, so the image
                            // rows themselves are shared.
                            sqlcmd = "insert into glpr_glosa_pregunta (glpr_glosa,preg_id) select glpr_glosa," + nPID.ToString() + " ";
                            sqlcmd += " from glpr_glosa_pregunta where glpr_id = " + GlosaID.ToString() + "; ";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);

                            oPID = 0;
                            sqlcmd = "Select @@IDENTITY as ID;";
                            objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                            if (objUserRS.RecordCount > 0)
                            {
                                oPID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                            }
                            objUserRS.Close();

                            sqlcmd = "insert into glpr_glosa_pregunta_img_imagen (glpr_id,img_id) select '" + oPID.ToString() + "', img_id from glpr_glosa_pregunta_img_imagen where glpr_id = " + GlosaID.ToString() + "; ";
                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                        }

                        // Options follow the same pattern: op_glosa and op_valor are duplicated,
                        // the new op_id is read back, and the image links are repeated for it.
                        refids = new ArrayList();
                        sqlcmd = "select op_id as ID from op_opcion where preg_id = " + PregOrigen.ID.ToString() + ";";
                        objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        while (objUserRS.EOF == false)
                        {
                            refids.Add(System.Convert.ToInt64(objUserRS.Fields["ID"].Value));
                            objUserRS.MoveNext();
                        }
                        objUserRS.Close();
                        foreach (long OpID in refids)
                        {
                            sqlcmd = "insert into op_opcion (op_glosa,op_valor,preg_id) select op_glosa,op_valor," + nPID.ToString() + " ";
                            sqlcmd += " from op_opcion where op_id = " + OpID.ToString() + "; ";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);

                            oPID = 0;
                            sqlcmd = "Select @@IDENTITY as ID;";
                            objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                            if (objUserRS.RecordCount > 0)
                            {
                                oPID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                            }
                            objUserRS.Close();

                            sqlcmd = "insert into op_opcion_img_imagen (op_id,img_id) select '" + oPID.ToString() + "', img_id from op_opcion_img_imagen where op_id = " + OpID.ToString() + "; ";
                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);


                        }

                        // Romanas follow the same pattern: rom_glosa is duplicated and the image
                        // links are repeated under the new rom_id.
                        refids = new ArrayList();
                        sqlcmd = "select rom_id as ID from rom_romana where preg_id = " + PregOrigen.ID.ToString() + ";";
                        objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        while (objUserRS.EOF == false)
                        {
                            refids.Add(System.Convert.ToInt64(objUserRS.Fields["ID"].Value));
                            objUserRS.MoveNext();
                        }
                        objUserRS.Close();
                        foreach (long RomID in refids)
                        {
                            sqlcmd = "insert into rom_romana (rom_glosa,preg_id) select rom_glosa," + nPID.ToString() + " ";
                            sqlcmd += " from rom_romana where rom_id = " + RomID.ToString() + "; ";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);

                            oPID = 0;
                            sqlcmd = "Select @@IDENTITY as ID;";
                            objUserRS.Open(sqlcmd, Conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                            if (objUserRS.RecordCount > 0)
                            {
                                oPID = System.Convert.ToInt64(objUserRS.Fields["ID"].Value);
                            }
                            objUserRS.Close();

                            sqlcmd = "insert into rom_romana_img_imagen (rom_id,img_id) select '" + oPID.ToString() + "', img_id from rom_romana_img_imagen where rom_id = " + RomID.ToString() + "; ";
                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                        }

                        // Classification and objective ids from the filter are added as links. The
                        // original's links of these kinds are not copied, so the filter ids are
                        // the copy's only ones, and an empty list leaves it with no links of that
                        // kind.
                        if (CLPID.Trim().Length > 0)
                        {
                            string[] ids = CLPID.Split(',');
                            foreach (string id in ids)
                            {
                                sqlcmd = "insert into preg_pregunta_clp_clasif_preg (clp_id,preg_id) values (";
                                sqlcmd += " " + id + "," + nPID.ToString() + ");";

                                objComm.ActiveConnection = Conn;
                                objComm.CommandText = sqlcmd;
                                objComm.Execute(out objeto, ref objeto, 0);
                            }
                        }
                        if (OBJID.Trim().Length > 0)
                        {
                            string[] ids = OBJID.Split(',');
                            foreach (string id in ids)
                            {
                                sqlcmd = "insert into preg_pregunta_obj_objetivo (obj_id,preg_id) values (";
                                sqlcmd += " " + id + "," + nPID.ToString() + ");";

                                objComm.ActiveConnection = Conn;
                                objComm.CommandText = sqlcmd;
                                objComm.Execute(out objeto, ref objeto, 0);
                            }
                        }
                        // A non-empty level list replaces the level links copied earlier by
                        // deleting them first. For example, an original at levels 1 and 2 copied
                        // with filter "3" ends up at level 3 only. An empty list keeps the copied
                        // levels.
                        if (NIVID.Trim().Length > 0)
                        {
                            sqlcmd = "delete from preg_pregunta_niv_nivel where preg_id = " + nPID.ToString() + ";";
                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                            string[] ids = NIVID.Split(',');
                            foreach (string id in ids)
                            {
                                sqlcmd = "insert into preg_pregunta_niv_nivel (niv_id,preg_id) values (";
                                sqlcmd += " " + id + "," + nPID.ToString() + ");";

                                objComm.ActiveConnection = Conn;
                                objComm.CommandText = sqlcmd;
                                objComm.Execute(out objeto, ref objeto, 0);
                            }
                        }
                        // The commit happens per question, so copies made for earlier items stay
                        // in place even if a later item stops with an error.
                        Conn.CommitTrans();
                        // A copied item is taken off the list, so repeating the action does not
                        // pick it up again.
                        idx.Remove();
                    }
                    else
                    {
                        // Nothing was written for a skipped item, so the rollback only closes its
                        // open transaction.
                        Conn.RollbackTrans();
                    }
                }
            }
            
            Conn.Close();
        }
        /// <summary>
        /// Replaces the classification, objective and level links of each checked question with the
        /// ids from the filter, one transaction per question, and removes each handled item from
        /// the list. A kind is touched only when its cleaned list is non-empty: the old links of
        /// that kind are deleted and one row is inserted per id. For example, CLPID "4,6" with
        /// empty objective and level lists leaves objectives and levels as they were and gives the
        /// question exactly classifications 4 and 6.
        /// </summary>
        private void ReclasificaPropias(string CLPID,string OBJID,string NIVID)
        {
            ADODB.Recordset objUserRS = new ADODB.RecordsetClass();
            ADODB.Command objComm = new ADODB.CommandClass();
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            object objeto = System.Type.Missing;
            string sqlcmd = "";
            CLPID = LimpiaIDs(CLPID);
            OBJID = LimpiaIDs(OBJID);
            NIVID = LimpiaIDs(NIVID);

            Conn.Open(GlobalParams.ConnStr, null, null, 0);
            foreach (ListViewItem idx in lvw_list.Items)
            {
                if (idx.Checked)
                {
                    Conn.BeginTrans();
                    Pregunta PregOrigen = idx.Tag as Pregunta;

                    if (CLPID.Trim().Length > 0)
                    {
                        sqlcmd = "delete from preg_pregunta_clp_clasif_preg where preg_id = " + PregOrigen.ID.ToString() + ";";
                        objComm.ActiveConnection = Conn;
                        objComm.CommandText = sqlcmd;
                        objComm.Execute(out objeto, ref objeto, 0);

                        // The cleaned list has no empty pieces, so each split id yields one
                        // insert.
                        string[] ids = CLPID.Split(',');
                        foreach (string id in ids)
                        {
                            sqlcmd = "insert into preg_pregunta_clp_clasif_preg (clp_id,preg_id) values (";
                            sqlcmd += " " + id + "," + PregOrigen.ID.ToString() + ");";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                        }
                    }
                    if (OBJID.Trim().Length > 0)
                    {
                        sqlcmd = "delete from preg_pregunta_obj_objetivo where preg_id = " + PregOrigen.ID.ToString() + ";";
                        objComm.ActiveConnection = Conn;
                        objComm.CommandText = sqlcmd;
                        objComm.Execute(out objeto, ref objeto, 0);

                        string[] ids = OBJID.Split(',');
                        foreach (string id in ids)
                        {
                            sqlcmd = "insert into preg_pregunta_obj_objetivo (obj_id,preg_id) values (";
                            sqlcmd += " " + id + "," + PregOrigen.ID.ToString() + ");";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                        }

                    }
                    if (NIVID.Trim().Length > 0)
                    {
                        sqlcmd = "delete from preg_pregunta_niv_nivel where preg_id = " + PregOrigen.ID.ToString() + ";";
                        objComm.ActiveConnection = Conn;
                        objComm.CommandText = sqlcmd;
                        objComm.Execute(out objeto, ref objeto, 0);

                        string[] ids = NIVID.Split(',');
                        foreach (string id in ids)
                        {
                            sqlcmd = "insert into preg_pregunta_niv_nivel (niv_id,preg_id) values (";
                            sqlcmd += " " + id + "," + PregOrigen.ID.ToString() + ");";

                            objComm.ActiveConnection = Conn;
                            objComm.CommandText = sqlcmd;
                            objComm.Execute(out objeto, ref objeto, 0);
                        }

                    }
                    // Each question commits on its own, so items handled before a failure keep
                    // their new links.
                    Conn.CommitTrans();
                    idx.Remove();
                }
            }
            Conn.Close();
        }

        /// <summary>
        /// Writes PRIV into preg_publica for every checked question and updates the access column
        /// in place; the items stay in the list. A transaction is opened and committed for every
        /// item, checked or not, and only checked items produce an update.
        /// </summary>
        private void SelPrivacidad(int PRIV)
        {
            ADODB.Recordset objUserRS = new ADODB.RecordsetClass();
            ADODB.Command objComm = new ADODB.CommandClass();
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            object objeto = System.Type.Missing;
            string sqlcmd = "";

            Conn.Open(GlobalParams.ConnStr, null, null, 0);
            foreach (ListViewItem idx in lvw_list.Items)
            {
                Conn.BeginTrans();
                if (idx.Checked)
                {
                    Pregunta PregOrigen = idx.Tag as Pregunta;

                    sqlcmd = "update preg_pregunta set preg_publica = " + PRIV.ToString() + " where preg_id = " + PregOrigen.ID.ToString() + ";";
                    objComm.ActiveConnection = Conn;
                    objComm.CommandText = sqlcmd;
                    objComm.Execute(out objeto, ref objeto, 0);
                    // Only the displayed text changes here, because the Pregunta in the Tag holds
                    // no access value to update.
                    idx.SubItems[3].Text = GlobalParams.Acceso2String(PRIV);
                }
                Conn.CommitTrans();
            }
            Conn.Close();
        }
        /// <summary>
        /// Adds a caducidad row dated now for each checked question and removes the item from the
        /// list. Both loaders exclude questions that have such a row, so these questions no longer
        /// load.
        /// </summary>
        private void CaducaPreg()
        {
            ADODB.Recordset objUserRS = new ADODB.RecordsetClass();
            ADODB.Command objComm = new ADODB.CommandClass();
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            object objeto = System.Type.Missing;
            string sqlcmd = "";

            Conn.Open(GlobalParams.ConnStr, null, null, 0);
            foreach (ListViewItem idx in lvw_list.Items)
            {
                // As in SelPrivacidad, the transaction wraps every item whether or not it is
                // checked.
                Conn.BeginTrans();
                if (idx.Checked)
                {
                    Pregunta PregOrigen = idx.Tag as Pregunta;

                    // Deleting before the insert leaves a single caducidad row per question, even
                    // when one already existed.
                    sqlcmd = "delete from cadpre_caducidad_pregunta where preg_id = " + PregOrigen.ID.ToString() + ";";
                    objComm.ActiveConnection = Conn;
                    objComm.CommandText = sqlcmd;
                    objComm.Execute(out objeto, ref objeto, 0);
                

                    sqlcmd = "insert into cadpre_caducidad_pregunta (cadpre_fecha,preg_id) values (now()," + PregOrigen.ID.ToString() + ");";
                    objComm.ActiveConnection = Conn;
                    objComm.CommandText = sqlcmd;
                    objComm.Execute(out objeto, ref objeto, 0);
                    idx.Remove();
                }
                Conn.CommitTrans();
            }
            Conn.Close();
        }
        #endregion



        #region Eventos
        /// <summary>
        /// The direction flips based on the list's current Sorting, which the loaders reset to
        /// None, so the first click after a load sorts ascending and the next one descending.
        /// Columns 0 to 2 compare as text; column 3 gets no CompararPor assignment and keeps the
        /// sorter's default comparison.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Create an instance of the ListViewColumnSort object and assign
            // it to the ListView.
            ListViewColumnSort Sorter = new ListViewColumnSort(e.Column);
            // Determine what the last sort order was, and change it.
            if (lvw_list.Sorting == System.Windows.Forms.SortOrder.Ascending)
            {
                Sorter.Sorting = System.Windows.Forms.SortOrder.Descending;
            }
            else
            {
                Sorter.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            // Set the ListView to the new sort order.
            lvw_list.Sorting = Sorter.Sorting;
            switch (e.Column)
            {
                case 0:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 2:
                    Sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }
            // Assign the new sorting function.
            lvw_list.ListViewItemSorter = Sorter;
        }
        /// <summary>
        /// Wired to cb_org's selection change. It refreshes the destination actions for the chosen
        /// origin and does nothing when no entry is selected.
        /// </summary>
        private void cb_sede_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            long OpcionOrigen = 0;

            if (cb_org.SelectedItem == null)
            {
                return;
            }
            CboxID dataID = (CboxID)cb_org.SelectedItem;
            OpcionOrigen = dataID.Value;

            OpcionesDestino(OpcionOrigen);
        }
        /// <summary>
        /// Checks every item, so the next action applies to the whole list.
        /// </summary>
        private void bt_selalldest_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem idx in lvw_list.Items)
            {
                idx.Checked = true;
            }
        }
        /// <summary>
        /// Clears every check box, so the write actions then find nothing to act on.
        /// </summary>
        private void bt_unselalldest_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem idx in lvw_list.Items)
            {
                idx.Checked = false;
            }
        }
        /// <summary>
        /// Loads the list according to the selected origin. It casts cb_org.SelectedItem without a
        /// null test, so it relies on bt_obtener_Click having checked the selection first.
        /// </summary>
        private void Obtener()
        {
            long OpcionOrigen = 0;
            CboxID dataID = (CboxID)cb_org.SelectedItem;
            OpcionOrigen = dataID.Value;
            switch (OpcionOrigen)
            {
                // Origin 1: the filter dialog, in get mode, supplies the three id lists through
                // the Tag of its check boxes, each turned into text with ToString.
                case 1:
                    MT_AdmPreguntasPop_SelFiltro filtro = new MT_AdmPreguntasPop_SelFiltro();
                    filtro.Owner = this;
                    filtro.Text = "";
                    filtro.isGet = true;
                    if (filtro.ShowDialog() == DialogResult.OK)
                    {
                        ObtienePropias(filtro.ck_tema.Tag.ToString(),filtro.ck_obj.Tag.ToString(),filtro.ck_nivel.Tag.ToString());
                    }
                    break;
                // Origin 2: the list is cleared as soon as the dialog returns OK and is filled
                // only when a user row was selected; that row's Tag is passed as the owner id.
                case 2:
                    MT_AdmPregunasPop_Usuario popup_1 = new MT_AdmPregunasPop_Usuario();
                    popup_1.Owner = this;
                    popup_1.Text = "";
                    if (popup_1.ShowDialog() == DialogResult.OK)
                    {
                        lvw_list.Items.Clear();
                        if (popup_1.lvw_list.SelectedItems.Count > 0)
                        {
                            ObtienePublicas(System.Convert.ToInt64(popup_1.lvw_list.SelectedItems[0].Tag));
                        }
                    }
                    break;
                // Origin 3: a hidden form, excluded from skinning, owns the file dialog. Choosing
                // a non-empty file name clears the list.
                case 3: 
                    Form DummyForm = new Form();
                    DummyForm.Visible = false;
                    DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
                    SC.ExcludeWnd(DummyForm.Handle.ToInt32(), true);

                    OpenFileDialog openpreg = new OpenFileDialog();
                    openpreg.Filter = GEN_Locale.AQS_FILTER+"|*.aqs";
                    openpreg.FilterIndex = 1;
                    openpreg.RestoreDirectory = true;
                    DummyForm.BringToFront();
					if (openpreg.ShowDialog(DummyForm) == DialogResult.OK) 
					{
						if (openpreg.FileName.Length <= 0)
						{
							return;
						}
						else
						{
                            this.lvw_list.Items.Clear();
						}
					}
                    // Reached unless the dialog returned OK with an empty file name, in which case
                    // the method returns before this line.
                    this.BringToFront();
                    break;
            }
        }
        /// <summary>
        /// Runs the action whose CboxID value is selected in cb_dest against the checked items.
        /// Nothing happens when no destination is selected or the value matches no case.
        /// </summary>
        private void bt_posicionar_Click(object sender, System.EventArgs e)
        {
            if (cb_dest.SelectedItem == null)
            {
                return;
            }
            CboxID dataID = (CboxID)cb_dest.SelectedItem;
            switch (dataID.Value)
            {
                // Value 1: the filter dialog, with isGet false, supplies the classification,
                // objective and level ids that replace the current links.
                case 1:
                    MT_AdmPreguntasPop_SelFiltro filtro = new MT_AdmPreguntasPop_SelFiltro();
                    filtro.Owner = this;
                    filtro.Text = "";
                    filtro.isGet = false;
                    if (filtro.ShowDialog() == DialogResult.OK)
                    {
                        ReclasificaPropias(filtro.ck_tema.Tag.ToString(), filtro.ck_obj.Tag.ToString(), filtro.ck_nivel.Tag.ToString());
                    }
                    break;
                // Values 2 and 3 write preg_publica 1 and 0 respectively, with no dialog.
                case 2:
                    SelPrivacidad(1);
                    break;
                case 3:
                    SelPrivacidad(0);
                    break;
                // Value 4 runs CaducaPreg only after the WarningMsg confirmation returns OK.
                case 4:
                    WarningMsg warnmsg = new WarningMsg();
                    warnmsg.Owner = this;
                    warnmsg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    warnmsg.lb_main.Text = GEN_Locale.MT_ADMPREG_DELWAR;
                    if (warnmsg.ShowDialog() == DialogResult.OK)
                    {
                        this.CaducaPreg();
                    }
                    break;
                case 5:
                    break;
                // Value 6 copies the checked questions with the ids chosen in the filter dialog;
                // isGet is left at the dialog's own default.
                case 6:
                    MT_AdmPreguntasPop_SelFiltro filtro0 = new MT_AdmPreguntasPop_SelFiltro();
                    filtro0.Owner = this;
                    filtro0.Text = "";
                    if (filtro0.ShowDialog() == DialogResult.OK)
                    {
                        this.CopiarPublica(filtro0.ck_tema.Tag.ToString(), filtro0.ck_obj.Tag.ToString(), filtro0.ck_nivel.Tag.ToString());
                    }
                    break;
                // Value 7 only shows the filter dialog, and its result is not used.
                case 7:
                    MT_AdmPreguntasPop_SelFiltro filtro1 = new MT_AdmPreguntasPop_SelFiltro();
                    filtro1.Owner = this;
                    filtro1.Text = "";
                    filtro1.ShowDialog();
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Removes the checked items from the list only; the database is not touched.
        /// </summary>
        private void bt_eliminar_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem idx in lvw_list.Items)
            {
                if (idx.Checked)
                {
                    idx.Remove();
                }
            }
        }
        private void lvw_list_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Opens a preview of the selected question by its id. The preview form is created before
        /// the selection check, so it is built even when nothing is selected.
        /// </summary>
        private void lvw_list_DoubleClick(object sender, System.EventArgs e)
        {
            GF_Wizard.GF_PregPreviewPop PregPrev = new GF_Wizard.GF_PregPreviewPop();
            if (lvw_list.SelectedItems.Count <= 0)
            {
                return;
            }
            ListViewItem lvwitem = lvw_list.SelectedItems[0];

            Pregunta Pitem = lvwitem.Tag as Pregunta;
            // Preview works in data\0\ under GlobalParams.AppPath. Before each preview
            // the folder is deleted with all its contents and recreated with pre and post
            // subfolders.
            string rootdesc = GlobalParams.AppPath + @"\data\";
            rootdesc += System.Convert.ToString(0) + "\\";
            if (Directory.Exists(rootdesc))
            {
                Directory.Delete(rootdesc, true);
            }
            Directory.CreateDirectory(rootdesc);
            Directory.CreateDirectory(rootdesc + "\\pre\\");
            Directory.CreateDirectory(rootdesc + "\\post\\");
            // The preview receives only the question id from the Tag, and ShowDialog then blocks
            // until the preview is closed.
            PregPrev.show_preview_pdf(Pitem.ID);
            PregPrev.ShowDialog();
        }
        #endregion

        private void cb_org_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the destination actions for the selected origin, then fetches the list.
        /// Because MT_Load's OpcionesOrigen call clears PrimeraCarga, Obtener runs on every click
        /// after the form has loaded.
        /// </summary>
        private void bt_obtener_Click(object sender, EventArgs e)
        {
            long OpcionOrigen = 0;

            if (cb_org.SelectedItem == null)
            {
                return;
            }
            CboxID dataID = (CboxID)cb_org.SelectedItem;
            OpcionOrigen = dataID.Value;

            OpcionesDestino(OpcionOrigen);
            if (PrimeraCarga == false)
            {
                this.Obtener();
            }
        }
	}
}
