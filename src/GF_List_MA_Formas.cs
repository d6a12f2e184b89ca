/*
 * Lets the user build up to ten alternative question orderings ("formas"), each a DetalleForma in
 * cb_forma whose value list holds qst_data objects. Choosing a forma writes the numbers shown on
 * screen back into the questions of the forma that was shown, then fills lv_list_preg from the new
 * one. The up, down and random buttons renumber the rows and their tags. The up and down buttons
 * refuse any move that would put an open question above a closed one. The formas are rebuilt from
 * the question list of GF_FormManager's gf_list_ma step whenever that step reports changes, or
 * loaded from the database by RecuperaFormasDB; navigation and close confirmation go through the
 * GF_FormManager singleton.
 */
namespace bratelin
{
    using ADODB;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using bratelin.GF_Wizard;
    using DMSoft;

    public class GF_List_MA_Formas : Form
    {
        public ArrayList ListadoFormas;
        private IContainer components;
        private Button bt_cancel;
        private Button bt_next;
        private Button bt_back;
        private Label lb_title;
        private Button bt_down;
        private Button bt_up;
        /// <summary>
        /// Each entry is a DetalleForma whose value list holds the qst_data objects shown in
        /// lv_list_preg while it is selected; removing an entry renumbers every remaining entry's
        /// secuencia to its 0-based position.
        /// </summary>
        public ComboBox cb_forma;
        private Button bt_add_form;
        private Button bt_del_form;
        /// <summary>
        /// One row per question of the selected forma: column 0 holds the 1-based sequence number
        /// as text, columns 1 to 3 the type label, question text and series label, and Tag the very
        /// qst_data object from the forma's value list, so editing a tag edits the forma.
        /// </summary>
        public ListView lv_list_preg;
        private ImageList il_mt;
        private Button bt_rand;

        public GF_List_MA_Formas()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies SkinCrafter skins by window handle, localizes the texts and adds four columns:
        /// the first three are 25, 100 and 200 pixels wide, and the last takes the rest, since
        /// 0x145 is 325, their sum, so the width of 420 set in InitializeComponent leaves 95.
        /// </summary>
        private void GF_List_MA_Load(object sender, EventArgs e)
        {
            SkinCrafter crafter = new SkinCrafter();
            crafter.SetCustomSkinWnd(base.Handle.ToInt32(), "GF_Background", false);
            crafter.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            crafter.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "GF_BBack", false);
            crafter.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "GF_BNext", false);
            crafter.SetCustomSkinWnd(this.bt_up.Handle.ToInt32(), "up", false);
            crafter.SetCustomSkinWnd(this.bt_down.Handle.ToInt32(), "down", false);
            crafter.SetCustomSkinWnd(this.bt_rand.Handle.ToInt32(), "random", false);
            this.Text = bratelin.GF_Wizard.GF_Locale.GF_FORM_TITLEBAR;
            this.lb_title.Text = bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_TITLE;
            this.lv_list_preg.Columns.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_H1, 0x19, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_TIPO, 100, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_H2, 200, HorizontalAlignment.Left);
            this.lv_list_preg.Columns.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_SERIE, this.lv_list_preg.Width - 0x145, HorizontalAlignment.Left);
            // The two star bitmaps go into il_mt in order, so the enabled star is image 0 and the
            // disabled one image 1.
            ResourceManager manager = new ResourceManager("bratelin.Properties.Resources", Assembly.GetExecutingAssembly());
            object obj2 = manager.GetObject("Star_enabled");
            Image image = (Bitmap)obj2;
            this.il_mt.Images.Add(image);
            obj2 = manager.GetObject("Star_disabled");
            image = (Bitmap)obj2;
            this.il_mt.Images.Add(image);
            this.lv_list_preg.LargeImageList = this.il_mt;
        }

        /// <summary>
        /// Forward and back navigation both hand this form to the GF_FormManager singleton; this
        /// form keeps no navigation state of its own.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Closing raises FormClosing, where the manager's CloseWarning can still cancel it.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Only a visible form asks CloseWarning, and its result becomes e.Cancel, so true keeps
        /// the form open; a hidden form closes without asking.
        /// </summary>
        private void GF_List_MA_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (base.Visible)
            {
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// Activates the form as soon as the pointer enters it, so it takes focus without a click.
        /// </summary>
        private void GF_List_MA_MouseEnter_1(object sender, EventArgs e)
        {
            base.Activate();
        }

        /// <summary>
        /// Moves the selected row one place up by rebuilding it as a new ListViewItem with the same
        /// subitem texts and the same qst_data tag, removing the old row and inserting the copy one
        /// slot higher. Nothing happens with no selection or on the first row, and a move that
        /// would lift an open question above a closed one only shows a warning.
        /// </summary>
        private void bt_up_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (this.lv_list_preg.SelectedItems.Count > 0)
            {
                if (this.lv_list_preg.SelectedItems[0].Index > 0)
                {
                    if ((((qst_data)this.lv_list_preg.SelectedItems[0].Tag).qst_typ == QSTV1_Misc.QST_TYP.OPEN)
                        && (((qst_data)this.lv_list_preg.Items[this.lv_list_preg.SelectedItems[0].Index - 1].Tag).qst_typ == QSTV1_Misc.QST_TYP.CLOSED))
                    {
                        WarningMsg msg = new WarningMsg();
                        msg.lb_main.Text = bratelin.GF_Wizard.GF_Locale.GF_LIST_ERR_MOVE_SAND_TYPES_UP;
                        msg.ShowDialog();
                    }
                    else
                    {
                        ListViewItem item = new ListViewItem();
                        // The row at 0-based index i moves to index i-1, whose 1-based number is
                        // i; e.g. index 3, shown as 4, becomes 3.
                        item.Text = this.lv_list_preg.SelectedItems[0].Index.ToString();
                        item.SubItems.Add(this.lv_list_preg.SelectedItems[0].SubItems[1].Text);
                        item.SubItems.Add(this.lv_list_preg.SelectedItems[0].SubItems[2].Text);
                        item.SubItems.Add(this.lv_list_preg.SelectedItems[0].SubItems[3].Text);
                        item.Tag = this.lv_list_preg.SelectedItems[0].Tag;
                        index = this.lv_list_preg.SelectedItems[0].Index;
                        // The row above drops to index i and so takes number i+1; with i = 3 it
                        // goes from 3 to 4. These texts are display only; resequence then rewrites
                        // secuencia from the positions.
                        this.lv_list_preg.Items[index - 1].Text = (index + 1).ToString();
                        // Removing first and then inserting at i-1 works because the rows above i
                        // keep their indexes after the removal.
                        this.lv_list_preg.SelectedItems[0].Remove();
                        this.lv_list_preg.Items.Insert(index - 1, item);
                        item.Selected = true;
                        // Renumbers the tags and re-sorts the forma's value list so it matches the
                        // new row order.
                        this.resequence();
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of bt_up_Click: the selected row moves one place down unless it is the last row,
        /// and a closed question may not go below an open one.
        /// </summary>
        private void bt_down_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (this.lv_list_preg.SelectedItems.Count > 0)
            {
                if (this.lv_list_preg.SelectedItems[0].Index + 1 != this.lv_list_preg.Items.Count)
                {
                    if ((((qst_data)this.lv_list_preg.SelectedItems[0].Tag).qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
                        && (((qst_data)this.lv_list_preg.Items[this.lv_list_preg.SelectedItems[0].Index + 1].Tag).qst_typ == QSTV1_Misc.QST_TYP.OPEN))
                    {
                        WarningMsg msg = new WarningMsg();
                        msg.lb_main.Text = bratelin.GF_Wizard.GF_Locale.GF_LIST_ERR_MOVE_SAND_TYPES_DOWN;
                        msg.ShowDialog();
                    }
                    else
                    {
                        ListViewItem item = new ListViewItem();
                        // At index i the row moves to i+1, whose 1-based number is i+2, and the
                        // row below moves up to i as number i+1; e.g. with i = 1 the selected row
                        // becomes 3 and its neighbour 2.
                        item.Text = (this.lv_list_preg.SelectedItems[0].Index + 2).ToString();
                        item.SubItems.Add(this.lv_list_preg.SelectedItems[0].SubItems[1].Text);
                        item.SubItems.Add(this.lv_list_preg.SelectedItems[0].SubItems[2].Text);
                        item.SubItems.Add(this.lv_list_preg.SelectedItems[0].SubItems[3].Text);
                        item.Tag = this.lv_list_preg.SelectedItems[0].Tag;
                        index = this.lv_list_preg.SelectedItems[0].Index;
                        this.lv_list_preg.Items[index + 1].Text = (index + 1).ToString();
                        // After the removal the former neighbour sits at i, so inserting at i+1
                        // places the selected question right after it.
                        this.lv_list_preg.SelectedItems[0].Remove();
                        this.lv_list_preg.Items.Insert(index + 1, item);
                        item.Selected = true;
                        this.resequence();
                    }
                }
            }
        }

        /// <summary>
        /// Writes each row's 1-based position into its qst_data tag, then sorts the selected
        /// forma's value list by secuencia; because the tags are the objects in that list, the list
        /// ends up in row order. Expects a selected forma and returns 0 in every case.
        /// </summary>
        public int resequence()
        {
            int num = 0;
            num = 0;
            while (num < this.lv_list_preg.Items.Count)
            {
                ((qst_data)this.lv_list_preg.Items[num].Tag).secuencia = num + 1;
                num++;
            }
            DetalleForma selectedItem = this.cb_forma.SelectedItem as DetalleForma;
            selectedItem.value.Sort(qst_data.sortSecAsc());
            return 0;
        }

        /// <summary>
        /// Adds a new forma as a copy of the selected one and selects it, which fills the list
        /// through cb_forma_SelectedIndexChanged. When the combo box holds exactly 10 entries
        /// nothing is added.
        /// </summary>
        private void bt_add_form_Click(object sender, EventArgs e)
        {
            DetalleForma item = this.cb_forma.SelectedItem as DetalleForma;
            ArrayList value = new ArrayList();
            if (this.cb_forma.Items.Count != 10)
            {
                foreach (qst_data _data in item.value)
                {
                    // Each question is copied field by field into a new qst_data, so renumbering
                    // the new forma does not change secuencia in the source forma; option strings
                    // are added one by one to the copy's opcs.
                    qst_data data = new qst_data();
                    data.fixed_opc = _data.fixed_opc;
                    data.glosa = _data.glosa;
                    data.grp_id = _data.grp_id;
                    data.key_pos = _data.key_pos;
                    data.opc_num = _data.opc_num;
                    data.qid = _data.qid;
                    data.qst_typ = _data.qst_typ;
                    data.rom_num = _data.rom_num;
                    data.secuencia = _data.secuencia;
                    data.series_id = _data.series_id;
                    data.serie_glosa = _data.serie_glosa;
                    data.GrupoIndex = _data.GrupoIndex;
                    foreach (string str in _data.opcs)
                    {
                        data.opcs.Add(str);
                    }
                    value.Add(data);
                }

                // The new entry gets the old count, which is its position in the combo box;
                // selecting it first saves the current rows' numbers into the source forma.
                this.cb_forma.Items.Add(new DetalleForma(this.cb_forma.Items.Count, value));
                this.cb_forma.SelectedIndex = this.cb_forma.Items.Count - 1;
            }
        }

        /// <summary>
        /// Resets to a single forma built from the questions listed in gf_list_ma: closed questions
        /// first, numbered 1 to n, then open ones from n+1. With 3 closed and 2 open, the closed
        /// get 1, 2, 3 and the open 4, 5. The qst_data objects are the ones tagged in gf_list_ma,
        /// not copies, so their secuencia changes there as well.
        /// </summary>
        private void SetDefault()
        {
            ArrayList list = new ArrayList();
            ArrayList list2 = new ArrayList();
            // Clearing the rows first leaves nothing for cb_forma_SelectedIndexChanged to write
            // back when index 0 is selected below.
            this.lv_list_preg.Items.Clear();
            foreach (ListViewItem item in GF_FormManager.GetInstance().gf_list_ma.lv_list_preg.Items)
            {
                qst_data tag = item.Tag as qst_data;
                if (tag.qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
                {
                    list.Add(tag);
                }
                else
                {
                    list2.Add(tag);
                }
            }
            ArrayList items = new ArrayList();
            int num = 0;
            num = 0;
            while (num < list.Count)
            {
                ((qst_data)list[num]).secuencia = num + 1;
                num++;
            }
            int num2 = 0;
            while (num2 < list2.Count)
            {
                ((qst_data)list2[num2]).secuencia = (num + num2) + 1;
                num2++;
            }
            items.AddRange(list);
            items.AddRange(list2);
            this.cb_forma.Items.Clear();
            this.cb_forma.Items.Add(new DetalleForma(0, items));
            this.cb_forma.SelectedIndex = 0; 
        }

        /// <summary>
        /// Replaces all formas with those stored for FRMID. Forma ids come from fm_forma in
        /// ascending order and are numbered 0, 1, 2 as read; for each forma, its question ids and
        /// positions are read and new qst_data objects are built from the matching questions in
        /// gf_list_ma. Selecting index 0 at the end fills the list.
        /// </summary>
        public void RecuperaFormasDB(long FRMID)
        {
            string sql;
            Connection connection = new ConnectionClass();
            Recordset recordset = new RecordsetClass();
            ArrayList ll = new ArrayList();
            long iD = 0L;
            this.cb_forma.Items.Clear();
            ArrayList items = new ArrayList();
            foreach (ListViewItem item in GF_FormManager.GetInstance().gf_list_ma.lv_list_preg.Items)
            {
                qst_data tag = item.Tag as qst_data;
                items.Add(tag);
            }
            // BinarySearch below needs the list sorted with the same comparer it searches with.
            items.Sort(qst_data.sortPIDAsc());
            // One ADO connection serves every query and is closed after the last forma; the
            // recordset is reopened for each query and closed after each read loop.
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            sql = "Select fm_id as ID from fm_forma where frm_id = " + FRMID.ToString() + " order by 1 ASC;";
            recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            int secuencia = 0;
            while (!recordset.EOF)
            {
                iD = Convert.ToInt64(recordset.Fields["ID"].Value);
                ll.Add(new DetalleForma(iD, secuencia));
                secuencia++;
                recordset.MoveNext();
            }
            recordset.Close();
            foreach (DetalleForma forma in ll)
            {
                forma.value = new ArrayList();
                sql = "Select preg_id as ID,fpf_pos as POS from fm_forma_preg_pregunta_frm_formulario where frm_id = " + FRMID.ToString() + " ";

                sql = sql + "and fm_id = " + forma.ID.ToString() + " order by fpf_pos";
                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                while (!recordset.EOF)
                {
                    long pid = Convert.ToInt64(recordset.Fields["ID"].Value);
                    int num3 = Convert.ToInt32(recordset.Fields["POS"].Value);
                    qst_data data = new qst_data();
                    data.qid = pid;
                    // The probe carries only qid. Every preg_id read here has to be among
                    // gf_list_ma's questions: when one is missing, BinarySearch returns a negative
                    // number and the indexer throws.
                    data = (qst_data)items[items.BinarySearch(data, qst_data.sortPIDAsc())];
                    qst_data data2 = new qst_data();
                    data2.qid = data.qid;
                    data2.grp_id = data.grp_id;
                    data2.qst_typ = data.qst_typ;
                    data2.rom_num = data.rom_num;
                    data2.opc_num = data.opc_num;
                    data2.series_id = data.series_id;
                    data2.fixed_opc = data.fixed_opc;
                    data2.opcs = data.opcs;
                    data2.key_pos = data.key_pos;
                    // secuencia comes from the stored fpf_pos rather than from gf_list_ma, so each
                    // forma keeps its own order.
                    data2.secuencia = num3;
                    data2.serie_glosa = data.serie_glosa;
                    data2.glosa = data.glosa;
                    data2.GrupoIndex = data.GrupoIndex;
                    forma.value.Add(data2);
                    recordset.MoveNext();
                }
                recordset.Close();
                // Formas enter the combo box in fm_id order, so each one's secuencia matches its
                // index.
                this.cb_forma.Items.Add(forma);
                
            }
            connection.Close();
            this.cb_forma.SelectedIndex = 0;
        }

        /// <summary>
        /// Each time the form becomes visible after gf_list_ma has set cambios, all formas are
        /// dropped and rebuilt by SetDefault; clearing the flag lets a later show keep the user's
        /// formas.
        /// </summary>
        private void GF_List_MA_Formas_VisibleChanged(object sender, EventArgs e)
        {
            if (base.Visible && GF_FormManager.GetInstance().gf_list_ma.cambios)
            {
                this.SetDefault();
                GF_FormManager.GetInstance().gf_list_ma.cambios = false;
            }
        }

        /// <summary>
        /// Removes the selected forma unless it is the only one, renumbers the rest to 0, 1, 2 and
        /// selects the last entry, which refills the list; e.g. removing the second of three leaves
        /// secuencia 0 and 1 and selects the former third.
        /// </summary>
        private void bt_del_form_Click(object sender, EventArgs e)
        {
            if (this.cb_forma.Items.Count > 1)
            {
                this.cb_forma.Items.Remove(this.cb_forma.SelectedItem);
                for (int i = 0; i < this.cb_forma.Items.Count; i++)
                {
                    DetalleForma forma = this.cb_forma.Items[i] as DetalleForma;
                    forma.secuencia = i;
                    // Writing the object back into its slot makes the combo box replace that entry
                    // with the renumbered one.
                    this.cb_forma.Items[i] = forma;
                }
                if (this.cb_forma.Items.Count > 0)
                {
                    // lv_list_preg.Tag records the index of the forma selected on the next line.
                    this.lv_list_preg.Tag = this.cb_forma.Items.Count - 1;
                    this.cb_forma.SelectedIndex = this.cb_forma.Items.Count - 1;
                }
                else
                {
                    this.lv_list_preg.Items.Clear();
                    this.lv_list_preg.Tag = 0;
                }
            }
        }

        /// <summary>
        /// Subitems of column 2, the question text, get a blue background with the text drawn over
        /// it; all other columns, and the headers below, are drawn by the list view itself.
        /// </summary>
        private void lv_list_preg_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.Blue), e.Bounds);
                e.DrawText();
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void lv_list_preg_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        private void lv_list_preg_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Switching formas first stores each row's displayed number into its tag, which belongs to
        /// the forma that was shown, then rebuilds the rows from the newly selected forma sorted by
        /// secuencia. The guard skips all of this when the combo box is empty.
        /// </summary>
        private void cb_forma_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cb_forma.Items.Count > 0)
            {
                foreach (ListViewItem item in this.lv_list_preg.Items)
                {
                    qst_data tag = item.Tag as qst_data;
                    // The previous forma's questions take the numbers shown in column 0, so the
                    // order on screen is the order that forma keeps; every row text must parse as
                    // an integer.
                    tag.secuencia = Convert.ToInt32(item.Text);
                    item.Tag = tag;
                }
                this.lv_list_preg.Items.Clear();
                DetalleForma selectedItem = this.cb_forma.SelectedItem as DetalleForma;
                selectedItem.value.Sort(qst_data.sortSecAsc());
                int num = 1;
                while (num <= selectedItem.value.Count)
                {
                    qst_data data = selectedItem.value[num - 1] as qst_data;
                    ListViewItem item2 = new ListViewItem();
                    item2.Text = data.secuencia.ToString();
                    if (data.qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
                    {
                        item2.SubItems.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_CERRADA);
                    }
                    else
                    {
                        item2.SubItems.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_ABIERTA);
                    }
                    item2.SubItems.Add(data.glosa);
                    // Column 3: a question with a positive series_id shows serie_glosa, or the
                    // image label when that text is blank; any other question shows the no-series
                    // label.
                    if (data.series_id > 0L)
                    {
                        if (data.serie_glosa.Trim().Length <= 0)
                        {
                            item2.SubItems.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_IMG);
                        }
                        else
                        {
                            item2.SubItems.Add(data.serie_glosa);
                        }
                    }
                    else
                    {
                        item2.SubItems.Add(bratelin.GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_SINSERIE);
                    }
                    item2.Tag = data;
                    this.lv_list_preg.Items.Add(item2);
                    num++;
                }
            }
        }

        /// <summary>
        /// Shuffles the order within each group: closed questions get a random permutation of 1 to
        /// c and open ones of c+1 to c+o, where c comes from closed_qst_num. With 3 closed and 2
        /// open, the closed rows might take 2, 3, 1 and the open rows 5, 4; the rows are then
        /// sorted on column 0. This relies on every closed question preceding every open one, the
        /// order that SetDefault sets and the up and down buttons keep.
        /// </summary>
        private void bt_rand_Click(object sender, EventArgs e)
        {
            ArrayList list = new ArrayList();
            ArrayList list2 = new ArrayList();
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            Random random = new Random();
            if (this.lv_list_preg.Items.Count <= 0)
            {
                return;
            }


            num = this.closed_qst_num();
            // Draws until all num values are in the list, skipping repeats; Random.Next excludes
            // its upper bound, so num + 1 lets num itself be drawn.
            while (list.Count < num)
            {
                num3 = random.Next(1, num + 1);
                if (!list.Contains(num3))
                {
                    list.Add(num3);
                }
            }
            num2 = this.lv_list_preg.Items.Count - num;
            int minValue = num + 1;
            // maxValue is exclusive, so draws range over num+1 through num+num2, the last row
            // number.
            int maxValue = minValue + num2;
            while (list2.Count < num2)
            {
                num3 = random.Next(minValue, maxValue);
                if (!list2.Contains(num3))
                {
                    list2.Add(num3);
                }
            }
            DetalleForma selectedItem = this.cb_forma.SelectedItem as DetalleForma;
            int num6 = 0;
            int num7 = 0;
            // Sorting is off while rows are renumbered by index; the ListViewColumnSort sorter on
            // column 0 is installed only after every number is set.
            this.lv_list_preg.Sorting = SortOrder.None;
            int num5 = 0;
            while (num5 < this.lv_list_preg.Items.Count)
            {
                // Rows are walked in their current order: the n-th closed row takes list[n], the
                // n-th open row takes list2[n], and the same value goes into the tag's secuencia.
                if (((qst_data)this.lv_list_preg.Items[num5].Tag).qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
                {
                    this.lv_list_preg.Items[num5].Text = list[num6].ToString();
                    ((qst_data)this.lv_list_preg.Items[num5].Tag).secuencia = (int)list[num6];
                    num6++;
                }
                else
                {
                    this.lv_list_preg.Items[num5].Text = list2[num7].ToString();
                    ((qst_data)this.lv_list_preg.Items[num5].Tag).secuencia = (int)list2[num7];
                    num7++;
                }
                num5++;
            }
            ListViewColumnSort sorter = new ListViewColumnSort(0);
            sorter.Sorting = SortOrder.Ascending;
            this.lv_list_preg.Sorting = sorter.Sorting;
            sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero;
            this.lv_list_preg.ListViewItemSorter = sorter;
            this.cb_forma.SelectedIndex = this.cb_forma.SelectedIndex;
        }

        /// <summary>
        /// Counts closed questions from the top of the list up to the first open one or the end. In
        /// a do-while, continue jumps to the loop test, so setting num2 to 1 just before it ends
        /// the loop. For CLOSED, CLOSED, OPEN, CLOSED the result is 2, and an empty list returns 0.
        /// </summary>
        private int closed_qst_num()
        {
            int num = 0;
            int num2 = 0;
            int index = 0;
            if (this.lv_list_preg.Items.Count <= 0)
            {
                return 0;
            }
            do
            {
                qst_data tag = this.lv_list_preg.Items[index].Tag as qst_data;
                if (tag.qst_typ == QSTV1_Misc.QST_TYP.OPEN)
                {
                    num2 = 1;
                    continue;
                }
                num++;
                if (index < (this.lv_list_preg.Items.Count - 1))
                {
                    index++;
                }
                else
                {
                    num2 = 1;
                    continue;
                }
            }
            while (num2 != 1);
            return num;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list view uses Details view with full-row, single selection, so SelectedItems[0] in
        /// the move buttons is the one highlighted row, and HideSelection off keeps that row
        /// visible after a button is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.bt_down = new System.Windows.Forms.Button();
            this.bt_up = new System.Windows.Forms.Button();
            this.cb_forma = new System.Windows.Forms.ComboBox();
            this.bt_add_form = new System.Windows.Forms.Button();
            this.bt_del_form = new System.Windows.Forms.Button();
            this.lv_list_preg = new System.Windows.Forms.ListView();
            this.il_mt = new System.Windows.Forms.ImageList(this.components);
            this.bt_rand = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(224, 486);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(45, 45);
            this.bt_cancel.TabIndex = 8;
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // bt_next
            // 
            this.bt_next.Location = new System.Drawing.Point(701, 486);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(45, 45);
            this.bt_next.TabIndex = 1;
            this.bt_next.UseVisualStyleBackColor = true;
            this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
            // 
            // bt_back
            // 
            this.bt_back.Location = new System.Drawing.Point(620, 486);
            this.bt_back.Name = "bt_back";
            this.bt_back.Size = new System.Drawing.Size(45, 45);
            this.bt_back.TabIndex = 9;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.Location = new System.Drawing.Point(245, 50);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(489, 23);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            // 
            // bt_down
            // 
            this.bt_down.Location = new System.Drawing.Point(680, 218);
            this.bt_down.Name = "bt_down";
            this.bt_down.Size = new System.Drawing.Size(40, 36);
            this.bt_down.TabIndex = 7;
            this.bt_down.UseVisualStyleBackColor = true;
            this.bt_down.Click += new System.EventHandler(this.bt_down_Click);
            // 
            // bt_up
            // 
            this.bt_up.Location = new System.Drawing.Point(680, 163);
            this.bt_up.Name = "bt_up";
            this.bt_up.Size = new System.Drawing.Size(40, 36);
            this.bt_up.TabIndex = 6;
            this.bt_up.UseVisualStyleBackColor = true;
            this.bt_up.Click += new System.EventHandler(this.bt_up_Click);
            // 
            // cb_forma
            // 
            this.cb_forma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_forma.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_forma.FormattingEnabled = true;
            this.cb_forma.Location = new System.Drawing.Point(245, 97);
            this.cb_forma.Name = "cb_forma";
            this.cb_forma.Size = new System.Drawing.Size(417, 26);
            this.cb_forma.TabIndex = 2;
            this.cb_forma.SelectedIndexChanged += new System.EventHandler(this.cb_forma_SelectedIndexChanged);
            // 
            // bt_add_form
            // 
            this.bt_add_form.Location = new System.Drawing.Point(671, 97);
            this.bt_add_form.Name = "bt_add_form";
            this.bt_add_form.Size = new System.Drawing.Size(23, 26);
            this.bt_add_form.TabIndex = 3;
            this.bt_add_form.Text = "+";
            this.bt_add_form.UseVisualStyleBackColor = true;
            this.bt_add_form.Click += new System.EventHandler(this.bt_add_form_Click);
            // 
            // bt_del_form
            // 
            this.bt_del_form.Location = new System.Drawing.Point(697, 97);
            this.bt_del_form.Name = "bt_del_form";
            this.bt_del_form.Size = new System.Drawing.Size(23, 26);
            this.bt_del_form.TabIndex = 4;
            this.bt_del_form.Text = "-";
            this.bt_del_form.UseVisualStyleBackColor = true;
            this.bt_del_form.Click += new System.EventHandler(this.bt_del_form_Click);
            // 
            // lv_list_preg
            // 
            this.lv_list_preg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lv_list_preg.FullRowSelect = true;
            this.lv_list_preg.HideSelection = false;
            this.lv_list_preg.Location = new System.Drawing.Point(245, 138);
            this.lv_list_preg.MultiSelect = false;
            this.lv_list_preg.Name = "lv_list_preg";
            this.lv_list_preg.Size = new System.Drawing.Size(420, 323);
            this.lv_list_preg.TabIndex = 5;
            this.lv_list_preg.UseCompatibleStateImageBehavior = false;
            this.lv_list_preg.View = System.Windows.Forms.View.Details;
            this.lv_list_preg.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_list_preg_DrawColumnHeader);
            this.lv_list_preg.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lv_list_preg_DrawItem);
            this.lv_list_preg.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lv_list_preg_DrawSubItem);
            // 
            // il_mt
            // 
            this.il_mt.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il_mt.ImageSize = new System.Drawing.Size(15, 15);
            this.il_mt.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bt_rand
            // 
            this.bt_rand.Location = new System.Drawing.Point(678, 266);
            this.bt_rand.Name = "bt_rand";
            this.bt_rand.Size = new System.Drawing.Size(45, 47);
            this.bt_rand.TabIndex = 10;
            this.bt_rand.UseVisualStyleBackColor = true;
            this.bt_rand.Click += new System.EventHandler(this.bt_rand_Click);
            // 
            // GF_List_MA_Formas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 544);
            this.Controls.Add(this.bt_rand);
            this.Controls.Add(this.lv_list_preg);
            this.Controls.Add(this.bt_del_form);
            this.Controls.Add(this.bt_add_form);
            this.Controls.Add(this.cb_forma);
            this.Controls.Add(this.bt_up);
            this.Controls.Add(this.bt_down);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.bt_back);
            this.Controls.Add(this.bt_next);
            this.Controls.Add(this.bt_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_List_MA_Formas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GF_List_MA_Load);
            this.MouseEnter += new System.EventHandler(this.GF_List_MA_MouseEnter_1);
            this.VisibleChanged += new System.EventHandler(this.GF_List_MA_Formas_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_List_MA_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
