/*
 * Shows the course rows of cur_curso for the sede and ciclo picked in two combo boxes, and lets
 * the user add, edit and delete them through the MT_CursosPop dialog. MT_Load fills the sede and
 * ciclo combos and then the course list; changing either combo reloads the list from the database.
 * Each list item carries a Curso in its Tag. After every accepted add, edit or delete, GuardarTodo
 * writes the whole list back in one transaction: it updates known rows, inserts new ones and
 * deletes rows of the same sede and ciclo that are no longer listed. Each database method opens
 * and closes its own ADODB connection from GlobalParams.ConnStr.
 */
#region
using ADODB;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion
namespace bratelin
{
	public class MT_Cursos : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bt_add;
		/// <summary>
		/// Each item's Text is the course name, SubItems[1] is its code and Tag is the Curso that
		/// GuardarTodo reads back when saving.
		/// </summary>
		public System.Windows.Forms.ListView lvw_list;
		private System.Windows.Forms.Button bt_mod;
		private ComboBox cb_ciclo;
		private Label lb_ciclo;
		private Label lb_sede;
		private ComboBox cb_sede;
		/// <summary>
		/// Set to true after each accepted add, edit or delete, and set back to false by
		/// bt_guardar_Click after a save.
		/// </summary>
		private bool Cambios = false;
		private System.Windows.Forms.Button bt_del;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.bt_mod = new System.Windows.Forms.Button();
            this.cb_ciclo = new System.Windows.Forms.ComboBox();
            this.lb_ciclo = new System.Windows.Forms.Label();
            this.lb_sede = new System.Windows.Forms.Label();
            this.cb_sede = new System.Windows.Forms.ComboBox();
            this.bt_del = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(505, 143);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 4;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(37, 142);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 370);
            this.lvw_list.TabIndex = 3;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(505, 208);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 5;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // cb_ciclo
            // 
            this.cb_ciclo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ciclo.FormattingEnabled = true;
            this.cb_ciclo.Location = new System.Drawing.Point(221, 92);
            this.cb_ciclo.Name = "cb_ciclo";
            this.cb_ciclo.Size = new System.Drawing.Size(263, 26);
            this.cb_ciclo.TabIndex = 2;
            this.cb_ciclo.SelectedIndexChanged += new System.EventHandler(this.cb_fm_SelectedIndexChanged);
            // 
            // lb_ciclo
            // 
            this.lb_ciclo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ciclo.Location = new System.Drawing.Point(34, 92);
            this.lb_ciclo.Name = "lb_ciclo";
            this.lb_ciclo.Size = new System.Drawing.Size(167, 24);
            this.lb_ciclo.TabIndex = 23;
            this.lb_ciclo.Text = "label1";
            // 
            // lb_sede
            // 
            this.lb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_sede.Location = new System.Drawing.Point(34, 44);
            this.lb_sede.Name = "lb_sede";
            this.lb_sede.Size = new System.Drawing.Size(167, 24);
            this.lb_sede.TabIndex = 25;
            this.lb_sede.Text = "label1";
            // 
            // cb_sede
            // 
            this.cb_sede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sede.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sede.FormattingEnabled = true;
            this.cb_sede.Location = new System.Drawing.Point(221, 44);
            this.cb_sede.Name = "cb_sede";
            this.cb_sede.Size = new System.Drawing.Size(263, 26);
            this.cb_sede.TabIndex = 1;
            this.cb_sede.SelectedIndexChanged += new System.EventHandler(this.cb_sede_SelectedIndexChanged);
            // 
            // bt_del
            // 
            this.bt_del.Location = new System.Drawing.Point(505, 274);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new System.Drawing.Size(44, 45);
            this.bt_del.TabIndex = 6;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new System.EventHandler(this.bt_del_Click);
            // 
            // MT_Cursos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.lb_sede);
            this.Controls.Add(this.cb_sede);
            this.Controls.Add(this.lb_ciclo);
            this.Controls.Add(this.cb_ciclo);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Cursos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }
		#endregion

		public MT_Cursos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Fills the combos before CargaCursos so the course query can read the selected sede and
		/// ciclo. Setting SelectedIndex inside CargaSedes and CargaCiclos also fires the combos'
		/// change handlers, so the list may be loaded more than once during startup.
		/// </summary>
		private void MT_Load(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter skinner = new DMSoft.SkinCrafter();
			//Here sets the background using a custom skin
			skinner.SetCustomSkinWnd(this.Handle.ToInt32(),"MT_Background",false);

			//Here sets the buttons using a custom skin
			skinner.SetCustomSkinWnd(bt_add.Handle.ToInt32(),"Agregar",false);
			skinner.SetCustomSkinWnd(bt_mod.Handle.ToInt32(),"Modificar",false);
			skinner.SetCustomSkinWnd(bt_del.Handle.ToInt32(),"Eliminar",false);

            lb_ciclo.Text = GEN_Locale.MT_CURSOS_CICLO;
            lb_sede.Text = GEN_Locale.MT_CURSOS_SEDE;

			lvw_list.Columns.Add(GEN_Locale.MT_CURSOS_NOMBRE, 150);
			// The code column takes whatever width the name column leaves: with the designer width
			// of 447 it gets 447 - 150 = 297.
			lvw_list.Columns.Add(GEN_Locale.MT_CURSOS_COD,(lvw_list.Width - 150));

            CargaSedes();
            CargaCiclos();
			CargaCursos();
		
			ToolTip tt = new ToolTip();

			tt.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
			tt.InitialDelay = GlobalParams.TT_InitialDelay;
			tt.ReshowDelay = GlobalParams.TT_ReshowDelay;
			tt.ShowAlways = GlobalParams.TT_ShowAlways;

            // Tooltips join localized words with spaces, for example GEN_DEL followed by
            // MT_CURSOS_U.
            tt.SetToolTip(bt_del,GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_CURSOS_U);
			tt.SetToolTip(bt_mod,GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_CURSOS_U);
            tt.SetToolTip(bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_CURSOS_U);
		}


        /// <summary>
        /// Reads every col_colegio row into cb_sede as a CboxID holding the name and the numeric
        /// id, then selects the first entry. That selection fires cb_sede_SelectedIndexChanged,
        /// which reloads the course list.
        /// </summary>
        public void CargaSedes()
        {
            Connection conn = new ConnectionClass();
            Recordset rec = new RecordsetClass();
            string SQL = "";
            string Nombre = "";
 
            conn.Open(GlobalParams.ConnStr, null, null, 0);

            // Clearing first lets this method be called again without duplicating entries.
            cb_sede.Items.Clear();

            SQL = "Select col_id as ID, col_nombre as NOMBRE, col_direccion as DIR, col_fono as FONO ";
            SQL += "from col_colegio;";

            rec.Open(SQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!rec.EOF)
            {
                Nombre = "";
                // ActualSize is 0 for NULL or empty values, so those rows get an empty display
                // name instead of calling ToString on a NULL field.
                if (rec.Fields["NOMBRE"].ActualSize > 0)
                    Nombre = rec.Fields["NOMBRE"].Value.ToString();

                cb_sede.Items.Add(new CboxID(Nombre , Convert.ToInt64(rec.Fields["ID"].Value)));
                rec.MoveNext();
            }

            rec.Close();

            // With no rows the combo keeps no selection, and CargaCursos then treats the sede as
            // unfiltered.
            if (cb_sede.Items.Count > 0)
                cb_sede.SelectedIndex = 0;

            conn.Close();
        }

        /// <summary>
        /// Same pattern as CargaSedes for cl_ciclo. The rows are ordered by cl_id, so the entry
        /// selected by default is the one with the lowest id.
        /// </summary>
        public void CargaCiclos()
        {
            Connection conn = new ConnectionClass();
            Recordset rec = new RecordsetClass();
            string SQL = "";
            string Nombre = "";
 
            conn.Open(GlobalParams.ConnStr, null, null, 0);

            cb_ciclo.Items.Clear();

            SQL = "Select cl_id as ID, cl_nombre as NOMBRE ";
            SQL += "from cl_ciclo order by cl_id ASC;";

            rec.Open(SQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while (!rec.EOF)
            {   
                Nombre = "";
                if (rec.Fields["NOMBRE"].ActualSize > 0)
                    Nombre = rec.Fields["NOMBRE"].Value.ToString();

                cb_ciclo.Items.Add(new CboxID(Nombre, Convert.ToInt64(rec.Fields["ID"].Value)));
                rec.MoveNext();
            }

            rec.Close();

            if (cb_ciclo.Items.Count > 0)
                cb_ciclo.SelectedIndex = 0;

            conn.Close();
        }

        /// <summary>
        /// Rebuilds lvw_list from cur_curso, filtered by the selected ciclo and sede. A filter is
        /// left out when its combo is empty, so with both empty every course is listed.
        /// </summary>
        private void CargaCursos()
        {
            Recordset rec = new RecordsetClass();
            Connection conn = new ConnectionClass();
            ListViewItem item;
            string SQL = "";
            CboxID cbox;
            // -1 is the "no filter" marker tested below; with no ciclo loaded it is also stored
            // into each Curso.
            long CicloID = -1;
            long SedeID = -1;

            if (cb_ciclo.Items.Count > 0)
            {
                cbox = (CboxID)cb_ciclo.SelectedItem;
                CicloID = cbox.Value;
            }

            if (cb_sede.Items.Count > 0)
            {
                cbox = (CboxID)cb_sede.SelectedItem;
                SedeID = cbox.Value;
            }

            lvw_list.Items.Clear();
            // Clears the ascending or descending state left by lvw_list_ColumnClick, so the next
            // header click starts ascending again.
            lvw_list.Sorting = SortOrder.None;
            
            conn.Open(GlobalParams.ConnStr, null, null, 0);
            // The transaction only wraps this read and is committed after the recordset is closed.
            conn.BeginTrans();

            SQL = "Select * ";
            SQL += "from cur_curso ";
            // "1=1" lets each optional filter be appended with "and". With ciclo 3 and sede 7 the
            // text becomes "... where 1=1  and cl_id = 3 and col_id = 7 order by cur_nombre ASC;".
            SQL += "where 1=1 ";
            if(CicloID != -1)
                SQL += " and cl_id = " + CicloID.ToString() + " ";
            if(SedeID != -1)
                SQL += "and col_id = " + SedeID.ToString() + " ";

            SQL += "order by cur_nombre ASC;";

            rec.Open(SQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            while(!rec.EOF)
            {
                Curso u;
                string Nombre = "";
                string Codigo = "";
                string Descrip = "";
                // Padre and Nivel stay 0 when the column is NULL; GuardarTodo later writes 0 back
                // as NULL.
                long Padre = 0;
                long Nivel = 0;

                if(rec.Fields["cur_nombre"].ActualSize > 0)
                    Nombre = rec.Fields["cur_nombre"].Value.ToString();

                if (rec.Fields["cur_codigo"].ActualSize > 0)
                    Codigo = rec.Fields["cur_codigo"].Value.ToString();

                if (rec.Fields["cur_descripcion"].ActualSize > 0)
                    Descrip = rec.Fields["cur_descripcion"].Value.ToString();

                if (rec.Fields["cur_padre"].ActualSize > 0)
                    Padre = Convert.ToInt64(rec.Fields["cur_padre"].Value);

                if (rec.Fields["niv_id"].ActualSize > 0)
                    Nivel = Convert.ToInt64(rec.Fields["niv_id"].Value);

                u = new Curso(Convert.ToInt64(rec.Fields["cur_id"].Value));
                // The Curso takes the current filter ids, not the row's own cl_id and col_id. The
                // next save writes these ids back, or NULL when a filter is -1.
                u.CicloID = CicloID;
                u.SedeID = SedeID;
                u.Descripcion = Descrip;
                u.NivelID = Nivel;

                u.Nombre = Nombre;        
                u.Codigo = Codigo;
                u.PadreID = Padre;

						
                item = lvw_list.Items.Add(u.Nombre);
                item.Tag = u;
                item.SubItems.Add(u.Codigo);
				
                rec.MoveNext();
				
            }

            rec.Close();
            
            conn.CommitTrans();
            conn.Close();
        }

        /// <summary>
        /// Makes the database match lvw_list for the current sede and ciclo, all in one
        /// transaction. Each item's course is updated if its ID exists and inserted otherwise. Then
        /// every course in the same sede and ciclo whose ID was not seen is deleted. Callers run it
        /// right after each change to the list, so deletions happen here, by omission.
        /// </summary>
        private void GuardarTodo()
        {
            Recordset rec = new RecordsetClass();
            Command cmd = new CommandClass();
            Connection conn = new ConnectionClass();
            // Type.Missing fills both the records-affected out argument and the parameters
            // argument of each Command.Execute call.
            object o=System.Type.Missing;
            string SQL = "";
            long ID = 0;
            Curso u = null;
            string exclusion = "";
            CboxID cbox;
            long CicloID = -1;
            long SedeID = -1;

            if (cb_ciclo.Items.Count > 0)
            {
                cbox = (CboxID)cb_ciclo.SelectedItem;
                CicloID = cbox.Value;
            }

            if (cb_sede.Items.Count > 0)
            {
                cbox = (CboxID)cb_sede.SelectedItem;
                SedeID = cbox.Value;
            }

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();

            foreach(ListViewItem item in lvw_list.Items)
            {
                u = item.Tag as Curso;

                ID = 0;

                // Courses created by bt_add_Click carry ID -1, so this lookup finds nothing and
                // they take the insert branch.
                SQL = "Select cur_id as ID from cur_curso where cur_id = " + u.ID.ToString() + " ";
                rec.Open(SQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic ,-1);
			
                if (rec.RecordCount > 0)
                    ID = Convert.ToInt64(rec.Fields["ID"].Value); 
                rec.Close();

                if (ID > 0) //Existe el curso, entonces actualizamos
                {
                    SQL = "update cur_curso set ";

                    SQL += "cur_nombre = '" + GlobalParams.prepare_text_to_bd((u.Nombre))  + "', ";
                    SQL += "cur_descripcion = '" + GlobalParams.prepare_text_to_bd(u.Descripcion)  + "', ";
                    SQL += "cur_codigo = '" + GlobalParams.prepare_text_to_bd(u.Codigo) + "', ";

                    // Ids that are 0 or negative, including the -1 "no filter" marker, are stored
                    // as NULL rather than as a number.
                    if(u.SedeID > 0)
                        SQL += "col_id = " + u.SedeID.ToString() + ", ";
                    else
                        SQL += "col_id = null, ";

                    if (u.PadreID > 0)
                        SQL += "cur_padre = " + u.PadreID.ToString() + ", ";
                    else
                        SQL += "cur_padre = null, ";

                    if (u.NivelID > 0)
                        SQL += "niv_id = " + u.NivelID.ToString() + ", ";
                    else
                        SQL += "niv_id = null, ";

                    if (u.CicloID > 0)
                        SQL += "cl_id = " + u.CicloID.ToString() + "";
                    else
                        SQL += "cl_id = null";

                    SQL += " ";
                    SQL += "where cur_id = " + ID.ToString() + "; ";

					cmd.ActiveConnection = conn;
					cmd.CommandText = SQL;
					cmd.Execute(out o, ref o, 0);
                }
                else //Nuevo curso
                {
                    // Optional columns are named only when their id is above 0, and their values
                    // are added below under the same tests in the same order, so the two lists
                    // stay aligned. Example: sede 7, padre 0, nivel 2, ciclo 3 gives
                    // (cur_nombre,cur_descripcion,cur_codigo,col_id,niv_id,cl_id) values
                    // ('…','…','…' ,7 ,2 ,3 ).
                    SQL = "Insert into cur_curso ( ";
                    SQL += "cur_nombre,";
                    SQL += "cur_descripcion,";
                    SQL += "cur_codigo";

                    if (u.SedeID > 0)
                        SQL += ",col_id";

                    if (u.PadreID > 0)
                        SQL += ",cur_padre";

                    if(u.NivelID > 0)
                        SQL += ",niv_id";

                    if(u.CicloID > 0)
                        SQL += ",cl_id";

                    SQL += ") values (";

                    SQL += "'" + GlobalParams.prepare_text_to_bd(u.Nombre) + "', ";
                    SQL += "'" + GlobalParams.prepare_text_to_bd(u.Descripcion) + "', ";
                    SQL += "'" + GlobalParams.prepare_text_to_bd(u.Codigo) + "' ";

                    if(u.SedeID > 0)
                        SQL += "," + u.SedeID.ToString() + " ";

                    if(u.PadreID > 0)
                        SQL += "," + u.PadreID.ToString() + " ";

                    if(u.NivelID > 0)
                        SQL += "," + u.NivelID.ToString() + " ";

                    if(u.CicloID > 0)
                        SQL += "," + u.CicloID.ToString() + " ";

                    SQL += ");";

                    cmd.ActiveConnection = conn;
                    cmd.CommandText = SQL;
                    cmd.Execute(out o, ref o, 0);

                    ID = 0;

                    // @@IDENTITY is read on the same connection right after the insert to get the
                    // new cur_id.
                    SQL = "Select @@IDENTITY as ID;";
                    rec.Open(SQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

                    if (rec.RecordCount > 0)
                        ID = Convert.ToInt64(rec.Fields["ID"].Value);
                    rec.Close();

                    // Storing the new ID in the Curso and Tag means a later save updates this row
                    // instead of inserting it again, and it keeps the row out of the delete below.
                    u.ID = ID;
                    item.Tag = u;
                }

                if (exclusion.Trim().Length > 0)
                    exclusion += ",";

                // Builds a comma-separated list of every ID still shown, for example "4,9", used
                // by the delete below.
                exclusion += u.ID.ToString();

            }

            // An empty list becomes "-1" so the NOT IN clause stays valid SQL; the delete then
            // removes every course in the current sede and ciclo.
            if (exclusion.Trim().Length <= 0)
                exclusion = "-1";

            if (exclusion.Trim().Length > 0)
            {
                // Example with IDs 4 and 9, sede 7, ciclo 3: "delete from cur_curso where cur_id
                // not in (4,9) and col_id = 7 and cl_id = 3 ;". A filter that is -1 is left out,
                // which widens the delete to all values of that column.
                SQL = "delete from cur_curso ";
                SQL += "where cur_id not in (" + exclusion + ") ";
                if(SedeID > 0)
                    SQL += "and col_id = " + SedeID.ToString() + " ";
                if (CicloID > 0)
                    SQL += "and cl_id = " + CicloID.ToString() + " ";
                SQL += ";";

                cmd.ActiveConnection = conn;
                cmd.CommandText = SQL;
                cmd.Execute(out o, ref o, 0);
            }


            // Updates, inserts and the delete are committed together here.
            conn.CommitTrans();         

            conn.Close();



        }

        private void bt_guardar_Click(object sender, System.EventArgs e)
        {
            GuardarTodo();
            Cambios = false;
        }

        /// <summary>
        /// Opens MT_CursosPop for a new course. On OK it builds a Curso with ID -1 from the dialog
        /// fields and the two filter combos, inserts it into the list and saves at once.
        /// </summary>
        private void bt_add_Click(object sender, System.EventArgs e)
        {
            ListViewItem item;
            CboxID cbox;
            MT_CursosPop app = new MT_CursosPop();
            int Index = 0;

            app.Owner = this;

            if(cb_ciclo.Items.Count > 0)
            {
                cbox = (CboxID)cb_ciclo.SelectedItem;
                // CicloID is set on the dialog before LoadBase is called.
                app.CicloID = cbox.Value;
            }

            app.LoadBase();

            if(app.ShowDialog()==System.Windows.Forms.DialogResult.OK)
            {
                Cambios = true;
                Curso u = new Curso(-1);

                u.Nombre = app.tx_nombre.Text;
                u.Descripcion = app.tx_descr.Text;
                u.Codigo = app.tx_codigo.Text;

                if (cb_ciclo.Items.Count > 0)
                {
                    cbox = (CboxID)cb_ciclo.SelectedItem;
                    u.CicloID = cbox.Value;
                }

                if (cb_sede.Items.Count > 0)
                {
                    cbox = (CboxID)cb_sede.SelectedItem;
                    u.SedeID = cbox.Value;
                }

                if(app.cb_nivel.Items.Count > 0)
                {
                    cbox = (CboxID)app.cb_nivel.SelectedItem;
                    u.NivelID = cbox.Value;
                }

                if(app.cb_padre.Items.Count > 0)
                {
                    cbox = (CboxID)app.cb_padre.SelectedItem;
                    u.PadreID = cbox.Value;
                }

                // The new item goes just after the selected one, for example after index 2 it goes
                // to index 3, or at the end when nothing is selected.
                if(lvw_list.SelectedItems.Count>0)
                    Index = lvw_list.SelectedItems[0].Index + 1;
                else
                    Index = lvw_list.Items.Count;

                item = new ListViewItem();
                item.Text = u.Nombre;
                item.Tag = u;
                item.SubItems.Add(u.Codigo);

                lvw_list.Items.Insert(Index,item);
                // Selecting the new item keeps it highlighted after GuardarTodo gives it its
                // database ID.
                item.Selected = true;
                GuardarTodo();
            }

        }

        /// <summary>
        /// Edits the selected course in MT_CursosPop and, on OK, copies the fields back into the
        /// same Curso and saves. Does nothing when no item is selected.
        /// </summary>
        private void bt_mod_Click(object sender, System.EventArgs e)
        {
            if(lvw_list.SelectedItems.Count <= 0)
                return;
            ListViewItem item = lvw_list.SelectedItems[0];
            CboxID cbox;
            MT_CursosPop app = new MT_CursosPop();

            app.Owner = this;
            
            if (cb_ciclo.Items.Count > 0)
            {
                cbox = (CboxID)cb_ciclo.SelectedItem;
                app.CicloID = cbox.Value;
            }

            app.LoadBase();

            Curso u = item.Tag as Curso;

            app.tx_nombre.Text = u.Nombre;
            app.tx_descr.Text = u.Descripcion;
            app.tx_codigo.Text = u.Codigo;
            
            // Runs after LoadBase so the loop can search the entries it loaded. The loop does not
            // stop at a match, so the last entry with the same value is selected; with no match
            // the combo keeps the selection it already had.
            for(int i = 0; i < app.cb_padre.Items.Count; i++)
            {
                CboxID C = app.cb_padre.Items[i] as CboxID;
                if(C.Value == u.PadreID)
                    app.cb_padre.SelectedIndex = i;
            }

            for(int i = 0; i < app.cb_nivel.Items.Count; i++)
            {
                CboxID C = app.cb_nivel.Items[i] as CboxID;
                if(C.Value == u.NivelID)
                    app.cb_nivel.SelectedIndex = i;
            }

            if(app.ShowDialog()==System.Windows.Forms.DialogResult.OK)
            {
                Cambios = true;
                u.Nombre = app.tx_nombre.Text;
                u.Descripcion = app.tx_descr.Text;
                u.Codigo = app.tx_codigo.Text;

                if (cb_ciclo.Items.Count > 0)
                {
                    cbox = (CboxID)cb_ciclo.SelectedItem;
                    u.CicloID = cbox.Value;
                }

                if (cb_sede.Items.Count > 0)
                {
                    cbox = (CboxID)cb_sede.SelectedItem;
                    u.SedeID = cbox.Value;
                }

                if(app.cb_nivel.Items.Count > 0)
                {
                    cbox = (CboxID)app.cb_nivel.SelectedItem;
                    u.NivelID = cbox.Value;
                }

                if(app.cb_padre.Items.Count > 0)
                {
                    cbox = (CboxID)app.cb_padre.SelectedItem;
                    u.PadreID = cbox.Value;
                }

                item.Text = u.Nombre;
                item.Tag = u;
				// SubItems[1] exists because every item is created with exactly one subitem for
				// the code.
				item.SubItems[1].Text = u.Codigo;
                
                item.Selected = true;   
                GuardarTodo();
            }
        }

        /// <summary>
        /// Each click on a column header flips the order: after Ascending it sorts Descending, and
        /// from any other state it sorts Ascending. Both columns are compared as strings.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ListViewColumnSort sorter = new ListViewColumnSort(e.Column);
            if(lvw_list.Sorting == SortOrder.Ascending)
                sorter.Sorting = SortOrder.Descending;
            else
                sorter.Sorting = SortOrder.Ascending;

            lvw_list.Sorting = sorter.Sorting;

            switch(e.Column)
            {
                case 0:
                    sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;

            }

            // Assigning a sorter makes the ListView sort its items right away.
            lvw_list.ListViewItemSorter = sorter;
			
        }

        /// <summary>
        /// Handles changes to cb_ciclo. It reloads the list from the database through CargaCursos,
        /// which reads both combos itself.
        /// </summary>
        private void cb_fm_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CboxID sb = (CboxID)cb_ciclo.SelectedItem;
            long InstID = sb.Value;
            CargaCursos();
        }

        private void cb_sede_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CboxID sb = (CboxID)cb_sede.SelectedItem;
            long InstID = sb.Value;
            CargaCursos();
        }

        /// <summary>
        /// Deletes the selected course from the list only when EsEliminable allows it, then saves.
        /// GuardarTodo removes the database row because its ID is no longer in the list. Otherwise
        /// a warning dialog is shown.
        /// </summary>
        private void bt_del_Click(object sender, System.EventArgs e)
        {
            Curso u;
            int Index = 0;

            foreach (ListViewItem item in lvw_list.SelectedItems)
            {

                 u = item.Tag as Curso;

                 if (EsEliminable(u.ID))
                 {
                     Cambios = true;
                     // Selection moves to the item above the removed one. Removing index 0 gives
                     // -1, so the first remaining item is selected instead.
                     Index = item.Index - 1;
                     lvw_list.Items.Remove(item);

                     if (lvw_list.Items.Count > 0)
                     {
                         if (Index >= 0)
                             lvw_list.Items[Index].Selected = true;
                         else
                             lvw_list.Items[0].Selected = true;
                     }

                     GuardarTodo();
                 }
                 else
                 {
                     ClickOKMsg F = new ClickOKMsg();
                     F.Owner = this;
                     F.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                     F.lb_main.Text = GEN_Locale.MT_CURSO_DELWARNING;
                     F.ShowDialog();
                 }
            }
        }

        /// <summary>
        /// Returns false when at least one frm_formulario row refers to the course ID, and true
        /// when none do.
        /// </summary>
        private bool EsEliminable(long ID)
        {
            bool Res = true;

            Recordset rec = new RecordsetClass();
            Connection conn = new ConnectionClass();
            string SQL = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();


            SQL = "Select count(cur_id) as C from frm_formulario where cur_id = " + ID.ToString() + ";";
            rec.Open(SQL, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);

            if (rec.RecordCount > 0 && Convert.ToInt32(rec.Fields["C"].Value) > 0)
                Res = false;
            rec.Close();

            conn.CommitTrans();

            conn.Close();

            return Res;
        }


 	}
}
