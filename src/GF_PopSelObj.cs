/*
 * Builds a tree of objectives from the database and lets the user mark them, returning the ids of
 * the marked leaves. GetNodes loads the rows with obj_nivel 0, and AddChild recursively adds
 * children through the parent table. Each node keeps its id in Tag and its mark state as an image
 * index. A click toggles a node; unless SingleSelect is set, the mark spreads down to every
 * descendant, and each ancestor is recomputed to marked, unmarked or half-marked. The OK button
 * then collects the ids of the marked leaves into IDs.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class GF_PopSelObj : Form
    {
        /// <summary>
        /// The values double as ImageList indexes, so they must stay in step with the order in
        /// which MT_Load adds the images.
        /// </summary>
        private enum Marca
        {
            Nulo        = 0,
            Marcado     = 1,
            Semimarcado = 2,
            Relleno     = 3
        }
        /// <summary>
        /// Holds comma-separated leaf ids, rebuilt by bt_ok_Click; it stays empty when no leaf is
        /// marked.
        /// </summary>
        public string IDs = "";
        public GF_PopSelObj()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            // textos de la ventana
            this.Text = "";
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;

            // imagenes
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketNulo_32x32);
            // The images are added in enum order, so index 0..3 equals the Marca value; reordering
            // these calls would show the wrong icon for each state.
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketRelleno_32x32);

            this.tv_pond.ImageList = il_marcas;

            // arboles
            GetNodes(GlobalParams.UserID);
        }
        /// <summary>
        /// Loads the children of PADRE, depth first, into the tree. It queries the rows whose
        /// parent is PADRE.Tag and recurses into each new node before moving to the next row. It
        /// reuses the caller's open connection and opens a new recordset at each level.
        /// </summary>
        private void AddChild(ref TreeNode PADRE,ref ADODB.Connection cn)
        {
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = "";
            sql  =  "Select obj_id as ID,obj_nombre as NOMBRE from obj_objetivo OBJ ";
            sql += "join pob_parentesco_obj PO on pob_padre = " + PADRE.Tag.ToString() + " ";
            sql += "and OBJ.obj_id = PO.pob_hijo;";
            rs.Open(sql, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {
                string txt = "";
                TreeNode node = new TreeNode();
                // If NOMBRE holds no data, the node keeps empty text.
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                    txt = rs.Fields["NOMBRE"].Value.ToString();
                node.Text = txt;
                // The id is kept as a long; AddChild and GetIDs read it back with ToString, so Tag
                // 42 becomes "42" in the query and in IDs.
                node.Tag = System.Convert.ToInt64(rs.Fields["ID"].Value);
                node.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                node.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);

                PADRE.Nodes.Add(node);
                AddChild(ref node,ref cn);

                rs.MoveNext();
            }
            rs.Close();
        }
        /// <summary>
        /// Replaces the whole tree. The connection stays open until every root's subtree has been
        /// loaded, because AddChild reuses it.
        /// </summary>
        public void GetNodes(long USUID)
        {
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string sql = "";

            // Clearing first also removes the placeholder nodes created in the designer.
            tv_pond.Nodes.Clear();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            sql = "Select obj_id as ID,obj_nombre as NOMBRE from obj_objetivo where usu_id = " + GlobalParams.UserID.ToString() + " ";
            sql += "and obj_nivel = 0;";
            rs.Open(sql, cn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic,-1);
            while (!rs.EOF)
            {
                string txt = "";
                TreeNode node = new TreeNode();
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                    txt = rs.Fields["NOMBRE"].Value.ToString();
                node.Text = txt;
                node.Tag = System.Convert.ToInt64(rs.Fields["ID"].Value);
                node.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                node.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);

                tv_pond.Nodes.Add(node);
                // Each root's full subtree is built before the next root row is read, while this
                // recordset stays open.
                AddChild(ref node, ref cn);

                rs.MoveNext();
            }
            rs.Close();
            cn.Close();
        }

        /// <summary>
        /// Gives every descendant of PADRE the same image; a leaf returns at once.
        /// </summary>
        private void Setchild(ref TreeNode PADRE, int IMGINDEX) 
        {
            if (PADRE.Nodes.Count <= 0)
                return;

            TreeNode NODOACTUAL;
            foreach (TreeNode HIJO in PADRE.Nodes)
            {
                HIJO.ImageIndex         = IMGINDEX;
                HIJO.SelectedImageIndex = IMGINDEX;
                NODOACTUAL              = HIJO;
                Setchild(ref NODOACTUAL, IMGINDEX);
            }

        }
        /// <summary>
        /// Recomputes each ancestor's image from its direct children, up to the root. Marked and
        /// half-marked children both count: 3 of 3 Marcado gives Marcado, 0 of 3 gives Nulo, and 1 of 3
        /// gives Semimarcado.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {
            int cuenta = 0;
            int completos = 0;
            // Roots are level 0 and have no parent, which ends the upward recursion.
            if (HIJO.Level <= 0)
                return;

            foreach (TreeNode node in HIJO.Parent.Nodes) 
            {
                if (node.ImageIndex == System.Convert.ToInt32(Marca.Marcado) || node.ImageIndex == System.Convert.ToInt32(Marca.Semimarcado))
                    cuenta++;
                if (node.ImageIndex == System.Convert.ToInt32(Marca.Marcado))
                    completos++;
            }
            // Only Marcado children count as complete, so two Semimarcado children give
            // Semimarcado, not Marcado.
            if (completos == HIJO.Parent.Nodes.Count)
            {
                HIJO.Parent.ImageIndex               = System.Convert.ToInt32(Marca.Marcado);
                HIJO.Parent.SelectedImageIndex       = System.Convert.ToInt32(Marca.Marcado);          
            }
            else if (cuenta == 0)
            {
                HIJO.Parent.ImageIndex              = System.Convert.ToInt32(Marca.Nulo);
                HIJO.Parent.SelectedImageIndex      = System.Convert.ToInt32(Marca.Nulo);            
            }
            else 
            {
                                                    
                HIJO.Parent.ImageIndex              = System.Convert.ToInt32(Marca.Semimarcado);
                HIJO.Parent.SelectedImageIndex      = System.Convert.ToInt32(Marca.Semimarcado);
            }
            // Moves one level up per call until a root is reached.
            TreeNode NODOACTUAL = HIJO.Parent;
            SetParent(ref NODOACTUAL);
        }
        /// <summary>
        /// Appends the Tag of each marked leaf, joined by commas. For a marked leaf, it appends
        /// only that leaf's Tag. For any other node, it descends into the children, so a marked
        /// parent adds nothing itself. With leaves 7 and 9 marked, the result is "7,9".
        /// </summary>
        public void GetIDs(ref string retorno, TreeNode nodo)
        {
            if (nodo.Nodes.Count <= 0 && nodo.ImageIndex == System.Convert.ToInt32(Marca.Marcado))
            {
                if (retorno.Length <= 0)
                    retorno = nodo.Tag.ToString();
                else
                    retorno = retorno + "," + nodo.Tag.ToString();
            }
            else 
            {
                TreeNode NODOACTUAL;
                foreach (TreeNode HIJO in nodo.Nodes)
                {
                    NODOACTUAL = HIJO;
                    GetIDs(ref retorno, NODOACTUAL);
                }
            }
        }
        /// <summary>
        /// This is the last node clicked, whether it was marked or unmarked; single-select mode
        /// uses it to clear the earlier mark.
        /// </summary>
        TreeNode SelectedNode;
        /// <summary>
        /// Set by the caller before the form is shown; it turns off the spreading to children and
        /// parents.
        /// </summary>
        public bool SingleSelect;

        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.MouseEventArgs argseve = e;
            if (argseve == null)
            {
                return;
            }
            TreeNode node;

            TreeViewHitTestInfo info = this.tv_pond.HitTest(e.X, e.Y);
            if (info.Node != null)
            {
                node = info.Node;
            }
            else 
            {
                return;
            }
            // Bounds covers only the text, so this range also accepts the icon to its left. With
            // Bounds.Left 70 and 32-pixel images, a click at X 38 or more counts.
            if (e.X < node.Bounds.Left - il_marcas.ImageSize.Width)
            {
                return;
            }
            if (e.X > node.Bounds.Right)
            {
                return;
            }
                // cambiando de nulo a marcado
            if (node.ImageIndex == System.Convert.ToInt32(Marca.Nulo))
            {
                node.ImageIndex = System.Convert.ToInt32(Marca.Marcado);
                node.SelectedImageIndex = System.Convert.ToInt32(Marca.Marcado);
                // In multi-select mode the whole subtree becomes marked. In single-select mode
                // only the previously clicked node is reset, and descendants are left as they
                // were.
                if (!SingleSelect) 
                    Setchild(ref node, System.Convert.ToInt32(Marca.Marcado));
                else if (node != SelectedNode && SelectedNode != null)
                {
                    SelectedNode.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                    SelectedNode.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);       
                }
            }
            else
            {
                // los hijos quedan nulos
                node.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                // Any state other than Nulo, including Semimarcado, becomes Nulo, so clicking a
                // half-marked parent clears its whole subtree.
                node.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);
                if (!SingleSelect) 
                    Setchild(ref node, System.Convert.ToInt32(Marca.Nulo));
            }
                // la imagen de los padres depende de cuantos hijos estan tildados
            if (!SingleSelect) 
                SetParent(ref node);

            SelectedNode = node;
        }

        /// <summary>
        /// bt_ok has DialogResult OK, so this handler runs before the modal form closes; the caller
        /// can read IDs once ShowDialog returns OK.
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            IDs = "";
            TreeNode NDOACTUAL;
            foreach (TreeNode NODO in tv_pond.Nodes) 
            {
                NDOACTUAL = NODO;
                GetIDs(ref IDs, NDOACTUAL);
            }
        }

        private void tv_pond_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
    }
}
