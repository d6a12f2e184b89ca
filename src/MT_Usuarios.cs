/*
 * Shows the rows of the usu_usuario table in a three-column list and writes edits made in a popup
 * dialog back to the database. On Load the columns are built and CargaUsuarios reads every user
 * into a Usuario object, which is stored in its list item's Tag. When an edit is confirmed,
 * bt_mod_Click updates that Tag and the visible cells, then GuardarTodo walks every list item and
 * updates or inserts its row. A new row's Tag is replaced with a Usuario carrying the generated
 * id. The list items and their Tags are the state these methods share, so CargaUsuarios must run
 * before any edit or save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using ADODB;
using DMSoft;

    namespace bratelin
{
    public class MT_Usuarios : Form
    {
        /// <summary>
        /// Holds designer components; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lb_admin;
        private Button bt_add;
        /// <summary>
        /// Each item has the profile label as its text, login and full name as sub-items, and a
        /// Usuario in Tag; GuardarTodo saves from these Tags, not from the cells.
        /// </summary>
        public ListView lvw_list;
        private Button bt_mod;



        /// <summary>
        /// Only builds the controls; columns and data are added later in MT_Load, once the form is
        /// loading.
        /// </summary>
        public MT_Usuarios()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Runs on the form's Load event: skins, title, columns, data and tooltips, in that order.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            SkinCrafter skin = new SkinCrafter();
            // Reading Handle here creates the native window, so the named skin can be attached to
            // the form and to both buttons.
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            skin.SetCustomSkinWnd(this.bt_add.Handle.ToInt32(), "Agregar", false);
            skin.SetCustomSkinWnd(this.bt_mod.Handle.ToInt32(), "Modificar", false);

            this.lb_admin.Text = GEN_Locale.MT_USUARIOS_TITULO;

            // Columns must exist before CargaUsuarios runs, because each item fills exactly three
            // cells: text plus two sub-items.
            this.lvw_list.Columns.Add(GEN_Locale.MT_USUARIOS_PERFIL, 100);
            this.lvw_list.Columns.Add(GEN_Locale.MT_USUARIOS_LOGIN, 120);
            // The name column takes the width left after the first two; with the designer width of
            // 447 that gives 447 - 220 = 227.
            this.lvw_list.Columns.Add(GEN_Locale.MT_USUARIOS_NOMBRE, this.lvw_list.Width-220);
            
            
            // Fills the list now that the three columns exist.
            this.CargaUsuarios();

            // One tooltip object serves both buttons, with its delays taken from shared settings.
            ToolTip tt = new ToolTip();
            tt.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            tt.InitialDelay = GlobalParams.TT_InitialDelay;
            tt.ReshowDelay = GlobalParams.TT_ReshowDelay;
            tt.ShowAlways = GlobalParams.TT_ShowAlways;


            tt.SetToolTip(this.bt_mod, GEN_Locale.GEN_MOD + " " + GEN_Locale.MT_USUARIOS_U);
            tt.SetToolTip(this.bt_add, GEN_Locale.GEN_ADD + " " + GEN_Locale.MT_USUARIOS_U);
        }

        /// <summary>
        /// Reloads the list from usu_usuario, ordered by login ascending, rebuilding every item and
        /// its Usuario Tag from scratch.
        /// </summary>
        private void CargaUsuarios()
        {
            Recordset rs = new Recordset();
            Connection obConn = new Connection();
            string szSQ = "";
            // Clearing removes the old Tags as well, so the list holds only what this query
            // returns.
            this.lvw_list.Items.Clear();
            // Resetting to None means the next header click in lvw_list_ColumnClick starts with
            // ascending order.
            this.lvw_list.Sorting = SortOrder.None;



            obConn.Open(GlobalParams.ConnStr, null, null, 0);
            // The read runs inside a transaction that is committed after the last row.
            obConn.BeginTrans();

            szSQ = "Select * ";
            szSQ += "from usu_usuario US ";
            szSQ += "order by usu_login ASC;";
            rs.Open(szSQ, obConn, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, -1);

            while (!rs.EOF)
            {
                string Nom1 = "";
                string Nom2 = "";
                string Ape1 = "";
                string Ape2 = "";
                string Sexo = "";
                string Email = "";
                DateTime Natalicio = DateTime.Now;
                string login = "";
                string pass = "";
                string idioma = "";
                // Defaults used when the column is empty: profile 2 and status 1; Natalicio falls
                // back to the current date and time.
                long perfil = 2;
                long vigencia = 1;
                ListViewItem itm;

                // A column is copied only when ActualSize is above zero; otherwise the
                // empty-string default above is kept.
                if (rs.Fields["usu_apellido_1"].ActualSize>0)
                    Ape1 = rs.Fields["usu_apellido_1"].Value.ToString();
                if (rs.Fields["usu_apellido_2"].ActualSize>0)
                    Ape2 = rs.Fields["usu_apellido_2"].Value.ToString();
                if (rs.Fields["usu_nombre_1"].ActualSize > 0)
                    Nom1 = rs.Fields["usu_nombre_1"].Value.ToString();
                if (rs.Fields["usu_nombre_2"].ActualSize > 0)
                    Nom2 = rs.Fields["usu_nombre_2"].Value.ToString();
                login = rs.Fields["usu_login"].Value.ToString();
                pass = rs.Fields["usu_password"].Value.ToString();
                if (rs.Fields["usu_sexo"].ActualSize > 0)
                    Sexo = rs.Fields["usu_sexo"].Value.ToString();
                if (rs.Fields["usu_idioma"].ActualSize > 0)
                    idioma = rs.Fields["usu_idioma"].Value.ToString();
                if (rs.Fields["usu_email"].ActualSize > 0)
                    Email = rs.Fields["usu_email"].Value.ToString();
                if (rs.Fields["usu_natalicio"].ActualSize > 0)
                    Natalicio = Convert.ToDateTime(rs.Fields["usu_natalicio"].Value);

                if (rs.Fields["etc_id"].ActualSize > 0)
                    vigencia = Convert.ToInt32(rs.Fields["etc_id"].Value);
                if (rs.Fields["per_id"].ActualSize > 0)
                    perfil = Convert.ToInt32(rs.Fields["per_id"].Value);

                // The id is given only through the constructor; the other fields are set one by
                // one after it.
                Usuario OU = new Usuario(Convert.ToInt64(rs.Fields["usu_id"].Value));
                OU.Login = login;
                OU.Idioma = idioma;
                OU.Natalicio = Natalicio;
                OU.Pass = pass;
                OU.PrimerApellido = Ape1;
                OU.SegundoApellido = Ape2;
                OU.PrimerNombre = Nom1;
                OU.SegundoNombre = Nom2;
                OU.Sexo = Sexo;
                OU.Email = Email;
                OU.PerfilID = perfil;
                OU.VigenciaID = vigencia;

                // The first cell shows a label derived from PerfilID: the id is turned into a
                // profile with ID2Perfil, then into text with Perfil2String.
                itm = this.lvw_list.Items.Add(GlobalParams.Perfil2String(
                                                                        GlobalParams.ID2Perfil(
                                                                                                Convert.ToInt32(OU.PerfilID)
                                                                                                )
                                                                        )
                                                );
                // The Tag carries the full Usuario, password field included, so later edits and
                // saves need no new read.
                itm.Tag = OU;
                itm.SubItems.Add(login);
                itm.SubItems.Add(OU.NombreCompleto);

                // Without advancing, the EOF test would never become true.
                rs.MoveNext();
            }

            rs.Close();
            obConn.CommitTrans();
            obConn.Close();

        }


        /// <summary>
        /// Writes every list item back in one transaction: for each Tag it checks whether its id
        /// exists, then updates that row or inserts a new one.
        /// </summary>
        private void GuardarTodo()
        {
            Recordset rs = new Recordset();
            Command oC = new Command();
            Connection obConn = new Connection();
            // Type.Missing fills both the out and the ref slot of Command.Execute, so neither
            // records-affected nor parameters are passed.
            object obj=System.Type.Missing;
            string szSQ = "";
            long ID = 0;
                        
            
            obConn.Open(GlobalParams.ConnStr, null, null, 0);
            obConn.BeginTrans();

            Usuario OU=null;
            foreach (ListViewItem itm in this.lvw_list.Items)
            {
                OU=itm.Tag as Usuario;

                // Reset per item, so an id from the previous item can't turn an insert into an
                // update.
                ID = 0;
                //verificar si el usuario existe.
                szSQ = "Select usu_id as ID from usu_usuario where usu_id = " + OU.ID.ToString() + " ";
                // Existence check by primary key; when no row matches, ID stays 0 and the item
                // goes to the insert branch.
                rs.Open(szSQ, obConn, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, -1);
                if (rs.RecordCount > 0)
                    ID = Convert.ToInt64(rs.Fields["ID"].Value);
                rs.Close();

                // Update path: every stored column is rewritten from the Tag, not only the fields
                // that changed.
                if (ID>0)//actualizar
                {
                    szSQ = "update usu_usuario set ";
                    szSQ += "usu_nombre_1 = '" + GlobalParams.prepare_text_to_bd(OU.PrimerNombre) + "', ";
                    szSQ += "usu_nombre_2 = '" + GlobalParams.prepare_text_to_bd(OU.SegundoNombre) + "', ";
                    szSQ += "usu_apellido_1 = '" + GlobalParams.prepare_text_to_bd(OU.PrimerApellido) + "', ";
                    szSQ += "usu_apellido_2 = '" + GlobalParams.prepare_text_to_bd(OU.SegundoApellido) + "', ";
                    szSQ += "usu_login = '" + GlobalParams.prepare_text_to_bd(OU.Login) + "', ";
                    szSQ += "usu_password = '" + GlobalParams.prepare_text_to_bd(OU.Pass) + "', ";
                    // The date is written as year-month-day without zero padding, e.g. 7 March
                    // 2001 becomes '2001-3-7'.
                    szSQ += "usu_natalicio = '" + OU.Natalicio.Year.ToString()
                                                    + "-" + OU.Natalicio.Month.ToString()
                                                    + "-" + OU.Natalicio.Day.ToString()
                                                    + "', ";
                    szSQ += "usu_email = '" + GlobalParams.prepare_text_to_bd(OU.Email) + "', ";
                    szSQ += "usu_sexo = '" + OU.Sexo + "', ";
                    szSQ += "usu_idioma = '" + OU.Idioma + "', ";
                    szSQ += "per_id = "+ OU.PerfilID.ToString()+", ";
                    szSQ += "etc_id = " + OU.VigenciaID.ToString() + " ";
                    // Uses the id confirmed by the lookup above.
                    szSQ += "where usu_id = "+ID.ToString()+"; ";

                    oC.ActiveConnection = obConn;
                    oC.CommandText = szSQ;
                    oC.Execute(out obj, ref obj, 0);
                }
                else //crear uno nuevo
                {
                    // Insert path: same columns and value formats as the update, with the date
                    // built the same way.
                    szSQ = "Insert into usu_usuario ( ";
                    szSQ += "usu_nombre_1,";
                    szSQ += "usu_nombre_2,";
                    szSQ += "usu_apellido_1,";
                    szSQ += "usu_apellido_2,";
                    szSQ += "usu_login,";
                    szSQ += "usu_password,";
                    szSQ += "usu_natalicio,";
                    szSQ += "usu_email,";
                    szSQ += "usu_sexo,";
                    szSQ += "usu_idioma,";
                    szSQ += "per_id,";
                    szSQ += "etc_id";

                    szSQ += ") values (";
                    szSQ += "'"+GlobalParams.prepare_text_to_bd(OU.PrimerNombre)+"', ";
                    szSQ += "'" + GlobalParams.prepare_text_to_bd(OU.SegundoNombre) + "', ";
                    szSQ += "'" + GlobalParams.prepare_text_to_bd(OU.PrimerApellido) + "', ";
                    szSQ += "'" + GlobalParams.prepare_text_to_bd(OU.SegundoApellido) + "', ";
                    szSQ += "'" + GlobalParams.prepare_text_to_bd(OU.Login) + "', ";
                    szSQ += "'" + GlobalParams.prepare_text_to_bd(OU.Pass) + "', ";
                    szSQ += "'" + OU.Natalicio.Year.ToString()
                                                    + "-" + OU.Natalicio.Month.ToString()
                                                    + "-" + OU.Natalicio.Day.ToString()
                                                    + "', ";
                    szSQ += "'" + GlobalParams.prepare_text_to_bd(OU.Email) + "', ";
                    szSQ += "'" + OU.Sexo + "', ";
                    szSQ += "'" + OU.Idioma + "', ";
                    szSQ += "" + OU.PerfilID.ToString() + ", ";
                    szSQ += "" + OU.VigenciaID.ToString() + " ";
                    szSQ += ");";

                    oC.ActiveConnection = obConn;
                    oC.CommandText = szSQ;
                    oC.Execute(out obj, ref obj, 0);

                    ID = 0;
                    // Reads the identity value just generated on this connection so the item can
                    // be tied to its new row.
                    szSQ = "Select @@IDENTITY as ID;";
                    rs.Open(szSQ, obConn, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, -1);
                    if (rs.RecordCount > 0)
                        ID = Convert.ToInt64(rs.Fields["ID"].Value);
                    rs.Close();

                    // A new Usuario is built because the id is set only through the constructor;
                    // all other fields are copied from the old Tag. If the identity read returned
                    // nothing, the id is 0.
                    itm.Tag = new Usuario(ID)
                    {
                        Login = OU.Login,
                        Idioma = OU.Idioma,
                        Natalicio = OU.Natalicio,
                        Pass = OU.Pass,
                        PrimerApellido = OU.PrimerApellido,
                        SegundoApellido = OU.SegundoApellido,
                        PrimerNombre = OU.PrimerNombre,
                        SegundoNombre = OU.SegundoNombre,
                        Sexo = OU.Sexo,
                        Email = OU.Email,
                        PerfilID = OU.PerfilID,
                        VigenciaID = OU.VigenciaID
                    };
                }
            }

            // The updates and inserts for all items become visible together at this commit.
            obConn.CommitTrans();
            obConn.Close();
        }

        /// <summary>
        /// Counts users whose etc_id equals the value GlobalParams.ETC2ID returns for 1; this runs
        /// outside any transaction.
        /// </summary>
        public int UsuariosActivos()
        {
            Recordset rs = new Recordset();
            Connection obConn = new Connection();
            string szSQ = "";
            int cuantos=0;

            
            obConn.Open(GlobalParams.ConnStr, null, null, 0);

            // The status value is built into the SQL text as it comes back from ETC2ID.
            szSQ = "Select Count(usu_id) as C from usu_usuario where etc_id = "+GlobalParams.ETC2ID(1)+" ;";
            rs.Open(szSQ, obConn, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, -1);

            // When no row comes back, the result stays 0.
            if (rs.RecordCount > 0)
                cuantos = Convert.ToInt32(rs.Fields["C"].Value);

            rs.Close();
            obConn.Close();

            return cuantos;
        }
        

        

        /// <summary>
        /// Shows a modal message whose text is built from locale strings; the list and the database
        /// are left as they are.
        /// </summary>
        private void bt_add_Click(object sender, EventArgs e)
        {
            
            int UsAct=this.UsuariosActivos();
            ClickOKMsg cOk = new ClickOKMsg();

            cOk.Text = GEN_Locale.MT_USUARIOS_LIMIT_VER_TITLEBAR;
            cOk.lb_main.Text = GEN_Locale.GEN_PROGNAME + " " + GEN_Locale.GEN_PROGEDITION_PERSONAL + " ";
            cOk.lb_main.Text += GEN_Locale.MT_USUARIOS_LIMIT_VER_MAIN_1;
            
            cOk.ShowDialog();

            return;
        }

        /// <summary>
        /// Edits the selected user in a modal dialog and, on OK, updates the Tag and the cells,
        /// then saves the whole list.
        /// </summary>
        private void bt_mod_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected; with none selected there is
            // nothing to edit.
            if (this.lvw_list.SelectedItems.Count <= 0)
                return;

            ListViewItem itm = this.lvw_list.SelectedItems[0];
            MT_UsuariosPop fMod = new MT_UsuariosPop();
            CboxID cid;
            fMod.Owner=this;
            
            // Called before the combo loops below, since they search the items that LoadBase sets
            // up.
            fMod.LoadBase();

            Usuario OU=itm.Tag as Usuario;

            fMod.tx_a1.Text=OU.PrimerApellido;
            fMod.tx_a2.Text=OU.SegundoApellido;
            fMod.tx_email.Text=OU.Email;
            fMod.tx_login.Text=OU.Login;
            fMod.tx_n1.Text=OU.PrimerNombre;
            fMod.tx_n2.Text=OU.SegundoNombre;
            // A placeholder is shown instead of the stored password; the stored value is replaced
            // only if PassChanged is true after the dialog.
            fMod.tx_pass.Text="XXXX";
            fMod.dt_natalicio.Value = OU.Natalicio;

            // Each loop converts a combo value with the matching GlobalParams method and selects
            // the item equal to the stored value; if several items match, the last one wins, and
            // if none matches the selection from LoadBase stays.
            for (int i = 0; i < fMod.cb_idioma.Items.Count; i++)
            {
                CboxID ID = fMod.cb_idioma.Items[i] as CboxID;
                if (GlobalParams.Lang2ID(Convert.ToInt32(ID.Value)) == OU.Idioma)
                {
                    fMod.cb_idioma.SelectedIndex = i;
                }
            }

            for (int i = 0; i < fMod.cb_perfil.Items.Count; i++)
            {
                CboxID ID = fMod.cb_perfil.Items[i] as CboxID;
                if (GlobalParams.Perfil2ID(Convert.ToInt32(ID.Value)) == OU.PerfilID)
                {
                    fMod.cb_perfil.SelectedIndex = i;
                }
            }

            for (int i = 0; i < fMod.cb_sexo.Items.Count; i++)
            {
                CboxID ID = fMod.cb_sexo.Items[i] as CboxID;
                if (GlobalParams.Sexo2ID(Convert.ToInt32(ID.Value)) == OU.Sexo)
                {
                    fMod.cb_sexo.SelectedIndex = i;
                }
            }

            for (int i = 0; i < fMod.cb_vigencia.Items.Count; i++)
            {
                CboxID ID = fMod.cb_vigencia.Items[i] as CboxID;
                if (GlobalParams.ETC2ID(Convert.ToInt32(ID.Value)) == OU.VigenciaID)
                {
                    fMod.cb_vigencia.SelectedIndex = i;
                }
            }

            // Reset before showing the dialog, so only a change made in this session counts.
            fMod.PassChanged = false;
            if (fMod.ShowDialog() == DialogResult.OK)
            {

                OU.Login = fMod.tx_login.Text;
                cid = (CboxID)fMod.cb_idioma.SelectedItem;
                OU.Idioma = GlobalParams.Lang2ID(Convert.ToInt32(cid.Value));
                OU.Natalicio = fMod.dt_natalicio.Value;
                // The new text is passed through ToPGSQLMd5 before it is stored; otherwise the
                // stored value stays as loaded.
                if (fMod.PassChanged)
                    OU.Pass = OU.ToPGSQLMd5(fMod.tx_pass.Text);
                OU.PrimerApellido = fMod.tx_a1.Text;
                OU.SegundoApellido = fMod.tx_a2.Text;
                OU.PrimerNombre = fMod.tx_n1.Text;
                OU.SegundoNombre = fMod.tx_n2.Text;
                OU.Email=fMod.tx_email.Text;
                cid = (CboxID)fMod.cb_sexo.SelectedItem;
                OU.Sexo=GlobalParams.Sexo2ID(Convert.ToInt32(cid.Value));
                cid = (CboxID)fMod.cb_perfil.SelectedItem;
                OU.PerfilID = GlobalParams.Perfil2ID(Convert.ToInt32(cid.Value));
                cid = (CboxID)fMod.cb_vigencia.SelectedItem;
                OU.VigenciaID = GlobalParams.ETC2ID(Convert.ToInt32(cid.Value));

                // The visible cells are rebuilt the same way CargaUsuarios builds them, so the
                // list matches what was saved.
                itm.Text = GlobalParams.Perfil2String(
                                                        GlobalParams.ID2Perfil(
                                                                                Convert.ToInt32(OU.PerfilID)
                                                                            )
                                                        );
                itm.Tag = OU;
                itm.SubItems[1].Text = OU.Login;
                itm.SubItems[2].Text = OU.NombreCompleto;

                // Saves every item, not only the edited one, all in one transaction.
                this.GuardarTodo();
            
            }
            return;

        }

        /// <summary>
        /// Sorts the list by the clicked column, switching direction on each click.
        /// </summary>
        private void lvw_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort oSorter = new ListViewColumnSort(e.Column);

            // Any state other than Ascending, including None after a reload, leads to ascending;
            // so clicks go ascending, descending, ascending.
            if (this.lvw_list.Sorting == SortOrder.Ascending)
                oSorter.Sorting = SortOrder.Descending;
            else
                oSorter.Sorting = SortOrder.Ascending;

            // The control's Sorting stores the current direction so the next click can toggle it.
            this.lvw_list.Sorting = oSorter.Sorting;

            // All three columns are compared as strings, the profile column included.
            switch (e.Column)
            {
                case 0:
                    oSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 1:
                    oSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
                case 2:
                    oSorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena;
                    break;
            }

            // Asignar el orden al control ListView.
            this.lvw_list.ListViewItemSorter = oSorter;
        }

        /// <summary>
        /// Standard form disposal: designer components first, then the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Diseñador de Windows Forms

        
        

        /// <summary>
        /// Designer-built layout: creates the four controls, sets their positions and sizes
        /// (MT_Load reads the list width set here), and wires the Load, Click and ColumnClick
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_admin = new System.Windows.Forms.Label();
            this.bt_add = new System.Windows.Forms.Button();
            this.lvw_list = new System.Windows.Forms.ListView();
            this.bt_mod = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_admin
            // 
            this.lb_admin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_admin.Location = new System.Drawing.Point(33, 22);
            this.lb_admin.Name = "lb_admin";
            this.lb_admin.Size = new System.Drawing.Size(450, 24);
            this.lb_admin.TabIndex = 0;
            this.lb_admin.Text = "label1";
            // 
            // bt_add
            // 
            this.bt_add.Location = new System.Drawing.Point(500, 61);
            this.bt_add.Name = "bt_add";
            this.bt_add.Size = new System.Drawing.Size(44, 45);
            this.bt_add.TabIndex = 3;
            this.bt_add.UseVisualStyleBackColor = true;
            this.bt_add.Click += new System.EventHandler(this.bt_add_Click);
            // 
            // lvw_list
            // 
            this.lvw_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvw_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvw_list.FullRowSelect = true;
            this.lvw_list.HideSelection = false;
            this.lvw_list.Location = new System.Drawing.Point(37, 61);
            this.lvw_list.MultiSelect = false;
            this.lvw_list.Name = "lvw_list";
            this.lvw_list.Size = new System.Drawing.Size(447, 450);
            this.lvw_list.TabIndex = 2;
            this.lvw_list.UseCompatibleStateImageBehavior = false;
            this.lvw_list.View = System.Windows.Forms.View.Details;
            this.lvw_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvw_list_ColumnClick);
            // 
            // bt_mod
            // 
            this.bt_mod.Location = new System.Drawing.Point(500, 126);
            this.bt_mod.Name = "bt_mod";
            this.bt_mod.Size = new System.Drawing.Size(44, 45);
            this.bt_mod.TabIndex = 4;
            this.bt_mod.UseVisualStyleBackColor = true;
            this.bt_mod.Click += new System.EventHandler(this.bt_mod_Click);
            // 
            // MT_Usuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_mod);
            this.Controls.Add(this.bt_add);
            this.Controls.Add(this.lvw_list);
            this.Controls.Add(this.lb_admin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_Usuarios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
