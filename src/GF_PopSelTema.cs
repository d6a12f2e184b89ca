using System;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public partial class GF_PopSelTema : Form
    {
        public string IDs = "";

        /// <summary>
        /// The order must match the images added to il_marcas in MT_Load, because a node's
        /// ImageIndex is the integer value of its Marca.
        /// </summary>
        enum Marca
        {
            Nulo,
            Marcado,
            Semimarcado,
            Relleno
        };

        /// <summary>
        /// Indica si solo se seleccionará un item del arbol definido
        /// </summary>
        public bool SingleSelect;
        /// <summary>
        /// Almacena el seleccionado actualmente, en el caso de estar
        /// activa la opción de solo tener un item marcado
        /// </summary>
        private TreeNode SelectedNode;
        /// <summary>
        /// Constructor de la ventana
        /// </summary>
        public GF_PopSelTema()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = "";
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
            // Images go in Marca order so that index 0 is Nulo, 1 Marcado, 2 Semimarcado and 3
            // Relleno.
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketNulo_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketRelleno_32x32);
            tv_pond.ImageList = il_marcas;
            // The ImageList is attached before loading so new nodes show their Nulo image.
            GetNodes(GlobalParams.UserID);
        }
        /// <summary>
        /// Función recursiva que añade los hijos de cada uno de los nodos del arreglo
        /// </summary>
        /// <param name="PADRE">El nodo que se analiza de la clasificación</param>
        /// <param name="cn">Conexión abierta de la base de datos</param>
        private void AddChild(ref TreeNode PADRE, ref Connection cn)
        {
            // Runs one query per node and recurses depth first on the same open connection,
            // stopping only at categories with no child rows.
            Recordset rs = new Recordset();
            String sqlstr = "";
            sqlstr = "Select clp_id as ID,clp_nombre as NOMBRE from clp_clasif_preg CLP ";
            sqlstr += "join pcl_parentesco_clasif PC on pcl_padre = " + PADRE.Tag.ToString() + " ";
            sqlstr += "and CLP.clp_id = PC.pcl_hijo;";
            rs.Open(sqlstr, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                String branchName = "";
                TreeNode t = new TreeNode();
                // A null or empty name leaves the node text empty.
                if (rs.Fields["NOMBRE"].ActualSize > 0)//not null o un texto vacio
                {
                    branchName = rs.Fields["NOMBRE"].Value.ToString();
                }
                t.Text = branchName;
                // Tag keeps the category ID as Int64; GetIDs writes Tag.ToString() into the result
                // list.
                t.Tag = System.Convert.ToInt64(rs.Fields["ID"].Value);
                t.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                t.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);
                PADRE.Nodes.Add(t);
                AddChild(ref t, ref cn);
                rs.MoveNext();
            }
            rs.Close();
        }
        /// <summary>
        /// Obtiene una lista de clasificaciones particulares del usario, y las añade al arbol
        /// </summary>
        /// <param name="USUID">El ID del usuario para limitar la búsqueda</param>
        public void GetNodes(long USUID)
        {
            Connection cn = new Connection();
            Recordset rs = new Recordset();
            String sqlstr = "";
            // Removes the sample nodes created by the designer.
            tv_pond.Nodes.Clear();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            sqlstr = "Select clp_id as ID,clp_nombre as NOMBRE from clp_clasif_preg where usu_id = " + GlobalParams.UserID.ToString() + " ";
            // Only level 0 categories become roots; deeper ones arrive through AddChild.
            sqlstr += "and clp_nivel = 0;";
            rs.Open(sqlstr, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                String branchName = "";
                TreeNode t = new TreeNode();
                if (rs.Fields["NOMBRE"].ActualSize > 0)//not null o un texto vacio
                {
                    branchName = rs.Fields["NOMBRE"].Value.ToString();
                }
                t.Text = branchName;
                t.Tag = System.Convert.ToInt64(rs.Fields["ID"].Value);
                t.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                t.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);
                tv_pond.Nodes.Add(t);
                AddChild(ref t, ref cn);
                rs.MoveNext();
            }
            rs.Close();
            // Closed only after all recursion ends, since AddChild reuses this connection.
            cn.Close();
        }
        /// <summary>
        /// Setea los hijos de un nodo cuando uno de sus padres es seleccionado
        /// </summary>
        /// <param name="PADRE">Nodo para el cual debe fijar a sus hijos</param>
        /// <param name="IMGINDEX">El indicador gráfico que se debe aplicar a los hijos</param>
        private void Setchild(ref TreeNode PADRE, Int32 IMGINDEX)
        {
            // A leaf ends the recursion.
            if (PADRE.Nodes.Count <= 0)
            {
                return;
            }
            else
            {
                foreach (TreeNode n in PADRE.Nodes)
                {
                    n.ImageIndex = IMGINDEX;
                    n.SelectedImageIndex = IMGINDEX;
                    // The foreach variable cannot be passed by ref, so it is copied first.
                    TreeNode N = n;
                    Setchild(ref N, IMGINDEX);
                }
            }
        }
        /// <summary>
        /// Setea a los padres el indicador de marca mientras no exista un ramal
        /// sin elementos seleccionados
        /// </summary>
        /// <param name="HIJO">El hijo que fue seleccionado en el arbol </param>
        private void SetParent(ref TreeNode HIJO)
        {
            Int32 sumconmarca = 0;
            Int32 summarcados = 0;
            // Level 0 nodes have no parent, so propagation stops at the root.
            if (HIJO.Level <= 0)
            {
                return;
            }
            else
            {
                // Semimarcado children count like Marcado. With 3 children and 1 counted, the
                // parent becomes Semimarcado; with 0, Nulo; with 3 Marcado, Marcado.
                foreach (TreeNode n in HIJO.Parent.Nodes)
                {
                    if (n.ImageIndex == System.Convert.ToInt32(Marca.Marcado))
                    {
                        sumconmarca++;//se suma para revisión del estado de los Padres
                        summarcados++;
                    }
                    else if (n.ImageIndex == System.Convert.ToInt32(Marca.Semimarcado))
                    {
                        sumconmarca++;
                    }
                }
                if (summarcados == HIJO.Parent.Nodes.Count)
                {
                    HIJO.Parent.ImageIndex = System.Convert.ToInt32(Marca.Marcado);
                    HIJO.Parent.SelectedImageIndex = System.Convert.ToInt32(Marca.Marcado);
                }
                else if (sumconmarca == 0)
                {
                    HIJO.Parent.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                    HIJO.Parent.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);
                }
                else
                {
                    HIJO.Parent.ImageIndex = System.Convert.ToInt32(Marca.Semimarcado);
                    HIJO.Parent.SelectedImageIndex = System.Convert.ToInt32(Marca.Semimarcado);
                }

                // The parent's new state is then propagated to its own parent.
                TreeNode N = HIJO.Parent;
                SetParent(ref N);
            }
        }
        /// <summary>
        /// Obtiene un listado de valores de los TAG seleccionados
        /// </summary>
        /// <param name="retorno">Un alista con los TAGS separados por comas</param>
        /// <param name="nodo">Nodo entrada, para los que no estén seleccionados</param>
        public void GetIDs(ref String retorno, TreeNode nodo)
        {
            // Only marked leaves contribute IDs; a marked inner node is walked down to its leaves.
            // With leaves 4 and 7 marked the result is "4,7".
            if (nodo.Nodes.Count <= 0 && nodo.ImageIndex == Convert.ToInt32(Marca.Marcado))//cuando seĺlega al hijo final que este marcado
            {
                // This avoids a leading comma.
                if (retorno.Length <= 0)//si se trata de la primera inserción
                {
                    retorno = nodo.Tag.ToString();
                }
                else
                {
                    retorno = retorno + "," + nodo.Tag.ToString();
                }
            }
            else
            {
                foreach (TreeNode n in nodo.Nodes)
                {
                    TreeNode N = n;
                    GetIDs(ref retorno, N);
                }
            }
        }
        /// <summary>
        /// Activa o desactiva los checkboxes y sus padres e hijos
        /// </summary>
        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            TreeNode n;
            TreeViewHitTestInfo info = tv_pond.HitTest(e.X, e.Y);
            if (info.Node != null)
            {
                n = info.Node;
            }
            else
            {
                return;
            }
            // Clicks left of the mark image, which sits one image width before the label, or right
            // of the label do not toggle.
            if (e.X < n.Bounds.Left - il_marcas.ImageSize.Width)
            {
                return;
            }
            if (e.X > n.Bounds.Right)
            {
                return;
            }
            // Any state other than Nulo, including Semimarcado, is toggled back to Nulo.
            if (n.ImageIndex == System.Convert.ToInt32(Marca.Nulo))
            {
                n.ImageIndex = System.Convert.ToInt32(Marca.Marcado);
                n.SelectedImageIndex = System.Convert.ToInt32(Marca.Marcado);
                if (!SingleSelect)
                {
                    Setchild(ref n, System.Convert.ToInt32(Marca.Marcado));
                }
                else
                {
                    // In single selection the previous mark is cleared and nothing propagates to
                    // children or parents.
                    if (n != SelectedNode && SelectedNode != null)
                    {
                        SelectedNode.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                        SelectedNode.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);
                    }
                }
            }
            else
            {
                n.ImageIndex = System.Convert.ToInt32(Marca.Nulo);
                n.SelectedImageIndex = System.Convert.ToInt32(Marca.Nulo);
                if (!SingleSelect)
                {
                    Setchild(ref n, System.Convert.ToInt32(Marca.Nulo));
                }
            }
            if (!SingleSelect)
            {
                SetParent(ref n);
            }
            // Remembered in both modes; only single selection reads it.
            SelectedNode = n;
        }
        /// <summary>
        /// Recupera un listado de TAGS de los items marcados en el momento de presionar, 
        /// para poder retornarlo al cuadro de diálogo llamador
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            // The list is reset so that a repeated OK does not append to the previous result; it
            // stays empty when nothing is marked.
            IDs = "";
            // bt_ok carries DialogResult.OK, so the form closes after this handler and the caller
            // reads IDs.
            foreach (TreeNode n in tv_pond.Nodes)
            {
                TreeNode N = n;
                GetIDs(ref IDs, N);
            }
        }

        private void tv_pond_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }
    }
}
