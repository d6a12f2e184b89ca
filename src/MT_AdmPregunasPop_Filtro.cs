/*
 * Shows a modal picker where the user marks nodes in a tree of either question classifications or
 * objectives, and returns the IDs of the marked leaves. The caller fills the criterion combo with
 * CargaCriterios. That selects the first entry, and cb_fm_SelectedIndexChanged then rebuilds the
 * tree through GetNodes and the recursive AddChild; SetFilter can afterwards lock the combo to one
 * criterion. Clicks on tv_pond toggle node icons, and unless SingleSelect is set, Setchild pushes
 * the mark down and SetParent recomputes the ancestors. Each node's icon index is the only
 * selection state, and on OK bt_ok_Click writes the comma list to IDs and the criterion value to
 * Filtro.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ADODB;

namespace bratelin
{
    public class MT_AdmPregunasPop_Filtro : Form
    {
        /// <summary>
        /// Values double as indexes into il_marcas, so they must match the order in which MT_Load
        /// adds the four images; each node's ImageIndex stores its mark.
        /// </summary>
        private enum Marca
        {
            Nulo = 0,
            Marcado = 1,
            Semimarcado = 2,
            Relleno = 3
        }

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Button bt_cancel;
        public System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.ComboBox cb_fm;
        private System.Windows.Forms.Label lb_criterio;
        private System.Windows.Forms.ImageList il_marcas;
        public System.Windows.Forms.TreeView tv_pond;
        public System.Windows.Forms.CheckBox ck_unclassified;
        public System.Windows.Forms.Label lb_unclassified;

        /// <summary>
        /// Output read after OK: the comma-separated Tag IDs of marked leaves, empty when none are
        /// marked.
        /// </summary>
        public string IDs = "";
        /// <summary>
        /// Output: the Value of the criterion selected when OK was clicked, 1 for classifications
        /// and 2 for objectives.
        /// </summary>
        public long Filtro;
        /// <summary>
        /// Set by the caller; when true, a click marks only the clicked node and clears the
        /// previously clicked one, and children and ancestors are left untouched.
        /// </summary>
        public bool SingleSelect;

        /// <summary>
        /// Last node hit by a click, used in single-select mode to clear the previous mark.
        /// </summary>
        private TreeNode SelectedNode;

        public MT_AdmPregunasPop_Filtro()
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
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.cb_fm = new System.Windows.Forms.ComboBox();
            this.lb_criterio = new System.Windows.Forms.Label();
            this.il_marcas = new System.Windows.Forms.ImageList(this.components);
            this.tv_pond = new System.Windows.Forms.TreeView();
            this.ck_unclassified = new System.Windows.Forms.CheckBox();
            this.lb_unclassified = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(380, 406);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(258, 406);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // cb_fm
            // 
            this.cb_fm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fm.FormattingEnabled = true;
            this.cb_fm.Location = new System.Drawing.Point(38, 56);
            this.cb_fm.Name = "cb_fm";
            this.cb_fm.Size = new System.Drawing.Size(447, 26);
            this.cb_fm.TabIndex = 1;
            this.cb_fm.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // lb_criterio
            // 
            this.lb_criterio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_criterio.Location = new System.Drawing.Point(35, 24);
            this.lb_criterio.Name = "lb_criterio";
            this.lb_criterio.Size = new System.Drawing.Size(450, 24);
            this.lb_criterio.TabIndex = 32;
            this.lb_criterio.Text = "label1";
            // 
            // il_marcas
            // 
            this.il_marcas.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_marcas.ImageSize = new System.Drawing.Size(32, 32);
            this.il_marcas.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tv_pond
            // 
            this.tv_pond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tv_pond.HideSelection = false;
            this.tv_pond.Indent = 32;
            this.tv_pond.ItemHeight = 32;
            this.tv_pond.Location = new System.Drawing.Point(38, 98);
            this.tv_pond.Name = "tv_pond";
            this.tv_pond.Size = new System.Drawing.Size(447, 248);
            this.tv_pond.TabIndex = 2;
            this.tv_pond.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_pond_MouseClick);
            this.tv_pond.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_pond_AfterSelect);
            // 
            // ck_unclassified
            // 
            this.ck_unclassified.Appearance = System.Windows.Forms.Appearance.Button;
            this.ck_unclassified.Location = new System.Drawing.Point(44, 362);
            this.ck_unclassified.Name = "ck_unclassified";
            this.ck_unclassified.Size = new System.Drawing.Size(30, 29);
            this.ck_unclassified.TabIndex = 33;
            this.ck_unclassified.UseVisualStyleBackColor = true;
            this.ck_unclassified.CheckedChanged += new System.EventHandler(this.ck_unknown_CheckedChanged);
            // 
            // lb_unclassified
            // 
            this.lb_unclassified.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_unclassified.Location = new System.Drawing.Point(80, 366);
            this.lb_unclassified.Name = "lb_unclassified";
            this.lb_unclassified.Size = new System.Drawing.Size(403, 25);
            this.lb_unclassified.TabIndex = 34;
            this.lb_unclassified.Text = "label1";
            // 
            // MT_AdmPregunasPop_Filtro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 463);
            this.Controls.Add(this.ck_unclassified);
            this.Controls.Add(this.lb_unclassified);
            this.Controls.Add(this.tv_pond);
            this.Controls.Add(this.cb_fm);
            this.Controls.Add(this.lb_criterio);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AdmPregunasPop_Filtro";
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
            obj.SetCustomSkinWnd(ck_unclassified.Handle.ToInt32(), "PCheckBox", false);

            // Locale
            Text = "";
            lb_criterio.Text = GEN_Locale.MT_ADMPREG_FILTRO_CRITERIO;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
            lb_unclassified.Text = GEN_Locale.MT_ADMPREG_FILTRO_UNCLASSIFIED;

            // Images are added in Marca order before the ImageList is assigned, so the indexes
            // stored on nodes resolve to the matching icons.
            il_marcas.Images.Add(Properties.Resources.TicketNulo_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketRelleno_32x32);

            tv_pond.ImageList = il_marcas;
        }

        /// <summary>
        /// Must run before SetFilter, which searches these items. Setting SelectedIndex to 0 fires
        /// cb_fm_SelectedIndexChanged, so the classification tree (value 1) loads at once.
        /// </summary>
        public void CargaCriterios()
        {
            cb_fm.Items.Clear();
            cb_fm.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_SELFILTRO_TEMA, 1));
            cb_fm.Items.Add(new CboxID(GEN_Locale.MT_ADMPREG_SELFILTRO_OBJ, 2));
            cb_fm.SelectedIndex = 0;
        }

        /// <summary>
        /// Every change of criterion discards the tree and all marks, then reloads it for the
        /// current user.
        /// </summary>
        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            long CriterioSelected = 0;
            CboxID model = (CboxID)cb_fm.SelectedItem;
            CriterioSelected = model.Value;

            GetNodes(GlobalParams.UserID, CriterioSelected);
        }

        /// <summary>
        /// Adds to PADRE every row linked to it as a child in the link table for the criterion,
        /// reading the parent ID from PADRE.Tag. It then recurses into each new node depth-first on
        /// the same open connection, and the recursion stops at rows without children. New nodes
        /// start as Nulo.
        /// </summary>
        private void AddChild(ref TreeNode PADRE, ref Connection cn, long Criterio)
        {
            Recordset rs = new Recordset();
            string sqlcmd = "";
            if (Criterio == 1)
            {
                sqlcmd = "Select clp_id as ID,clp_nombre as NOMBRE from clp_clasif_preg CLP ";
                sqlcmd += "join pcl_parentesco_clasif PC on pcl_padre = " + PADRE.Tag.ToString() + " ";
                sqlcmd += "and CLP.clp_id = PC.pcl_hijo;";
            }
            else
            {
                sqlcmd = "Select obj_id as ID,obj_nombre as NOMBRE from obj_objetivo OBJ ";
                sqlcmd += "join pob_parentesco_obj PO on pob_padre = " + PADRE.Tag.ToString() + " ";
                sqlcmd += "and OBJ.obj_id = PO.pob_hijo;";
            }
            rs.Open(sqlcmd, cn,
                ADODB.CursorTypeEnum.adOpenKeyset,
                    ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                string NOMBRE = "";
                TreeNode nodo = new TreeNode();
                // A null or empty name yields a node with empty text.
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                { NOMBRE = rs.Fields["NOMBRE"].Value.ToString(); }
                nodo.Text = NOMBRE;
                nodo.Tag = Convert.ToInt64(rs.Fields["ID"].Value);
                nodo.ImageIndex = Convert.ToInt32(Marca.Nulo);
                nodo.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                PADRE.Nodes.Add(nodo);
                AddChild(ref nodo, ref cn, Criterio);
                rs.MoveNext();
            }
            rs.Close();
        }

        /// <summary>
        /// Clears the tree, then loads the level-0 rows owned by GlobalParams.UserID as roots and
        /// expands each through AddChild. Criterio 1 reads classifications and any other value
        /// reads objectives. The connection stays open until the whole tree is built, because
        /// AddChild reuses it.
        /// </summary>
        public void GetNodes(long USUID, long Criterio)
        {
            Connection cn = new Connection();
            Recordset rs = new Recordset();
            string sqlcmd = "";
            tv_pond.Nodes.Clear();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            if (Criterio == 1)
            {
                sqlcmd = "Select clp_id as ID,clp_nombre as NOMBRE from clp_clasif_preg where usu_id = " + GlobalParams.UserID.ToString() + " ";
                sqlcmd += "and clp_nivel = 0;";
            }
            else
            {
                sqlcmd = "Select obj_id as ID,obj_nombre as NOMBRE from obj_objetivo where usu_id = " + GlobalParams.UserID.ToString() + " ";
                sqlcmd += "and obj_nivel = 0;";
            }
            rs.Open(sqlcmd, cn,
                ADODB.CursorTypeEnum.adOpenKeyset,
                    ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                string NOMBRE = "";
                TreeNode nodo = new TreeNode();
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                { NOMBRE = rs.Fields["NOMBRE"].Value.ToString(); }
                nodo.Text = NOMBRE;
                nodo.Tag = Convert.ToInt64(rs.Fields["ID"].Value);
                nodo.ImageIndex = Convert.ToInt32(Marca.Nulo);
                nodo.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                tv_pond.Nodes.Add(nodo);
                AddChild(ref nodo, ref cn, Criterio);
                rs.MoveNext();
            }
            rs.Close();
            cn.Close();
        }

        /// <summary>
        /// Sets IMGINDEX on every descendant of PADRE but not on PADRE itself; a leaf returns at
        /// once.
        /// </summary>
        private void Setchild(ref TreeNode PADRE, int IMGINDEX)
        {
            if (PADRE.Nodes.Count <= 0)
            { return; }
            else
            {
                foreach (TreeNode NODE in PADRE.Nodes)
                {
                    NODE.ImageIndex = IMGINDEX;
                    NODE.SelectedImageIndex = IMGINDEX;
                    TreeNode nodo = NODE;
                    Setchild(ref nodo, IMGINDEX);
                }
            }
        }

        /// <summary>
        /// Recomputes each ancestor from its children, up to the root. Semimarked children do not count as
        /// full: of three children, two Marcado and one Semimarcado give Semimarcado, one Marcado gives
        /// Semimarcado, none gives Nulo.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {
            int Count = 0;
            int FullCount = 0;
            // A root (Level 0) has no parent, which ends the upward recursion.
            if (HIJO.Level <= 0)
            { return; }
            else
            {
                foreach (TreeNode tn in HIJO.Parent.Nodes)
                {
                    if ((tn.ImageIndex == Convert.ToInt32(Marca.Marcado)) |
                        (tn.ImageIndex == Convert.ToInt32(Marca.Semimarcado)))
                    {
                        Count = Count + 1;
                    }
                    if (tn.ImageIndex == Convert.ToInt32(Marca.Marcado))
                    {
                        FullCount = FullCount + 1;
                    }
                }
                if (FullCount == HIJO.Parent.Nodes.Count)
                {
                    HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Marcado);
                    HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
                }
                else
                {
                    if (Count == 0)
                    {
                        HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Nulo);
                        HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                    }
                    else
                    {
                        HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Semimarcado);
                        HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Semimarcado);
                    }
                }

                // Recursing with the parent refreshes every ancestor up to the root, each from its
                // own freshly updated children.
                TreeNode nodo = HIJO.Parent;
                SetParent(ref nodo);
            }
            
        }

        /// <summary>
        /// Walks depth-first and appends the Tag of each leaf marked Marcado. A marked node with
        /// children adds nothing itself; only its children are examined. Example: leaves 5 and 9
        /// marked, in tree order, give "5,9".
        /// </summary>
        public void GetIDs(ref string retorno, TreeNode nodo)
        {
            if ((nodo.Nodes.Count <= 0) && (nodo.ImageIndex == Convert.ToInt32(Marca.Marcado)))
            {
                if (retorno.Length <= 0)
                { retorno = nodo.Tag.ToString(); }
                else
                { retorno += "," + nodo.Tag.ToString(); }
            }
            else
            {
                foreach (TreeNode tn in nodo.Nodes)
                {
                    TreeNode nd = tn;
                    GetIDs(ref retorno, nd);
                }
            }
        }

        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            MouseEventArgs me = e;
            TreeNode nodeAt;
            if (me == null)
            { return; }
            TreeViewHitTestInfo htInfo = tv_pond.HitTest(e.X, e.Y);
            if (htInfo.Node != null)
            {
                nodeAt = htInfo.Node;
            }
            else
            {
                return;
            }

            // Accepts only clicks from the icon's left edge (Bounds.Left minus the 32-pixel image
            // width) to the end of the text, so clicks on the indent area to the left are ignored.
            if (e.X < (nodeAt.Bounds.Left - il_marcas.ImageSize.Width))
            { return; }
            if (e.X > nodeAt.Bounds.Right)
            { return; }

            // Nulo turns into Marcado; any other mark, including Semimarcado, turns into Nulo.
            if (nodeAt.ImageIndex == Convert.ToInt32(Marca.Nulo))
            {
                nodeAt.ImageIndex = Convert.ToInt32(Marca.Marcado);
                nodeAt.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
                if (!SingleSelect)
                {
                    Setchild(ref nodeAt, Convert.ToInt32(Marca.Marcado));
                }
                else
                {
                    // Clearing the previously clicked node keeps at most one mark in single-select
                    // mode. Clicking the same marked node again goes to the else branch, which
                    // unmarks it.
                    if (nodeAt != SelectedNode)
                    {
                        if (SelectedNode != null)
                        {
                            SelectedNode.ImageIndex = Convert.ToInt32(Marca.Nulo);
                            SelectedNode.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                        }
                    }
                }
            }
            else
            {
                nodeAt.ImageIndex = Convert.ToInt32(Marca.Nulo);
                nodeAt.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                if (!SingleSelect)
                {
                    Setchild(ref nodeAt, Convert.ToInt32(Marca.Nulo));
                }
            }
            // Ancestors are recomputed only after the children are updated, because SetParent
            // counts the sibling marks.
            if(!SingleSelect)
            {
                SetParent(ref nodeAt);
            }

            SelectedNode = nodeAt;
        }

        /// <summary>
        /// Runs before the dialog closes with OK, and rebuilds IDs from scratch so an earlier OK
        /// leaves no stale IDs.
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            IDs = "";
            foreach (TreeNode tn in tv_pond.Nodes)
            {
                TreeNode nd = tn;
                GetIDs(ref IDs, nd);
            }

            CboxID model = (CboxID)cb_fm.SelectedItem;
            Filtro = model.Value;
        }

        /// <summary>
        /// Selecting a matching item reloads the tree through cb_fm_SelectedIndexChanged when the
        /// index changes. The combo is disabled even when no item matches, which keeps the current
        /// selection.
        /// </summary>
        public void SetFilter(long Filtro)
        {
            for(int i=0; i < cb_fm.Items.Count; i++)
            {
                CboxID item = cb_fm.Items[i] as CboxID;
                if(item.Value == Filtro)
                {
                    cb_fm.SelectedIndex = i;
                    break;
                }
            }
            cb_fm.Enabled = false;
        }

        private void tv_pond_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Disabling the tree blocks further clicks but keeps the existing marks, so bt_ok_Click
        /// still collects them.
        /// </summary>
        private void ck_unknown_CheckedChanged(object sender, EventArgs e)
        {
            tv_pond.Enabled = !ck_unclassified.Checked;
        }
}}
