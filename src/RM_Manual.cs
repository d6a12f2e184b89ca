/*
 * A wizard step where the user builds a list of bitmap file paths. Next only moves on while that
 * list has at least one entry. Back, Next and close confirmation are passed to the RM_FormManager
 * instance. Whenever the form becomes visible, it reads a per-user preference through ADODB and
 * may show an RM_Advice dialog modally.
 */
using System;
using System.Windows.Forms;
using ADODB;
using DMSoft;

namespace bratelin
{
    public partial class RM_Manual : Form
    {
        public RM_Manual()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skins the form and its buttons, then fills in localized texts; the list's only column is
        /// as wide as the list itself.
        /// </summary>
        private void RM_Manual_Load(object sender, EventArgs e)
        {
            SkinCrafter SC;

            SC = new SkinCrafter();
            SC.SetCustomSkinWnd((Int32)this.Handle, "RM_Background", false);
            SC.SetCustomSkinWnd((Int32)bt_cancel.Handle, "RM_BCancel", false);
            SC.SetCustomSkinWnd((Int32)bt_back.Handle, "RM_BBack", false);
            SC.SetCustomSkinWnd((Int32)bt_next.Handle, "RM_BNext", false);
            SC.SetCustomSkinWnd((Int32)bt_add.Handle, "Agregar", false);
            SC.SetCustomSkinWnd((Int32)bt_del.Handle, "Eliminar", false);




            //Estructura para seleccionar imágenes
            this.Text = RM_Wizard.RM_Locale.RM_MANUAL_TITLEBAR;
            lb_title.Text = RM_Wizard.RM_Locale.RM_MANUAL_TITLE;
            of_getimg.Filter = GEN_Locale.BMP_FILTER + "|*.bmp";
            of_getimg.Title = RM_Wizard.RM_Locale.RM_MANUAL_ODTITLE;
            lvw_img.Columns.Add(RM_Wizard.RM_Locale.RM_MANUAL_LVHEADER1, lvw_img.Width);

        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The close warning applies only while the form is visible, so a hidden form closes
        /// without asking; Cancel reaches this through Close.
        /// </summary>
        private void RM_Manual_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                e.Cancel = RM_FormManager.GetInstance().CloseWarning(this);
        }

        private void RM_Manual_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Clicking Next does nothing while the list is empty.
        /// </summary>
        private void bt_next_Click(object sender, EventArgs e)
        {
            if (lvw_img.Items.Count > 0)
                RM_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            RM_FormManager.GetInstance().GetBack(this);
        }

        private void bt_add_Click(object sender, EventArgs e)
        {
            Int32 i = 0;
            ListViewItem ItemList;
            Int32 ThisImgExists = 0;
            // The dialog is owned by this hidden helper form, which is excluded from skinning.
            Form hForm = new Form();
            hForm.Visible = false;
            SkinCrafter SC = new SkinCrafter();
            SC.ExcludeWnd((Int32)hForm.Handle, true);
            hForm.BringToFront();
            Int32 FileIdx;


            if (of_getimg.ShowDialog(hForm) == DialogResult.OK)
            {
                // GetUpperBound(0) is the last index, so the loop visits every chosen file.
                for (FileIdx = 0; FileIdx <= of_getimg.FileNames.GetUpperBound(0); FileIdx++)
                {
                    ThisImgExists = 0;
                    //Revisa si la imágen está cargada:
                    foreach (ListViewItem item in lvw_img.Items)
                    {
                        // Paths are compared in lower case, so a file already listed with
                        // different casing is skipped.
                        if (item.Text.ToLower() == of_getimg.FileNames[FileIdx].ToLower())
                        {
                            ThisImgExists = 1;
                        }
                    }

                    if (ThisImgExists <= 0)
                    {
                        // The new entry goes right after the first selected item, or at the end
                        // when nothing is selected; with [A, B] and A selected, it lands at index
                        // 1.
                        if (lvw_img.SelectedItems.Count > 0)
                            i = lvw_img.SelectedItems[0].Index + 1;
                        else
                            i = lvw_img.Items.Count;

                        ItemList = new ListViewItem();
                        ItemList.Text = of_getimg.FileNames[FileIdx];
                        lvw_img.Items.Insert(i, ItemList);
                        // The inserted item is selected, so it can serve as the anchor for the
                        // next insertion.
                        ItemList.Selected = true;
                    }
                }
            }
            this.BringToFront();

        }

        private void bt_del_Click(object sender, EventArgs e)
        {
            Int32 i = 0;

            if (lvw_img.Items.Count <= 0)
                return;

            // Each selected item is removed, and the item just before it is selected, or the first
            // item when the removed one was at index 0.
            foreach (ListViewItem item in lvw_img.SelectedItems)
            {
                // Example: removing the item at index 2 leaves index 1 selected.
                i = item.Index - 1;
                lvw_img.Items.Remove(item);
                if (lvw_img.Items.Count > 0)
                {
                    if (i >= 0)
                        lvw_img.Items[i].Selected = true;
                    else
                        lvw_img.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// This handler runs on both showing and hiding, but it does its work only when the form is
        /// shown.
        /// </summary>
        private void RM_Manual_VisibleChanged(object sender, EventArgs e)
        {
            Connection DB = new ConnectionClass();
            Recordset RS = new RecordsetClass();
            Command CMD = new CommandClass();
            string sql = "";
            object aff;
            aff = System.Type.Missing;
            // Starts at 1, so the advice is shown when the user has no preference row; a stored
            // activada of 0 turns it off.
            int adv = 1;

            if (!this.Visible)
                return;

            DB.Open(GlobalParams.ConnStr, null, null, 0);

            sql = "Select activada from preu_preferencias_usuario_usu_usuario where usu_id = ? ";
            sql = sql + "and preu_id = ?;";

            CMD.ActiveConnection = DB;
            CMD.CommandText = sql;
            // ADODB binds parameters by position, so they must be appended in the same order as
            // the ? placeholders.
            CMD.Parameters.Append(CMD.CreateParameter("usu_id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 0, GlobalParams.UserID));
            CMD.Parameters.Append(CMD.CreateParameter("preu_id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 0, GlobalParams.PrefToID(1)));

            RS.Open(CMD, aff, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            if (RS.RecordCount > 0)
            {
                adv = Convert.ToInt32(RS.Fields["activada"].Value);
            }
            RS.Close();
            DB.Close();

            // ShowDialog blocks here until the advice dialog, owned by this form, is closed.
            if (adv != 0)
            {
                RM_Advice AdvForm = new RM_Advice();
                AdvForm.Owner = this;
                AdvForm.ShowDialog();
            }
        }
    }

}
