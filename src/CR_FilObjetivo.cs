/*
 * Shows the current user's objectives from the database as a tree whose node images act as
 * tri-state checkboxes, and on Next hands on the chosen leaf IDs and a group name. Load registers
 * the four mark images in the order of the Marca values, so an ImageIndex is a Marca. GetNodes
 * then reads the top-level objectives, and AddChild recursively attaches each one's descendants. A
 * click on a node's image or text sets that node and its whole subtree through Setchild, and
 * SetParent recomputes every ancestor. Next gathers the IDs of marked leaves into SelectedIDs
 * through GetIDs and stays on the page if none are marked.
 */
using System;
using System.Windows.Forms;
using DMSoft;
using ADODB;
using System.Resources;

namespace bratelin
{
    public partial class CR_FilObjetivo : Form
    {
        /// <summary>
        /// Comma-separated Tag values of the marked leaf nodes, rebuilt on each Next. GroupName
        /// holds tb_nombre's text from that same click.
        /// </summary>
        public string SelectedIDs = "";
        public string GroupName = "";
        /// <summary>
        /// Values double as indices into il_marcas, which Load fills in this exact order.
        /// </summary>
        private enum Marca : int {Nulo = 0, Marcado=1, Semimarcado=2, Relleno = 3};
        public CR_FilObjetivo()
        {
            InitializeComponent();
        }

        private void CR_FilObjetivo_Load(object sender, EventArgs e)
        {
            SkinCrafter SKIN = new SkinCrafter();

            SKIN.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);

            SKIN.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            SKIN.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "CR_BBack", false);
            SKIN.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_FILOBJETIVO_TITLEBAR;
            this.lb_title.Text = bratelin.CR_Wizard.CR_Locale.CR_FILOBJETIVO_TITLE;

            this.tb_nombre.Text = bratelin.CR_Wizard.CR_Locale.CR_FILOBJETIVO_NOMBRE;

            this.il_marcas.Images.Add(bratelin.Properties.Resources.TicketNulo_32x32);
            this.il_marcas.Images.Add(bratelin.Properties.Resources.TicketMarcado_32x32);
            this.il_marcas.Images.Add(bratelin.Properties.Resources.TicketSemiMarcado_32x32);
            this.il_marcas.Images.Add(bratelin.Properties.Resources.TicketRelleno_32x32);

            this.tv_pond.ImageList = this.il_marcas;

            // The image list is attached before the nodes are built, so their ImageIndex values
            // refer to these images.
            GetNodes(CR_FormManager.GetInstance().cr_selestad.USID);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CR_FilObjetivo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
        }

        /// <summary>
        /// Loads PADRE's children through pob_parentesco_obj, using PADRE.Tag as the obj_id. It
        /// recurses into each child before MoveNext, so the whole subtree is built depth-first on
        /// the shared connection, with one recordset open per level.
        /// </summary>
        private void AddChild(ref TreeNode PADRE, ref ADODB.Connection cn)
        {
            ADODB.Recordset rs = new ADODB.Recordset();

            string SQL = "";

            SQL = "Select obj_id,obj_nombre from obj_objetivo OBJ ";
            SQL += "join pob_parentesco_obj PO on pob_padre = " + PADRE.Tag.ToString() + " ";
            SQL += "and OBJ.obj_id = PO.pob_hijo;";

            rs.Open(SQL, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdUnspecified);

            while (!rs.EOF)
            {
                string NOMBRE = "";
                TreeNode Hijo = new TreeNode();

                // An empty obj_nombre leaves the node's text blank.
                if (rs.Fields["obj_nombre"].ActualSize > 0)
                    NOMBRE = rs.Fields["obj_nombre"].Value.ToString();

                Hijo.Text = NOMBRE;
                Hijo.Tag = Convert.ToInt64(rs.Fields["obj_id"].Value);

                Hijo.ImageIndex = Convert.ToInt32(Marca.Nulo);
                Hijo.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);

                PADRE.Nodes.Add(Hijo);

                AddChild(ref Hijo, ref cn);

                rs.MoveNext();
            }

            rs.Close();
        }

        public void GetNodes(long USUID)
        {
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();

            string SQL = "";

            // Replaces the tree, including the designer's placeholder nodes.
            this.tv_pond.Nodes.Clear();

            cn.Open(GlobalParams.ConnStr, null, null, 0);

            // Top-level objectives are those with obj_nivel 0 that belong to cr_selestad.USID.
            // Every node starts unmarked.
            SQL = "Select obj_id,obj_nombre from obj_objetivo where usu_id = " + CR_FormManager.GetInstance().cr_selestad.USID.ToString() + " ";
            SQL += "and obj_nivel = 0;";

            rs.Open(SQL, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdUnspecified);

            while (!rs.EOF)
            {
                string NOMBRE = "";
                TreeNode Padre = new TreeNode();

                if (rs.Fields["obj_nombre"].ActualSize > 0)
                    NOMBRE = rs.Fields["obj_nombre"].Value.ToString();

                Padre.Text = NOMBRE;
                Padre.Tag = Convert.ToInt64(rs.Fields["obj_id"].Value);

                Padre.ImageIndex = Convert.ToInt32(Marca.Nulo);
                Padre.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);

                this.tv_pond.Nodes.Add(Padre);

                AddChild(ref Padre, ref cn);

                rs.MoveNext();
            }

            rs.Close();
            cn.Close();
        }

        /// <summary>
        /// Gives every descendant of PADRE, at any depth, the same image; a leaf returns at once.
        /// </summary>
        private void Setchild(ref TreeNode PADRE, int IMGINDEX)
        {
            if (PADRE.Nodes.Count <= 0) return;

            foreach (TreeNode HIJO in PADRE.Nodes)
            {
                HIJO.ImageIndex = IMGINDEX;
                HIJO.SelectedImageIndex = IMGINDEX;

                TreeNode t = HIJO;

                Setchild(ref t, IMGINDEX);
            }
        }

        /// <summary>
        /// Recomputes the parent's mark from all its children and then repeats one level up,
        /// stopping at a root (Level 0). If every child is Marcado, the parent becomes Marcado; if
        /// none is Marcado or Semimarcado, it becomes Nulo; otherwise it becomes Semimarcado.
        /// Example: with 3 children, 1 Marcado and 2 Nulo, NUMMARCAS=1 and NUMCOMPLETAS=1≠3, so the
        /// parent becomes Semimarcado.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {
            int NUMMARCAS = 0;
            int NUMCOMPLETAS = 0;

            if (HIJO.Level <= 0) return;

            foreach (TreeNode t in HIJO.Parent.Nodes)
            {
                if ((t.ImageIndex == Convert.ToInt32(Marca.Marcado)) || 
                    (t.ImageIndex == Convert.ToInt32(Marca.Semimarcado)))
                    NUMMARCAS++;
                if (t.ImageIndex == Convert.ToInt32(Marca.Marcado))
                    NUMCOMPLETAS++;
            }

            if (NUMCOMPLETAS == HIJO.Parent.Nodes.Count)
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Marcado);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
            }
            else if (NUMMARCAS == 0)
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Nulo);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
            }
            else
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Semimarcado);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Semimarcado);
            }

            TreeNode t1 = HIJO.Parent;

            SetParent(ref t1);
        }

        /// <summary>
        /// Adds only marked leaves, so a parent's own mark is ignored. Example: marked leaves
        /// tagged 5 and 7 give "5,7". An unmarked leaf loops over zero children and adds nothing.
        /// </summary>
        public void GetIDs(ref string retorno, TreeNode nodo)
        {
            if ((nodo.Nodes.Count <= 0) && (nodo.ImageIndex == Convert.ToInt32(Marca.Marcado)))
            {
                if (retorno.Length <= 0)
                    retorno = nodo.Tag.ToString();
                else
                    retorno = retorno + "," + nodo.Tag.ToString();
            }
            else foreach (TreeNode t in nodo.Nodes)
                {
                    TreeNode t1 = t;

                    GetIDs(ref retorno, t1);
                }
        }
        private void bt_next_Click(object sender, EventArgs e)
        {
            SelectedIDs = "";
            GroupName = this.tb_nombre.Text;

            // Walks every root, so the IDs come out in tree order.
            foreach (TreeNode t in this.tv_pond.Nodes)
            {
                TreeNode tt = t;
                GetIDs(ref SelectedIDs, tt);
            }

            // With no marked leaf, a modal warning is shown and the form stays on this step.
            if (SelectedIDs.Trim().Length <= 0)
            {
                ClickOKMsg msg = new ClickOKMsg();

                msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;

                msg.lb_main.Text = bratelin.CR_Wizard.CR_Locale.CR_SMESSAGE_VAL11_MAINTEXT;

                msg.ShowDialog();

                return;
            }

            CR_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        private void CR_FilObjetivo_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node;

            if (e == null) return; 

            TreeViewHitTestInfo tht = tv_pond.HitTest(e.X, e.Y);


            if (tht.Node != null)
                node = tht.Node;
            else
                return;

            // Accepts only clicks from one image width (32 px) to the left of the text bounds
            // through the text's right edge, that is, on the mark image or the label. Example:
            // Bounds.Left 100 accepts X from 68 up to Bounds.Right, while the indent and expander
            // area is ignored.
            if (e.X < node.Bounds.Left - il_marcas.ImageSize.Width) return;
            if (e.X > node.Bounds.Right) return;

            // Nulo toggles to Marcado; Marcado or Semimarcado toggles to Nulo, and the whole
            // subtree follows.
            if (node.ImageIndex == Convert.ToInt32(Marca.Nulo))
            {
                node.ImageIndex = Convert.ToInt32(Marca.Marcado);
                node.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);

                Setchild(ref node, Convert.ToInt32(Marca.Marcado));
            }
            else
            {
                node.ImageIndex = Convert.ToInt32(Marca.Nulo);
                node.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);

                Setchild(ref node, Convert.ToInt32(Marca.Nulo));
            }

            // Ancestors are updated only after the subtree is set, because SetParent reads the
            // children's new marks.
            SetParent(ref node);
        }
        
    }
}
