/*
 * Builds a tree of the current user's obj_objetivo rows, with rows at obj_nivel 0 as roots and
 * children found through pob_parentesco_obj, and lets the user mark nodes by clicking them. Each
 * node's ImageIndex is its mark state, with Marca values serving as indices into il_marcas, so the
 * images are added in enum order before the tree is built. A click flips a node between Nulo and
 * Marcado; unless SingleSelect is set, the change spreads down to all descendants through Setchild
 * and up through every ancestor via SetParent. get_selected_nodes then gathers the Tags of marked
 * leaves into IDs as a comma-separated list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using DMSoft;

using System.Data.Common;

namespace bratelin

{
    public partial class AP_Objs : Form

    {
        /// <summary>
        /// Comma-separated ids of marked leaves, written by get_selected_nodes; "" when no leaf is
        /// marked.
        /// </summary>
        public string IDs="";
        /// <summary>
        /// Each value is the index of its image in il_marcas, and Load adds the four images in this
        /// order.
        /// </summary>
        private enum Marca
        {
            Nulo=0,
            Marcado=1,
            Semimarcado=2,
            Relleno=3

        }
        public AP_Objs()
        {
            InitializeComponent();
        }

       
        private void AP_Objs_Load_1(object sender, EventArgs e)
        {

            SkinCrafter sc_obj = new SkinCrafter();
            sc_obj.SetCustomSkinWnd(Handle.ToInt32(), "AP_Background", false);
            sc_obj.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            sc_obj.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);
            sc_obj.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);
            Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            lb_title.Text = AP_Wizard.AP_Locale.AP_OBJS_TITLE;
            // Images are added before GetNodes so the indices given to nodes already point at
            // loaded images.
            il_marcas.Images.Add(Properties.Resources.TicketNulo_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(Properties.Resources.TicketRelleno_32x32);
            tv_list.ImageList = il_marcas;
            GetNodes(GlobalParams.UserID);
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AP_Objs_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (Visible) e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_Objs_MouseEnter(object sender, EventArgs e)
        {
            Activate();
        }
        /// <summary>
        /// Adds a node for every row whose pob_padre equals PADRE's Tag and recurses into it before
        /// moving to the next row, so the subtree is built depth-first with one recordset open per
        /// level on the shared connection. Recursion ends at nodes with no child rows.
        /// </summary>
        private void AddChild(ref TreeNode PADRE, ref ADODB.Connection cn)
        {
            ADODB.Recordset MyRecordset = new ADODB.Recordset();
            string SQLobj = "";

            SQLobj = "Select obj_id as ID,obj_nombre as NOMBRE from obj_objetivo OBJ ";
            SQLobj += "join pob_parentesco_obj PO on pob_padre = " + PADRE.Tag.ToString() + " ";
            SQLobj += "and OBJ.obj_id = PO.pob_hijo;";



            MyRecordset.Open(SQLobj, cn,ADODB.CursorTypeEnum.adOpenKeyset,ADODB.LockTypeEnum.adLockOptimistic,-1);

            while (!MyRecordset.EOF)
            {
                string NAMEOBJ = "";
                TreeNode node = new TreeNode();

                // An empty or null name leaves the node text as "".
                if (MyRecordset.Fields["NOMBRE"].ActualSize > 0) NAMEOBJ = MyRecordset.Fields["NOMBRE"].Value.ToString();
                node.Text = NAMEOBJ;
                node.Tag = Convert.ToInt64(MyRecordset.Fields["ID"].Value);
                // Every new node starts unmarked.
                node.ImageIndex = Convert.ToInt32(Marca.Nulo);
                node.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                PADRE.Nodes.Add(node);
                AddChild(ref node,ref cn);
                MyRecordset.MoveNext();
            }
            MyRecordset.Close();

        }
        public void GetNodes(Int64 USUID)
        {
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset MyRecordset = new ADODB.Recordset();
            string SQLobj = "";

            // Clearing first makes a reload replace the tree; the single connection stays open
            // until every subtree is built, since AddChild reuses it.
            tv_list.Nodes.Clear();
            cn.Open(GlobalParams.ConnStr, null, null, 0);


            // Roots are the rows of GlobalParams.UserID with obj_nivel 0; deeper levels come from
            // AddChild.
            SQLobj = "Select obj_id as ID,obj_nombre as NOMBRE from obj_objetivo where usu_id = " + GlobalParams.UserID.ToString() +" ";
            SQLobj += "and obj_nivel = 0;";


            MyRecordset.Open(SQLobj, cn,  ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic,-1);

            while (!MyRecordset.EOF)
            {
                string NAMEOBJ="";
                TreeNode node = new TreeNode();

                if (MyRecordset.Fields["NOMBRE"].ActualSize > 0) NAMEOBJ = MyRecordset.Fields["NOMBRE"].Value.ToString();
                node.Text = NAMEOBJ;
                node.Tag = Convert.ToInt64(MyRecordset.Fields["ID"].Value);
                node.ImageIndex = Convert.ToInt32(Marca.Nulo);
                node.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                tv_list.Nodes.Add(node);
                AddChild(ref node,ref cn);
                MyRecordset.MoveNext();

            }
            MyRecordset.Close();

            cn.Close();

        }
        /// <summary>
        /// Sets every descendant of PADRE, but not PADRE itself, to IMGINDEX depth-first; a leaf
        /// returns at once. A foreach variable cannot be passed by ref, hence the copy into hijo.
        /// </summary>
        private void Setchild(ref TreeNode PADRE,int IMGINDEX)
        {
            if (PADRE.Nodes.Count <= 0) return;
            foreach (TreeNode node in PADRE.Nodes)
            {
                node.ImageIndex = IMGINDEX;
                node.SelectedImageIndex = IMGINDEX;
                TreeNode hijo = node;
                Setchild(ref hijo, IMGINDEX );
            }
        }
        
    
        /// <summary>
        /// Recomputes each ancestor's mark from its children, up to the root. A child counts as
        /// marked when it is Marcado or Semimarcado. With 3 children, 2 counted makes the parent
        /// Semimarcado, 3 Marcado makes it Marcado and 0 makes it Nulo.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {
            int nummarked = 0;
            int numfull = 0;
            
            // A root (Level 0) has no parent, which ends the upward walk; otherwise the parent is
            // recomputed and the walk continues from it.
            if (HIJO.Level <= 0 ) return;
            {
                foreach (TreeNode node in HIJO.Parent.Nodes)
                {
                    // Relleno children count toward neither total. numfull is tested first, so all
                    // children Marcado wins, and children all Semimarcado give Semimarcado.
                    // Example: Marcado, Nulo, Nulo gives numfull 1 and nummarked 1, so
                    // Semimarcado.
                    if (node.ImageIndex == Convert.ToInt32(Marca.Marcado) || node.ImageIndex == Convert.ToInt32(Marca.Semimarcado))  nummarked++;
                    if (node.ImageIndex == Convert.ToInt32(Marca.Marcado))  numfull++;
                }
                if (numfull == HIJO.Parent.Nodes.Count)
                {
                    HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Marcado);
                    HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
                }
                else if (nummarked==0)
                {
                    HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Nulo);
                    HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                }
                else
                {
                    HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Semimarcado);
                    HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Semimarcado);
                }
                TreeNode hijo= HIJO.Parent;
                SetParent(ref hijo);

            }

        }
        /// <summary>
        /// When true, a click changes only the clicked node and, on marking, clears the previously
        /// clicked one; false by default.
        /// </summary>
        public bool SingleSelect;
        /// <summary>
        /// Appends nodo's Tag when it is a Marcado leaf, otherwise walks its children; only leaves
        /// are ever added, so a marked node with children adds nothing itself. Example: marked
        /// leaves 7 then 12 give "7,12".
        /// </summary>
        public void GetIDs(ref string retorno, TreeNode nodo)
        {
            if (nodo.Nodes.Count <= 0 && nodo.ImageIndex == Convert.ToInt32(Marca.Marcado))
            {
                if (retorno.Length <= 0) retorno = nodo.Tag.ToString();
                else retorno += "," + nodo.Tag.ToString();
            }
            else
            {
                foreach (TreeNode node in nodo.Nodes)
                {
                    TreeNode hijo = node;
                    GetIDs(ref retorno, hijo);
                }

            }
        }
        public void get_selected_nodes()
        {
            // Reset first, because GetIDs only appends.
            IDs = "";
            foreach (TreeNode node in tv_list.Nodes)
            {
                TreeNode hijo = node;
                GetIDs(ref IDs, hijo);
            }

        }

        /// <summary>
        /// Last clicked node, whether that click marked or unmarked it; SingleSelect uses it to
        /// clear the previous mark.
        /// </summary>
        TreeNode SelectedNode;
        private void tv_list_MouseClick(object sender, MouseEventArgs e)
        {
            MouseEventArgs me = (e as MouseEventArgs);
            if (me == null) return;
            TreeNode node;

            // Only clicks on a node count, from one image width (32 px) left of its text bounds to
            // their right edge, covering icon and label. Example: Bounds.Left 60 accepts X from 28
            // up to Bounds.Right.
            TreeViewHitTestInfo thittest = tv_list.HitTest(e.X, e.Y);
            if (thittest.Node != null) node = thittest.Node; 
            else return;
            
            if (e.X < (node.Bounds.Left - il_marcas.ImageSize.Width)) return;
            if (e.X > node.Bounds.Right) return;
            {
                // Nulo becomes Marcado; any other state, Semimarcado included, becomes Nulo.
                if (node.ImageIndex == Convert.ToInt32(Marca.Nulo))
                {
                    node.ImageIndex = Convert.ToInt32(Marca.Marcado);
                    node.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
                    // In SingleSelect mode, marking a different node resets the previous
                    // SelectedNode to Nulo; no ancestors are recomputed there.
                    if(!SingleSelect)
                        Setchild(ref node, Convert.ToInt32(Marca.Marcado));
                    else
                        if (node!=SelectedNode&&SelectedNode!=null)
                        {
                            SelectedNode.ImageIndex = Convert.ToInt32(Marca.Nulo);
                            SelectedNode.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                            
                        }

                }
                else
                {
                    node.ImageIndex = Convert.ToInt32(Marca.Nulo);
                    node.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                    if (!SingleSelect)
                        Setchild(ref node, Convert.ToInt32(Marca.Nulo));
                }
                // Runs after either branch, so ancestors reflect the clicked node's new state and
                // its cascaded children.
                if (!SingleSelect)
                    SetParent(ref node);
                SelectedNode = node;
            }
        }
   }
    
}
