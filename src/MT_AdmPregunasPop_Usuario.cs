/*
 * Shows a dialog listing every user other than the one in GlobalParams.UserID, by full name, with
 * each row's Tag holding that user's id. On Load it applies the skin, sets localized button texts,
 * adds one column as wide as the list and fills the rows from usu_usuario. Clicking the column
 * header flips the sort between ascending and descending. OK and Cancel close the form through
 * their DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
    public class MT_AdmPregunasPop_Usuario : Form
    {
        public Button bt_cancel;
        public Button bt_ok;
        public ListView lvw_list;
        private IContainer components = null;
        public MT_AdmPregunasPop_Usuario()
        {
            this.InitializeComponent();
        }

        private void MT_Load(object sender, System.EventArgs e)
        {
            // Aplicar Skin
            DMSoft.SkinCrafter oSkinC = new DMSoft.SkinCrafter();
            oSkinC.SetCustomSkinWnd(Handle.ToInt32(), "PopBackground", false);
            oSkinC.SetCustomSkinWnd(Handle.ToInt32(), "PopFrame", true);

            Text = "";

            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;

            // Giving the only column the list's full width lets it fill the view.
            lvw_list.Columns.Add(GEN_Locale.MT_USUARIOS_NOMBRE, this.lvw_list.Width);

            CargaUsuarios();
        }

        private void CargaUsuarios()
        {
            ADODB.Recordset oRec = new ADODB.Recordset();
            ADODB.Connection oConn = new ADODB.Connection();

            String sSql = "";

            lvw_list.Items.Clear();

            // Resetting Sorting to None keeps rows in the query's usu_login order, and makes the
            // first header click sort ascending.
            lvw_list.Sorting = SortOrder.None;

            oConn.Open(GlobalParams.ConnStr, null, null, 0);

            oConn.BeginTrans();

            sSql = "Select * ";
            sSql = sSql + "from usu_usuario US ";
            // The logged-in user is left out by comparing usu_id with GlobalParams.UserID.
            sSql = sSql + "where US.usu_id <> " + GlobalParams.UserID.ToString() + " ";
            sSql = sSql + "order by usu_login ASC;";

            oRec.Open(sSql, oConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic);

            while (oRec.EOF == false)
            {
                ListViewItem oItem;

                // Each name part stays empty unless its field has an ActualSize above zero, so
                // empty or null columns contribute no text.
                String sFN = "", sMN = "";
                String sLN = "", sLN2 = "";

                String sFullName = "";

                /*Apellido Paterno*/
                if (oRec.Fields["usu_apellido_1"].ActualSize > 0)
                {
                    sLN = oRec.Fields["usu_apellido_1"].Value.ToString();
                }

                /*Apellido Materno*/
                if (oRec.Fields["usu_apellido_2"].ActualSize > 0)
                {
                    sLN2 = oRec.Fields["usu_apellido_2"].Value.ToString();
                }

                /*Nombre 1 */
                if (oRec.Fields["usu_nombre_1"].ActualSize > 0)
                {
                    sFN = oRec.Fields["usu_nombre_1"].Value.ToString();
                }

                /*Nombre 2*/
                if (oRec.Fields["usu_nombre_2"].ActualSize > 0)
                {
                    sMN = oRec.Fields["usu_nombre_2"].Value.ToString();
                }

                // A space is added whenever the name built so far is non-empty, even if the next
                // part is empty; for example, "Ruiz", "", "Ana", "" yields "Ruiz  Ana " with two
                // inner spaces and a trailing one.
                if (sFullName.Length > 0)
                {
                    sFullName += " ";
                }
                sFullName += sLN;

                if (sFullName.Length > 0)
                {
                    sFullName += " ";
                }
                sFullName += sLN2;

                if (sFullName.Length > 0)
                {
                    sFullName += " ";
                }
                sFullName += sFN;

                if (sFullName.Length > 0)
                {
                    sFullName += " ";
                }
                sFullName += sMN;
            
                oItem = this.lvw_list.Items.Add(sFullName);
                // The id is stored as a long so the selected row can be mapped back to its
                // usu_usuario record.
                oItem.Tag = Convert.ToInt64(oRec.Fields["usu_id"].Value);

                oRec.MoveNext();
            }
            oRec.Close();
            // The transaction only wraps this read; it is committed before the connection is
            // closed.
            oConn.CommitTrans();
            oConn.Close();
        }

        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //Crear variable
            ListViewColumnSort oSorter = new ListViewColumnSort(e.Column);

            // Determinar si la columna ya ha sido ordenada, para invertir su orden
            if (lvw_list.Sorting == SortOrder.Ascending)
            {
                // lvw_list.Sorting holds the last direction applied, so Ascending becomes
                // Descending and None or Descending becomes Ascending.
                oSorter.Sorting = SortOrder.Descending;
            }
            else
            {
                oSorter.Sorting = SortOrder.Ascending;
            }

            // Orden del listview para necesitar un cambio
            lvw_list.Sorting = oSorter.Sorting;

            int iColNo = e.Column;
            // Only column 0 exists, and it is compared as a string.
            switch (iColNo)
            {
                #region NOMBRE
                case 0:
                    oSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                #endregion
            }

            // Asignar ListViewItemSorter
            this.lvw_list.ListViewItemSorter = oSorter;	// Llama al método Compare
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only the base
            // disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it hooks up ColumnClick and Load, and the buttons' DialogResult values
        /// are what close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(380, 360);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 3;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(258, 360);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(30, 33);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(455, 309);
            this.lvw_list.TabIndex = 1;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // MT_AdmPregunasPop_Usuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 417);
            this.Controls.Add(this.lvw_list);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MT_AdmPregunasPop_Usuario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }
    }
}
