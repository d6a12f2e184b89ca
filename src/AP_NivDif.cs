/*
 * Shows two single-select lists in a wizard step, one filled from niv_nivel and one from
 * comp_complejidad_pregunta, and exposes the id of the chosen row in each. Load skins the window
 * and buttons, sets localized texts, adds two columns to each list, then calls load_niv and
 * load_dif, which each open their own ADODB connection, read every row and close it again. Each
 * row's id is kept as a string in the item's Tag, which get_niv_id and get_dif_id read back. Next,
 * Back and closing are handed to AP_FormManager with this form as argument.
 */
using System;
using System.Linq;
using System.Windows.Forms;


using System.Resources;
using DMSoft;

using System.Data.Common;
namespace bratelin
{
    public partial class AP_NivDif : Form
    {
        public AP_NivDif()
        {
            InitializeComponent();
        }

        private void AP_NivDif_Load(object sender, EventArgs e)
        {
            SkinCrafter sc_obj = new SkinCrafter();
            sc_obj.SetCustomSkinWnd(Handle.ToInt32(), "AP_Background", false);
            sc_obj.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            sc_obj.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);
            sc_obj.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);


            Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            lb_niv.Text = AP_Wizard.AP_Locale.AP_NIVDIF_NIVTITLE;
            lb_dif.Text = AP_Wizard.AP_Locale.AP_NIVDIF_DIFTITLE;


            //Lista Niveles
            ColumnHeader h1 = new ColumnHeader();
            ColumnHeader h2 = new ColumnHeader();
            h1.Text = AP_Wizard.AP_Locale.AP_NIVDIF_NIVH1;
            h2.Text = AP_Wizard.AP_Locale.AP_NIVDIF_NIVH2;
            // Columns split the width 60/40, less 5 pixels for the second; with the designer width
            // of 489 this gives Convert.ToInt32(293.4) = 293 and Convert.ToInt32(190.6) = 191,
            // together 484.
            h1.Width = Convert.ToInt32(lv_niv.Width * 0.60);
            h2.Width = Convert.ToInt32((lv_niv.Width * 0.40 - 5));
            lv_niv.Columns.Add(h1);
            lv_niv.Columns.Add(h2);
            //Lista dificultades preguntas
            ColumnHeader h3 = new ColumnHeader();
            ColumnHeader h4= new ColumnHeader();
            h3.Text = AP_Wizard.AP_Locale.AP_NIVDIF_DIFH1;
            h4.Text = AP_Wizard.AP_Locale.AP_NIVDIF_DIFH2;
            // These widths are also taken from lv_niv, so both lists end up with identical
            // columns.
            h3.Width = Convert.ToInt32(lv_niv.Width * 0.60);
            h4.Width = Convert.ToInt32((lv_niv.Width * 0.40 - 5));
            lv_dif.Columns.Add(h3);
            lv_dif.Columns.Add(h4);

            // Columns exist before rows are loaded, so each row's subitem lands in the second
            // column.
            load_niv();
            load_dif();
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

        private void AP_NivDif_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks CloseWarning; its result goes into e.Cancel, so true keeps
            // the form open, while a hidden form closes without asking.
            if (Visible) e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_NivDif_MouseEnter_1(object sender, EventArgs e)
        {
            // Activates the form when the pointer enters it, so it takes focus without a click.
            Activate();
        }
        private void load_niv()
        {

            // BeginUpdate holds repaints until EndUpdate, and Clear keeps a repeated call from
            // adding the rows twice.
            lv_niv.BeginUpdate();
            lv_niv.Items.Clear();
            //Parte casera empieza aqui...

            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset MyRecordset = new ADODB.Recordset();
            String SQL = "select niv_id,niv_nombre,niv_descr from niv_nivel";

            cn.Open(GlobalParams.ConnStr, null, null, 0);

            MyRecordset.Open(SQL, cn,  ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            // Rows come in whatever order the database returns, as this query has no ORDER BY;
            // field 0 goes to Tag as a string, field 1 to the item text, field 2 to the second
            // column.
            while (!MyRecordset.EOF)
            {
                ListViewItem item = new ListViewItem();
                ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
                item.Tag = MyRecordset.Fields[0].Value.ToString();
                item.Text = MyRecordset.Fields[1].Value.ToString(); ;
                item.Text = MyRecordset.Fields[1].Value.ToString(); ;
                subitem.Text = MyRecordset.Fields[2].Value.ToString(); ;
                item.SubItems.Add(subitem);
                lv_niv.Items.Add(item);
                MyRecordset.MoveNext();
            }

            MyRecordset.Close();
            cn.Close();



            //Parte casera acaba aqui...
            lv_niv.EndUpdate();
        }
        private void load_dif()
        {
           
            lv_dif.BeginUpdate();
            lv_dif.Items.Clear();
            //Parte casera empieza aqui...

            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset MyRecordset = new ADODB.Recordset();
            // Sorted by comp_id, so rows appear in ascending id order; fields map to Tag, text and
            // second column as in load_niv.
            String SQL = "select comp_id,comp_nombre,comp_descripcion from comp_complejidad_pregunta ";
            SQL += "order by comp_id asc";
            cn.Open(GlobalParams.ConnStr, null, null, 0);

            MyRecordset.Open(SQL, cn,  ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!MyRecordset.EOF)
            {
                ListViewItem item = new ListViewItem();
                ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
                item.Tag = MyRecordset.Fields[0].Value.ToString();
                item.Text = MyRecordset.Fields[1].Value.ToString();
                subitem.Text = MyRecordset.Fields[2].Value.ToString(); ;
                item.SubItems.Add(subitem);
                lv_dif.Items.Add(item);
                MyRecordset.MoveNext();
            }

            MyRecordset.Close();
            cn.Close();



            //Parte casera acaba aqui...
            lv_dif.EndUpdate();
        }
        /// <summary>
        /// Returns the selected row's Tag, or "0" when nothing is selected; MultiSelect is off, so
        /// index 0 is the only selected row. Example: a row read with niv_id 4 returns "4".
        /// </summary>
        public string get_niv_id()
        {
            string ret = "";
            if (lv_niv.SelectedItems.Count > 0)
                ret = Convert.ToString(lv_niv.SelectedItems[0].Tag);
            else
                ret = "0";
            return ret;
        }

        /// <summary>
        /// Same rule for lv_dif: the chosen row's id, or "0" with no selection.
        /// </summary>
        public string get_dif_id()
        {
            string ret = "";
            if (lv_dif.SelectedItems.Count > 0)
                ret = Convert.ToString(lv_dif.SelectedItems[0].Tag);
            else
                ret = "0";
            return ret;
        }

    }
}
