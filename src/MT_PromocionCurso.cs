/*
 * Copies checked courses from one cycle into a later cycle, moving each copy up to the next level,
 * and writes the destination cycle's courses to the database. Loading fills the origin cycle
 * combo. Selecting an origin cycle loads that cycle's courses and fills the destination combo with
 * only the later cycles. Selecting a destination cycle loads the courses already stored for it.
 * Promoting appends new Curso copies to the destination list and then saves that whole list in one
 * transaction. Both list views keep the Curso object in each item's Tag, and every database method
 * opens and closes its own ADODB connection from GlobalParams.ConnStr.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using ADODB;
using System.Reflection;

namespace bratelin
{
	/// <summary>
	/// The form's only shared state is the two combos and the two list views. A course is read from
	/// the origin list, copied into the destination list and saved from there.
	/// </summary>
	public class MT_PromocionCurso : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Origin courses for the selected start cycle. This view has check boxes, and the checked
		/// items are the ones bt_promover_Click promotes.
		/// </summary>
		public System.Windows.Forms.ListView lvw_listorg;
		private System.Windows.Forms.ComboBox cb_cicloini;
		private System.Windows.Forms.Label lb_cicloini;
		private System.Windows.Forms.Label lb_ciclofin;
		private System.Windows.Forms.ComboBox cb_ciclofin;
		/// <summary>
		/// Destination courses. It holds rows loaded from the database plus unsaved copies with ID
		/// -1. It has no check boxes, so its buttons work on selection.
		/// </summary>
		public System.Windows.Forms.ListView lvw_listdest;
		private System.Windows.Forms.Button bt_unselallorg;
		private System.Windows.Forms.Button bt_selallorg;
		private System.Windows.Forms.Button bt_unselalldest;
		private System.Windows.Forms.Button bt_selalldest;
		private System.Windows.Forms.Button bt_promover;

		public MT_PromocionCurso()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void MT_Load(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter Obskin = new DMSoft.SkinCrafter();

			// Skins the form background and the four select and unselect buttons. Promover keeps
			// the default look.
			Obskin.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);

			Obskin.SetCustomSkinWnd(bt_selallorg.Handle.ToInt32(), "SelAll", false);
			Obskin.SetCustomSkinWnd(bt_unselallorg.Handle.ToInt32(), "UnSelAll", false);
			Obskin.SetCustomSkinWnd(bt_selalldest.Handle.ToInt32(), "SelAll", false);
			Obskin.SetCustomSkinWnd(bt_unselalldest.Handle.ToInt32(), "UnSelAll", false);

			lb_cicloini.Text = GEN_Locale.MT_PROMOCIONCURSO_CICLOINI;
			lb_ciclofin.Text = GEN_Locale.MT_PROMOCIONCURSO_CICLOFIN;
			bt_promover.Text = GEN_Locale.MT_PROMOCIONCURSO_PROMOVER;

			// Columns are added before the lists are filled. Each item gets its name plus two
			// subitems, and those subitems need these three columns to be visible.
			lvw_listorg.Columns.Add(GEN_Locale.MT_CURSOS_NOMBRE, 120);
			lvw_listorg.Columns.Add(GEN_Locale.MT_CURSOS_COD, 70);
			lvw_listorg.Columns.Add(GEN_Locale.MT_CURSOS_SEDE, 100);

			lvw_listdest.Columns.Add(GEN_Locale.MT_CURSOS_NOMBRE, 120);
			lvw_listdest.Columns.Add(GEN_Locale.MT_CURSOS_COD, 70);
			lvw_listdest.Columns.Add(GEN_Locale.MT_CURSOS_SEDE, 100);

			// Setting SelectedIndex inside CargaCiclosOrg fires cb_fm_SelectedIndexChanged. That
			// handler already loads the origin courses and the later cycles. This explicit
			// CargaCursosOrg call loads the origin courses a second time.
			CargaCiclosOrg();
			CargaCursosOrg();


			// Delay settings come from GlobalParams so tooltips behave the same as on other forms.
			ToolTip TTip = new ToolTip();

			TTip.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
			TTip.InitialDelay = GlobalParams.TT_InitialDelay;
			TTip.ReshowDelay = GlobalParams.TT_ReshowDelay;
			TTip.ShowAlways = GlobalParams.TT_ShowAlways;

			TTip.SetToolTip(bt_selalldest, GEN_Locale.GEN_SELALL);
			TTip.SetToolTip(bt_unselalldest, GEN_Locale.GEN_UNSELALL);
			TTip.SetToolTip(bt_selallorg, GEN_Locale.GEN_SELALL);
			TTip.SetToolTip(bt_unselallorg, GEN_Locale.GEN_UNSELALL);


		}

		/// <summary>
		/// Fills the start cycle combo with every row of cl_ciclo in ascending cl_id order. A NULL
		/// name becomes an empty string. It then selects the first entry, which starts the cascade
		/// that loads courses and destination cycles.
		/// </summary>
		public void CargaCiclosOrg()
		{
			Recordset rs = new Recordset();
			Connection conn = new Connection();
			CboxID FmID;
			string str = "";


			conn.Open(GlobalParams.ConnStr, null, null, 0);

			cb_cicloini.Items.Clear();

			str = "Select cl_id as ID, cl_nombre as NOMBRE ";
			str = str + "from cl_ciclo order by cl_id ASC;";

			rs.Open(str, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

			while (!rs.EOF)
			{
				string Nombre = "";

				// A value is read only when ActualSize is above zero, so NULL or empty columns
				// keep the default. The ID is converted without that check.
				if (rs.Fields["NOMBRE"].ActualSize > 0) Nombre = rs.Fields["NOMBRE"].Value.ToString();

				FmID = new CboxID(Nombre, System.Convert.ToInt64(rs.Fields["ID"].Value));

				cb_cicloini.Items.Add(FmID);

				rs.MoveNext();

			}

			rs.Close();

			if (cb_cicloini.Items.Count > 0)
			{
				cb_cicloini.SelectedIndex = 0;
			}


			conn.Close();




		}

		/// <summary>
		/// Fills the destination combo only with cycles whose cl_id is greater than CicloIniID. For
		/// example, with cycles 1, 2 and 3 and origin 2, only cycle 3 is listed. If there is no
		/// later cycle, the combo stays empty and bt_promover_Click returns at once.
		/// </summary>
		public void CargaCiclosDest(long CicloIniID)
		{
			Recordset rs = new Recordset();
			Connection conn = new Connection();
			CboxID FmID;
			string str = "";

			conn.Open(GlobalParams.ConnStr, null, null, 0);

			cb_ciclofin.Items.Clear();

			str = "Select cl_id as ID, cl_nombre as NOMBRE ";
			str = str + "from cl_ciclo where cl_id > " + CicloIniID.ToString() + " order by cl_id ASC;";

			rs.Open(str, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

			while (!rs.EOF)
			{
				string Nombre = "";

				if (rs.Fields["NOMBRE"].ActualSize > 0) Nombre = rs.Fields["NOMBRE"].Value.ToString();

				FmID = new CboxID(Nombre, System.Convert.ToInt64(rs.Fields["ID"].Value));

				cb_ciclofin.Items.Add(FmID);

				rs.MoveNext();

			}

			rs.Close();

			// The destination list is cleared before the new selection is made. With no later
			// cycle it is left empty instead of showing courses from the previously chosen cycle.
			lvw_listdest.Items.Clear();

			if (cb_ciclofin.Items.Count > 0)
			{
				// Going from -1, which Clear leaves, to 0 fires cb_ciclofin_SelectedIndexChanged.
				// That handler loads the destination courses.
				cb_ciclofin.SelectedIndex = 0;
			}

			conn.Close();




		}

		/// <summary>
		/// Loads the courses of the selected start cycle, with their site name from col_colegio,
		/// into lvw_listorg sorted by cur_nombre. Each item carries a fully populated Curso in its
		/// Tag for promotion. With an empty combo the filter uses cl_id = -1.
		/// </summary>
		private void CargaCursosOrg()
		{
			Recordset rs = new Recordset();
			Connection conn = new Connection();

			string HQL = "";
			ListViewItem LvItem;
			Curso Cur;
			CboxID FmID;

			long CicloID = -1;
			if ( cb_cicloini.Items.Count > 0 )
			{
				FmID = (CboxID) cb_cicloini.SelectedItem;
				CicloID = FmID.Value;
			}

			lvw_listorg.Items.Clear();
			// Resetting Sorting drops any earlier column sort, so items keep the query's name
			// order.
			lvw_listorg.Sorting = SortOrder.None;

			conn.Open(GlobalParams.ConnStr, null, null, 0);

			conn.BeginTrans();

			HQL = "Select cur_curso.*,col_nombre ";
			HQL = HQL + "from cur_curso ";
			HQL = HQL + "join col_colegio on cur_curso.col_id = col_colegio.col_id ";
			// The cycle filter is part of the join's ON condition, next to the col_id match.
			HQL = HQL + " and cl_id = " + CicloID.ToString() + " ";
			HQL = HQL + "order by cur_nombre ASC;";

			rs.Open(HQL, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

			while (!rs.EOF)
			{
				string Nombre = "";
				string Codigo = "";
				string Descripcion = "";
				string SedeNombre = "";

				// Optional numeric columns default to 0 when NULL. GuardarTodo and
				// bt_promover_Click treat values of 0 or less as "no value".
				long Padre = 0;
				long NivelID =0;
				long SedeID = 0;

				if (rs.Fields["cur_nombre"].ActualSize > 0) Nombre = rs.Fields["cur_nombre"].Value.ToString();
				if (rs.Fields["cur_codigo"].ActualSize > 0) Codigo = rs.Fields["cur_codigo"].Value.ToString();
				if (rs.Fields["cur_descripcion"].ActualSize > 0) Descripcion = rs.Fields["cur_descripcion"].Value.ToString();

				if (rs.Fields["cur_padre"].ActualSize > 0) Padre = System.Convert.ToInt64(rs.Fields["cur_padre"].Value);

				if (rs.Fields["niv_id"].ActualSize > 0) NivelID = System.Convert.ToInt64(rs.Fields["niv_id"].Value);

				if (rs.Fields["col_nombre"].ActualSize > 0) SedeNombre = rs.Fields["col_nombre"].Value.ToString();

				if (rs.Fields["col_id"].ActualSize > 0) SedeID = System.Convert.ToInt64(rs.Fields["col_id"].Value);

				Cur = new Curso(System.Convert.ToInt64(rs.Fields["cur_id"].Value));
				Cur.CicloID = CicloID;
				Cur.Descripcion = Descripcion;
				Cur.NivelID = NivelID;
				Cur.Nombre = Nombre;
				Cur.Codigo = Codigo;
				Cur.PadreID = Padre;
				Cur.NombreSede = SedeNombre;
				Cur.SedeID = SedeID;

				LvItem = lvw_listorg.Items.Add(Cur.Nombre);

				LvItem.Tag = Cur;

				LvItem.SubItems.Add(Cur.Codigo);
				LvItem.SubItems.Add(Cur.NombreSede);

				rs.MoveNext();

			}

			rs.Close();

			conn.CommitTrans();

			conn.Close();

		}

		/// <summary>
		/// Does the same as CargaCursosOrg for the destination cycle and lvw_listdest. The Curso
		/// objects built here have real IDs, so GuardarTodo updates their rows instead of inserting
		/// them.
		/// </summary>
		private void CargaCursosDest()
		{
			Recordset rs = new Recordset();
			Connection conn = new Connection();

			string HQL = "";
			ListViewItem LvItem;
			Curso Cur;
			CboxID FmID;

			long CicloID = -1;
			if ( cb_ciclofin.Items.Count > 0 )
			{
				FmID = (CboxID) cb_ciclofin.SelectedItem;
				CicloID = FmID.Value;
			}

			lvw_listdest.Items.Clear();
			lvw_listdest.Sorting = SortOrder.None;

			conn.Open(GlobalParams.ConnStr, null, null, 0);

			conn.BeginTrans();

			HQL = "Select cur_curso.*,col_nombre ";
			HQL = HQL + "from cur_curso ";
			HQL = HQL + "join col_colegio on cur_curso.col_id = col_colegio.col_id ";
			HQL = HQL + " and cl_id = " + CicloID.ToString() + " ";
			HQL = HQL + "order by cur_nombre ASC;";

			rs.Open(HQL, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

			while (!rs.EOF)
			{
				string Nombre = "";
				string Codigo = "";
				string Descripcion = "";
				string SedeNombre = "";

				long Padre = 0;
				long NivelID =0;
				long SedeID = 0;

				if (rs.Fields["cur_nombre"].ActualSize > 0) Nombre = rs.Fields["cur_nombre"].Value.ToString();
				if (rs.Fields["cur_codigo"].ActualSize > 0) Codigo = rs.Fields["cur_codigo"].Value.ToString();
				if (rs.Fields["cur_descripcion"].ActualSize > 0) Descripcion = rs.Fields["cur_descripcion"].Value.ToString();

				if (rs.Fields["cur_padre"].ActualSize > 0) Padre = System.Convert.ToInt64(rs.Fields["cur_padre"].Value);

				if (rs.Fields["niv_id"].ActualSize > 0) NivelID = System.Convert.ToInt64(rs.Fields["niv_id"].Value);

				if (rs.Fields["col_nombre"].ActualSize > 0) SedeNombre = rs.Fields["col_nombre"].Value.ToString();

				if (rs.Fields["col_id"].ActualSize > 0) SedeID = System.Convert.ToInt64(rs.Fields["col_id"].Value);

				Cur = new Curso(System.Convert.ToInt64(rs.Fields["cur_id"].Value));
				Cur.CicloID = CicloID;
				Cur.Descripcion = Descripcion;
				Cur.NivelID = NivelID;
				Cur.Nombre = Nombre;
				Cur.Codigo = Codigo;
				Cur.PadreID = Padre;
				Cur.NombreSede = SedeNombre;
				Cur.SedeID = SedeID;

				LvItem = lvw_listdest.Items.Add(Cur.Nombre);

				LvItem.Tag = Cur;

				LvItem.SubItems.Add(Cur.Codigo);
				LvItem.SubItems.Add(Cur.NombreSede);

				rs.MoveNext();

			}

			rs.Close();

			conn.CommitTrans();

			conn.Close();

		}

		/// <summary>
		/// Writes every item in lvw_listdest inside one transaction that is committed after the
		/// loop. For each Curso it checks whether cur_id exists. An existing row is updated.
		/// Otherwise a new row is inserted, which covers unsaved copies with ID -1.
		/// </summary>
		private void GuardarTodo()
		{
			Recordset rs = new Recordset();
			Command cmd = new Command();
			Connection conn = new Connection();

			Object missing = Type.Missing;
			string str = "";


			long Val = 0;

			conn.Open(GlobalParams.ConnStr, null, null, 0);

			conn.BeginTrans();

			// One Recordset is reused for every lookup, so it is closed after each read before the
			// next Open.
			foreach (ListViewItem Item in lvw_listdest.Items)
			{
				Curso Cur = Item.Tag as Curso;
				Val = 0;

				str = "Select cur_id as ID from cur_curso where cur_id = " + Cur.ID.ToString() + " ";

				rs.Open(str, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

				if (rs.RecordCount > 0)
				{
					Val = System.Convert.ToInt64(rs.Fields["ID"].Value);
				}

				rs.Close();

				if (Val > 0)	// Update
				{
					str = "update cur_curso set ";

					str = str + "cur_nombre = '" + GlobalParams.prepare_text_to_bd(Cur.Nombre) + "', ";
					str = str + "cur_descripcion = '" + GlobalParams.prepare_text_to_bd(Cur.Descripcion) + "', ";
					str = str + "cur_codigo = '" + GlobalParams.prepare_text_to_bd(Cur.Codigo) + "', ";

					// In the update, foreign keys of 0 or less are written as NULL rather than as
					// 0.
					if ( Cur.SedeID > 0 ) str = str + "col_id = " + Cur.SedeID.ToString() + ", ";
					else str = str + "col_id = null, ";

					if ( Cur.PadreID > 0 ) str = str + "cur_padre = " + Cur.PadreID.ToString() + ", ";
					else str = str + "cur_padre = null, ";

					if ( Cur.NivelID > 0 ) str = str + "niv_id = " + Cur.NivelID.ToString() + ", ";
					else str = str + "niv_id = null, ";

					str = str + "cl_id = " + Cur.CicloID.ToString() + " ";
					str = str + "where cur_id = " + Val.ToString() + "; ";

					cmd.ActiveConnection = conn;
					cmd.CommandText = str;

					cmd.Execute( out missing, ref missing, 0 );


				}
				else			// Insert
				{
					str = "Insert into cur_curso ( ";

					str = str + "cur_nombre,";
					str = str + "cur_descripcion,";
					str = str + "cur_codigo,";

					// Optional columns are added only when their value is above zero. The values
					// below are appended under the same conditions and in the same order, so both
					// lists line up. For example, SedeID 5, PadreID 12 and NivelID 0 give columns
					// cur_nombre, cur_descripcion, cur_codigo, col_id, cur_padre and cl_id.
					if ( Cur.SedeID > 0 ) str = str + "col_id,";
					if ( Cur.PadreID > 0 ) str = str + "cur_padre,";
					if ( Cur.NivelID > 0 ) str = str + "niv_id,";

					str = str + "cl_id";
					str = str + ") values (";

					str = str + "'" + GlobalParams.prepare_text_to_bd(Cur.Nombre) + "', ";
					str = str + "'" + GlobalParams.prepare_text_to_bd(Cur.Descripcion) + "', ";
					str = str + "'" + GlobalParams.prepare_text_to_bd(Cur.Codigo) + "', ";

					if ( Cur.SedeID > 0 ) str = str + Cur.SedeID.ToString() + ", ";
					if ( Cur.PadreID > 0 ) str = str + Cur.PadreID.ToString() + ", ";
					if ( Cur.NivelID > 0 ) str = str + Cur.NivelID.ToString() + ", ";

					str = str + Cur.CicloID.ToString() + " ";

					str = str + ");";

					cmd.ActiveConnection = conn;
					cmd.CommandText = str;

					cmd.Execute( out missing, ref missing, 0 );

					Val = 0;

					// The inserted row's ID is read back. That ID is
					// stored back on the Curso so a later save updates the row instead of
					// inserting it again.
					str = "Select @@IDENTITY as ID;";

					rs.Open(str, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

					if (rs.RecordCount > 0)
					{
						Val = System.Convert.ToInt64(rs.Fields["ID"].Value);
					}

					rs.Close();

					Cur.ID = Val;
					Item.Tag = Cur;
				}

			} // Next Item



			conn.CommitTrans();

			conn.Close();

		}

		/// <summary>
		/// Handles column clicks from both list views but always sorts lvw_listorg. Each click
		/// flips between ascending and descending, depending on the current Sorting, and compares
		/// as text.
		/// </summary>
		private void lvw_list_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Create an instance of a ListView column sorter and assign it  
			// to the ListView control.
			ListViewColumnSort lvwColumnSorter = new ListViewColumnSort(e.Column);

			// Determine if clicked column is already the column that is being sorted.
			if (lvw_listorg.Sorting == System.Windows.Forms.SortOrder.Ascending)
			{
				// Set the new sorting & compare options
				lvwColumnSorter.Sorting = SortOrder.Descending;
			}
			else
			{
				// Set the new sorting
				lvwColumnSorter.Sorting = SortOrder.Ascending;
			}

			// Set the new sorting & compare options to listview 
			lvw_listorg.Sorting = lvwColumnSorter.Sorting;

			// Determine what the last sort by 
			switch (e.Column)
			{
				// All three columns, name, code and site, hold text, so each uses string
				// comparison.
				case 0:
					lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
					break;
				case 1:
					lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
					break;
				case 2:
					lvwColumnSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
					break;


			}

			lvw_listorg.ListViewItemSorter = lvwColumnSorter;


		}

		/// <summary>
		/// Runs when the start cycle changes. It reloads the origin courses and rebuilds the
		/// destination cycle list from the new cycle ID.
		/// </summary>
		private void cb_fm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			long CicloID = 0;
			CboxID FmID;

			FmID = (CboxID) cb_cicloini.SelectedItem;
			CicloID = FmID.Value;

			CargaCursosOrg();
			CargaCiclosDest(CicloID);

		}

		private void bt_del_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Checks every origin item so all of them are promoted.
		/// </summary>
		private void bt_selallorg_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem Item in lvw_listorg.Items)
			{
				Item.Checked = true;
			}

		}

		private void bt_unselallorg_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem Item in lvw_listorg.Items)
			{
				Item.Checked = false;
			}

		}

		/// <summary>
		/// The destination list has no check boxes, so selecting all sets Selected instead of
		/// Checked.
		/// </summary>
		private void bt_selalldest_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem Item in lvw_listdest.Items)
			{
				Item.Selected = true;
			}

		}

		private void bt_unselalldest_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem Item in lvw_listdest.Items)
			{
				Item.Selected = false;
			}

		}

		/// <summary>
		/// Removes selected destination items and moves the selection to the item just before each
		/// removed one. For example, removing index 3 selects index 2, and removing index 0 selects
		/// the new first item. Removing the last remaining item selects nothing.
		/// </summary>
		private void bt_del_Click_1(object sender, System.EventArgs e)
		{
			int SelIndex = 0;
			foreach (ListViewItem Item in lvw_listdest.Items)
			{
				if ( Item.Selected )
				{
					SelIndex = Item.Index-1;
					lvw_listdest.Items.Remove(Item);

					if (lvw_listdest.Items.Count > 0)
					{
						if (SelIndex >= 0)
							lvw_listdest.Items[SelIndex].Selected = true;
						else
							lvw_listdest.Items[0].Selected = true;
					}
				}	

			}

		}

		/// <summary>
		/// Creates a copy in the destination cycle for each checked origin course, unless a copy of
		/// it is already listed. Then it saves the whole destination list.
		/// </summary>
		private void bt_promover_Click(object sender, System.EventArgs e)
		{
			if ( cb_ciclofin.Items.Count <= 0 ) return;

			CboxID CicloFin = cb_ciclofin.SelectedItem as CboxID;

			long CicloDestID = CicloFin.Value;

			foreach (ListViewItem Item in lvw_listorg.Items)
			{
				string NombreNivel = "";
				if (Item.Checked)
				{
					Curso CursoOrg = Item.Tag as Curso;

					if ( !Repetida(CursoOrg.ID))
					{
						// ID -1 marks the copy as unsaved. GuardarTodo's lookup finds no such
						// cur_id and inserts it.
						Curso CursoDestino = new Curso(-1);

						CursoDestino.Nombre = CursoOrg.Nombre;
						CursoDestino.Codigo = CursoOrg.Codigo;
						CursoDestino.Descripcion = CursoOrg.Descripcion;
						CursoDestino.SedeID = CursoOrg.SedeID;
						// PadreID links the copy to its origin course. Repetida uses this link to
						// stop the same course being promoted twice.
						CursoDestino.PadreID = CursoOrg.ID;
						CursoDestino.CicloID = CicloDestID;
						CursoDestino.NombreSede = CursoOrg.NombreSede;

						CursoDestino.NivelID = NivelSiguiente(CursoOrg.NivelID, ref NombreNivel);
						// Courses with no higher level get -1 from NivelSiguiente and are skipped,
						// so they are not promoted.
						if (CursoDestino.NivelID > 0)
						{
							ListViewItem LvItem = lvw_listdest.Items.Add(CursoDestino.Nombre);

							LvItem.Tag = CursoDestino;

							LvItem.SubItems.Add(CursoDestino.Codigo);
							LvItem.SubItems.Add(CursoDestino.NombreSede);
						
						}

					}
						
				}
			}

			GuardarTodo();

		}

		/// <summary>
		/// Returns true if any destination item was copied from the origin course with this ID. It
		/// compares PadreID and scans every item, without stopping at the first match.
		/// </summary>
		private bool Repetida( long PadreID )
		{
			bool Hay = false;

			foreach (ListViewItem Item in lvw_listdest.Items)
			{
				Curso Destino = Item.Tag as Curso;

				if (Destino.PadreID == PadreID ) Hay = true;

			}

			return Hay;

		}

		/// <summary>
		/// CargaCursosDest reads the destination combo's selection itself. The ID taken here is not
		/// passed to it.
		/// </summary>
		private void cb_ciclofin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CboxID FmID = (CboxID) cb_ciclofin.SelectedItem;

			long CicloIniID = FmID.Value;

			CargaCursosDest();
		}

		/// <summary>
		/// Looks up the level that follows NivelActual. Among levels with a greater niv_id, it
		/// takes the first by niv_jerarquia. For example, current 3 with levels 4 (jerarquia 2) and
		/// 5 (jerarquia 1) returns 5. When no row matches it returns -1 and leaves NivelNombre
		/// unchanged.
		/// </summary>
		private long NivelSiguiente(long NivelActual, ref string NivelNombre)
		{
			Recordset rs = new Recordset();
			Connection conn = new Connection();

			string HQL = "";
			long NivelID = -1;

			conn.Open(GlobalParams.ConnStr, null, null, 0);

			HQL = "Select niv_id, niv_nombre from niv_nivel where niv_id > " + NivelActual.ToString() + " ";
			HQL = HQL + "order by niv_jerarquia limit 1;";

			rs.Open(HQL, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);

			if (rs.RecordCount > 0)
			{
				NivelID = System.Convert.ToInt64(rs.Fields["niv_id"].Value);

				if (rs.Fields["niv_nombre"].ActualSize > 0) NivelNombre = rs.Fields["niv_nombre"].Value.ToString();
			}
					
			rs.Close();
			conn.Close();

			return NivelID;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on an explicit Dispose, then lets the base form
			// release its own resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvw_listorg = new System.Windows.Forms.ListView();
			this.cb_cicloini = new System.Windows.Forms.ComboBox();
			this.lb_cicloini = new System.Windows.Forms.Label();
			this.lb_ciclofin = new System.Windows.Forms.Label();
			this.cb_ciclofin = new System.Windows.Forms.ComboBox();
			this.lvw_listdest = new System.Windows.Forms.ListView();
			this.bt_unselallorg = new System.Windows.Forms.Button();
			this.bt_selallorg = new System.Windows.Forms.Button();
			this.bt_unselalldest = new System.Windows.Forms.Button();
			this.bt_selalldest = new System.Windows.Forms.Button();
			this.bt_promover = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvw_listorg
			// 
			this.lvw_listorg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvw_listorg.CheckBoxes = true;
			this.lvw_listorg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lvw_listorg.FullRowSelect = true;
			this.lvw_listorg.HideSelection = false;
			this.lvw_listorg.Location = new System.Drawing.Point(37, 85);
			this.lvw_listorg.MultiSelect = false;
			this.lvw_listorg.Name = "lvw_listorg";
			this.lvw_listorg.Size = new System.Drawing.Size(452, 154);
			this.lvw_listorg.TabIndex = 2;
			this.lvw_listorg.UseCompatibleStateImageBehavior = false;
			this.lvw_listorg.View = System.Windows.Forms.View.Details;
			this.lvw_listorg.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
			// 
			// cb_cicloini
			// 
			this.cb_cicloini.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_cicloini.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cb_cicloini.FormattingEnabled = true;
			this.cb_cicloini.Location = new System.Drawing.Point(37, 53);
			this.cb_cicloini.Name = "cb_cicloini";
			this.cb_cicloini.Size = new System.Drawing.Size(452, 26);
			this.cb_cicloini.TabIndex = 1;
			this.cb_cicloini.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
			// 
			// lb_cicloini
			// 
			this.lb_cicloini.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_cicloini.Location = new System.Drawing.Point(34, 26);
			this.lb_cicloini.Name = "lb_cicloini";
			this.lb_cicloini.Size = new System.Drawing.Size(167, 24);
			this.lb_cicloini.TabIndex = 23;
			this.lb_cicloini.Text = "label1";
			// 
			// lb_ciclofin
			// 
			this.lb_ciclofin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lb_ciclofin.Location = new System.Drawing.Point(34, 257);
			this.lb_ciclofin.Name = "lb_ciclofin";
			this.lb_ciclofin.Size = new System.Drawing.Size(167, 24);
			this.lb_ciclofin.TabIndex = 26;
			this.lb_ciclofin.Text = "label1";
			// 
			// cb_ciclofin
			// 
			this.cb_ciclofin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_ciclofin.Enabled = false;
			this.cb_ciclofin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cb_ciclofin.FormattingEnabled = true;
			this.cb_ciclofin.Location = new System.Drawing.Point(37, 284);
			this.cb_ciclofin.Name = "cb_ciclofin";
			this.cb_ciclofin.Size = new System.Drawing.Size(452, 26);
			this.cb_ciclofin.TabIndex = 5;
			this.cb_ciclofin.SelectedIndexChanged += new System.EventHandler(this.cb_ciclofin_SelectedIndexChanged);
			// 
			// lvw_listdest
			// 
			this.lvw_listdest.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvw_listdest.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lvw_listdest.FullRowSelect = true;
			this.lvw_listdest.HideSelection = false;
			this.lvw_listdest.Location = new System.Drawing.Point(37, 316);
			this.lvw_listdest.Name = "lvw_listdest";
			this.lvw_listdest.Size = new System.Drawing.Size(452, 153);
			this.lvw_listdest.TabIndex = 6;
			this.lvw_listdest.UseCompatibleStateImageBehavior = false;
			this.lvw_listdest.View = System.Windows.Forms.View.Details;
			this.lvw_listdest.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
			// 
			// bt_unselallorg
			// 
			this.bt_unselallorg.Location = new System.Drawing.Point(495, 147);
			this.bt_unselallorg.Name = "bt_unselallorg";
			this.bt_unselallorg.Size = new System.Drawing.Size(54, 54);
			this.bt_unselallorg.TabIndex = 4;
			this.bt_unselallorg.UseVisualStyleBackColor = true;
			this.bt_unselallorg.Click += new System.EventHandler(this.bt_unselallorg_Click);
			// 
			// bt_selallorg
			// 
			this.bt_selallorg.Location = new System.Drawing.Point(495, 87);
			this.bt_selallorg.Name = "bt_selallorg";
			this.bt_selallorg.Size = new System.Drawing.Size(54, 54);
			this.bt_selallorg.TabIndex = 3;
			this.bt_selallorg.UseVisualStyleBackColor = true;
			this.bt_selallorg.Click += new System.EventHandler(this.bt_selallorg_Click);
			// 
			// bt_unselalldest
			// 
			this.bt_unselalldest.Location = new System.Drawing.Point(495, 376);
			this.bt_unselalldest.Name = "bt_unselalldest";
			this.bt_unselalldest.Size = new System.Drawing.Size(54, 54);
			this.bt_unselalldest.TabIndex = 8;
			this.bt_unselalldest.UseVisualStyleBackColor = true;
			this.bt_unselalldest.Click += new System.EventHandler(this.bt_unselalldest_Click);
			// 
			// bt_selalldest
			// 
			this.bt_selalldest.Location = new System.Drawing.Point(495, 316);
			this.bt_selalldest.Name = "bt_selalldest";
			this.bt_selalldest.Size = new System.Drawing.Size(54, 54);
			this.bt_selalldest.TabIndex = 7;
			this.bt_selalldest.UseVisualStyleBackColor = true;
			this.bt_selalldest.Click += new System.EventHandler(this.bt_selalldest_Click);
			// 
			// bt_promover
			// 
			this.bt_promover.Location = new System.Drawing.Point(434, 499);
			this.bt_promover.Name = "bt_promover";
			this.bt_promover.Size = new System.Drawing.Size(115, 53);
			this.bt_promover.TabIndex = 11;
			this.bt_promover.Text = "bt_promover";
			this.bt_promover.UseVisualStyleBackColor = true;
			this.bt_promover.Click += new System.EventHandler(this.bt_promover_Click);
			// 
			// MT_PromocionCurso
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(608, 564);
			this.Controls.Add(this.bt_promover);
			this.Controls.Add(this.bt_unselalldest);
			this.Controls.Add(this.bt_selalldest);
			this.Controls.Add(this.bt_unselallorg);
			this.Controls.Add(this.bt_selallorg);
			this.Controls.Add(this.lb_ciclofin);
			this.Controls.Add(this.cb_ciclofin);
			this.Controls.Add(this.lvw_listdest);
			this.Controls.Add(this.lb_cicloini);
			this.Controls.Add(this.cb_cicloini);
			this.Controls.Add(this.lvw_listorg);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MT_PromocionCurso";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MT_Users";
			this.Load += new System.EventHandler(this.MT_Load);
			this.ResumeLayout(false);

		}
		#endregion
   }
}
