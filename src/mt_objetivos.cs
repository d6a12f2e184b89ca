/*
 * Shows one user's objectives for a chosen level as a tree and writes every change back to the
 * database through ADO. On load, the level combo is filled and root objectives (obj_nivel = 0) are
 * read, with their descendants added recursively through the pob_parentesco_obj links. A mouse
 * click marks one node, held in SelNode, which the add, modify and delete buttons act on. Each of
 * those edits the in-memory tree first and then calls GuardarTodo. GuardarTodo saves every node
 * through Objetivos and deletes the level's stored objectives whose IDs are no longer in the tree,
 * so the tree must hold the level's full set before any save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
    public partial class MT_Objetivos : Form
    {
        bool Cambios;
        /// <summary>
        /// The node the user last marked by clicking, and the target of add, modify and delete.
        /// Null means nothing is marked, so a new objective becomes a root.
        /// </summary>
        TreeNode SelNode = null;

        public MT_Objetivos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each value is an index into il_marcas, so the order of the Images.Add calls in MT_Load
        /// must follow these values: 0 Nulo, 1 Marcado, 2 Semimarcado, 3 Relleno.
        /// </summary>
        private enum Marca
        {
            Nulo = 0,
            Marcado,
            Semimarcado,
            Relleno
        }
        /// <summary>
        /// Skins the window and buttons, sets the localized texts, builds the icon list, loads the
        /// levels and the first level's tree, then adds the button tooltips.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter VentanaSkin = new DMSoft.SkinCrafter();
            VentanaSkin.SetCustomSkinWnd((int)this.Handle, "MT_Background", false);
            VentanaSkin.SetCustomSkinWnd((int)this.bt_add.Handle, "Agregar", false);
            VentanaSkin.SetCustomSkinWnd((int)this.bt_del.Handle, "Eliminar", false);
            VentanaSkin.SetCustomSkinWnd((int)this.bt_mod.Handle, "Modificar", false);

            this.lb_nivel.Text = GEN_Locale.MT_OBJETIVOS_NIVEL;
            this.lb_listtitle.Text = GEN_Locale.MT_OBJETIVOS_OBJ;

            // Added in enum order, so ImageIndex = Convert.ToInt32(Marca.Marcado), which is 1,
            // shows the TicketMarcado image.
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketNulo_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketSemiMarcado_32x32);
            il_marcas.Images.Add(bratelin.Properties.Resources.TicketRelleno_32x32);

            // The list must be attached before any node is created, or the nodes' ImageIndex
            // values have no images to show.
            this.tv_pond.ImageList = il_marcas;
            Cambios = false;
            // Filling the combo selects index 0, which raises cb_nivel_SelectedIndexChanged, and
            // that handler loads the tree for that level as well.
            CargaNiveles();
            // With no levels in the table there is no selected item to cast, so no tree is loaded.
            if (cb_nivel.Items.Count > 0)
            {
                CboxID seleccionado = (CboxID)cb_nivel.SelectedItem;
                GetNodes(GlobalParams.UserID, seleccionado.Value);
            }

            //Añadiendo los tootips al control
            ToolTip toolTip = new ToolTip();

            toolTip.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            toolTip.InitialDelay = GlobalParams.TT_InitialDelay;
            toolTip.ReshowDelay = GlobalParams.TT_ReshowDelay;
            toolTip.ShowAlways = GlobalParams.TT_ShowAlways;
            toolTip.SetToolTip(this.bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_OBJETIVOS_U);
            toolTip.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_OBJETIVOS_U);
            toolTip.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_OBJETIVOS_U);
        }

        /// <summary>
        /// Refills the level combo from niv_nivel in niv_jerarquia order and selects the first
        /// entry. It opens and closes its own connection.
        /// </summary>
        public void CargaNiveles()
        {

            Connection cn = new Connection();
            Recordset rs = new Recordset();

            string stSql = "";
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cb_nivel.Items.Clear();
            stSql = "Select niv_id as ID, niv_nombre as NOMBRE ";
            stSql = stSql + "from niv_nivel order by niv_jerarquia ASC;";
            rs.Open(stSql, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                string nombre = "";
                // A name is read only when the field holds data. Otherwise the entry shows an
                // empty name but still carries its ID.
                if (rs.Fields["NOMBRE"].ActualSize > 0)
                {
                    nombre = rs.Fields["NOMBRE"].Value.ToString();
                }
                // Each item keeps the display name together with the numeric niv_id, which later
                // calls read back through CboxID.Value.
                cb_nivel.Items.Add(new CboxID(nombre, Convert.ToInt64(rs.Fields["ID"].Value)));
                // numero interno - ID 
                rs.MoveNext();
            }
            rs.Close();
            // Moving the index from -1 to 0 raises SelectedIndexChanged, so the tree for the first
            // level is loaded from here.
            if (cb_nivel.Items.Count > 0)
            {
                cb_nivel.SelectedIndex = 0;
            }
            cn.Close();
        }

        /// <summary>
        /// Loads the children of PADRE, then each child's own children, depth first, using the
        /// connection the caller already opened. The parent's ID is taken from the Objetivos object
        /// in its Tag.
        /// </summary>
        private void AddChild(ref TreeNode PADRE, ref Connection cn)
        {

            Recordset rs = new Recordset();
            string stSql = "";

            Objetivos objeto = (PADRE.Tag as Objetivos);
            stSql = "Select OBJ.* from obj_objetivo OBJ ";
            // For a parent with ID 5, this selects each objective whose obj_id appears as pob_hijo
            // in a link row with pob_padre = 5.
            stSql = stSql + "join pob_parentesco_obj PO on pob_padre = " + objeto.ID.ToString()+ " ";
            stSql = stSql + "and OBJ.obj_id = PO.pob_hijo;";

            // Each recursion level opens its own static recordset on the shared connection while
            // the caller's recordset is still open.
            rs.Open(stSql, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            while (!rs.EOF)
            {
                objeto = new Objetivos();
                string nombre = "";
                string descripcion = "";
                long nivel = 0;
                long usuario = 0;
                TreeNode HIJO = new TreeNode();
                if (rs.Fields["obj_nombre"].ActualSize > 0)
                {
                    nombre = rs.Fields["obj_nombre"].Value.ToString();
                }
                if (rs.Fields["obj_descr"].ActualSize > 0)
                {
                    descripcion = rs.Fields["obj_descr"].Value.ToString();
                }
                if (rs.Fields["niv_id"].ActualSize > 0)
                {
                    nivel = Convert.ToInt64(rs.Fields["niv_id"].Value);
                }
                if (rs.Fields["usu_id"].ActualSize > 0)
                {
                    usuario = Convert.ToInt64(rs.Fields["usu_id"].Value);
                }
                // obj_id is the only field read without an ActualSize check, since every node
                // needs its key for later saves and deletes.
                objeto.ID = Convert.ToInt64(rs.Fields["obj_id"].Value);
                objeto.Nombre = nombre;
                objeto.Descripcion = descripcion;
                objeto.NivelID = nivel;
                objeto.UsuarioID = usuario;
                HIJO.Text = nombre;
                HIJO.Tag = objeto;
                // Freshly loaded nodes start unmarked. Only a click sets the Marcado icon.
                HIJO.ImageIndex = Convert.ToInt32(Marca.Nulo);
                HIJO.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                PADRE.Nodes.Add(HIJO);
                // The child's whole subtree is loaded before the loop moves on to its next
                // sibling.
                AddChild(ref HIJO, ref cn);
                rs.MoveNext();
            }
            rs.Close();

        }
        /// <summary>
        /// Rebuilds the tree from scratch for one user and level: the root objectives first, then
        /// their descendants through AddChild, all on a single connection.
        /// </summary>
        public void GetNodes(long USUID, long NIVID)
        {

            Connection cn = new Connection();
            Recordset rs = new Recordset();

            string stSql = "";

            // The old nodes are dropped before the query runs, so a level with no objectives
            // leaves the tree empty.
            tv_pond.Nodes.Clear();
            cn.Open(GlobalParams.ConnStr, null, null, 0);

            stSql = "Select * from obj_objetivo where usu_id = " + USUID.ToString() + " ";
            stSql = stSql + "and niv_id = " + NIVID.ToString() + " ";
            // obj_nivel = 0 limits this query to roots. Children come only through the link table
            // in AddChild.
            stSql = stSql + "and obj_nivel = 0;";

            rs.Open(stSql, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

            while (!rs.EOF)
            {
                Objetivos objeto = new Objetivos();
                string nombre = "";
                string descripcion = "";
                long nivel = 0;
                long usuario = 0;
                TreeNode PADRE = new TreeNode();
                if (rs.Fields["obj_nombre"].ActualSize > 0)
                {
                    nombre = rs.Fields["obj_nombre"].Value.ToString();
                }
                if (rs.Fields["obj_descr"].ActualSize > 0)
                {
                    descripcion = rs.Fields["obj_descr"].Value.ToString();
                }
                if (rs.Fields["niv_id"].ActualSize > 0)
                {
                    nivel = Convert.ToInt64(rs.Fields["niv_id"].Value);
                }
                if (rs.Fields["usu_id"].ActualSize > 0)
                {
                    usuario = Convert.ToInt64(rs.Fields["usu_id"].Value);
                }
                objeto.ID = Convert.ToInt64(rs.Fields["obj_id"].Value);
                objeto.Nombre = nombre;
                objeto.Descripcion = descripcion;
                objeto.NivelID = nivel;
                objeto.UsuarioID = usuario;
                PADRE.Text = nombre;
                PADRE.Tag = objeto;
                PADRE.ImageIndex = Convert.ToInt32(Marca.Nulo);
                PADRE.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                tv_pond.Nodes.Add(PADRE);
                // Passes the open connection down, so the whole tree is read before cn.Close
                // below.
                AddChild(ref PADRE, ref cn);
                rs.MoveNext();
            }
            rs.Close();
            cn.Close();
        }
        private void Setchild(ref TreeNode PADRE, int IMGINDEX)
        {
            if (PADRE.Nodes.Count <= 0)
            {
                return;
            }
            foreach (TreeNode item in PADRE.Nodes)
            {
                item.ImageIndex = IMGINDEX;
                item.SelectedImageIndex = IMGINDEX;
                TreeNode NODO = item;
                Setchild(ref NODO, IMGINDEX);
            }
        }

        /// <summary>
        /// Sets each ancestor's icon from its children, up to the root. A parent becomes Marcado
        /// when all children are Marcado, Nulo when none are Marcado or Semimarcado, and Semimarcado
        /// otherwise. Three children with two marked gives Semimarcado. Relleno children count as
        /// unmarked.
        /// </summary>
        private void SetParent(ref TreeNode HIJO)
        {
            int i = 0;
            int completos = 0;
            if (HIJO.Level <= 0)
            {
                return;
            }

            foreach (TreeNode item in HIJO.Parent.Nodes)
            {
                if (item.ImageIndex == Convert.ToInt32(Marca.Marcado) || item.ImageIndex == Convert.ToInt32(Marca.Semimarcado))
                {
                    i++;
                }
                if (item.ImageIndex == Convert.ToInt32(Marca.Marcado))
                {
                    completos++;
                }
            }
            if (completos == HIJO.Parent.Nodes.Count)
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Marcado);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);

            }
            else if (i == 0)
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Nulo);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
            }
            else
            {
                HIJO.Parent.ImageIndex = Convert.ToInt32(Marca.Semimarcado);
                HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Semimarcado);
            }


            TreeNode NODO = HIJO.Parent;
            SetParent(ref NODO);
        }

        /// <summary>
        /// Saves a node and then its subtree in pre-order, appending each saved ID to retorno as a
        /// comma-separated list. For example, a root saved as 5 with one new child saved as 12
        /// turns an empty retorno into "5,12".
        /// </summary>
        public void SaveIDs(ref string retorno, TreeNode nodo)
        {
            long idpadre = -1;
            // A leaf is saved and recorded the same way as an inner node, but returns without a
            // child loop.
            if (nodo.Nodes.Count <= 0)
            {
                idpadre = -1;
                if (nodo.Parent != null)
                {
                    // The parent was saved earlier in pre-order, so its Tag already holds the
                    // stored ID even if it started as -1. Roots keep idpadre = -1.
                    Objetivos PADRE = (nodo.Parent.Tag as Objetivos);
                    idpadre = PADRE.ID;

                }//Buscar Padre

                Objetivos OBJ = (nodo.Tag as Objetivos);
                // InsertUpdate returns the stored ID, which replaces a new node's -1 before its
                // children read it. nodo.Level passes the depth, which is 0 for roots.
                OBJ.ID = OBJ.InsertUpdate(OBJ, nodo.Level);
                OBJ.DetParentesco(idpadre, OBJ.ID);

                // The first ID is written without a leading comma, so retorno can be placed
                // directly inside an SQL in (...) list.
                if (retorno.Length <= 0)
                {
                    retorno = OBJ.ID.ToString();
                }
                else
                {
                    retorno = retorno + "," + OBJ.ID.ToString();
                }
                return;
            }

            // Inner node: it is saved exactly like a leaf, and then its children follow.
            idpadre = -1;
            if (nodo.Parent != null)
            {
                Objetivos PADRE = (nodo.Parent.Tag as Objetivos);
                idpadre = PADRE.ID;

            }//Buscar Padre


            Objetivos objetivo = (nodo.Tag as Objetivos);
            objetivo.ID = objetivo.InsertUpdate(objetivo, nodo.Level);
            objetivo.DetParentesco(idpadre, objetivo.ID);

            if (retorno.Length <= 0)
            {
                retorno = objetivo.ID.ToString();
            }
            else
            {
                retorno = retorno + "," + objetivo.ID.ToString();
            }


            // Children are visited only after this node's ID is set, so each child links to a real
            // parent ID.
            foreach (TreeNode hijo in nodo.Nodes)
            {
                TreeNode NODO = hijo;
                SaveIDs(ref retorno, NODO);
            }


        }

        /// <summary>
        /// Saves the whole tree and then removes, for the selected level and the current user, the
        /// stored objectives that are absent from the tree, together with their question links.
        /// This is how deleted nodes disappear from the database.
        /// </summary>
        private void GuardarTodo()
        {
            Recordset rs = new Recordset();
            Command Cmd = new Command();
            Connection cn = new Connection();
            object recordsAffected = System.Type.Missing;
            string stSql = "";
            CboxID nivel;
            string PARAM = "";

            // With no levels there is no selected level to scope the deletes, so nothing is saved.
            if (cb_nivel.Items.Count <= 0)
            {
                return;
            }
            /// primer paso
            /// recorremos todos los nodos del arbol


            foreach (TreeNode node in tv_pond.Nodes)
            {
                // Each root starts its own pre-order walk, and every call appends to the same
                // PARAM list.
                TreeNode nodo = node;
                SaveIDs(ref PARAM, nodo);
            }

            /// cn open
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            // Only the two deletes run inside this transaction. The saves above have already been
            // done through Objetivos.
            cn.BeginTrans();


            // The deletes are scoped by the level currently shown in the combo, the same one the
            // tree was loaded for.
            nivel = (CboxID)cb_nivel.SelectedItem;
            // An empty tree would produce "not in ()". With "-1" the list stays valid, and every
            // objective of this level and user is removed.
            if (PARAM.Trim().Length <= 0)
            {
                PARAM = "-1";
            }
            // Question links are deleted before the objectives they point to, so no link row is
            // left referring to a removed objective.
            stSql = "delete from preg_pregunta_obj_objetivo ";
            stSql = stSql + "where obj_id in (select obj_id from obj_objetivo where niv_id = " + nivel.Value.ToString() + " and usu_id = " + GlobalParams.UserID.ToString() + " and obj_id not in (" + PARAM + ")) ";

            Cmd.ActiveConnection = cn;
            Cmd.CommandText = stSql;
            Cmd.Execute(out recordsAffected, ref recordsAffected, 0);

            // Same scope as the link delete: this level, this user, and only IDs missing from
            // PARAM.
            stSql = "delete from obj_objetivo ";
            stSql = stSql + "where niv_id = " + nivel.Value.ToString() + " ";
            stSql = stSql + "and usu_id = " + GlobalParams.UserID.ToString() + " ";
            stSql = stSql + " and obj_id not in (" + PARAM + "); ";


            Cmd.ActiveConnection = cn;
            Cmd.CommandText = stSql;
            Cmd.Execute(out recordsAffected, ref recordsAffected, 0);


            cn.CommitTrans();
            cn.Close();
            Cambios = false;
        }

        /// <summary>
        /// Asks for a name and description and adds the new objective under the marked node, or as
        /// a root when none is marked. The whole tree is then saved.
        /// </summary>
        private void bt_add_Click(object sender, EventArgs e)
        {

            if (cb_nivel.Items.Count <= 0)
            {
                return;
            }

            // Only roots (Level 0) may take children, so the tree is at most two levels deep. A
            // marked child at Level 1 triggers the warning.
            int maxlevel = 1;
            if (SelNode != null)
            {
                if (SelNode.Level >= maxlevel)
                {
                    ClickOKMsg msg = new ClickOKMsg();
                    msg.Owner = this;
                    msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    msg.lb_main.Text = GEN_Locale.MT_OBJETIVOS_MAXLEVELWAR;
                    msg.ShowDialog();
                    return;
                }
            }
            MT_ObjetivosPop openpop = new MT_ObjetivosPop();
            openpop.Owner = this;
            if (openpop.ShowDialog() == DialogResult.OK)
            {
                TreeNode NODO = new TreeNode();
                Objetivos objeto = new Objetivos();
                // -1 marks the objective as not yet stored. SaveIDs replaces it with the ID
                // returned by InsertUpdate.
                objeto.ID = -1;
                objeto.Nombre = openpop.tx_nombre.Text;
                objeto.Descripcion = openpop.tx_descr.Text;
                // A child copies its parent's level and user. A root takes the combo's level and
                // the logged-in user.
                if (SelNode != null)
                {
                    Objetivos padre = (SelNode.Tag as Objetivos);
                    objeto.NivelID = padre.NivelID;
                    objeto.UsuarioID = padre.UsuarioID;
                }
                else
                {
                    CboxID nivel = (cb_nivel.SelectedItem as CboxID);
                    objeto.NivelID = nivel.Value;
                    objeto.UsuarioID = GlobalParams.UserID;
                }
                NODO.Text = objeto.Nombre;
                NODO.Tag = objeto;
                NODO.ImageIndex = Convert.ToInt32(Marca.Nulo);
                NODO.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);

                if (SelNode == null)
                {
                    tv_pond.Nodes.Add(NODO);
                }
                else
                {
                    SelNode.Nodes.Add(NODO);
                }

                // Saving right away gives the new node its real ID before any later delete
                // compares IDs.
                GuardarTodo();
            }

        }

        /// <summary>
        /// Edits the name and description of the marked objective and saves the tree. Nothing
        /// happens when no node is marked.
        /// </summary>
        private void bt_mod_Click(object sender, EventArgs e)
        {
            if (SelNode == null)
            {
                return;
            }
            Objetivos objeto = new Objetivos();
            MT_ObjetivosPop openpop = new MT_ObjetivosPop();
            TreeNode NODO = new TreeNode();
            objeto = (SelNode.Tag as Objetivos);
            openpop.Owner = this;
            openpop.tx_nombre.Text = objeto.Nombre;
            openpop.tx_descr.Text = objeto.Descripcion;
            if (openpop.ShowDialog() == DialogResult.OK)
            {
                // The node's own Objetivos object is changed in place, so the following save
                // writes the new values under the same ID.
                objeto.Nombre = openpop.tx_nombre.Text;
                objeto.Descripcion = openpop.tx_descr.Text;
                NODO = SelNode;
                NODO.Text = objeto.Nombre;
                NODO.Tag = objeto;
                GuardarTodo();
            }
        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            if (SelNode == null)
            {
                return;
            }
            else
            {
                Objetivos objeto = (SelNode.Tag as Objetivos);
                // An objective linked to any question, itself or any objective under it, needs
                // confirmation before removal. Its links are then deleted by GuardarTodo.
                if (EsEliminable(objeto.ID) && EsEliminable(SelNode.Nodes))
                {
                    // Remove takes the node's whole subtree out of the tree. GuardarTodo then
                    // deletes every stored objective that is no longer present.
                    SelNode.Remove();
                    // The removed node must not stay marked, or a later add or modify would act on
                    // a node that is no longer in the tree.
                    SelNode = null;
                    GuardarTodo();
                    return;
                }
                else
                {
                    WarningMsg msg = new WarningMsg();
                    msg.Owner = this;
                    msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    msg.lb_main.Text = GEN_Locale.MT_OBJETIVOS_DELWARNING;
                    if (msg.ShowDialog() == DialogResult.OK)
                    {
                        SelNode.Remove();
                        SelNode = null;
                        GuardarTodo();
                    }

                }
            }



        }

        /// <summary>
        /// Returns false when at least one row in preg_pregunta_obj_objetivo refers to this
        /// objective ID. It opens its own connection for each call.
        /// </summary>
        private bool EsEliminable(long ID)
        {
            bool BOL = true;
            Recordset rs = new Recordset();
            Connection cn = new Connection();
            string stSql = "";
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();
            stSql = "Select count(obj_id) as C from preg_pregunta_obj_objetivo where obj_id = " + ID.ToString() + ";";
            rs.Open(stSql, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            // The RecordCount test avoids reading C from an empty recordset. Any count of 1 or
            // more blocks a removal without the warning.
            if ((rs.RecordCount > 0) && (Convert.ToInt32(rs.Fields["C"].Value) > 0))
            {
                BOL = false;
            }
            rs.Close();
            cn.CommitTrans();
            cn.Close();
            return BOL;
        }

        /// <summary>
        /// False as soon as any objective in the subtrees is linked to a question.
        /// </summary>
        private bool EsEliminable(TreeNodeCollection hijos)
        {
            // Checks each child and then its descendants recursively, opening one connection for
            // each objective it checks.
            foreach (TreeNode hijo in hijos)
                if (!EsEliminable((hijo.Tag as Objetivos).ID) || !EsEliminable(hijo.Nodes))
                    return false;
            return true;
        }


        /// <summary>
        /// Toggles the Marcado icon on the clicked node and keeps at most one node marked,
        /// recording it in SelNode.
        /// </summary>
        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            TreeNode selnode;
            TreeViewHitTestInfo info;
            info = tv_pond.HitTest(e.X, e.Y);
            if (info.Node == null)
            {
                return;
            }
            else
            {
                selnode = info.Node;
            }


            // The icon is drawn to the left of the label's Bounds. With Bounds.Left = 100 and a
            // 32-pixel icon, only clicks with X from 68 up to Bounds.Right count.
            if (e.X < (selnode.Bounds.Left - il_marcas.ImageSize.Width))
            {
                return;
            }
            if (e.X > selnode.Bounds.Right)
            {
                return;
            }
            // Clicking a different node clears the previous mark, so only one node is ever Marcado
            // through clicks.
            if (SelNode != null && SelNode != selnode)
            {
                SelNode.ImageIndex = Convert.ToInt32(Marca.Nulo);
                SelNode.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
            }
            // An unmarked node becomes marked and selected. Clicking a marked node clears both its
            // mark and the selection.
            if (selnode.ImageIndex == Convert.ToInt32(Marca.Nulo))
            {
                selnode.ImageIndex = Convert.ToInt32(Marca.Marcado);
                selnode.SelectedImageIndex = Convert.ToInt32(Marca.Marcado);
                SelNode = selnode;
            }
            else
            {
                selnode.ImageIndex = Convert.ToInt32(Marca.Nulo);
                selnode.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
                SelNode = null;
            }


        }

        private void cb_nivel_SelectedIndexChanged(object sender, EventArgs e)
        {

            long ID = 0;
            CboxID nivel = (CboxID)cb_nivel.SelectedItem;
            ID = nivel.Value;
            // The old level's nodes leave the tree, so none of them stays selected.
            SelNode = null;
            // Reloads the tree for the chosen level and the logged-in user, replacing every node
            // shown before.
            GetNodes(GlobalParams.UserID, ID);


        }
    }
}
