/*
 * Shows a dialog where the user picks any number of levels and difficulty rows read from the
 * database. On load it applies the skin, sets the localized texts, adds two columns to each list
 * and fills each list. Clicking a column header in either list flips its sort order. Pressing OK
 * turns the IDs kept in the Tag of each selected row into comma-separated text in NivelIDs and
 * DifIDs, and the button's DialogResult.OK then closes the dialog, so the caller can read both
 * fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ADODB;


namespace bratelin
{
	public class GF_PopSelNivel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        public Button bt_cancel;
        public Button bt_ok;
        public ListView lvw_nivel;
        public ListView lvw_dif;
        private Label lb_nivel;
        private Label lb_dif;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.lvw_nivel = new System.Windows.Forms.ListView();
            this.lvw_dif = new System.Windows.Forms.ListView();
            this.lb_nivel = new System.Windows.Forms.Label();
            this.lb_dif = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(380, 425);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(105, 45);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Location = new System.Drawing.Point(258, 425);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(105, 45);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // lvw_nivel
            // 
            this.lvw_nivel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_nivel.FullRowSelect = true;
            this.lvw_nivel.HideSelection = false;
            this.lvw_nivel.Location = new System.Drawing.Point(30, 57);
            this.lvw_nivel.Name = "lvw_nivel";
            this.lvw_nivel.Size = new System.Drawing.Size(455, 138);
            this.lvw_nivel.TabIndex = 3;
            this.lvw_nivel.UseCompatibleStateImageBehavior = false;
            this.lvw_nivel.View = System.Windows.Forms.View.Details;
            this.lvw_nivel.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // lvw_dif
            // 
            this.lvw_dif.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_dif.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_dif.FullRowSelect = true;
            this.lvw_dif.HideSelection = false;
            this.lvw_dif.Location = new System.Drawing.Point(30, 271);
            this.lvw_dif.Name = "lvw_dif";
            this.lvw_dif.Size = new System.Drawing.Size(455, 138);
            this.lvw_dif.TabIndex = 4;
            this.lvw_dif.UseCompatibleStateImageBehavior = false;
            this.lvw_dif.View = System.Windows.Forms.View.Details;
            this.lvw_dif.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // lb_nivel
            // 
            this.lb_nivel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_nivel.Location = new System.Drawing.Point(27, 21);
            this.lb_nivel.Name = "lb_nivel";
            this.lb_nivel.Size = new System.Drawing.Size(458, 23);
            this.lb_nivel.TabIndex = 0;
            this.lb_nivel.Text = "label1";
            // 
            // lb_dif
            // 
            this.lb_dif.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dif.Location = new System.Drawing.Point(29, 232);
            this.lb_dif.Name = "lb_dif";
            this.lb_dif.Size = new System.Drawing.Size(458, 23);
            this.lb_dif.TabIndex = 0;
            this.lb_dif.Text = "label1";
            // 
            // GF_PopSelNivel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(517, 486);
            this.Controls.Add(this.lb_dif);
            this.Controls.Add(this.lb_nivel);
            this.Controls.Add(this.lvw_dif);
            this.Controls.Add(this.lvw_nivel);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GF_PopSelNivel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
        }
        #endregion
      
        /// <summary>
        /// Comma-separated level IDs. Only bt_ok_Click fills this, so it stays "" after Cancel or
        /// when no level is selected.
        /// </summary>
        public string  NivelIDs= "";
        /// <summary>
        /// Comma-separated difficulty IDs, built the same way as NivelIDs from lvw_dif.
        /// </summary>
        public string  DifIDs = "";
        
        public GF_PopSelNivel()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		private void MT_Load(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter c = new DMSoft.SkinCrafter();
			c.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
			c.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

			// Clears the title the designer set, leaving the caption empty.
			this.Text = "";
			

            lb_nivel.Text = GF_Wizard.GF_Locale.GF_POPSELNIV_NIVEL;
            lb_dif.Text = GF_Wizard.GF_Locale.GF_POPSELNIV_DIF;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;

            // The name column gets a fixed 200 pixels.
            this.lvw_nivel.Columns.Add(GEN_Locale.MT_NIVELES_NOMBRE, 200);
            // The description column takes the rest of the list width: 455 - 200 = 255 pixels.
            lvw_nivel.Columns.Add(GEN_Locale.MT_NIVELES_DESCR, this.lvw_nivel.Width - 200);
            
            CargaNiveles();

            this.lvw_dif.Columns.Add(GEN_Locale.MT_DIFICULTADES_NOMBRE, 200);
            // Both lists are 455 wide, so this also gives 255 pixels.
            lvw_dif.Columns.Add(GEN_Locale.MT_DIFICULTADES_DESCR, this.lvw_nivel.Width - 200);
            CargaDificultades();
        }
        public void CargaNiveles()
        {
            ADODB.Recordset G = new ADODB.Recordset();
            ADODB.Connection Cn = new ADODB.Connection();
            String SQL = "";

            ListViewItem lvw;
            string l1;
            string l2;

            // Clearing first means a second call replaces the rows instead of adding to them.
            lvw_nivel.Items.Clear();
            // With no sort set, rows stay in the order the query returns, which is niv_jerarquia.
            lvw_nivel.Sorting = SortOrder.None;
        
            Cn.Open(GlobalParams.ConnStr, null, null, 0);
            Cn.BeginTrans();
            SQL = "Select niv_id as ID, niv_nombre as NOMBRE, niv_descr as DESCR ";
            SQL = SQL + "from niv_nivel order by niv_jerarquia ASC;";
            // Both loaders open their own connection, read inside a transaction, and close it
            // again before returning.
            G.Open(SQL, Cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            while (!(G.EOF))
            {
                l1 =  "";
                l2 =  "";
                // A field with no data leaves the text as "" rather than reading its value.
                if (G.Fields["NOMBRE"].ActualSize > 0)
                    l1 = G.Fields["NOMBRE"].Value.ToString();
                if (G.Fields["DESCR"].ActualSize > 0)
                    l2 = G.Fields["DESCR"].Value.ToString();
                lvw = lvw_nivel.Items.Add(l1);

                lvw.SubItems.Add(l2);
                // The Tag holds the row ID as text; bt_ok_Click reads it back when building
                // NivelIDs.
                lvw.Tag = G.Fields["ID"].Value.ToString();
                G.MoveNext();

            }
            G.Close();
            Cn.CommitTrans();            
            Cn.Close();
            return;
 
        }
        public void CargaDificultades()
        {
            ADODB.Recordset G = new ADODB.Recordset();
            ADODB.Connection Cn = new ADODB.Connection();
            String SQL = "";

            ListViewItem lvw;
            string l1; 
            string l2; 

            lvw_dif.Items.Clear();
            lvw_dif.Sorting = SortOrder.None;

            Cn.Open(GlobalParams.ConnStr, null, null, 0);
            Cn.BeginTrans();
            SQL = "Select comp_id as ID, comp_nombre as NOMBRE, comp_descripcion as DESCR ";
            // Difficulties are listed by comp_id rather than by a hierarchy column.
            SQL = SQL + "from comp_complejidad_pregunta order by comp_id ASC;";
            G.Open(SQL, Cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            while (!(G.EOF)) 
            {
                l1 = "";
                l2 = "";
                if (G.Fields["NOMBRE"].ActualSize > 0)
                    l1 = G.Fields["NOMBRE"].Value.ToString();
                if (G.Fields["DESCR"].ActualSize > 0)
                    l2 = G.Fields["DESCR"].Value.ToString();
                lvw = lvw_dif.Items.Add(l1);

                lvw.SubItems.Add(l2);
                lvw.Tag = G.Fields["ID"].Value.ToString();
                G.MoveNext();

            }
            G.Close();
            
            Cn.CommitTrans();            
            Cn.Close();
            return;


        }
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Both lists share this handler, so it works on whichever list raised the event.
            ListView lvw_list = (ListView)sender;
            ListViewColumnSort sort = new ListViewColumnSort(e.Column);
            // The list's own Sorting keeps the last direction: the first click (None) gives
            // Ascending, the next Descending, and so on.
            if (lvw_list.Sorting == SortOrder.Ascending)
            {
                sort.Sorting = SortOrder.Descending;
            }
            else
            {
                sort.Sorting = SortOrder.Ascending;
            }
            lvw_list.Sorting = sort.Sorting;

            // Both columns compare as text; any other column index leaves CompararPor as it was
            // built.
            switch (e.Column)
            {
                case 0:
                    sort.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    sort.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }

            // Setting the sorter makes the list sort its rows again with the new comparer.
            lvw_list.ListViewItemSorter = sort;
        }
        private void bt_ok_Click(object sender, EventArgs e)
        {
            // Reset first so values from an earlier OK are not carried over.
            NivelIDs = "";
            foreach (ListViewItem item in lvw_nivel.SelectedItems)
            {
                // The first ID goes in without a comma; selecting Tags "3" and "7" gives "3,7", in
                // the order of SelectedItems.
                if (NivelIDs.Trim().Length <= 0)
                    NivelIDs = item.Tag.ToString();
                else
                    NivelIDs = NivelIDs + "," + item.Tag.ToString();
            }
            // Built from lvw_dif in the same way as NivelIDs.
            DifIDs = "";
            foreach (ListViewItem item in lvw_dif.SelectedItems)
            {
                if (DifIDs.Trim().Length <= 0)
                    DifIDs = item.Tag.ToString();
                else
                    DifIDs = DifIDs + "," + item.Tag.ToString();
            }

        }
    }
}
