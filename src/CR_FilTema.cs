/*
 * Shows a tree of clp_clasif_preg records, lets the user mark nodes with a tri-state image and
 * turns the marked leaves into a comma-separated id list. On load, GetNodes builds the level-0
 * roots and AddChild recurses through the pcl_parentesco_clasif links. A click toggles a node:
 * Setchild copies its state down the subtree and SetParent recomputes each ancestor. The next
 * button collects the ids with GetIDs, then either warns or passes the form to
 * CR_FormManager.GetNext.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace bratelin
{
    public partial class CR_FilTema : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each value doubles as an ImageIndex in il_marcas, so it must match the order in which
        /// the images are added on load: 0 Nulo, 1 Marcado, 2 Semimarcado, 3 Relleno.
        /// </summary>
        private enum Marca
        {
            Nulo = 0, Marcado = 1, Semimarcado = 2, Relleno = 3
        }

        /// <summary>
        /// Read after the next button: SelectedIDs holds the clp_id values of the marked leaves
        /// joined by commas, and GroupName holds the text box contents.
        /// </summary>
        public string SelectedIDs = "";
        public string GroupName = "";
        public CR_FilTema()
        {
            InitializeComponent();
        }


        private void CR_FilTema_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            SC.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            SC.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack", false);
            SC.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_FILTEMA_TITLEBAR;

            lb_title.Text = bratelin.CR_Wizard.CR_Locale.CR_FILTEMA_TITLE;
            tb_nombre.Text = bratelin.CR_Wizard.CR_Locale.CR_FILTEMA_NOMBRE;

            il_marcas.Images.Add(bratelin.Properties.Resources.TicketNulo_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketRelleno_32x32);

            tv_pond.ImageList = il_marcas;
            GetNodes(CR_FormManager.GetInstance().cr_selestad.USID);
        }

        /// <summary>
        /// Adds a node for each child row of PADRE, joining on PADRE.Tag, and recurses into each
        /// child before advancing, so the subtree loads depth first. Each level opens its own
        /// recordset on the caller's connection, and the recursion stops at rows with no children.
        /// </summary>
        private void AddChild(ref TreeNode PADRE, ref ADODB.Connection cn)
        {
            ADODB.Recordset rs = new ADODB.Recordset();
            String USQuery = "";
            USQuery = "Select clp_id,clp_nombre from clp_clasif_preg CLP " +
                    "join pcl_parentesco_clasif PC on pcl_padre = " + PADRE.Tag.ToString() + " " +
                    "and CLP.clp_id = PC.pcl_hijo;";

            rs.Open(USQuery, cn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (rs.EOF == false)
            {
                String THIS = "";
                TreeNode HIJO = new TreeNode();
                // A null or zero-length name leaves the node text empty.
                if (rs.Fields["clp_nombre"].ActualSize > 0)
                {
                    THIS = rs.Fields["clp_nombre"].Value.ToString();
                }
                HIJO.Text = THIS;
                HIJO.Tag = Convert.ToInt64(rs.Fields["clp_id"].Value);
                HIJO.ImageIndex = Convert.ToInt32(Marca.Nulo);
                HIJO.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                PADRE.Nodes.Add(HIJO);
                AddChild(ref HIJO, ref cn);
                rs.MoveNext();
            }
            rs.Close();
        }

        /// <summary>
        /// Clearing the tree also drops the design-time placeholder nodes. Roots are the clp_nivel
        /// = 0 rows for cr_selestad.USID, and one connection serves every level until the last root
        /// is loaded.
        /// </summary>
        public void GetNodes(Int64 USUID)
        {
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            String USQuery = "";

            tv_pond.Nodes.Clear();
           
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            USQuery = "Select clp_id,clp_nombre from clp_clasif_preg where usu_id = " + CR_FormManager.GetInstance().cr_selestad.USID.ToString() + " " +
                "and clp_nivel = 0;";

            rs.Open(USQuery, cn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (rs.EOF == false)
            {
                String THIS = "";
                TreeNode PADRE = new TreeNode();
                if (rs.Fields["clp_nombre"].ActualSize > 0)
                {
                    THIS = rs.Fields["clp_nombre"].Value.ToString();
                }
                PADRE.Text = THIS;
                PADRE.Tag = Convert.ToInt64(rs.Fields["clp_id"].Value);
                PADRE.ImageIndex = Convert.ToInt32(Marca.Nulo);
                PADRE.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                tv_pond.Nodes.Add(PADRE);

                AddChild(ref PADRE, ref cn);
                rs.MoveNext();
            }
            rs.Close();
            cn.Close();
        }

        /// <summary>
        /// Sets every descendant at any depth to IMGINDEX and leaves PADRE itself to the caller.
        /// For example, a root with two children of three leaves each updates all eight
        /// descendants.
        /// </summary>
        private void Setchild(ref TreeNode PADRE, int IMGINDEX)
        {
            //Mark the Child nodes
            if (PADRE.Nodes.Count > 0)
            {
                foreach (TreeNode HIJO in PADRE.Nodes)
                {
                    HIJO.ImageIndex = IMGINDEX;
                    HIJO.SelectedImageIndex = IMGINDEX;
                    TreeNode _HIJO = HIJO;
                    Setchild(ref _HIJO, IMGINDEX);
                }
            }
        }

        /// <summary>
        /// Walks from HIJO up to the root, rebuilding each parent's marker from its children. A
        /// root (Level 0) has no parent and ends the walk.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {
            int Marcados = 0;
            int Completos = 0;
            if (HIJO.Level <= 0)
            {
                return;
            }

            foreach (TreeNode node in HIJO.Parent.Nodes)
            {
                if (node.ImageIndex == Convert.ToInt32(Marca.Marcado) || node.ImageIndex == Convert.ToInt32(Marca.Semimarcado))
                {
                    Marcados++;
                }
                if (node.ImageIndex == Convert.ToInt32(Marca.Marcado))
                {
                    Completos++;
                }
            }

            // Marcados counts children that are Marcado or Semimarcado, and Completos counts only
            // Marcado. For children Marcado, Nulo, Semimarcado, Completos is 1 and Marcados is 2,
            // so the parent becomes Semimarcado; all Marcado gives Marcado, and all Nulo gives
            // Nulo.
            if (Completos == HIJO.Parent.Nodes.Count)
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Marcado);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
            }
            else if (Marcados == 0)
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Nulo);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
            }
            else
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Semimarcado);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Semimarcado);
            }

            TreeNode _HIJO = HIJO.Parent;
            SetParent(ref _HIJO);
        }

        /// <summary>
        /// Appends the Tag of each Marcado leaf under nodo, in depth-first order. Inner nodes are
        /// searched whatever their own marker, and a marked childless root counts as a leaf.
        /// Starting empty, leaves 7 and 12 give "7" and then "7,12".
        /// </summary>
        public void GetIDs(ref String retorno, TreeNode nodo)
        {
            if (nodo.Nodes.Count <= 0 && nodo.ImageIndex == Convert.ToInt32(Marca.Marcado))
            {
                if (retorno.Length <= 0)
                {
                    retorno = nodo.Tag.ToString();
                }
                else
                {
                    retorno = retorno + "," + nodo.Tag.ToString();
                }
                return;
            }
            else
            {
                foreach (TreeNode HIJO in nodo.Nodes)
                {
                    TreeNode _HIJO = HIJO;
                    GetIDs(ref retorno, _HIJO);
                }
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// A visible form asks CloseWarning, and a true result cancels the close. A hidden form
        /// closes without asking.
        /// </summary>
        private void CR_FilTema_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible == true)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// Activates the form when the pointer enters it, so it takes focus without a click.
        /// </summary>
        private void CR_FilTema_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // Cleared first because GetIDs appends, so repeated clicks would otherwise pile up
            // ids.
            SelectedIDs = "";
            GroupName = tb_nombre.Text;


            foreach (TreeNode node in tv_pond.Nodes)
            {
                TreeNode _node = node;
                GetIDs(ref SelectedIDs, _node);
            }

            // With no marked leaf, the wizard shows a warning and stays on this form.
            if (SelectedIDs.Trim().Length <= 0)
            {
                ClickOKMsg wnd = new ClickOKMsg();
                wnd.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                wnd.lb_main.Text = CR_Wizard.CR_Locale.CR_SMESSAGE_VAL10_MAINTEXT;
                wnd.ShowDialog();
                
            }
            else
            {
                CR_FormManager.GetInstance().GetNext(this);
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }

        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            TreeNode node;
            if (tv_pond.HitTest(e.X, e.Y).Node != null)
            {
                node = tv_pond.HitTest(e.X, e.Y).Node;
            }
            else
            {
                return;
            }

            // Bounds covers only the label, and the 32-pixel marker sits just left of it. With
            // Bounds.Left at 100, X must fall between 68 and Bounds.Right, so clicks on the indent
            // or the expand glyph change nothing.
            if ((e.X < (node.Bounds.Left - il_marcas.ImageSize.Width)))
            {
                return;
            }
            if (e.X > node.Bounds.Right)
            {
                return;
            }

            // Only a Nulo node becomes Marcado; a Marcado or Semimarcado node is cleared to Nulo.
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
            // Runs after the subtree is updated, so the ancestors see the node's new state.
            SetParent(ref node);
        }
    }
}
