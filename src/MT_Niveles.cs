/*
 * A window for editing the levels stored in niv_nivel. It loads them into a two-column list in
 * niv_jerarquia order. The add, edit, delete, up and down buttons change the list in memory, then
 * call GuardarTodo, which writes the whole list back in one transaction. Each item's Tag holds its
 * row id, or -1 for an item that has not been stored yet. Every button handler first calls
 * QuitaOrden, so list position, not a column sort, decides the stored order. After each save, the
 * level list on the objectives form is reloaded through the form manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ADODB;
using DMSoft;

namespace bratelin {
	public class MT_Niveles: Form {
		private System.ComponentModel.IContainer components;
		private Button bt_del;
		private Button bt_add;
		/// <summary>
		/// This field is public, and its item order is the level order that GuardarTodo writes into
		/// niv_jerarquia.
		/// </summary>
		public ListView lvw_list;
		private Label lb_listtitle;
		private Button bt_mod;
		private Button bt_up;
		private Button bt_down;

		public MT_Niveles() {
			InitializeComponent();
		}

		private void MT_Load(object sender, EventArgs e) {
			SkinCrafter nSkinCrafter = new SkinCrafter();
			nSkinCrafter.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
			nSkinCrafter.SetCustomSkinWnd(this.bt_add.Handle.ToInt32(), "Agregar", false);
			nSkinCrafter.SetCustomSkinWnd(this.bt_del.Handle.ToInt32(), "Eliminar", false);
			nSkinCrafter.SetCustomSkinWnd(this.bt_mod.Handle.ToInt32(), "Modificar", false);

			nSkinCrafter.SetCustomSkinWnd(this.bt_up.Handle.ToInt32(), "up", false);
			nSkinCrafter.SetCustomSkinWnd(this.bt_down.Handle.ToInt32(), "down", false);

			this.lb_listtitle.Text = GEN_Locale.MT_NIVELES_TITULO;

			
			// The name column is fixed at 200 pixels and the description column takes the rest of
			// the width; at the designer width of 447 that leaves 247.
			this.lvw_list.Columns.Add(GEN_Locale.MT_NIVELES_NOMBRE, 200);
			this.lvw_list.Columns.Add(GEN_Locale.MT_NIVELES_DESCR, lvw_list.Width - 200);

			// The rows are loaded only after both columns exist, because each item adds a
			// description subitem that needs the second column.
			this.CargaNiveles();

			
			ToolTip nToolTip = new ToolTip();
			nToolTip.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
			nToolTip.InitialDelay = GlobalParams.TT_InitialDelay;
			nToolTip.ReshowDelay = GlobalParams.TT_ReshowDelay;
			nToolTip.ShowAlways = GlobalParams.TT_ShowAlways;

			nToolTip.SetToolTip(this.bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_NIVELES_U);
			nToolTip.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_NIVELES_U);
			nToolTip.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_NIVELES_U);

			nToolTip.SetToolTip(bt_up, GEN_Locale.GEN_MOVEUP);
			nToolTip.SetToolTip(bt_down, GEN_Locale.GEN_MOVEDOWN);
		}

		/// <summary>
		/// Clears the list and refills it from niv_nivel, sorted by niv_jerarquia. Each item gets
		/// the name as text, the description as its subitem and the id as its Tag. The read runs
		/// inside a transaction that is committed once all rows are read.
		/// </summary>
		private void CargaNiveles() {
			Recordset nRecordset = new Recordset();
			Connection nConn = new Connection();
			String sql = "";
			ListViewItem nItem;
			String nombre = "";
			String descr = "";

			this.lvw_list.Items.Clear();
			// Setting Sorting back to None marks the list as unsorted, and QuitaOrden checks this
			// flag to decide whether it must reload.
			this.lvw_list.Sorting = SortOrder.None;

			nConn.Open(GlobalParams.ConnStr, null, null,0);
			nConn.BeginTrans();

			sql = "Select niv_id as ID, niv_nombre as NOMBRE, niv_descr as DESCR ";
			sql += "from niv_nivel order by niv_jerarquia ASC;";

			nRecordset.Open(sql, nConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

			while (!nRecordset.EOF) {
				nombre = "";
				descr = "";
				
				// A null or zero-length column leaves the text as an empty string.
				if (nRecordset.Fields["NOMBRE"].ActualSize > 0) {
					nombre = nRecordset.Fields["NOMBRE"].Value.ToString();
				}
				if (nRecordset.Fields["DESCR"].ActualSize > 0) {
					descr = nRecordset.Fields["DESCR"].Value.ToString();
				}

				  nItem = lvw_list.Items.Add( nombre );
				  nItem.SubItems.Add(descr);
	
				  // The id is stored as a string. Other code reads it back with Convert.ToInt64 or
				  // ToString, so these Tags and the numeric Tags set elsewhere give the same
				  // digits.
				  nItem.Tag = nRecordset.Fields["ID"].Value.ToString();

				nRecordset.MoveNext();
			}

			nRecordset.Close();
			nConn.CommitTrans();
			nConn.Close();
		}

		/// <summary>
		/// Makes niv_nivel match the list in one transaction. Each item is looked up by its Tag id:
		/// if the row exists it is updated, otherwise it is inserted and its new identity is
		/// written into the Tag. All ids are then joined into a comma list, and any level not in
		/// that list is deleted along with its dependent rows. Example: items with Tags 5, 9 and -1
		/// give "5,9,12" if the insert got id 12, and every other level row is removed.
		/// </summary>
		private void GuardarTodo() {
			Recordset nRecordset = new Recordset();
			Command nCommand = new Command();
			Connection nConn = new Connection();

			// Missing.Value fills the out and ref arguments of Command.Execute, which are the
			// records-affected count and the parameters.
			Object nItem = System.Reflection.Missing.Value;

			String sql = "";

			long nitemID = 0;
			String idlist = "";

			nConn.Open(GlobalParams.ConnStr, null, null, 0);
			nConn.BeginTrans();

      foreach (ListViewItem item in this.lvw_list.Items) {
         nitemID = 0;
         // For a new item with Tag -1, this lookup finds no row, so nitemID stays 0 and the item
         // takes the insert branch.
         sql = "Select niv_id as ID from niv_nivel where niv_id = " + item.Tag.ToString() + " ";
         nRecordset.Open(sql, nConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

         if (nRecordset.RecordCount > 0) {
            nitemID = Convert.ToInt64(nRecordset.Fields["ID"].Value);
         }
         nRecordset.Close();

         

         if (nitemID > 0) { //Update
            sql = "update niv_nivel set niv_nombre = '" + GlobalParams.prepare_text_to_bd(item.Text) + "', ";
            sql += "niv_descr = '" + GlobalParams.prepare_text_to_bd(item.SubItems[1].Text) + "', ";
            // The list index becomes the stored order, so the top item gets 0. This is how moves
            // made with the up and down buttons are saved.
            sql += "niv_jerarquia = " + item.Index.ToString() + " ";
            sql += " where niv_id = " + nitemID.ToString() + "; ";

            nCommand.ActiveConnection = nConn;
            nCommand.CommandText = sql;
            nCommand.Execute(out nItem, ref nItem, 0);

         }
         else { //Nuevo
            sql = "Insert into niv_nivel (niv_nombre,niv_descr,niv_jerarquia) ";
            sql += "values ('" + GlobalParams.prepare_text_to_bd(item.Text) + "','" + GlobalParams.prepare_text_to_bd(item.SubItems[1].Text) + "',";
            sql += item.Index.ToString() + " ";
            sql += ");";

            nCommand.ActiveConnection = nConn;
            nCommand.CommandText = sql;
            nCommand.Execute(out nItem, ref nItem, 0);

            //Get ID
            nitemID = 0;
            // The new id is read back, so the Tag can hold it. Without it
            // the row would be missing from idlist and be deleted below.
            sql = "Select @@IDENTITY as ID;";
            // @@IDENTITY is read on the same connection right after the insert, inside the same
            // transaction.
            nRecordset.Open(sql, nConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

            if (nRecordset.RecordCount > 0) {
               nitemID = Convert.ToInt64(nRecordset.Fields["ID"].Value);
             }
            nRecordset.Close();

            // If no identity row came back, the Tag becomes "0".
            item.Tag = nitemID.ToString();

         }

          // A comma is added only between ids, so the list never starts with one.
          if (idlist.Trim().Length > 0 ) {
             idlist += ",";
           }
          idlist += item.Tag;

      }

          // An empty list becomes "-1" so that "not in (-1)" is still valid SQL; it then matches
          // every level whose id is not -1.
          if (idlist.Trim().Length <= 0 ) {
             idlist = "-1";
           }




        //Borrar los que sobran
           sql = "delete from obj_objetivo ";
           // Dependent rows are deleted before their levels. In obj_objetivo, only the rows of the
           // current user are removed.
           sql += "where niv_id in (select niv_id from niv_nivel where niv_id not in (" + idlist + ")) ";
           sql += "and usu_id = " + GlobalParams.UserID.ToString() + " ";

            nCommand.ActiveConnection = nConn;
            nCommand.CommandText = sql;
            nCommand.Execute(out nItem, ref nItem, 0);


           // Question links to removed levels are deleted for all users.
           sql = "delete from preg_pregunta_niv_nivel ";
           sql += "where niv_id in (select niv_id from niv_nivel where niv_id not in (" + idlist + ")) ";

            nCommand.ActiveConnection = nConn;
            nCommand.CommandText = sql;
            nCommand.Execute(out nItem, ref nItem, 0);

        // The level rows themselves are deleted last, after their dependent rows are gone.
        sql = "delete from niv_nivel ";
        sql += "where niv_id not in (" + idlist + "); ";


        nCommand.ActiveConnection = nConn;
        nCommand.CommandText = sql;
        nCommand.Execute(out nItem, ref nItem, 0);

			nConn.CommitTrans();
			nConn.Close();

		}

		/// <summary>
		/// Asks for a name and description, then inserts the new level just below the selected one,
		/// or at the end if nothing is selected. Example: with index 2 selected the new item goes
		/// to index 3; with no selection and 4 items it goes to index 4. The item is then saved.
		/// </summary>
		private void bt_add_Click(object sender, EventArgs e) {
			this.QuitaOrden();
			MT_NivelesPop pop = new MT_NivelesPop();
			pop.Owner = this;

			int aux = 0;

			if (pop.ShowDialog()==DialogResult.OK) {

				if (this.lvw_list.SelectedItems.Count > 0) {
					aux = this.lvw_list.SelectedItems[0].Index + 1;
				}
				else {
					aux = this.lvw_list.Items.Count;
				
				}

				ListViewItem item = new ListViewItem();

				item.Text = pop.tx_nombre.Text;
				// -1 matches no stored id, so GuardarTodo inserts this item and replaces the Tag
				// with the real id.
				item.Tag = -1;
				item.SubItems.Add(pop.tx_descr.Text);

				this.lvw_list.Items.Insert(aux, item);

				item.Selected = true;

				this.GuardarTodo();
				MT_FormManager.GetInstance().mt_objetivos.CargaNiveles();
			
			}
		}

		/// <summary>
		/// Returns when nothing is selected, but only after QuitaOrden has run. The item is edited
		/// in place and its Tag is kept, so GuardarTodo updates the same row.
		/// </summary>
		private void bt_mod_Click(object sender, EventArgs e) {
			this.QuitaOrden();
			MT_NivelesPop pop = new MT_NivelesPop();
			pop.Owner = this;

			ListViewItem item;

			if (this.lvw_list.SelectedItems.Count <= 0) {
				return;
			}

			item = this.lvw_list.SelectedItems[0];

			pop.tx_nombre.Text = item.Text;
			pop.tx_descr.Text = item.SubItems[1].Text;

			if (pop.ShowDialog() == DialogResult.OK) {

				item.Text = pop.tx_nombre.Text;
				item.SubItems[1].Text =pop.tx_descr.Text;
				
				item.Selected = true;

				this.GuardarTodo();
				MT_FormManager.GetInstance().mt_objetivos.CargaNiveles();
			}
		}

		/// <summary>
		/// A level still used by courses, questions or objectives is removed only after the user
		/// confirms a warning. The removal reaches the database through GuardarTodo's not-in
		/// delete. Afterwards the previous item is selected, or the first one when index 0 was
		/// removed (aux is -1).
		/// </summary>
		private void bt_del_Click(object sender, EventArgs e) {
			int aux = 0;

			this.QuitaOrden();

			foreach (ListViewItem item in this.lvw_list.SelectedItems) {
				// An unsaved item's -1 Tag converts without error; its counts are checked like any
				// other id.
				if (EsEliminable(Convert.ToInt64(item.Tag))) {
					aux = item.Index - 1;
					this.lvw_list.Items.Remove(item);

					if (this.lvw_list.Items.Count > 0) {
						if (aux >= 0) {
							this.lvw_list.Items[aux].Selected = true;
						}
						else {
							this.lvw_list.Items[0].Selected = true;
						}
					}

					this.GuardarTodo();
					MT_FormManager.GetInstance().mt_objetivos.CargaNiveles();
				}
				else {
					WarningMsg pop = new WarningMsg();
					pop.Owner = this;
					pop.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
					pop.lb_main.Text = GEN_Locale.MT_NIVELES_DELWARNING;

					if (pop.ShowDialog() == DialogResult.OK) {
						aux = item.Index - 1;
						this.lvw_list.Items.Remove(item);

						if (this.lvw_list.Items.Count > 0) {
							if (aux >= 0) {
								this.lvw_list.Items[aux].Selected = true;
							}
							else {
								this.lvw_list.Items[0].Selected = true;
							}
						}

						this.GuardarTodo();
						MT_FormManager.GetInstance().mt_objetivos.CargaNiveles();
					}
				}
			}

		}

		/// <summary>
		/// Returns false if any course, question link or objective, for any user, refers to the
		/// level. Otherwise it returns true. All three counts are read inside one transaction.
		/// </summary>
		private Boolean EsEliminable(long ID) {
			Boolean aux = true;

			Recordset nRecordset = new Recordset();
			Connection nConn = new Connection();
			String sql = "";

			nConn.Open(GlobalParams.ConnStr, null, null, 0);
			nConn.BeginTrans();

			sql = "Select count(cur_id) as C from cur_curso where niv_id = " + ID.ToString() + ";";
			nRecordset.Open(sql, nConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
			if (nRecordset.RecordCount > 0) {
				if (Convert.ToInt32(nRecordset.Fields["C"].Value) > 0) {
					aux = false;
				}
			}

			nRecordset.Close();

			sql = "Select count(niv_id) as C from preg_pregunta_niv_nivel where niv_id = " + ID.ToString() + ";";
			nRecordset.Open(sql, nConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
			if (nRecordset.RecordCount > 0) {
				if (Convert.ToInt32(nRecordset.Fields["C"].Value) > 0) {
					aux = false;
				}
			}

			nRecordset.Close();

			sql = "Select count(niv_id) as C from obj_objetivo where niv_id = " + ID.ToString() + ";";
			nRecordset.Open(sql, nConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
			if (nRecordset.RecordCount > 0) {
				if (Convert.ToInt32(nRecordset.Fields["C"].Value) > 0) {
					aux = false;
				}
			}

			nRecordset.Close();

			nConn.CommitTrans();
			nConn.Close();


			return aux;
		}

		/// <summary>
		/// Switches to descending only when the list is already ascending; otherwise it sorts
		/// ascending. Both columns are compared as strings. Setting Sorting here is what later
		/// tells QuitaOrden to reload.
		/// </summary>
		private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e) {
         ListViewColumnSort nSorter = new ListViewColumnSort(e.Column);

         if (this.lvw_list.Sorting == SortOrder.Ascending)
         {
            nSorter.Sorting = SortOrder.Descending;
         }
         else
         {
            nSorter.Sorting = SortOrder.Ascending;
         }

         this.lvw_list.Sorting = nSorter.Sorting;

         switch (e.Column)
         {
            case 0: nSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena; break;
            case 1: nSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena; break;

         }
         this.lvw_list.ListViewItemSorter = nSorter;
		}

		/// <summary>
		/// Moves the selected level up one place by removing it and inserting a copy with the same
		/// name, description and id one index higher. Example: index 3 becomes index 2. The move is
		/// then saved through GuardarTodo.
		/// </summary>
		private void bt_up_Click(object sender, EventArgs e) {
			String nombre = "";
			String descr = "";
			long ID = 0;
			int posicion = 0;

			this.QuitaOrden();

			if (this.lvw_list.SelectedItems.Count <= 0) {
				return;
			}

			//No nos movemos
			if (this.lvw_list.SelectedItems[0].Index <= 0) {
				// The item is already at the top and cannot move up.
				return;
			}

			nombre = this.lvw_list.SelectedItems[0].Text;
			descr = this.lvw_list.SelectedItems[0].SubItems[1].Text;
			ID = Convert.ToInt64(this.lvw_list.SelectedItems[0].Tag);
			posicion = this.lvw_list.SelectedItems[0].Index;

			this.lvw_list.SelectedItems[0].Remove();
			
			ListViewItem item = new ListViewItem();

			item.Text = nombre;
			item.Tag = ID;
			item.SubItems.Add(descr);

			this.lvw_list.Items.Insert((posicion - 1), item);

			item.Selected = true;

			this.GuardarTodo();
			MT_FormManager.GetInstance().mt_objetivos.CargaNiveles();
		}

		/// <summary>
		/// Moves the selected level down one place, unless it is already last. Example: at index 1
		/// of 4 items, removing it leaves 3, and inserting at 2 puts it just after its former
		/// successor.
		/// </summary>
		private void bt_down_Click(object sender, EventArgs e) {
			String nombre = "";
			String descr = "";
			long ID = 0;
			int posicion = 0;

			this.QuitaOrden();

			if (this.lvw_list.SelectedItems.Count <= 0) {
				return;
			}
			//No nos movemos
			if (this.lvw_list.SelectedItems[0].Index + 1 == this.lvw_list.Items.Count) {
				return;
			}


			nombre = this.lvw_list.SelectedItems[0].Text;
			descr = this.lvw_list.SelectedItems[0].SubItems[1].Text;
			ID = Convert.ToInt64(this.lvw_list.SelectedItems[0].Tag);
			posicion = this.lvw_list.SelectedItems[0].Index;

			this.lvw_list.SelectedItems[0].Remove();

			ListViewItem item = new ListViewItem();

			item.Text = nombre;
			item.Tag = ID;
			item.SubItems.Add(descr);

			this.lvw_list.Items.Insert((posicion + 1), item);

			item.Selected = true;

			this.GuardarTodo();
			MT_FormManager.GetInstance().mt_objetivos.CargaNiveles();
		}

		/// <summary>
		/// Drops any column sort and reloads the list in niv_jerarquia order, keeping the selected
		/// level selected.
		/// </summary>
		private void QuitaOrden() {
			if (this.lvw_list.Sorting == SortOrder.None) {
				return;
			}

			// The selection is remembered as the Tag text, because CargaNiveles refills Tags as
			// strings. A null value matches no item, so nothing gets selected.
			String sel = null;
			if (this.lvw_list.SelectedItems.Count > 0) {
				sel = this.lvw_list.SelectedItems[0].Tag.ToString();
			}

			// The sorter is removed so that the reloaded items stay in database order.
			this.lvw_list.ListViewItemSorter = null;
			this.CargaNiveles();

			foreach (ListViewItem item in this.lvw_list.Items) {
				if (item.Tag.ToString() == sel) {
					item.Selected = true;
				}
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Lays out the list and the five buttons and connects the Click, ColumnClick and Load
		/// handlers. MultiSelect is false, so at most one level can be selected at a time.
		/// </summary>
		private void InitializeComponent() {
            this.bt_del = new System.Windows.Forms.Button();
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.lb_listtitle = new System.Windows.Forms.Label();
            this.bt_mod = new System.Windows.Forms.Button();
            this.bt_up = new System.Windows.Forms.Button();
            this.bt_down = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(498, 193);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 4;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(498, 63);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 2;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(36, 62);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 450);
            this.lvw_list.TabIndex = 1;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // lb_listtitle
            // 
            this.lb_listtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_listtitle.Location = new System.Drawing.Point(33, 22);
            this.lb_listtitle.Name = "lb_listtitle";
            this.lb_listtitle.Size = new System.Drawing.Size(450, 24);
            this.lb_listtitle.TabIndex = 12;
            this.lb_listtitle.Text = "label1";
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(498, 128);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 3;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // bt_up
            // 
            this.bt_up.Location = new System.Drawing.Point(498, 320);
            this.bt_up.Name = "bt_up";
            this.bt_up.Size = new System.Drawing.Size(40, 36);
            this.bt_up.TabIndex = 5;
            this.bt_up.UseVisualStyleBackColor = true;
            this.bt_up.Click += new System.EventHandler(this.bt_up_Click);
            // 
            // bt_down
            // 
            this.bt_down.Location = new System.Drawing.Point(498, 377);
            this.bt_down.Name = "bt_down";
            this.bt_down.Size = new System.Drawing.Size(40, 36);
            this.bt_down.TabIndex = 6;
            this.bt_down.UseVisualStyleBackColor = true;
            this.bt_down.Click += new System.EventHandler(this.bt_down_Click);
            // 
            // MT_Niveles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_down);
            this.Controls.Add(this.bt_up);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.lb_listtitle);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Niveles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

		
		#endregion
	}
}
