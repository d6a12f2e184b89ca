/*
 * Lets the user give percentage weights to question groups and to the questions inside each group,
 * shown as a two-level tree whose node icons encode both the weight and a lock flag. When the form
 * becomes visible for a new formulario, VisibleChanged fills the forma combo and GetQuestions
 * builds the tree, either from the latest saved correction or by spreading 100 evenly. Clicking a
 * node opens CR_SetPond with the node, its weight and a limit from GetMaxPerc, while PondDist
 * moves a weight change onto unlocked siblings. Next copies the tree weights into the shared
 * formulario model with SavePondTmp and then writes that model to the database with SavePondDB, in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ADODB;
using System.Resources;
using System.Collections;

using bratelin.CR_Wizard;
using DMSoft;

namespace bratelin
{
    public partial class CR_Pondera : Form
    {
        /// <summary>
        /// Id of the formulario the tree was last built for. VisibleChanged compares it with the
        /// selected formulario to decide whether to rebuild, and SavePondDB writes its rows under
        /// it.
        /// </summary>
        public Int64 CURR_FRMID;

        public CR_Pondera()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Skins the window and buttons, sets the localized texts and fills the icon list. The tree
        /// shows weight icons only once tv_pond.ImageList is assigned at the end.
        /// </summary>
        private void CR_Pondera_Load(object sender, EventArgs e)
        {
        
            SkinCrafter sk = new SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "CR_Background", false);
            sk.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "CR_BCancel", false);
            sk.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "CR_BBack",false);
            sk.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "CR_BNext", false);
            sk.SetCustomSkinWnd(rb_avg.Handle.ToInt32(), "PCheckBox", false);

            this.Text = CR_Locale.CR_PONDERA_TITLEBAR;

            lb_title.Text = CR_Locale.CR_PONDERA_TITLE;
            lb_avg.Text = CR_Locale.CR_PONDERA_AVG;
            lb_sortby.Text = CR_Locale.CR_PONDERA_SORTBY;
            
            // Indices 0-100 get the plain icons for weights 0-100, and 101-201 get the lock icons
            // in the same order. Pond2ImgIndex, ImgIndex2Pond and IsLocked depend on exactly this
            // layout, so both loops must keep 101 images each, in this order.
            ResourceManager rm = new ResourceManager("bratelin.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            for (int i = 0; i <= 100; i++)
            {
                Object o = rm.GetObject("_" + i.ToString());
                il_pondera.Images.Add((Image)(Bitmap)o);
            }
            for (int i = 0; i <= 100; i++)
            {
                Object o = rm.GetObject("_" + i.ToString() + "_lock");
                il_pondera.Images.Add((Image)(Bitmap)o);
            }
            tv_pond.ImageList = il_pondera;
        }
        /// <summary>
        /// Rebuilds the tree for formulario FRMID, with question labels taken from forma FMID.
        /// Saved weights are used only when the newest co_correccion row exists and is not in
        /// average mode. Otherwise, or when nothing was loaded, 100 is split evenly over the groups
        /// and over the questions in each group.
        /// </summary>
        public void GetQuestions(Int64 FRMID,Int64 FMID)
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();

            string query = "";

            Int64 CO_ID = 0;
            string nombre = "";
            Int64 ID = 0;
            int p = 0;
            Int64 dpceros = 0;
            Int64 dpunos = 0;
            int avg = 0;
            // dist stays true unless saved weights were loaded into the tree, and then selects the
            // even default split.
            bool dist = true;

            tv_pond.Nodes.Clear();
            // With no sorter, nodes keep their insertion order while the tree is built. Assigning
            // a new sorter at the end sorts the whole tree once.
            tv_pond.TreeViewNodeSorter = null;

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Only the newest correction for this formulario counts: rows are ordered by co_fecha,
            // descending, and cut to one.
            query = "Select co_id as ID,co_fecha,co_modo_avg as AV from co_correccion where frm_id = " + FRMID.ToString() + " ";
            query += " order by 2 DESC limit 1;";

            // A static cursor is used so that RecordCount holds the real row count, which the
            // checks below rely on.
            rs.Open(query, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            
            if (rs.RecordCount > 0)
            {
                
                // ActualSize is zero for a null or empty field, in which case the default of zero
                // is kept.
                if (rs.Fields["ID"].ActualSize > 0)
                {
                    CO_ID = Convert.ToInt64(rs.Fields["ID"].Value);
                }
                if(rs.Fields["AV"].ActualSize > 0)
                {  
                    avg = Convert.ToInt32(rs.Fields["AV"].Value);
                }
            }

            rs.Close();

            // A nonzero avg means the saved correction was in average mode and has no weights to
            // load, so the even split below is used instead.
            if (CO_ID > 0 && avg == 0)
            {

                query = "Select G.grp_id as ID, G.grp_nombre as NOMBRE,PG.pg_ponderacion as POND from grp_grupo_preg G ";
                query += "join pg_ponderacion_grupo PG on co_id = " + CO_ID.ToString() + " ";
                query += "and G.grp_id = PG.grp_id;";

                rs.Open(query, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

                while (!rs.EOF)
                {
                    p = 0;
                    nombre = "";
                    ID = 0;
                    if (rs.Fields["NOMBRE"].ActualSize > 0)
                    {
                        nombre = rs.Fields["NOMBRE"].Value.ToString();
                    }
                    if (rs.Fields["POND"].ActualSize > 0)
                    {
                        p = Convert.ToInt32(rs.Fields["POND"].Value);
                    }
                    if (rs.Fields["ID"].ActualSize > 0)
                    {
                        ID = Convert.ToInt64(rs.Fields["ID"].Value);
                    }
                    // Tag holds the group id, which is used by the question queries and by
                    // SavePondTmp. The weight lives only in the image index.
                    TreeNode tvnode = new TreeNode();
                    tvnode.Text = nombre; tvnode.Tag = ID;
                    tvnode.ImageIndex = Pond2ImgIndex(p, false);
                    tvnode.SelectedImageIndex = tvnode.ImageIndex;
                    tv_pond.Nodes.Add(tvnode);
                    rs.MoveNext();

                }

                rs.Close();

                foreach (TreeNode hijo in tv_pond.Nodes)
                {
                    // The question label is its position fpf_pos within forma FMID, which lets
                    // NodeSorter order the leaves numerically.
                    query = "Select PD.preg_id as ID,pp_ponderacion as POND, PD.fpf_pos as NOMBRE ";
                    query += "from preg_pregunta_frm_formulario PF ";
                    query += "join fm_forma_preg_pregunta_frm_formulario PD ";
                    query += "on PD.frm_id = " + FRMID.ToString() + " and PD.fm_id = " + FMID.ToString() + " ";
                    query += "and PF.grp_id = " + hijo.Tag.ToString() +" and PF.preg_id = PD.preg_id ";
                    query += "join pp_ponderacion_preg PP on co_id = " + CO_ID.ToString() + " ";
                    query += "and PF.preg_id = PP.preg_id and PF.frm_id = PP.frm_id ";
                    query += "order by 3 ASC";

                    rs.Open(query, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

                    while (!rs.EOF)
                    {
                        p = 0;
                        nombre = "";
                        ID = 0;
                        if (rs.Fields["NOMBRE"].ActualSize > 0)
                        {
                            nombre = rs.Fields["NOMBRE"].Value.ToString();
                        }
                        if (rs.Fields["POND"].ActualSize > 0)
                        {
                            p = Convert.ToInt32(rs.Fields["POND"].Value);
                        }
                        if (rs.Fields["ID"].ActualSize > 0)
                        {
                            ID = Convert.ToInt64(rs.Fields["ID"].Value);
                        }
                        rs.MoveNext();

                        TreeNode tvnode = new TreeNode();
                        tvnode.Text = nombre; tvnode.Tag = ID;
                        tvnode.ImageIndex = Pond2ImgIndex(p, false);
                        tvnode.SelectedImageIndex = tvnode.ImageIndex;
                        hijo.Nodes.Add(tvnode);
                    }

                    rs.Close();
                }

                // If the saved correction yielded no groups, dist stays true and the default split
                // builds the tree instead.
                if (tv_pond.Nodes.Count > 0)
                {
                    dist = false;
                }


            }

            if (dist)
            {

                // Even split, with the remainder handed out one point at a time from the first
                // group. For 3 groups, dpceros is 33 and dpunos is 1, giving 34, 33, 33.
                dpceros = 100 / CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos.Count;
                dpunos = 100 % CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos.Count;

                foreach (GrupoPregunta gp in CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos)
                {
                    p = 0;
                    p = (int)dpceros;
                    if (dpunos > 0)
                    {
                        p++;
                    }
                    // dpunos keeps falling below zero once the remainder is spent, which has no
                    // effect because only dpunos > 0 adds a point.
                    dpunos--;

                    TreeNode tvnode = new TreeNode();
                    tvnode.Text = gp.Nombre; tvnode.Tag = gp.Id;
                    tvnode.ImageIndex = Pond2ImgIndex(p, false);
                    tvnode.SelectedImageIndex = tvnode.ImageIndex;
                    tv_pond.Nodes.Add(tvnode);
                }

                foreach (TreeNode hijo in tv_pond.Nodes)
                {
                    query = "Select PF.preg_id as ID,PD.fpf_pos as NOMBRE from preg_pregunta_frm_formulario PF ";
                    query += "join fm_forma_preg_pregunta_frm_formulario PD ";
                    query += "on PF.frm_id = " + FRMID.ToString() + " and PD.fm_id = " + FMID.ToString() + " ";
                    query += "and PF.grp_id = " + hijo.Tag.ToString() + " and PF.preg_id = PD.preg_id ";
                    query += "order by 2 ASC";

                    rs.Open(query, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

                    // Math.Max keeps a group without questions from dividing by zero. For 6
                    // questions, 100/6 is 16 and 100%6 is 4, so the first four get 17 and the last
                    // two 16, for a total of 100.
                    dpceros = 100 / Math.Max(rs.RecordCount, 1);
                    dpunos = 100 % Math.Max(rs.RecordCount, 1);

                    while (!rs.EOF)
                    {

                        ID = 0;
                        nombre = "";
                        if (rs.Fields["NOMBRE"].ActualSize > 0)
                        {
                            nombre = rs.Fields["NOMBRE"].Value.ToString();
                        }
                        if (rs.Fields["ID"].ActualSize > 0)
                        {
                            ID = Convert.ToInt64(rs.Fields["ID"].Value);
                        }
                        rs.MoveNext();

                        p = 0;
                        p = (int)dpceros;
                        if (dpunos > 0)
                        {
                            p++;
                        }
                        dpunos--;

                        TreeNode tvnode = new TreeNode();
                        tvnode.Text = nombre; tvnode.Tag = ID;
                        tvnode.ImageIndex = Pond2ImgIndex(p, false);
                        tvnode.SelectedImageIndex = tvnode.ImageIndex;
                        hijo.Nodes.Add(tvnode);
                    }

                    rs.Close();

                }



            }

            conn.Close();

            // Assigning the sorter sorts the finished tree: groups by name and questions by
            // position.
            tv_pond.TreeViewNodeSorter = new NodeSorter();
            
        }
        /// <summary>
        /// Relabels every question leaf with its position in forma FMID and re-sorts, so the tree
        /// follows the chosen forma's order without touching the weights. One query runs per leaf
        /// on a single open connection.
        /// </summary>
        private void QuestionsSort(Int64 FMID)
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();

            String query = "";
            int NOMBRE = 0;

            // The sorter is removed while labels change and is set again at the end, which
            // triggers one full re-sort.
            tv_pond.TreeViewNodeSorter = null;

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            
            foreach (TreeNode hijo in tv_pond.Nodes)
            {
                foreach (TreeNode hoja in hijo.Nodes)
                {
                    query = "Select fpf_pos from fm_forma_preg_pregunta_frm_formulario ";
                    query += "where frm_id = " + CR_FormManager.GetInstance().cr_selform.frm.Id.ToString() + " ";
                    query += "and fm_id = " + FMID.ToString() + " ";
                    query += "and preg_id = " + hoja.Tag.ToString() + "; ";

                    rs.Open(query, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

                    while (!rs.EOF)
                    {
                        NOMBRE = Convert.ToInt32(rs.Fields["fpf_pos"].Value);
                        rs.MoveNext();
                    }

                    rs.Close();

                    hoja.Text = NOMBRE.ToString();

                }

            }

            conn.Close();

            tv_pond.TreeViewNodeSorter = new NodeSorter();
        }

        //Funciones genericas...........................................
        public int Pond2ImgIndex(int valor, bool locked)
        {
            // Maps a weight to its icon: unlocked 40 gives index 40, and locked 40 gives 141.
            if (!locked)
            {
                return valor;
            }
            else
            {
                return valor + 101;
            }
        }
        public int ImgIndex2Pond(int valor)
        {
            // Inverse of Pond2ImgIndex that drops the lock state: 141 gives 40, and 40 gives 40.
            if (valor > 100)
            {
                return valor - 101;
            }
            else
            {
                return valor;
            }

        }
        private bool IsLocked(TreeNode node)
        {
            // A node is locked exactly when its icon comes from the second half of il_pondera,
            // indices 101-201.
            if (node.ImageIndex > 100)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Counts the other nodes at node's level that are locked. It only walks tv_pond.Nodes, so
        /// for a question node it finds no same-level nodes and returns zero.
        /// </summary>
        private int UnlockedCnt(TreeNode node)
        {
            int cnt = 0;
            int lvl = node.Level;

            foreach (TreeNode n in tv_pond.Nodes)
            {
                if (n != node && n.Level == lvl)
                {
                    if (IsLocked(n))
                    {
                        cnt++;
                    }
                }
            }

            return cnt;
        }
        /// <summary>
        /// Adds perc to currnode's weight and locks it, then hands the opposite change, one point
        /// at a time, to the unlocked siblings. Example: siblings A, B and C at 34, 33 and 33, with
        /// A raised by 6. A becomes locked at 40, perc turns into -6, and B and C each lose a point
        /// in turn until both stand at 30, so the total stays 100.
        /// </summary>
        public void PondDist(TreeNode currnode, int perc)
        {
            int cnt = 0;

            // A zero change leaves the node untouched and unlocked.
            if (perc == 0)
            {
                return;
            }

            currnode.ImageIndex = Pond2ImgIndex(ImgIndex2Pond(currnode.ImageIndex) + perc, true);
            currnode.SelectedImageIndex = currnode.ImageIndex;

            // From here on, perc is the amount the siblings must absorb, which is the opposite of
            // currnode's change.
            perc *= -1;

            // cnt counts the siblings that can move in the needed direction: those below 100 can
            // receive points, and those above 0 can give them.
            if (currnode.Level == 0)
            {
                foreach (TreeNode n in tv_pond.Nodes)
                {
                    if (n.Level == currnode.Level && n != currnode && !IsLocked(n))
                    {
                        if (perc > 0 && ImgIndex2Pond(n.ImageIndex) < 100)
                        {
                            cnt++;
                        }
                        if (perc < 0 && ImgIndex2Pond(n.ImageIndex) > 0)
                        {
                            cnt++;
                        }
                    }
                }
            }
            else
            {
                foreach (TreeNode n in currnode.Parent.Nodes)
                {
                    if (n.Level == currnode.Level && n != currnode && !IsLocked(n))
                    {
                        if (perc > 0 && ImgIndex2Pond(n.ImageIndex) < 100)
                        {
                            cnt++;
                        }
                        if (perc < 0 && ImgIndex2Pond(n.ImageIndex) > 0)
                        {
                            cnt++;
                        }
                    }
                }
            }

            // When no sibling can absorb the change, currnode keeps its new locked weight and the
            // siblings stay as they were.
            if (cnt == 0)
            {
                return;
            }

            // Each pass walks the siblings in order and moves one point per eligible node, so the
            // change spreads evenly instead of landing on the first sibling. The inner check stops
            // the pass as soon as perc reaches zero.
            while (Math.Abs(perc) > 0)
            {
                if (currnode.Level == 0)
                {
                    foreach (TreeNode n in tv_pond.Nodes)
                    {
                        if (Math.Abs(perc) == 0)
                        {
                            break;
                        }
                        if (n.Level == currnode.Level && n != currnode && !IsLocked(n))
                        {
                            if ((perc > 0 && ImgIndex2Pond(n.ImageIndex) < 100) ||
                                (perc < 0 && ImgIndex2Pond(n.ImageIndex) > 0))
                            {
                                n.ImageIndex = Pond2ImgIndex(ImgIndex2Pond(n.ImageIndex) + Math.Sign(perc),false);
                                n.SelectedImageIndex = n.ImageIndex;
                                perc += (-1) * Math.Sign(perc);
                            }
                        }
                    }
                }
                else
                {
                    foreach (TreeNode n in currnode.Parent.Nodes)
                    {
                        if (Math.Abs(perc) == 0)
                        {
                            break;
                        }

                        if (n.Level == currnode.Level && n != currnode && !IsLocked(n))
                        {
                            if ((perc > 0 && ImgIndex2Pond(n.ImageIndex) < 100) ||
                                (perc < 0 && ImgIndex2Pond(n.ImageIndex) > 0))
                            {
                                n.ImageIndex = Pond2ImgIndex(ImgIndex2Pond(n.ImageIndex) + Math.Sign(perc), false);
                                n.SelectedImageIndex = n.ImageIndex;
                                perc += (-1) * Math.Sign(perc);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sums the unlocked weights at the node's level, including the node itself when it is
        /// unlocked, since only those can be traded. Example: with A locked at 40 and B and C
        /// unlocked at 30 each, B gets 60.
        /// </summary>
        private int GetMaxPerc(TreeNode currnode)
        {
            int val = 0;

            if (currnode.Level == 0)
            {
                foreach (TreeNode n in tv_pond.Nodes)
                {
                    if (n.Level == currnode.Level && !IsLocked(n))
                    {
                        val += ImgIndex2Pond(n.ImageIndex);
                    }
                }

                // A node alone at its level has nothing to trade with, so it is offered the full
                // 100.
                if (tv_pond.Nodes.Count == 1)
                {
                    val = 100;
                }

            }
            else
            {
                foreach (TreeNode n in currnode.Parent.Nodes)
                {
                    if (n.Level == currnode.Level && !IsLocked(n))
                    {
                        val += ImgIndex2Pond(n.ImageIndex);
                    }
                }
                if (currnode.Parent.Nodes.Count == 1)
                {
                    val = 100;
                }
            }
            return val;
        }
        //Funciones de eventos...........................................
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void CR_Pondera_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks the manager for confirmation, and CloseWarning's result
            // decides whether to cancel. A hidden form closes without asking.
            if (this.Visible)
            {
                e.Cancel = CR_FormManager.GetInstance().CloseWarning(this);
            }
        }
        private void CR_Pondera_MouseEnter(object sender, EventArgs e)
        {
            //si puedes, activa la ventana...
            this.Activate();
        }
        private void bt_next_Click(object sender, EventArgs e)
        {
            //Guarda los datos en las estructuras de datos y en la BD
            SavePondTmp();
            // SavePondTmp must run first: it copies the tree weights into the formulario model,
            // which SavePondDB then reads and writes out.
            SavePondDB();
            CR_FormManager.GetInstance().GetNext(this);
        }
        private void bt_back_Click(object sender, EventArgs e)
        {
            CR_FormManager.GetInstance().GetBack(this);
        }
        private void cb_fm_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int64 FMID = 0;

            // Returns early while the tree is empty. This is the case when VisibleChanged sets
            // SelectedIndex before GetQuestions has built the tree.
            if (tv_pond.Nodes.Count <= 0)
            {
                return;
            }

            CboxID item = (CboxID)cb_fm.SelectedItem;
            FMID = item.Value;

            // Only the labels and the order change; the weights stay where they are.
            QuestionsSort(FMID);
        }
        private void tv_pond_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }
        private void CR_Pondera_Shown(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the weight dialog for a node when the click lands on its icon or its text.
        /// </summary>
        private void tv_pond_MouseClick(object sender, MouseEventArgs e)
        {
            
            TreeViewHitTestInfo test = tv_pond.HitTest(e.Location);
            TreeNode node;

            if (test.Node != null)
            {
                node = test.Node;
            }
            else
            {
                return;
            }

            // Bounds covers only the label, so the icon's width is added on the left to accept
            // clicks on the weight icon as well. Clicks on the indent or to the right of the label
            // are ignored.
            if (e.X < node.Bounds.Left - il_pondera.ImageSize.Width)
                return;
            if (e.X > node.Bounds.Right)
                return;

            CR_SetPond popup = new CR_SetPond();
            // The dialog receives the node itself, its current weight, its lock state and the most
            // it can take, as computed by GetMaxPerc.
            popup.Max = GetMaxPerc(node);
            popup.IsLocked = IsLocked(node);
            popup.node = node;
            popup.pondini = ImgIndex2Pond(node.ImageIndex);
            popup.ShowDialog();

            
        }
        private void tv_pond_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }
        private void tv_pond_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {

        }
        private void rb_avg_CheckedChanged(object sender, EventArgs e)
        {
            // While average mode is checked, the tree and the forma controls are disabled.
            // SavePondDB then stores only the correction row.
            lb_sortby.Enabled = !rb_avg.Checked;
            cb_fm.Enabled = !rb_avg.Checked;
            tv_pond.Enabled = !rb_avg.Checked;
        }
        //Funciones para comunicacion con otras ventanas
        public void SavePondTmp()
        {
            //guarda en caliente las los datos
            TreeNode n;
            GrupoPregunta gp;
            TreeNode m;
            InfoPregunta ip;

            // Both lists are sorted first because the BinarySearch calls below need them ordered:
            // DetallePreguntas with the comparer from InfoPregunta.sortPidAsc, and DetalleGrupos
            // by its default comparison.
            ArrayList dp = CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas;
            dp.Sort(InfoPregunta.sortPidAsc());
            ArrayList dg = CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos;
            dg.Sort();

            foreach (TreeNode grp in tv_pond.Nodes)
            {
                n = grp;
                // Each group node's Tag must match a GrupoPregunta in the list. Otherwise
                // BinarySearch returns a negative number and the ArrayList indexer throws.
                gp = (GrupoPregunta)dg[dg.BinarySearch(
                    new GrupoPregunta(Convert.ToInt64(n.Tag)))];
                gp.Ponderacion = ImgIndex2Pond(n.ImageIndex);

                foreach (TreeNode preg in grp.Nodes)
                {
                    m = preg;
                    // A question's weight is written to its InfoPregunta in every forma, so all
                    // formas end up with the same weights.
                    foreach (Forma frm in CR_FormManager.GetInstance().
                        cr_selform.frm.DetalleFormas)
                    {
                        ip = (InfoPregunta)dp[dp.BinarySearch(
                            new InfoPregunta(Convert.ToInt64(m.Tag), frm.Id, 0))];
                        ip.Ponderacion = ImgIndex2Pond(m.ImageIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Writes a new co_correccion row and, outside average mode, the group and question weights
        /// under it. Everything runs in one transaction that is committed at the end. The weights
        /// come from the model filled by SavePondTmp, not from the tree.
        /// </summary>
        public void SavePondDB()
        {
            Recordset rs = new RecordsetClass();
            Command cm = new CommandClass();
            Connection conn = new ConnectionClass();
            Forma FormMod;
            Object vaffected = System.Type.Missing;

            string query = "";
            int avg = 0;

            Int64 FMID = 0;
            
            Int64 ID_INI = 0;

            // Checking rb_avg stores co_modo_avg = 1, which makes GetQuestions ignore saved
            // weights later.
            if (rb_avg.Checked)
            {
                avg = 1;
            }

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();

            query = "Insert into co_correccion (frm_id,usu_id,co_fecha,co_modo_avg) ";
            query = query + " values(" + CURR_FRMID.ToString() + "," + GlobalParams.UserID.ToString() + ",now()," + avg.ToString() + ");";

            cm.ActiveConnection = conn;
            cm.CommandText = query;
            cm.Execute(out vaffected, ref vaffected, 0);

            if (avg == 0)
            {
                // The new record's id is read back as the highest co_id of this user and
                // formulario, inside the same transaction.
                query = "Select max(co_id) as ID from co_correccion where frm_id = " + CURR_FRMID.ToString();
                query = query + " and usu_id = " + GlobalParams.UserID.ToString() + ";";
                rs.Open(query, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
                if (rs.RecordCount > 0)
                {
                    ID_INI = Convert.ToInt64(rs.Fields["ID"].Value);
                }
                rs.Close();

                //primero pondera los grupos....

                FormMod = CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas[0] as Forma;
                // Only the first forma's question entries are written, which is enough because
                // SavePondTmp gave every forma the same weights.
                FMID = FormMod.Id;

                foreach (GrupoPregunta gp in CR_FormManager.GetInstance().cr_selform.frm.DetalleGrupos)
                {
                    // Every group in the model gets a row, keyed by ID_INI, the id of the new
                    // correction.
                    query = "Insert into pg_ponderacion_grupo (grp_id,co_id,pg_ponderacion) values (" + gp.Id.ToString();
                    query = query + "," + ID_INI.ToString() + "," + gp.Ponderacion.ToString() + ");";

                    cm.ActiveConnection = conn;
                    cm.CommandText = query;
                    cm.Execute(out vaffected, ref vaffected, 0);

                }

                foreach (InfoPregunta ip in CR_FormManager.GetInstance().cr_selform.frm.DetallePreguntas)
                {
                    // Filtering on FMID writes each question once instead of once per forma.
                    if (ip.FormaID == FMID)
                    {
                        query = "Insert into pp_ponderacion_preg (frm_id,co_id,preg_id,pp_ponderacion) values (" + CURR_FRMID.ToString();
                        query = query + "," + ID_INI.ToString() + "," + ip.Id.ToString() + "," + ip.Ponderacion.ToString() + ");";

                        cm.ActiveConnection = conn;
                        cm.CommandText = query;
                        cm.Execute(out vaffected, ref vaffected, 0);
                    }
                }
            }

            conn.CommitTrans();
            conn.Close();
        }
        //Funciones para extensibilidad
        private void CR_Pondera_VisibleChanged(object sender, EventArgs e)
        {
            //cuando la ventana se haga visible, actualiza los
            //valores de pond que traemos desde CR_Form.
            if (!this.Visible)
            {
                return;
            }

            // The tree is rebuilt only when a different formulario has been selected. Otherwise
            // the tree and any edited weights survive moving back and forth in the wizard.
            if (CR_FormManager.GetInstance().cr_selform.FormularioID != CURR_FRMID)
            {
                tv_pond.Nodes.Clear();
                CURR_FRMID = CR_FormManager.GetInstance().cr_selform.FormularioID;
                //carga la combobox con las formas existentes en el estudio
                cb_fm.Items.Clear();
                foreach (Forma frm in CR_FormManager.GetInstance().cr_selform.frm.DetalleFormas)
                {
                    cb_fm.Items.Add(new CboxID(frm.Nombre, frm.Id));
                }
                
                // Setting SelectedIndex fires cb_fm_SelectedIndexChanged, which returns at once
                // because the tree was cleared above. This step needs at least one forma in
                // DetalleFormas.
                cb_fm.SelectedIndex = 0;

                // In IxlabexOMR mode, the forma choice stays fixed on the first entry.
                if (CR_FormManager.GetInstance().cr_selform.frm.Modo == InfoPregunta.Tipo.IxlabexOMR)
                {
                    cb_fm.Enabled = false;
                }

                CboxID item = (CboxID)cb_fm.SelectedItem;
                // The tree is built with question positions from the first forma.
                GetQuestions(CR_FormManager.GetInstance().cr_selform.FormularioID, item.Value);
            }

        }

        /// <summary>
        /// Orders groups by name, ignoring case, and questions by the numeric value of their
        /// position label. When either label is not a number, it falls back to a case-insensitive
        /// text comparison. Numeric order puts 9 before 10, where text order would not.
        /// </summary>
        public class NodeSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;
                int menor = -1;
                int mayor = 1;

                // A null Parent marks a group node, which is compared by name only.
                if (tx.Parent == null)
                {
                    return string.Compare(tx.Text, ty.Text, true) * mayor;
                }

                try
                {
                    // decimal.Parse throws on a non-numeric label, and the catch turns that case
                    // into a text comparison.
                    decimal vx = decimal.Parse(tx.Text);
                    decimal vy = decimal.Parse(ty.Text);

                    if (vx < vy)
                    {
                        return menor;
                    }
                    if (vx == vy)
                    {
                        return 0;
                    }
                    return mayor;
                }
                catch
                {
                    return string.Compare(tx.Text, ty.Text, true) * mayor;
                }
            }
        }
    }
}
