/*
 * Lists the results of scanned answer sheets in a checkable list and writes the checked ones to
 * the database. LoadResults reads each result text file in the post folder that has a matching
 * bitmap in the pre folder. It classifies the sheet as an error, anonymous or identified sheet and
 * looks up its form by the code read from the sheet. It keeps each file open in its list item for
 * later reads. The user can check, sort, view and re-identify entries before Next calls
 * SaveResults, which replaces each checked sheet's student link, backup image and marks in one
 * transaction. Streams stay open from LoadResults until CloseResultStreams runs on reload or after
 * saving.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RM_Locale = bratelin.RM_Wizard.RM_Locale;

namespace bratelin
{
    public partial class RM_Results : Form
    {
        #region Inicializacion
        /// <summary>
        /// Only builds the controls; the list stays empty until LoadResults is called on this
        /// instance.
        /// </summary>
        public RM_Results()
        {
            InitializeComponent();
        }
        #endregion
      
        #region Manejo de Formulario
        private void RM_Results_Load(object sender, EventArgs e)
        {
            // One skin object binds named skin resources to the form and its buttons by window
            // handle; reading Handle here forces each handle to exist before it is passed on.
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();
            
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "RM_Background", false);
            sc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "RM_BCancel", false);
            sc.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "RM_BBack", false);
            sc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "RM_BSave", false);
            sc.SetCustomSkinWnd(bt_selalldest.Handle.ToInt32(), "SelAll", false);
            sc.SetCustomSkinWnd(bt_unselalldest.Handle.ToInt32(), "UnSelAll", false);
            sc.SetCustomSkinWnd(bt_mod.Handle.ToInt32(), "Modificar", false);

            this.Text = RM_Locale.RM_RESULTS_TITLEBAR;
            lb_title.Text = RM_Locale.RM_RESULTS_TITLE;
            lb_dclick.Text = RM_Locale.RM_RESULTS_DCLICK;
            // Each of the three columns gets a third of the list width by integer division, so
            // with the designer width of 417 each column is 139 pixels wide.
            lvw_img.Columns.Add(RM_Locale.RM_RESULTS_LVHEADER1, lvw_img.Width/3);
            lvw_img.Columns.Add(RM_Locale.RM_RESULTS_LVHEADER2, lvw_img.Width / 3);
            lvw_img.Columns.Add(RM_Locale.RM_RESULTS_LVHEADER3, lvw_img.Width / 3);

            // Only the edit-ID button carries a tooltip; its text comes from the locale class like
            // the other captions.
            toolTip1.SetToolTip(bt_mod, RM_Locale.RM_RESULTS_MOD_ID);
        }
        #endregion

        #region Carga de Resultados
        /// <summary>
        /// Rebuilds the list from disk and the database: one item per result file, with its first
        /// column holding the student id text, the second holding the status and the third holding
        /// the form name. Counts of correct and faulty sheets feed the summary label at the end.
        /// </summary>
        public void LoadResults()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();

            string outputpath = "";
            string alumn_id = "";
            string error = "";
            string status = "";
            string img_path = "";
            string sql = "";
            string subject = "";

            // Only sheets whose first line is not negative add to these counters, in the database
            // branch further down.
            int err_results = 0;
            int normal_results = 0;
            bool flagok = false;
            
            long braile = 0;

            ListViewItem lvw_item = null;
            FileStream file;
            DateTime d;

            #region Encontrar y Terminar Procesos
            // Any running process found under this name is ended first, and any failure doing so
            // is ignored so loading still goes on.
            try
            {
                Functions.FindAndKillProcess("answer_scan");
            }
            catch
            {
            }
            #endregion

            outputpath = GlobalParams.AppPath + "\\data\\ftmp\\post";

            // Streams from a previous load live in the old items' tags, so they are closed before
            // Clear drops the only references to them.
            CloseResultStreams();
            lvw_img.Items.Clear();

            // GetFiles returns full paths, which is why Path helpers are used below to get names
            // and extensions.
            string[] files = System.IO.Directory.GetFiles(outputpath);
            
            foreach (string file_in_list in files)
            {
                if (file_in_list == "." || file_in_list == "..") continue;
                // The extension is uppercased before comparing, so ".txt" and ".TXT" both pass.
                if (Path.GetExtension(file_in_list).ToString().ToUpper() != ".TXT") continue;

                // A result file is listed only when a bitmap with the same base name exists in the
                // pre folder; that path becomes the item's tag.
                if (!File.Exists(GlobalParams.AppPath + "\\data\\ftmp\\pre\\" + Path.GetFileNameWithoutExtension(file_in_list).ToString() + ".bmp")) continue;

                // The stream is not closed in this method: the list item keeps it, and later
                // handlers re-read lines from it through Functions.
                file = new FileStream(file_in_list, FileMode.Open,FileAccess.Read,FileShare.Read);
                // An unreadable sheet or form code shows no form name.
                subject = "";

                // A negative first line marks a sheet the scan could not process; the line is read
                // again below to pick the message.
                if (Convert.ToInt64(Functions.GetFileLine(ref file, 1)) < 0)
                {
                    alumn_id = RM_Locale.RM_RESULTS_ERRID;
                    flagok = false;
                    
                    long temp = Convert.ToInt64(Functions.GetFileLine(ref file, 1));

                    if (temp <= -1 && temp >= -10)
                    {
                        // Shifting by ten maps the codes -10 to -1 onto cases 0 to 9, so -10 gives
                        // case 0 and -1 gives case 9.
                        switch (temp - (-10))
                        {
                            case 0: status = GEN_Locale.ERR_IMG_LOAD_FAIL; break;
                            case 1: status = GEN_Locale.ERR_IMG_DEFECTIVE; break;
                            case 2: status = GEN_Locale.ERR_IMG_INNER_OMR_NO_ID_BRA; break;
                            case 3: status = GEN_Locale.ERR_IMG_INNER_OMR_NO_ANS_INF; break;
                            case 4: status = GEN_Locale.ERR_IMG_INNER_OMR_NO_ANS_LAT; break;
                            case 5: status = GEN_Locale.ERR_IMG_INNER_OMR_NO_ID_STUD; break;
                            case 6: status = GEN_Locale.ERR_IMG_OMR_NO_INF; break;
                            case 7: status = GEN_Locale.ERR_IMG_OMR_NO_LAT; break;
                            case 8: status = GEN_Locale.ERR_IMG_OMR_NO_SUP; break;
                            case 9: status = GEN_Locale.ERR_IMG_SIZE_WRONG; break;                            
                        }
                    }
                    else
                    {
                        // Any negative code below -10 falls back to the generic error status.
                        status = RM_Locale.RM_RESULTS_ERRSTATUS;
                    }
                }
                else
                {
                    // An id of 0 is taken as an anonymous sheet, a negative id as an unreadable
                    // one, and a positive id is shown as the student number.
                    if (Functions.GetID(ref file, 1) == 0)
                    {
                        alumn_id = RM_Locale.RM_RESULTS_ANONYMOUS;
                        flagok = true;
                        status = RM_Locale.RM_RESULTS_OKSTATUS;
                    }
                    else if (Functions.GetID(ref file, 1) < 0)
                    {
                        alumn_id = RM_Locale.RM_RESULTS_ERRID;
                        flagok = false;
                        status = RM_Locale.RM_RESULTS_ERRIDUSU;

                    }
                    else
                    {
                        alumn_id = Functions.GetID(ref file, 1).ToString();
                        flagok = true;
                        status = RM_Locale.RM_RESULTS_OKSTATUS;


                    }

                    // The code read from the sheet is the fm_id used to find the form below, and
                    // SaveResults reads it again the same way.
                    braile = Functions.GetBraile(ref file);

                    // A connection is opened and closed for every readable sheet rather than once
                    // for the whole load.
                    conn.Open(GlobalParams.ConnStr, null, null, 0);

                    #region Codigo de Obtencion de Formulario


                    // Joins the form table to fm_forma on the sheet's code to get the form id,
                    // name and date.
                    sql = "Select FRM.frm_id as FID,frm_nombre,date(frm_fecha_rend) as date from frm_formulario FRM ";
                    sql = sql + "join fm_forma FM on FM.fm_id = " + braile.ToString() + " ";
                    sql = sql + "and FRM.frm_id = FM.frm_id; ";

                    rs.Open(sql, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                    // When a row is found, the name is shown only if the field has content;
                    // otherwise the third column stays empty.
                    if (rs.RecordCount > 0)
                    {
                        subject = "";

                        long TempID = Convert.ToInt64(rs.Fields["FID"].Value);

                        if (rs.Fields["frm_nombre"].ActualSize > 0)
                        {
                            subject = (rs.Fields["frm_nombre"].Value).ToString();
                        }

                        d = (DateTime)rs.Fields["date"].Value;
                    }
                    else
                    {
                        // No matching form turns an otherwise good sheet into an error entry, so
                        // it is counted among the faulty ones.
                        flagok = false;
                        status = RM_Locale.RM_RESULTS_ERRBRAILE;
                    }
                    #endregion

                    // A sheet whose first line is negative never reaches this point, so it appears
                    // in the list but not in the summary totals.
                    if (flagok)
                    {
                        normal_results++;
                    }
                    else
                    {
                        err_results++;
                    }

                    rs.Close();

                    conn.Close();
                }

                img_path = GlobalParams.AppPath + "\\data\\ftmp\\pre\\";
                img_path = img_path + Path.GetFileNameWithoutExtension(file_in_list) + ".bmp";

                // Item text is the id shown in the first column; SaveResults later parses this
                // same text to decide which student gets the marks.
                lvw_item = new ListViewItem(alumn_id);
                lvw_item.SubItems.Add(status);
                lvw_item.SubItems.Add(Functions.Truncate(subject, 100));
                // The item tag keeps the bitmap path and the status sub-item tag keeps the open
                // stream; several handlers depend on exactly these two tags.
                lvw_item.Tag = img_path;
                lvw_item.SubItems[1].Tag = file;
                // Every entry starts checked, faulty ones included; SaveResults skips faulty
                // entries by re-reading their first line.
                lvw_item.Checked = true;

                lvw_img.Items.Add(lvw_item);
            }

            // With 3 correct and 1 faulty sheet the label reads the total label and 4, the correct
            // label and 3, then the error label and 1.
            lb_status.Text = RM_Locale.RM_RESULTS_ST_TOTAL + " " + (normal_results + err_results).ToString();
            lb_status.Text = lb_status.Text + ", " + RM_Locale.RM_RESULTS_ST_CORR + " " + normal_results.ToString();
            lb_status.Text = lb_status.Text + ", " + RM_Locale.RM_RESULTS_ST_ERR + " " + err_results.ToString();


        }
        #endregion

        /// <summary>
        /// Closes the result stream held by each current item; items whose tag holds no stream are
        /// passed over.
        /// </summary>
        private void CloseResultStreams()
        {
            foreach (ListViewItem old_item in lvw_img.Items)
            {
                FileStream old_fs = old_item.SubItems[1].Tag as FileStream;
                if (old_fs != null) old_fs.Close();
            }
        }

        #region Guardar Resultados
        /// <summary>
        /// Writes each checked, readable sheet to the database through one shared connection, then
        /// closes it. Every step after the student lookup for a sheet runs in its own transaction.
        /// </summary>
        private void SaveResults()
        {
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Command cmd = new ADODB.Command();
            // Missing is passed as both the out and ref argument of every Execute call.
            Object o = System.Type.Missing;

            long alu_ident = 0;
            long alu_id = 0;
            long fm_id = 0;
            long frm_id = 0;
            long preg_id = 0;
            string dir = "";
            string img_path = "";
            string mystr = "";
            string sc_code = "";
            long op_id = 0;
            int qty_diferential = 0;
            int qty_scholar = 0;

            dir = GlobalParams.AppPath + "\\data\\ftmp\\post";

            conn.Open(GlobalParams.ConnStr, null, null, 0);

            foreach (ListViewItem item in lvw_img.Items)
            {
                if (item.Checked)
                {
                    FileStream fs = item.SubItems[1].Tag as FileStream;

                    // Sheets with a negative first line carry no answers and are skipped even when
                    // checked.
                    if (Convert.ToInt64(Functions.GetFileLine(ref fs, 1)) < 0) continue;

                    try
                    {
                        // Text that is not a number, such as the anonymous label, fails to parse
                        // and becomes -1.
                        alu_ident = Convert.ToInt64(item.Text);
                    }
                    catch
                    {
                        alu_ident = -1;
                    }

                    // The anonymous label is mapped to identifier 0, which is kept, while any
                    // other unparsable text stays -1 and the sheet is skipped.
                    if (item.Text == RM_Locale.RM_RESULTS_ANONYMOUS)
                    {
                        alu_ident = 0;
                    }

                    if (alu_ident >= 0)
                    {
                        // The form code is read again from the sheet's stream, as in LoadResults.
                        fm_id = Functions.GetBraile(ref fs);

                        if (fm_id >= 0)
                        {
                            #region Obtener Cantidad de Preguntas Por Bloque

                            // Reset per sheet so that a code with no fm_forma row leaves 0 and the
                            // sheet is skipped by the check below.
                            frm_id = 0;

                            mystr = "Select frm_id from fm_forma where fm_id = " + fm_id.ToString() + "; ";

                            rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                            if (rs.RecordCount > 0)
                            {
                                frm_id = Convert.ToInt64(rs.Fields["frm_id"].Value);
                            }

                            rs.Close();

                            if (frm_id > 0)
                            {

                                // Counts the form's questions whose type equals
                                // GlobalParams.OpenQID; that count is used as the number of
                                // scholar-type answers.
                                mystr = "Select Count(p.preg_id) as C From preg_pregunta p Join preg_pregunta_frm_formulario pf ";
                                mystr = mystr + "on frm_id = " + frm_id.ToString() + " ";
                                mystr = mystr + "and p.fp_id = " + GlobalParams.OpenQID.ToString() + " ";
                                mystr = mystr + "and p.preg_id = pf.preg_id ";

                                rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                if (rs.RecordCount > 0)
                                {
                                    qty_scholar = Convert.ToInt32(rs.Fields["C"].Value);
                                }

                                rs.Close();

                                // Questions of every other type give the differential count;
                                // together the two counts size the answer loops below.
                                mystr = "Select Count(p.preg_id) as C From preg_pregunta p Join preg_pregunta_frm_formulario pf ";
                                mystr = mystr + "on frm_id = " + frm_id.ToString() + " ";
                                mystr = mystr + "and p.fp_id <> " + GlobalParams.OpenQID.ToString() + " ";
                                mystr = mystr + "and p.preg_id = pf.preg_id ";

                                rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                if (rs.RecordCount > 0)
                                {
                                    qty_diferential = Convert.ToInt32(rs.Fields["C"].Value);
                                }

                                rs.Close();

                                #endregion     
                        
                                alu_id = 0;

                                // Anonymous sheets skip the lookup, so alu_id stays 0 and a new
                                // student row with identifier 0 is inserted for each of them.
                                if (alu_ident != 0)
                                {
                                    mystr = "Select alu_id as AL from alu_alumno where alu_identificador = " + alu_ident.ToString() + ";";

                                    rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                    if (rs.RecordCount > 0 && rs.Fields["AL"].ActualSize > 0)
                                    {
                                        alu_id = Convert.ToInt64(rs.Fields["AL"].Value);
                                    }

                                    rs.Close();

                                }                               

                                // From here on the link, image and marks for this sheet are
                                // committed together or rolled back together.
                                conn.BeginTrans();

                                // A student not found by identifier is inserted, and its new id is
                                // read back before any rows that reference it are written.
                                if (alu_id <= 0)
                                {
                                    #region insertar alumno

                                    mystr = "Insert into alu_alumno(alu_identificador) values(" + alu_ident.ToString() + ");";

                                    cmd.ActiveConnection = conn;
                                    cmd.CommandText = mystr;
                                    cmd.Execute(out o, ref o, 0);

                                    // The id read is that of the row inserted just
                                    // above.
                                    mystr = "Select @@IDENTITY as A;";

                                    rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                    if (rs.RecordCount > 0)
                                    {
                                        alu_id = Convert.ToInt64(rs.Fields["A"].Value);
                                    }

                                    rs.Close();

                                    #endregion
                                }

                                #region Guardar Fila de Resultado

                                // Deleting before inserting keeps one link row per student and
                                // form code when a sheet is saved again.
                                mystr = "Delete From fm_forma_alu_alumno where alu_id = " + alu_id.ToString() + " and ";
                                mystr = mystr + "fm_id = " + fm_id.ToString() + "; ";

                                cmd = new ADODB.Command();
                                cmd.ActiveConnection = conn;
                                cmd.CommandText = mystr;
                                cmd.Execute(out o, ref o, 0);


                                mystr = "insert into fm_forma_alu_alumno (fm_id,alu_id) ";
                                mystr = mystr + "values (" + fm_id.ToString() + "," + alu_id.ToString() + ");";

                                cmd.ActiveConnection = conn;
                                cmd.CommandText = mystr;
                                cmd.Execute(out o, ref o, 0);
                                #endregion

                                #region Alojar Imagen
                                //Alojar Imagen

                                img_path = dir + "\\" + Path.GetFileNameWithoutExtension(item.Tag.ToString()) + ".jpg";

                                // The scanned image is looked up as a jpg with the bitmap's base
                                // name in the post folder; without it, everything written for this
                                // sheet is undone and the loop moves on.
                                if (!File.Exists(img_path))
                                {
                                    conn.RollbackTrans();
                                    continue;
                                }

                                // Any earlier backup image for this student and form code is
                                // removed first, so the lookup below finds the new row.
                                mystr = "Delete From rpimg_respaldo_imagen where alu_id = " + alu_id.ToString() + " and ";
                                mystr = mystr + "fm_id = " + fm_id.ToString() + "; ";

                                cmd.ActiveConnection = conn;
                                cmd.CommandText = mystr;
                                cmd.Execute(out o, ref o, 0);

                                byte[] imageByte = File.ReadAllBytes(img_path);

                                // The row is inserted without the image, its id is read back, and
                                // the bytes are then set in a separate update using a binary
                                // parameter.
                                mystr = "insert into rpimg_respaldo_imagen (fm_id,alu_id) values (" + fm_id.ToString() + "," + alu_id.ToString() + ")";

                                cmd = new ADODB.Command();
                                cmd.ActiveConnection = conn;
                                cmd.CommandText = mystr;
                                cmd.Execute(out o, ref o, 0);

                                mystr = "Select rpimg_id as ID from rpimg_respaldo_imagen where fm_id = " + fm_id.ToString() + " and alu_id = " + alu_id.ToString() + ";";

                                long rpimg_id = 0;

                                rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                if (rs.RecordCount > 0)
                                {
                                    rpimg_id = Convert.ToInt64(rs.Fields["ID"].Value);
                                }

                                rs.Close();

                                mystr = "update rpimg_respaldo_imagen set rpimg_file = ? where rpimg_id = " + rpimg_id.ToString() + ";";

                                cmd = new ADODB.Command();
                                cmd.ActiveConnection = conn;
                                cmd.CommandType = ADODB.CommandTypeEnum.adCmdText;

                                ADODB.Parameter param = new ADODB.Parameter();
                                param.Type = ADODB.DataTypeEnum.adLongVarBinary;
                                param.Value = imageByte;
                                param.Size = imageByte.Length;
                                param.Name = "lala";
                                param.Direction = ADODB.ParameterDirectionEnum.adParamInput;
                                cmd.Parameters.Append(param);

                                cmd.CommandText = mystr;
                                o = System.Type.Missing;
                                cmd.Execute(out o, ref o, 0);

                                #endregion

                                #region Guardar Resultado Tipo Diferencial

                                // All earlier marks of both kinds for this student, form code and
                                // form are removed so a re-save does not duplicate them.
                                mystr = "Delete from ma_marca_alumno where alu_id = " + alu_id.ToString() + " ";
                                mystr = mystr + "and fm_id = " + fm_id.ToString() + " ";
                                mystr = mystr + "and frm_id = " + frm_id.ToString() + " ";

                                cmd.ActiveConnection = conn;
                                cmd.CommandText = mystr;
                                cmd.Execute(out o, ref o, 0);

                                mystr = "Delete from mp_marca_profe where alu_id = " + alu_id.ToString() + " ";
                                mystr = mystr + "and fm_id = " + fm_id.ToString() + " ";
                                mystr = mystr + "and frm_id = " + frm_id.ToString() + " ";

                                cmd.ActiveConnection = conn;
                                cmd.CommandText = mystr;
                                cmd.Execute(out o, ref o, 0);

                                // Differential questions occupy positions 1 to qty_diferential on
                                // the form; each one's question id is looked up by that position.
                                for (int k = 1; k <= qty_diferential; k++)
                                {

                                    mystr = "Select preg_id from fm_forma_preg_pregunta_frm_formulario ";
                                    mystr = mystr + "where fm_id = " + fm_id.ToString() + " ";
                                    mystr = mystr + "and frm_id = " + frm_id.ToString() + " ";
                                    mystr = mystr + "and fpf_pos = " + k.ToString();

                                    rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                    if (rs.RecordCount > 0)
                                    {
                                        preg_id = Convert.ToInt64(rs.Fields["preg_id"].Value);
                                    }

                                    rs.Close();

                                    // Functions.GetSCLine returns the mark digits for question k;
                                    // both counts are passed alongside the position.
                                    sc_code = Functions.GetSCLine(ref fs, k, qty_diferential, qty_scholar);

                                    // Each character must be a decimal digit for Convert.ToInt32;
                                    // any digit above zero counts as a marked option.
                                    for (int j = 0; j < sc_code.Length; j++)
                                    {
                                        if (Convert.ToInt32(sc_code.Substring(j, 1)) > 0)
                                        {
                                            op_id = -1;

                                            mystr = "Select op_id from pof_pos_opcion_form ";
                                            mystr = mystr + "where fm_id = " + fm_id.ToString() + " ";
                                            mystr = mystr + "and frm_id = " + frm_id.ToString() + " ";
                                            mystr = mystr + "and preg_id = " + preg_id.ToString() + " ";
                                            // Option positions are one-based, so for the line
                                            // "0100" only j = 1 is marked and it is looked up as
                                            // pof_pos 2.
                                            mystr = mystr + "and pof_pos = " + (j+1).ToString();

                                            rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                            if (rs.RecordCount > 0)
                                            {
                                                op_id = Convert.ToInt64(rs.Fields["op_id"].Value);
                                            }

                                            rs.Close();

                                            // A mark is stored only when an option exists at that
                                            // position; otherwise it is dropped.
                                            if (op_id > 0)
                                            {
                                                mystr = "Insert into ma_marca_alumno(fm_id,frm_id,preg_id,alu_id,op_id) values (";
                                                mystr = mystr + fm_id.ToString() + "," + frm_id.ToString() + "," + preg_id.ToString() + ",";
                                                mystr = mystr + alu_id.ToString() + "," + op_id.ToString() + ");";

                                                cmd.ActiveConnection = conn;
                                                cmd.CommandText = mystr;
                                                cmd.Execute(out o, ref o, 0);
                                            }


                                        }
                                    }


                                }
                                #endregion

                                #region Guardar Resultado Tipo Escolar

                                // Scholar questions follow the differential ones, so with 20
                                // differential questions k = 1 looks up position 21.
                                for (int k = 1; k <= qty_scholar; k++)
                                {

                                    mystr = "Select preg_id from fm_forma_preg_pregunta_frm_formulario ";
                                    mystr = mystr + "where fm_id = " + fm_id.ToString() + " ";
                                    mystr = mystr + "and frm_id = " + frm_id.ToString() + " ";
                                    mystr = mystr + "and fpf_pos = " + (k + qty_diferential).ToString();

                                    rs.Open(mystr, conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                                    if (rs.RecordCount > 0)
                                    {
                                        preg_id = Convert.ToInt64(rs.Fields["preg_id"].Value);
                                    }

                                    rs.Close();

                                    // Functions.GetDesaValue gives one value per scholar question,
                                    // and it is stored as is in mp_valor.
                                    int op_dese = Functions.GetDesaValue(ref fs, k, qty_diferential, qty_scholar);


                                    mystr = "Insert into mp_marca_profe(fm_id,frm_id,preg_id,alu_id,mp_valor) values (";
                                    mystr = mystr + fm_id.ToString() + "," + frm_id.ToString() + "," + preg_id.ToString() + ",";
                                    mystr = mystr + alu_id.ToString() + "," + op_dese.ToString() + ");";

                                    cmd.ActiveConnection = conn;
                                    cmd.CommandText = mystr;
                                    cmd.Execute(out o, ref o, 0);

                                }
                                #endregion

                                // Commit is reached only after every insert for this sheet has
                                // run.
                                conn.CommitTrans();
                            }
                        }
                    }
                }
            }

            conn.Close();
        }
        #endregion

        #region Manejo de Formulario

        /// <summary>
        /// Close raises FormClosing, so the user sees the same warning as when closing the window.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void RM_Results_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The warning is asked for only while the form is visible; when the manager returns
            // true, the close is cancelled.
            if (Visible == true)
            {
                e.Cancel = RM_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// The form takes focus as soon as the pointer enters it.
        /// </summary>
        private void RM_Results_MouseEnter(object sender, EventArgs e)
        {
            Activate();
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // In an unregistered copy the demo notice is shown modally first; saving still runs
            // afterwards.
            if (GlobalParams.Registered == false)
            {
                PopDemo pop = new PopDemo();
                pop.Owner = this;
                pop.ShowDialog(this);
            }

            Cursor = Cursors.WaitCursor;
            // Saving has to come before CloseResultStreams because SaveResults reads answers from
            // the open streams.
            SaveResults();
            CloseResultStreams();
            lvw_img.Items.Clear();
            // The list view is disposed and its field set to null before control passes to the
            // next form.
            lvw_img.Dispose();
            lvw_img = null;
            Cursor = Cursors.Default;
            RM_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            WarningMsg warning = new WarningMsg();
            warning.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            warning.lb_main.Text = RM_Locale.RM_BACKMESSAGE_MAINTEXT;

            // The form manager is asked to go back only when the user confirms the warning dialog.
            if (warning.ShowDialog() == DialogResult.OK)
            {
                RM_FormManager.GetInstance().GetBack(this);
            }
        }

        /// <summary>
        /// Double-clicking toggles the check mark of the first selected entry and opens its image
        /// in a modal viewer.
        /// </summary>
        private void lvw_img_DoubleClick(object sender, EventArgs e)
        {
            string olddest;
            ImgViewer2 frm = new ImgViewer2();

            if (lvw_img.SelectedItems.Count > 0)
            {
                // Toogling item
                lvw_img.SelectedItems[0].Checked = lvw_img.SelectedItems[0].Checked ? false : true;

                // The viewer gets the bitmap path from the item tag and the open result stream
                // from the status sub-item tag.
                olddest = lvw_img.SelectedItems[0].Tag.ToString();

                frm.Path = olddest;
                frm.file = (FileStream)lvw_img.SelectedItems[0].SubItems[1].Tag;
                frm.ShowDialog();
                frm.Close();
                frm.Dispose();
            }
        }


        private void lvw_img_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSort sorter = new ListViewColumnSort(e.Column);

            // The order flips between ascending and descending on each header click; the first
            // click, with no order set yet, gives ascending.
            if (lvw_img.Sorting == SortOrder.Ascending)
            {
                sorter.Sorting = SortOrder.Descending;
            }
            else
            {
                sorter.Sorting = SortOrder.Ascending;
            }

            lvw_img.Sorting = sorter.Sorting;

            // The id column is compared as numbers and the status and form name columns as text.
            switch (e.Column)
            {
                case 0: sorter.CompararPor = ListViewColumnSort.TipoCompare.Numero; break;
                case 1: sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena; break;
                case 2: sorter.CompararPor = ListViewColumnSort.TipoCompare.Cadena; break;
            }

            lvw_img.ListViewItemSorter = sorter;
        }

        #endregion

        private void lvw_img_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvw_img.SelectedItems.Count > 0)
            {
                FileStream test_fs = lvw_img.SelectedItems[0].SubItems[1].Tag  as FileStream;

                // The edit-ID button is enabled only for sheets whose first line is not negative;
                // clearing the selection leaves it as it was.
                if (Convert.ToInt64(Functions.GetFileLine(ref test_fs, 1)) < 0)
                {
                    bt_mod.Enabled = false;
                }
                else
                {
                    bt_mod.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Checks every entry, faulty ones included.
        /// </summary>
        private void bt_selalldest_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvw_item in  lvw_img.Items)
            {
                lvw_item.Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every entry, so a later save writes nothing.
        /// </summary>
        private void bt_unselalldest_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvw_item in lvw_img.Items)
            {
                lvw_item.Checked = false;
            }
        }

        private void bt_mod_Click(object sender, EventArgs e)
        {
            // Editing works only with exactly one entry selected, and returns early for sheets
            // whose first line is negative.
            if (lvw_img.SelectedItems.Count == 1)
            {
                FileStream file = lvw_img.SelectedItems[0].SubItems[1].Tag as FileStream;

                if (Convert.ToInt64(Functions.GetFileLine(ref file, 1)) < 0)
                {
                    return;
                }

                RM_Results_popID popID = new RM_Results_popID();
                popID.Owner = this;

                try
                {
                    // The current id is put into the number field when it parses; the anonymous
                    // label and values the field rejects are ignored.
                    popID.nud_id.Value = Convert.ToDecimal(lvw_img.SelectedItems[0].Text);
                }
                catch
                {
                }

                // Only the list text changes here; SaveResults later parses that text, so the
                // edited id is the one saved.
                if (popID.ShowDialog() == DialogResult.OK) 
                {
                    if (popID.rb_anonimo.Checked)
                    {
                        lvw_img.SelectedItems[0].Text = "0";
                    }
                    else
                    {
                        lvw_img.SelectedItems[0].Text  = popID.nud_id.Value.ToString();
                    }

                    // Entering 0 gives the same result as choosing anonymous, since "0" is
                    // replaced by the anonymous label.
                    if (lvw_img.SelectedItems[0].Text == "0") 
                    {
                        lvw_img.SelectedItems[0].Text = RM_Locale.RM_RESULTS_ANONYMOUS;
                    }
                    
                }
            }
        }

        }
}
