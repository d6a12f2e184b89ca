/*
 * Edits one corporation record and its list of sites (col_colegio rows) through ADO. Load sizes
 * the list columns and calls CargaSedes, which reads the first corp_corporacion row into the text
 * boxes and that corporation's sites into lvw_list. Each list item's Tag holds the site's col_id,
 * or -1 for a site not yet saved. GuardarTodo writes the text boxes and every list item back to
 * the database and stores new ids in Tag. The add, modify and delete buttons and any edit to a
 * text box save at once, then reload the site lists on the mt_cursos and mt_miscursos forms. Each
 * database method opens, commits and closes its own connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
//Librerias en farme de windows base de datos y trabajo de archivos
using ADODB;


namespace bratelin
{
    public class MT_Corp : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lb_nombre;
        private TextBox tx_nombre;
        private TextBox tx_direccion;
        private Label lb_direccion;
        private TextBox tx_fono;
        private Label lb_fono;
        private Button bt_del;
        private Button bt_add;
        /// <summary>
        /// Item Text and SubItems 1 and 2 hold name, address and phone. GuardarTodo reads them back
        /// by those positions.
        /// </summary>
        public ListView lvw_list;  
        private Label lb_sedes;
        private Button bt_mod;

        public MT_Corp()
        {
            this.InitializeComponent();
     
             }

        //************Inicio configuracion general de la forma padre*****************************
        private void MT_Load(object sender, EventArgs e)
        {
        
            // pone colores y fuentes
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();
            // Sets custom skins on the form and on each of the three list buttons through their
            // window handles, which exist once Load runs.
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            skin.SetCustomSkinWnd(bt_add.Handle.ToInt32(), "Agregar", false);
            skin.SetCustomSkinWnd(bt_del.Handle.ToInt32(), "Eliminar", false);
            skin.SetCustomSkinWnd(bt_mod.Handle.ToInt32(), "Modificar", false);

            //carga las etiquetas propias del idioma donde se este ejecutando la aplicacion
            this.lb_nombre.Text = GEN_Locale.MT_CORP_NOMBRE + ":";
            this.lb_direccion.Text = GEN_Locale.MT_CORP_DIR + ":";
            this.lb_fono.Text = GEN_Locale.MT_CORP_FONO + ":";
            this.lb_sedes.Text = GEN_Locale.MT_CORP_SEDES;

            // Each column gets a third of the list width, with integer division: the designer
            // width of 447 gives 149 per column.
            lvw_list.Columns.Add(GEN_Locale.MT_SEDE_NOMBRE, lvw_list.Width / 3);
            lvw_list.Columns.Add(GEN_Locale.MT_SEDE_DIR, lvw_list.Width / 3);
            lvw_list.Columns.Add(GEN_Locale.MT_SEDE_FONO, lvw_list.Width / 3);
          
            //busca datos actuales
            CargaSedes();

            //ToolTips
            ToolTip tt = new ToolTip();
            // All four tooltip timings come from GlobalParams, so every form that reads the same
            // values behaves alike.
            tt.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            tt.InitialDelay = GlobalParams.TT_InitialDelay;
            tt.ReshowDelay = GlobalParams.TT_ReshowDelay;
            tt.ShowAlways = GlobalParams.TT_ShowAlways;
            tt.SetToolTip(this.bt_del, GEN_Locale.GEN_DEL + " " + GEN_Locale.MT_SEDE_U);
            tt.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_SEDE_U);
            tt.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.GEN_NEW + " " + GEN_Locale.MT_SEDE_U);


        }
        //**************Fin configuracion general de la forma padre******************************

        private void CargaSedes()
        {
            //recordset de consulta
            Recordset r = new Recordset();

            //conexion abierta temporalmente
            Connection cn = new Connection();

            // string para guardar consultas sql
            string sql_str = "";

            // ID de la empresa
            Int64 CORPID = 0;

            // Items de las sedes del corporativo
            ListViewItem lvi;

            string t_nombre = "";
            string t_direccion = "";
            string t_fono = "";

            // elimina items pre-existentes
            lvw_list.Items.Clear();

            // no ordena la lista
            lvw_list.Sorting = SortOrder.None;
                       
            //Parametros de Conexion *i* // Abre la coneccion
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            // A transaction is opened around reads only. It is committed at the end of the method.
            cn.BeginTrans();

                sql_str = "Select corp_id as ID, corp_nombre as NOMBRE, corp_direccion as DIR, corp_fono as FONO ";
                sql_str = sql_str + "from corp_corporacion;";
                r.Open(sql_str, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                // Only the first returned row is read; its corp_id selects the sites below. If the
                // table is empty, CORPID stays 0 and the site query uses corp_id = 0.
                if (r.RecordCount > 0)
                {
                    CORPID =  Convert.ToInt64(r.Fields["ID"].Value);
                    // A field with ActualSize 0 leaves the text box unchanged. Assigning Text
                    // raises TextChanged, which runs tx_gen_TextChanged and saves while this
                    // connection is still open.
                    if (r.Fields["NOMBRE"].ActualSize > 0)
                    {
                        tx_nombre.Text = r.Fields["NOMBRE"].Value.ToString();
                    }
                    if (r.Fields["DIR"].ActualSize > 0)
                    {
                        tx_direccion.Text = r.Fields["DIR"].Value.ToString();
                    }
                    if (r.Fields["FONO"].ActualSize > 0)
                    {
                        tx_fono.Text = r.Fields["FONO"].Value.ToString();
                    }
                }
                r.Close();

                sql_str = "Select col_id as ID, col_nombre as NOMBRE, col_direccion as DIR, col_fono as FONO ";
                sql_str = sql_str + "from col_colegio where corp_id = " + CORPID.ToString() + ";";
                r.Open(sql_str, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                while (!r.EOF)
                {
                    // Resets the values for each row so an empty field shows "" rather than the
                    // previous site's value.
                    t_nombre = "";
                    t_direccion = "";
                    t_fono = "";

                    if (r.Fields["NOMBRE"].ActualSize > 0)
                    {
                        t_nombre = r.Fields["NOMBRE"].Value.ToString();
                    }

                    if (r.Fields["DIR"].ActualSize > 0)
                    {
                        t_direccion = r.Fields["DIR"].Value.ToString();
                    }

                    if (r.Fields["FONO"].ActualSize > 0)
                    {
                        t_fono = r.Fields["FONO"].Value.ToString();
                    }

                    lvi = lvw_list.Items.Add(t_nombre);
                    lvi.SubItems.Add(t_direccion);
                    lvi.SubItems.Add(t_fono);
                    // Tag keeps the col_id as a string, which GuardarTodo and Delete later read
                    // back to choose update or delete.
                    lvi.Tag = r.Fields["ID"].Value.ToString();


                    r.MoveNext();
                }
                r.Close();


            cn.CommitTrans();
            cn.Close();
             
        }

        private void GuardarTodo()
        {
            //recordset para hacer consultas 
            Recordset r = new Recordset();
            // Objecto para almacenar comandos sql
            Command cmd = new Command();
             // Objecto para almacenar conexiones a la base de datos sql
            Connection cn = new Connection();
            // Parametros opcionales que no se estan usando
            object RAs;

            // string para guardar consultas sql
            string sql_str = "";
            Int64 CorpID = 0;
            Int64 SUC_ID = 0;

            // Type.Missing serves as both the records-affected out value and the optional
            // parameters argument of Command.Execute.
            RAs = System.Type.Missing;


            //Parametros de Conexion // Abre la coneccion
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();
            // This update has no where clause, so it writes the three text boxes to every row of
            // corp_corporacion.
            sql_str = "update corp_corporacion set corp_nombre = '" + GlobalParams.prepare_text_to_bd(tx_nombre.Text) + "', ";
            sql_str = sql_str + "corp_direccion = '" + GlobalParams.prepare_text_to_bd(tx_direccion.Text);
            sql_str = sql_str + "', ";
            sql_str = sql_str + "corp_fono = '" + GlobalParams.prepare_text_to_bd(tx_fono.Text);
            sql_str = sql_str + "'; ";
            cmd.ActiveConnection = cn;
            cmd.CommandText = sql_str;
            cmd.Execute(out RAs, ref RAs, 0);

            //verificacion antes de la insercion desde aqui
            sql_str = "Select max(corp_id) as ID from corp_corporacion;";
            r.Open(sql_str, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

            // max(corp_id) supplies the corp_id for inserted sites. If the table is empty, it
            // returns NULL, the DBNull check keeps CorpID at 0, and new sites are inserted with
            // corp_id 0.
            if (r.RecordCount > 0 && !(r.Fields["ID"].Value is DBNull))
            {
                CorpID = Convert.ToInt64(r.Fields["ID"].Value);
            }

            r.Close();

            foreach (ListViewItem lvi in lvw_list.Items)
            {
                SUC_ID = 0;
                // A new item's Tag is the integer -1, so this query asks for col_id = -1, finds
                // nothing, leaves SUC_ID at 0 and takes the insert branch.
                sql_str = "Select col_id as ID from col_colegio where col_id = " + lvi.Tag.ToString() + "; ";
                r.Open(sql_str, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                if (r.RecordCount > 0)
                {
                    SUC_ID = Convert.ToInt64(r.Fields["ID"].Value);
                }

                r.Close();


                // Any id found in the table is updated in place from the item's three texts, keyed
                // by that same id.
                if (SUC_ID > 0)
                {
                    sql_str = "update col_colegio set col_nombre = '" + GlobalParams.prepare_text_to_bd(lvi.Text) + "', ";
                    sql_str = sql_str + "col_direccion = '" + GlobalParams.prepare_text_to_bd(lvi.SubItems[1].Text) + "', ";
                    sql_str = sql_str + "col_fono = '" + GlobalParams.prepare_text_to_bd(lvi.SubItems[2].Text);
                    sql_str = sql_str + "' where col_id = " + SUC_ID.ToString() + "; ";
                    cmd.ActiveConnection = cn;
                    cmd.CommandText = sql_str;
                    cmd.Execute(out RAs, ref RAs, 0);
                }
                else
                {
                    sql_str = "Insert into col_colegio (col_nombre,col_direccion,col_fono,corp_id) ";
                    sql_str = sql_str + "values ('" + GlobalParams.prepare_text_to_bd(lvi.Text) + "','" + GlobalParams.prepare_text_to_bd(lvi.SubItems[1].Text)+ "','" + GlobalParams.prepare_text_to_bd(lvi.SubItems[2].Text) + "'" ;
                    sql_str = sql_str + "," + CorpID.ToString() + ");";
                    cmd.ActiveConnection = cn;
                    cmd.CommandText = sql_str;
                    cmd.Execute(out RAs, ref RAs, 0);


                    SUC_ID = 0;

                    // The new col_id is stored in the Tag. The next save then
                    // updates this row instead of inserting it again.
                    sql_str = "Select @@IDENTITY as ID;";
                    // @@IDENTITY is read on the same open connection right after the insert, so it
                    // returns the id that insert generated.
                    r.Open(sql_str, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

                    if (r.RecordCount > 0)
                    {
                        SUC_ID = Convert.ToInt64(r.Fields["ID"].Value);
                    }

                    r.Close();

                    lvi.Tag = SUC_ID.ToString();
                }

            }

            cn.CommitTrans();
            cn.Close();
        }

        //borra la sede indicada
        private void Delete(Int64 COLID)
        {
            //Objecto para almacenar comandos sql
            Command cmd = new Command();

            // Objecto para almacenar conexiones a la base de datos sql
            Connection cn = new Connection();
            // Parametros opcionales que no se estan usando
            object RAs;

            // string para guardar consultas sql
            string sql_str = "";


            RAs = System.Type.Missing;

            //Parametros de Conexion // Abre la coneccion
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            // The delete runs in its own transaction and is committed at once. Removing the list
            // item is left to bt_del_Click.
            cn.BeginTrans();

            sql_str = "delete from col_colegio ";
            sql_str = sql_str + "where col_id = " + COLID.ToString() + "; ";
            cmd.ActiveConnection = cn;
            cmd.CommandText = sql_str;
            cmd.Execute(out RAs, ref RAs, 0);

            cn.CommitTrans();
            cn.Close();
        }

        private void bt_add_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;

            MT_CorpPop p = new MT_CorpPop();
            int index = 0;
            p.Owner = this;

            if (p.ShowDialog() == DialogResult.OK)
            {
                // A new site goes just below the selected one, or at the end when nothing is
                // selected. With items at indexes 0 to 4 and index 2 selected, it is inserted at
                // 3.
                if (lvw_list.SelectedItems.Count > 0)
                {
                    index = lvw_list.SelectedItems[0].Index + 1;
                }
                else
                {
                    index = lvw_list.Items.Count;
                }

                lvi = new ListViewItem();
                lvi.Text = p.tx_nombre.Text;
                // -1 marks the item as unsaved, so GuardarTodo inserts it and replaces Tag with
                // the new col_id.
                lvi.Tag = -1;
                lvi.SubItems.Add(p.tx_direccion.Text);
                lvi.SubItems.Add(p.tx_fono.Text);
                lvw_list.Items.Insert(index, lvi);
                lvi.Selected = true;
                // The full list is saved, and then the site lists on the two course forms are
                // reloaded so they show the new site.
                GuardarTodo();
                MT_FormManager.GetInstance().mt_cursos.CargaSedes();
                MT_FormManager.GetInstance().mt_miscursos.CargaSedes();
            }
        }

        private void bt_mod_Click(object sender, EventArgs e)
        {

            ListViewItem lvi;

            MT_CorpPop p = new MT_CorpPop();
            p.Owner = this;

            // With no selection the method returns, and the dialog created above is never shown.
            if (lvw_list.SelectedItems.Count <= 0)
            {
                return;
            }
            lvi = lvw_list.SelectedItems[0];
            
            // Pre-fills the dialog with the selected site's three values. On OK they are copied
            // back, and the unchanged Tag makes GuardarTodo update that row.
            p.tx_nombre.Text = lvi.Text;
            p.tx_direccion.Text = lvi.SubItems[1].Text;
            p.tx_fono.Text = lvi.SubItems[2].Text;

            if (p.ShowDialog() == DialogResult.OK)
            {
                lvi.Text = p.tx_nombre.Text;
                lvi.SubItems[1].Text = p.tx_direccion.Text;
                lvi.SubItems[2].Text = p.tx_fono.Text;
                lvi.Selected = true;
                GuardarTodo();
                MT_FormManager.GetInstance().mt_cursos.CargaSedes();
                MT_FormManager.GetInstance().mt_miscursos.CargaSedes();
            }
        }


        private void bt_del_Click(object sender, EventArgs e)
        {
           
            int index = 0;

           
            // MultiSelect is false in InitializeComponent, so the selection starts with at most
            // one item.
            foreach (ListViewItem lvi in lvw_list.SelectedItems)
            {
                // A site is deleted only when no cur_curso row refers to it. Otherwise a warning
                // dialog is shown and the list is left as it was.
                if (EsEliminable(Convert.ToInt64(lvi.Tag)))
                {
                    Delete(Convert.ToInt64(lvi.Tag));

                    // The index is taken before Remove, so the item just above the deleted one is
                    // selected next. Deleting index 0 gives -1, and the new first item is selected
                    // instead.
                    index =  lvi.Index -1;
                    lvw_list.Items.Remove(lvi);

                    if (lvw_list.Items.Count > 0)
                    {
                        if (index >= 0)
                        {
                            lvw_list.Items[index].Selected = true; 
                        }
                        else
                        {
                            lvw_list.Items[0].Selected = true;
                        }
                    }
                    MT_FormManager.GetInstance().mt_cursos.CargaSedes();
                    MT_FormManager.GetInstance().mt_miscursos.CargaSedes();
                }
                else
                {
                    ClickOKMsg msg = new ClickOKMsg();
                    msg.Owner = this;
                    msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
                    msg.lb_main.Text = GEN_Locale.MT_SEDE_DELWARNING;
                    msg.ShowDialog();
                }
            }
        }

        private bool EsEliminable(Int64 COLID)
        {
            bool esEliminable = true;

           
            Recordset r = new Recordset();
            //conexion abierta temporalmente
            Connection cn = new Connection();

            // string para guardar consultas sql
            string sql_str = "";

            // Parametros de Conexion
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            cn.BeginTrans();


            sql_str = "Select count(col_id) as C from cur_curso where col_id = " + COLID.ToString() + ";";
            r.Open(sql_str, cn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            // Any count above zero blocks deletion. A site with 3 courses returns false, and one
            // with 0 returns true.
            if (r.RecordCount > 0 && Convert.ToInt32(r.Fields["C"].Value) > 0)
            {
                esEliminable = false;
            }
            r.Close();

         
            cn.CommitTrans();
            cn.Close();

            return esEliminable;
        }

        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determina si la columna es la ya seleccionada
            // Si es la misma solo invierte el sentido de la ordenacion

            ListViewColumnSort columnas = new ListViewColumnSort(e.Column);

            // The direction flips based on the list's current Sorting, not on which column was
            // clicked. After CargaSedes sets it to None, the first click sorts ascending.
            if (lvw_list.Sorting == SortOrder.Ascending)
            {
                columnas.Sorting = SortOrder.Descending;
            }
            else
            {
                columnas.Sorting = SortOrder.Ascending;
            }


            // ordena la columna donde se hizo click
            lvw_list.Sorting = columnas.Sorting;

            // All three columns use the same comparison, TipoCompare.Cadena.
            switch (e.Column)
            {

                case 0:
                    columnas.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;

                case 1:
                    columnas.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;

                case 2:
                    columnas.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }
            
            // define la forma de ordenar de acuerdo a el/los campos mostrados
            lvw_list.ListViewItemSorter = columnas;


        }

        /// <summary>
        /// Shared by all three text boxes, so every keystroke saves the whole form and reloads the
        /// other two forms' site lists.
        /// </summary>
        private void tx_gen_TextChanged(object sender, EventArgs e)
        {
            GuardarTodo();
            MT_FormManager.GetInstance().mt_cursos.CargaSedes();
            MT_FormManager.GetInstance().mt_miscursos.CargaSedes();
        }

         protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      
        /// <summary>
        /// The three text boxes are all wired to tx_gen_TextChanged. The list uses full-row single
        /// selection and keeps its selection visible when it loses focus. The form has no border.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_nombre = new Label();
            this.tx_nombre = new TextBox();
            this.tx_direccion = new TextBox();
            this.lb_direccion = new Label();
            this.tx_fono = new TextBox();
            this.lb_fono = new Label();
            this.bt_del = new Button();
            this.bt_add = new Button();
            this.lvw_list = new ListView();
 
            this.lb_sedes = new Label();
           
         
            this.bt_mod = new Button();
      
            this.SuspendLayout();
           
            // 
            // lb_nombre
            // 
            this.lb_nombre.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
           
            this.lb_nombre.Location = new Point(34, 35);
            this.lb_nombre.Name = "lb_nombre";
            this.lb_nombre.Size = new Size(162, 24);
            this.lb_nombre.TabIndex = 0;
            this.lb_nombre.Text = "label1";
            
            //
            // tx_nombre
            // 
            this.tx_nombre.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
             this.tx_nombre.Location = new Point(222, 35);
            this.tx_nombre.Name = "tx_nombre";
            this.tx_nombre.Size = new Size(262, 24);
            this.tx_nombre.TabIndex = 1;
            this.tx_nombre.TextChanged += new EventHandler(this.tx_gen_TextChanged);
          
            //
            // tx_direccion
            // 
            this.tx_direccion.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
           this.tx_direccion.Location = new Point(222, 78);
            this.tx_direccion.Name = "tx_direccion";
            this.tx_direccion.Size = new Size(262, 24);
            this.tx_direccion.TabIndex = 2;
            this.tx_direccion.TextChanged += new EventHandler(this.tx_gen_TextChanged);

            //
            // lb_direccion
            // 
            this.lb_direccion.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
            this.lb_direccion.Location = new Point(34, 78);
            this.lb_direccion.Name = "lb_direccion";
            this.lb_direccion.Size = new Size(162, 24);
            this.lb_direccion.TabIndex = 2;
            this.lb_direccion.Text = "label1";

            
            //
            // tx_fono
            // 
            this.tx_fono.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
             this.tx_fono.Location = new Point(222, 123);
            this.tx_fono.Name = "tx_fono";
            this.tx_fono.Size = new Size(262, 24);
            this.tx_fono.TabIndex = 3;
            this.tx_fono.TextChanged += new EventHandler(this.tx_gen_TextChanged);

            //
            // lb_fono
            // 
            this.lb_fono.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
            this.lb_fono.Location = new Point(34, 123);
            this.lb_fono.Name = "lb_fono";
            this.lb_fono.Size = new Size(162, 24);
            this.lb_fono.TabIndex = 4;
            this.lb_fono.Text = "label1";
             
                                   

            // 
            // bt_del
            // 
            this.bt_del.Location = new Point(499, 343);
            this.bt_del.Name = "bt_del";
            this.bt_del.Size = new Size(44, 45);
            this.bt_del.TabIndex = 7;
            this.bt_del.UseVisualStyleBackColor = true;
            this.bt_del.Click += new EventHandler(this.bt_del_Click);
           
            // 
            // bt_add
            // 
            
             this.bt_add.Location = new Point(499, 213);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new Size(44, 45);
            this.bt_add.TabIndex = 5;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new EventHandler(this.bt_add_Click);
           
            // 
            // lvw_list
            //
            this.lvw_list.BorderStyle = BorderStyle.None;
            this.lvw_list.Font = new Font("Microsoft Sans Serif", 10F,
                        FontStyle.Regular, GraphicsUnit.Point,
                        ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new Point(37, 212);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new Size(447, 294);
            this.lvw_list.TabIndex = 4;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = View.Details;
            this.lvw_list.ColumnClick += new ColumnClickEventHandler(this.lvw_list_ColumnClick);
   

            // 
            // lb_sedes
            // 
            this.lb_sedes.Font = new Font("Microsoft Sans Serif",
                        11.25F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(0)));
            this.lb_sedes.Location = new Point(34, 172);
            this.lb_sedes.Name = "lb_sedes";
            this.lb_sedes.Size = new Size(450, 24);
            this.lb_sedes.TabIndex = 12;
            this.lb_sedes.Text = "label1";
           

            //
            // bt_mod
            // 
            this.bt_mod.Location = new Point(499, 278);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new Size(44, 45);
            this.bt_mod.TabIndex = 6;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new EventHandler(this.bt_mod_Click);
           
                        // 
            // MT_Corp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = SystemColors.ControlLight;
            this.ClientSize = new Size(608, 564);

            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.lb_sedes);
            this.Controls.Add(this.bt_del);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);          
            this.Controls.Add(this.tx_fono);
            this.Controls.Add(this.lb_fono);
            this.Controls.Add(this.tx_direccion);
            this.Controls.Add(this.lb_direccion);
            this.Controls.Add(this.tx_nombre);
            this.Controls.Add(this.lb_nombre);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MT_Corp";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new EventHandler(this.MT_Load);
           
            this.ResumeLayout(false);
            this.PerformLayout();
        }        
    }
}
