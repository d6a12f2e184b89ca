/*
 * Shows the current user's topic hierarchy as a tree of up to three levels and lets the user add,
 * rename and delete topics. Topics come from clp_clasif_preg, and their parent-child links come
 * from pcl_parentesco_clasif. On load, GetNodes reads the root topics and AddChild recursively
 * fills in each one's children, storing a Tematicas object in every node's Tag. A click marks one
 * node at a time, held in SelNode, and the three buttons act on it. Each change is followed by
 * GuardarTodo, which writes the whole tree back node by node and then deletes the user's topics,
 * links and question links whose IDs were not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public class MT_Tematicas : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bt_del;
        private System.Windows.Forms.Button bt_add;
        private System.Windows.Forms.Label lb_listtitle;
        private System.Windows.Forms.Button bt_mod;
        public System.Windows.Forms.TreeView tv_pond;
        private System.Windows.Forms.ImageList il_marcas;
        private bool Cambios;
        /// <summary>
        /// The node marked by the last click, or null when none is. bt_add adds under it, or at
        /// root level when it is null, and bt_mod and bt_del act on it.
        /// </summary>
        private TreeNode SelNode;

        /// <summary>
        /// Each value is also an index into il_marcas, so MT_Load must add the four images in this
        /// same order.
        /// </summary>
        private enum Marca
        {
            Nulo = 0,
            Marcado = 1,
            Semimarcado = 2,
            Relleno = 3,
        }
        
        protected override void Dispose(bool disposing)
        {
        if(disposing && (components != null))
            {
                components.Dispose();
            }
        base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. ItemHeight and Indent of 32 fit the 32x32 images of il_marcas,
        /// which stays empty until MT_Load fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bt_del = new System.Windows.Forms.Button();
            this.bt_add = new System.Windows.Forms.Button();
            this.lb_listtitle = new System.Windows.Forms.Label();
            this.bt_mod = new System.Windows.Forms.Button();
            this.tv_pond = new System.Windows.Forms.TreeView();
            this.il_marcas = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(505, 192);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 4;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(505, 62);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 2;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lb_listtitle
            // 
            this.lb_listtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_listtitle.Location = new System.Drawing.Point(33, 26);
            this.lb_listtitle.Name = "lb_listtitle";
            this.lb_listtitle.Size = new System.Drawing.Size(450, 24);
            this.lb_listtitle.TabIndex = 12;
            this.lb_listtitle.Text = "label1";
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(505, 127);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 3;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // tv_pond
            // 
            this.tv_pond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tv_pond.HideSelection = false;
            this.tv_pond.Indent = 32;
            this.tv_pond.ItemHeight = 32;
            this.tv_pond.Location = new System.Drawing.Point(36, 62);
            this.tv_pond.Name = "tv_pond";
            this.tv_pond.Size = new System.Drawing.Size(447, 447);
            this.tv_pond.TabIndex = 1;
            this.tv_pond.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_pond_MouseClick);
            // 
            // il_marcas
            // 
            this.il_marcas.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_marcas.ImageSize = new System.Drawing.Size(32, 32);
            this.il_marcas.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MT_Tematicas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.tv_pond);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.lb_listtitle);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_add);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Tematicas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
        }



        public MT_Tematicas()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            
            sk.SetCustomSkinWnd(this.Handle.ToInt32(),"MT_Background",false);
            sk.SetCustomSkinWnd(bt_add.Handle.ToInt32(), "Agregar", false);
            sk.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);
            sk.SetCustomSkinWnd(bt_mod.Handle.ToInt32(), "Modificar", false);

            lb_listtitle.Text = GEN_Locale.MT_TEMATICAS_TEMAS;

            // The order of these calls gives indexes 0 to 3, matching Nulo, Marcado, Semimarcado
            // and Relleno.
            il_marcas.Images.Add(Properties.Resources.TicketNulo_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketRelleno_32x32);

            this.tv_pond.ImageList = this.il_marcas;
            this.Cambios = false;
            // Loads the topics of GlobalParams.UserID after the image list is attached, so each
            // node's image index refers to a loaded image.
            this.GetNodes(GlobalParams.UserID);

            ToolTip tt = new ToolTip();
            tt.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            tt.InitialDelay = GlobalParams.TT_InitialDelay;
            tt.ReshowDelay = GlobalParams.TT_ReshowDelay;
            tt.ShowAlways = GlobalParams.TT_ShowAlways;


            tt.SetToolTip(this.bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_TEMATICAS_U);
            tt.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_TEMATICAS_U);
            tt.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_TEMATICAS_U);
			
			

        }

        /// <summary>
        /// Adds a node under PADRE for each topic linked as its child, then recurses into that new
        /// node before reading the next row, so the subtree is built depth first. Each level keeps
        /// its own recordset open on the shared connection cn while the deeper levels run. The
        /// recursion stops only at topics with no child rows, so the link rows must form a tree.
        /// </summary>
        private void AddChild(ref TreeNode PADRE, ref Connection cn)
        {


            Recordset rs = new Recordset();
            string Qry = "";
            string nombre;
            string descri;
            long user;
            Tematicas tem = PADRE.Tag as Tematicas;
            
            Qry = "Select TEM.* from clp_clasif_preg TEM ";
            Qry += "join pcl_parentesco_clasif PO on pcl_padre = "+tem.ID.ToString()+" ";
            Qry += "and TEM.clp_id = PO.pcl_hijo;";
           

			rs.Open(Qry, cn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockPessimistic,-1);

            while (!rs.EOF)
            {
                 tem = new Tematicas();
                 nombre = "";
                 descri = "";
                 user = 0;

                TreeNode tNode = new TreeNode();
                // A column whose ActualSize is not above 0 keeps its default, an empty string or
                // user 0. clp_id is read without this check.
                if (((rs))["clp_nombre"].ActualSize > 0)
                    nombre = (((rs))["clp_nombre"].Value).ToString();
                if (((rs))["clp_descr"].ActualSize > 0)
                    descri = (((rs))["clp_descr"].Value).ToString();
                if (((rs))["usu_id"].ActualSize > 0)
                    user = Convert.ToInt64((((rs))["usu_id"].Value));
                


                tem.ID = Convert.ToInt64((((rs))["clp_id"].Value));
                tem.Nombre = nombre;
                tem.Descripcion = descri;
                tem.UsuarioID = user;

                tNode.Text = nombre;
                tNode.Tag = tem;
                tNode.ImageIndex = (int)Marca.Nulo;
                tNode.SelectedImageIndex = (int)Marca.Nulo;

                

                PADRE.Nodes.Add(tNode);
                // Recursing before MoveNext places each child's whole subtree ahead of its next
                // sibling.
                AddChild(ref tNode, ref cn);
                rs.MoveNext();

            }
			
			
			rs.Close();

        }



        /// <summary>
        /// Rebuilds the tree from scratch for user USUID. Only the level-0 topics are filtered by
        /// user here; their descendants come through AddChild over the same connection, which is
        /// closed after the last root.
        /// </summary>
        public void GetNodes(Int64 USUID)
        {
            Connection cn = new Connection();
            Recordset rs = new Recordset();
            
            String Qry = "";

            this.tv_pond.Nodes.Clear();


            cn.Open(GlobalParams.ConnStr,null,null,0);
            Qry = "Select * from clp_clasif_preg where usu_id = "+USUID.ToString()+" ";
			Qry += "and clp_nivel = 0;";

            rs.Open(Qry, cn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockPessimistic,-1);

            while(!rs.EOF)
            {
				Tematicas tem = new Tematicas();
				String nombre="";
                String descri="";
                Int64 user=0;

                TreeNode tNode = new TreeNode();
                if (((rs))["clp_nombre"].ActualSize > 0)
                    nombre = (((rs))["clp_nombre"].Value).ToString();
                if (((rs))["clp_descr"].ActualSize > 0)
                    descri = (((rs))["clp_descr"].Value).ToString();
                if ( ((rs))["usu_id"].ActualSize > 0)
                    user = Convert.ToInt64((((rs))["usu_id"].Value));
                


                tem.ID = Convert.ToInt64((((rs))["clp_id"].Value));
                tem.Nombre = nombre;
                tem.Descripcion = descri;
                tem.UsuarioID = user;

                tNode.Text = nombre;
                tNode.Tag = tem;
                tNode.ImageIndex = (int)Marca.Nulo;
                tNode.SelectedImageIndex = (int)Marca.Nulo;

                

                tv_pond.Nodes.Add(tNode);
                AddChild(ref tNode, ref cn);
                rs.MoveNext();
            
            }

            rs.Close();
            cn.Close();

            
            
            
        }


        /// <summary>
        /// Sets IMGINDEX on every descendant of PADRE, depth first, and leaves PADRE itself
        /// unchanged. A leaf returns at once.
        /// </summary>
        private void Setchild(ref TreeNode PADRE, int IMGINDEX)
        {
            if (PADRE.Nodes.Count <= 0) return;
            foreach (TreeNode nodo in PADRE.Nodes)
            {
                nodo.ImageIndex = IMGINDEX;
                nodo.SelectedImageIndex = IMGINDEX;
                // A foreach variable cannot be passed by ref, so it is copied to lp first.
                TreeNode lp = nodo;
                Setchild(ref lp, IMGINDEX);

            }
        }


        /// <summary>
        /// Recomputes the mark of each ancestor from its direct children. If every child is Marcado,
        /// the parent is Marcado; if none is Marcado or Semimarcado, it is Nulo; otherwise it is
        /// Semimarcado. For example, 2 of 3 children marked gives Semimarcado. The method then
        /// repeats one level up until it reaches a root.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {

            int subch = 0;
            int completos = 0;
            // A root has no parent to update, and this return also ends the climb up the tree.
            if (HIJO.Level <= 0) return;
            foreach (TreeNode nodo in HIJO.Parent.Nodes)
            {

                // Relleno children count toward neither tally, so a parent whose children are all
                // Relleno becomes Nulo.
                if (nodo.ImageIndex == (int)Marca.Marcado || nodo.ImageIndex == (int)Marca.Semimarcado)
                    subch++;
                if (nodo.ImageIndex == (int)Marca.Marcado)
                    completos++;
                



            }

            // With 3 children all Marcado, completos is 3 and equals the count. This test comes
            // first, so a fully marked parent never falls through to the other branches.
            if (completos == HIJO.Parent.Nodes.Count)
            {
                HIJO.Parent.ImageIndex = (int)Marca.Marcado;
                HIJO.Parent.SelectedImageIndex = (int)Marca.Marcado;
            }
            else if (subch == 0)
            {
                HIJO.Parent.ImageIndex = (int)Marca.Nulo;
                HIJO.Parent.SelectedImageIndex = (int)Marca.Nulo;
            }
            else
            {
                HIJO.Parent.ImageIndex = (int)Marca.Semimarcado;
                HIJO.Parent.SelectedImageIndex = (int)Marca.Semimarcado;

            }
            TreeNode padre = HIJO.Parent;
            SetParent(ref padre);

        }

        /// <summary>
        /// Saves nodo and then its subtree in pre-order, appending each saved ID to retorno as a
        /// comma-separated list. A parent is saved before its children, so when a child reads its
        /// parent's Tag, that ID has already been replaced by InsertUpdate's return value. For a
        /// root 5 with children 7 and 9, the list grows to 5,7,9.
        /// </summary>
        public void SaveIDs (ref string retorno, TreeNode nodo)
        {
			   
            // Leaves take this branch and return; inner nodes repeat the same save below and then
            // recurse.
            if (nodo.Nodes.Count <= 0)
            {
				Int64 IDPADRE = -1;

                IDPADRE = -1;
                // A root has no parent, so it is linked to -1.
                if (nodo.Parent != null)
                {
                    Tematicas TrepTem = nodo.Parent.Tag as Tematicas;
                    IDPADRE = TrepTem.ID;
                }

                Tematicas Trep = nodo.Tag as Tematicas;

                // The ID is overwritten with InsertUpdate's result, and the level passed is the
                // node's depth, 0 for roots.
                Trep.ID = Trep.InsertUpdate(Trep,nodo.Level);
				Trep.DetParentesco(IDPADRE,Trep.ID);
                // The first ID starts the list, so there is no leading comma.
                if ( retorno.Length <= 0)
                    retorno = Trep.ID.ToString();
                else
                    retorno = retorno + "," +Trep.ID.ToString();
                return;
            }
				Int64 IPADRE = -1;

                IPADRE = -1;
                if (nodo.Parent != null)
                {
                    Tematicas TrepTem1 = nodo.Parent.Tag as Tematicas;
                    IPADRE = TrepTem1.ID;
                }

                Tematicas Trep1 = nodo.Tag as Tematicas;

                Trep1.ID = Trep1.InsertUpdate(Trep1,nodo.Level);
				Trep1.DetParentesco(IPADRE,Trep1.ID);
                if ( retorno.Length <= 0)
                    retorno = Trep1.ID.ToString();
                else
                    retorno = retorno + "," +Trep1.ID.ToString();
			

            foreach (TreeNode nodoh in nodo.Nodes)
            {
				
				TreeNode child = nodoh;
                SaveIDs(ref retorno,child);

            }

            


        }


        /// <summary>
        /// Writes the whole tree and then removes what is no longer in it. SaveIDs runs first,
        /// before any transaction is opened, and yields every kept ID. The four deletes then run in
        /// one transaction on a new connection, each dropping rows tied to GlobalParams.UserID's
        /// topics whose IDs are missing from that list.
        /// </summary>
        private void GuardarTodo()
        {
           
            ADODB.Command cm = new ADODB.Command();
            
            Connection cn = new Connection();

            // Type.Missing is passed for both the records-affected output and the parameters of
            // each Execute call.
            object x = Type.Missing;
            String Qry = "";
            string retorno = "";
			
            foreach (TreeNode nodo in tv_pond.Nodes)
            {
                
                TreeNode child = nodo;
                SaveIDs(ref retorno,child);

            }

            // An empty tree yields no IDs. -1 keeps each NOT IN (...) list syntactically valid, so
            // the deletes still run.
            if (retorno.Trim().Length <= 0)
                retorno = "-1";



            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();

            // Link rows go first, parent side and then child side, then question links, and topic
            // rows last. This way rows referring to a topic are removed before the topic itself.
            Qry = "delete from pcl_parentesco_clasif where pcl_padre in ";
            // The subquery picks the user's topics that appear as the parent in some link row.
            Qry += "(Select clp_id from clp_clasif_preg join pcl_parentesco_clasif on usu_id = "+GlobalParams.UserID.ToString()+" ";
            Qry += "and clp_id = pcl_padre) and pcl_padre not in ("+retorno+"); ";
            cm.ActiveConnection = cn;
            cm.CommandText = Qry;
            cm.Execute(out x, ref x, 0);
			
            Qry = "delete from pcl_parentesco_clasif where pcl_hijo in ";
            Qry += "(Select clp_id from clp_clasif_preg join pcl_parentesco_clasif on usu_id = "+GlobalParams.UserID.ToString()+" ";
            Qry += "and clp_id = pcl_hijo) and pcl_hijo not in ("+retorno+"); ";
            cm.ActiveConnection = cn;
            cm.CommandText = Qry;
            cm.Execute(out x, ref x, 0);
			
			
			

            // Removes the question links of the user's topics that the next statement deletes.
            Qry = "delete from preg_pregunta_clp_clasif_preg ";
            Qry += "where clp_id in (select clp_id from clp_clasif_preg where usu_id = " + GlobalParams.UserID.ToString() + " and clp_id not in (" + retorno + ")) ";
            cm.ActiveConnection = cn;
            cm.CommandText = Qry;
            cm.Execute(out x, ref x, 0);

            Qry = "delete from clp_clasif_preg ";
            Qry += "where usu_id = " + GlobalParams.UserID.ToString() + " and clp_id not in (" + retorno + "); ";
            cm.ActiveConnection = cn;
            cm.CommandText = Qry;
            cm.Execute(out x, ref x, 0);
            // The deletes are committed together, and Cambios is cleared only afterwards.
            cn.CommitTrans();
            cn.Close();
            Cambios = false;
            
        }
   
        


        /// <summary>
        /// Asks for a name and description, adds the new topic under SelNode or as a root, then
        /// saves the whole tree.
        /// </summary>
        private void bt_add_Click(object sender, EventArgs e)
        {

            MT_TematicasPop frmNew = new MT_TematicasPop();
            Tematicas tem;

            TreeNode tr  = new TreeNode();

            int Maxlevel;

            
            
            // Levels count from 0. A marked node at level 1 still accepts a child at level 2, but
            // a node at level 2 refuses one, so the tree is at most three levels deep.
            Maxlevel = 2;
            
            if (SelNode != null)
            {
                if (SelNode.Level >= Maxlevel)
                {
                    ClickOKMsg lw = new ClickOKMsg();
                    lw.Owner = this;
                    lw.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    lw.lb_main.Text = GEN_Locale.MT_TEMATICAS_MAXLEVELWAR;
                    lw.ShowDialog();
                    return;

                }


            }

            frmNew.Owner = this;
            if (frmNew.ShowDialog() == DialogResult.OK)
            {

                tem = new Tematicas();
                // The new topic keeps ID -1 until SaveIDs replaces it with what InsertUpdate
                // returns.
                tem.ID = -1;
                tem.Nombre = frmNew.tx_nombre.Text;
                tem.Descripcion = frmNew.tx_descr.Text;
                tem.UsuarioID = GlobalParams.UserID;

                
                tr.Text = tem.Nombre;
                tr.Tag = tem;

                tr.ImageIndex = (int)Marca.Nulo;
                tr.SelectedImageIndex = (int)Marca.Nulo;

                if (SelNode == null)
                    tv_pond.Nodes.Add(tr);
                else
                    SelNode.Nodes.Add(tr);
                
                this.GuardarTodo();
                
            }



        }

        /// <summary>
        /// Edits the marked topic's name and description in the popup and saves. Nothing happens
        /// when no node is marked or the popup is not confirmed with OK.
        /// </summary>
        private void bt_mod_Click(object sender, EventArgs e)
        {

            MT_TematicasPop frmNew = new MT_TematicasPop();

            Tematicas tem;

            TreeNode tr = new TreeNode();
            
            
            if(SelNode == null)
                return;
            
            // tem is the object held in the node's Tag, so the edits below change it in place. The
            // TreeNode created above is simply replaced by SelNode.
            tem = SelNode.Tag as Tematicas;

            frmNew.Owner = this;
            frmNew.tx_nombre.Text  = tem.Nombre;
            frmNew.tx_descr.Text = tem.Descripcion;

            if (frmNew.ShowDialog() == DialogResult.OK)
            {

                tem.Nombre = frmNew.tx_nombre.Text;
                tem.Descripcion = frmNew.tx_descr.Text;

                tr = SelNode;

                tr.Text = tem.Nombre;
                tr.Tag = tem;
                this.GuardarTodo();

            }

            
            
            
        }

        /// <summary>
        /// Topics with no linked questions, neither their own nor those of any topic under them, are
        /// removed without asking. Otherwise the warning must be accepted. GuardarTodo then deletes
        /// the question links and the whole subtree.
        /// </summary>
        private void bt_del_Click(object sender, EventArgs e)
        {
            if (SelNode == null)
                return;

            Tematicas tem = SelNode.Tag as Tematicas;

            // Each EsEliminable call opens its own connection, so one query runs per topic. The &&
            // skips the subtree check once the topic itself has questions.
            if (EsEliminable(tem.ID) == true && EsEliminable(SelNode.Nodes))
            {
                SelNode.Remove();
                // Cleared so that later clicks and buttons do not act on the removed node.
                SelNode = null;
                this.GuardarTodo();
                return;
            }

            WarningMsg war = new WarningMsg();

            war.Owner = this;
            war.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            war.lb_main.Text = GEN_Locale.MT_TEMATICAS_DELWARNING;

            if (war.ShowDialog() == DialogResult.OK)
            {
                SelNode.Remove();
                SelNode = null;
                this.GuardarTodo();
                return;
            }
            

        }


        /// <summary>
        /// Returns true when no row of preg_pregunta_clp_clasif_preg links a question to topic ID.
        /// The count is read on its own connection and transaction, and an empty result also gives
        /// true.
        /// </summary>
        private Boolean EsEliminable(Int64 ID)
        {
            Boolean rt = true;
            Recordset rst = new Recordset();
            Connection conn = new Connection();
            string Qry = "";
            conn.Open( GlobalParams.ConnStr,null,null,0);
            conn.BeginTrans();
            Qry = "Select count(clp_id) as C from preg_pregunta_clp_clasif_preg where clp_id = "+ID.ToString()+";";
            rst.Open(Qry, conn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockPessimistic,-1);

            if (!rst.EOF)
            {
                if (Convert.ToInt32((rst)["C"].Value) > 0)
                    rt = false;

            }

            rst.Close();
            conn.CommitTrans();
            conn.Close();
            return rt;

        }

        /// <summary>
        /// False as soon as any topic in the subtrees has a linked question.
        /// </summary>
        private Boolean EsEliminable(TreeNodeCollection hijos)
        {
            // An empty collection gives true. The || stops at the first topic with questions,
            // before descending into its children.
            foreach (TreeNode hijo in hijos)
                if (!EsEliminable((hijo.Tag as Tematicas).ID) || !EsEliminable(hijo.Nodes))
                    return false;
            return true;
        }




        /// <summary>
        /// Toggles the mark of the clicked node and keeps at most one node marked, recording it in
        /// SelNode. The mark is the node's image, not the TreeView selection.
        /// </summary>
        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            if (e == null) return;
            TreeViewHitTestInfo info = tv_pond.HitTest(e.X, e.Y);
            TreeNode SelectNode;
                
            if (info.Node != null)
                SelectNode = info.Node; 
            else
                return;


            // Only clicks between the left edge of the 32-pixel image and the right edge of the
            // text count. For text starting at x 100, clicks from 68 to Bounds.Right toggle the
            // node; clicks on the indent or past the text are ignored.
            if (e.X < SelectNode.Bounds.Left - il_marcas.ImageSize.Width) return;
            if (e.X > SelectNode.Bounds.Right) return;


            // Clicking a different node first clears the old mark.
            if (SelNode != null)
                if (SelNode != SelectNode)
                {
                    SelNode.ImageIndex = (int)Marca.Nulo;
                    SelNode.SelectedImageIndex = (int)Marca.Nulo;
                }

            // An unmarked node becomes marked and selected. Any other image, Semimarcado included,
            // is cleared and leaves nothing selected.
            if (SelectNode.ImageIndex == (int)Marca.Nulo)
            {
                SelectNode.ImageIndex = (int)Marca.Marcado;
                SelectNode.SelectedImageIndex = (int)Marca.Marcado;
                SelNode = SelectNode;
               
            }
            else
            {
                SelectNode.ImageIndex = (int)Marca.Nulo;
                SelectNode.SelectedImageIndex = (int)Marca.Nulo;
                
                SelNode = null;

            }
            
        }

    }
}
