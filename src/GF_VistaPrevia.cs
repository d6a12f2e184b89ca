/*
 * Builds the documents for a form and shows the preview. Question data is read over ADODB and
 * serialized either into a binary chunk file (create_test_pdf, with qst_to_pdf and seccom_to_pdf)
 * or into a line-per-value answer sheet text file. External converters are then run on those
 * files, reading from data\<id>\pre and producing PDFs that are loaded into the Acrobat control or
 * copied to a folder the user picks. create_test_bd and create_form_ixlabex_bd store a form inside
 * one transaction and return its id. create_data_dir has to run before the file writers because it
 * creates, and first wipes, the folders they write into. The navigation buttons and the close
 * check are handed to the GF_FormManager singleton, which holds the wizard state that most methods
 * here read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ADODB;
using bratelin.GF_Wizard;
using bratelin.AP_Wizard;

namespace bratelin
{
    public partial class GF_VistaPrevia : Form
    {
        /// <summary>
        /// Folder picked in create_test_documents. It is set only when the dialog returns OK and is
        /// null until then. A later cancel keeps the previous choice.
        /// </summary>
        public string dest_folder = null;

        /// <summary>
        /// Only builds the designer controls. The localized texts replace the designer placeholders
        /// later, on Load.
        /// </summary>
        public GF_VistaPrevia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skins the form background and three of the buttons by window handle (bt_print_inst is
        /// not skinned), then overwrites the designer placeholder texts ("Form1", "label1",
        /// "button1") with GF_Locale strings.
        /// </summary>
        private void GF_VistaPrevia_Load_1(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "GF_Background", false);
            sk.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "GF_BCancel", false);
            sk.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "GF_BBack", false);
            sk.SetCustomSkinWnd(bt_save.Handle.ToInt32(), "GF_BSave", false);
            //messages
            this.Text = GF_Locale.GF_FORM_TITLEBAR;
            lb_title.Text = GF_Locale.GF_VISTAPREVIA_TITLE;
            lb_noprint.Text = GF_Locale.GF_VISTAPREVIA_NOPRINT;
            bt_print_inst.Text = GF_Locale.GF_VISTAPREVIA_PRINTPOP_BT;
        }

        /// <summary>
        /// Passes this form to the manager, which decides which wizard step follows.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetNext(this);
        }

        /// <summary>
        /// Passes this form to the manager, which decides which step to return to.
        /// </summary>
        private void bt_back_Click(object sender, EventArgs e)
        {
            GF_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Close raises FormClosing, so the manager's warning below can still keep the form open.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The manager is asked only while the form is visible, so a hidden form closes without the
        /// warning. Its return value becomes e.Cancel: true keeps the form open.
        /// </summary>
        private void GF_VistaPrevia_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                e.Cancel = GF_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// Activates the form as soon as the pointer enters it, so it takes focus without a click.
        /// </summary>
        private void GF_VistaPrevia_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Runs sql with its '?' placeholders bound by position to values. The parameters are
        /// appended in the order given, so the values must follow the placeholder order. A null
        /// value is sent as an empty string.
        /// </summary>
        private static void exec_with_text(ADODB.Connection cn, string sql, params string[] values)
        {
            ADODB.Command pcmd = new ADODB.CommandClass();
            object affected;
            object no_args = System.Type.Missing;
            string s;

            pcmd.ActiveConnection = cn;
            pcmd.CommandText = sql;

            foreach (string v in values)
            {
                s = v ?? "";
                // Each value is an input adVarWChar whose declared size is never below 1. For
                // example, "" gets size 1 and "Quiz" gets size 4.
                pcmd.Parameters.Append(pcmd.CreateParameter("", DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(s.Length, 1), s));
            }

            // Options 0 and Type.Missing mean no extra arguments. The affected-row count is
            // received but not used.
            pcmd.Execute(out affected, ref no_args, 0);
        }

        /// <summary>
        /// Writes one SECCOM chunk for the common section linked to question qst_d.qid: an optional
        /// image snippet, then the padded section text, behind the same header layout that
        /// qst_to_pdf uses. series_len is the number of consecutive questions in the series, as
        /// counted by create_test_pdf. Returns 0.
        /// </summary>
        public int seccom_to_pdf(ref System.IO.BinaryWriter f, ref qst_data qst_d, int series_len)
        {
            //connection to data base query object
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            QSTV1_Misc.CHNK_HEADER ch_head;
            int i;
            byte[] bb;

            //string to drive the question just read
            String s_lc;
            String s_scid;
            String item;
            String img;
            String result = "";
            String img_str = "";

            //connect to data base
            cn.Open(GlobalParams.ConnStr, null, null, 0);

            //query the statictical
            item = "select b.sc_id,b.sc_glosa ";
            item += "from sc_seccion_comun_preg_pregunta a ";
            item += "join sc_seccion_comun b ";
            // The question id is placed in the join condition. Only the first row's section id and
            // text are read, so the question is expected to belong to a section.
            item += "on a.preg_id=" + qst_d.qid + " ";
            item += "and a.sc_id=b.sc_id ";

            rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            //read the question code
            s_scid = rs.Fields[0].Value.ToString();
            s_lc = rs.Fields[1].Value.ToString();

            rs.Close();

            //query the seccom image
            item = "select\timg_file ";
            item += "from \tsc_seccion_comun_img_imagen a ";
            item += "join\timg_imagen b ";
            item += "on\ta.sc_id=" + s_scid + " ";
            item += "and\ta.img_id=b.img_id ";

            rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            // An image is used only when exactly one image row is linked. With zero rows, or with
            // several, the chunk carries text only.
            if (rs.RecordCount == 1)
            {
                /* write the file to the buffer */
                byte[] FileBytes = (byte[])rs.Fields["img_file"].Value;
                // Every image goes through the one buffer file QSTV1_Misc.img_buf_fname, which
                // img_to_pdf then reads by path. Image handling must therefore stay sequential, or
                // one image would overwrite another.
                System.IO.File.WriteAllBytes(QSTV1_Misc.img_buf_fname, FileBytes);

                /* generate a image pdf snippet */
                QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out img);
                img = QSTV1_Misc.pad_qst_img(img, QSTV1_Misc.PDF_ELEM.SECCOM);
                img_str += img;
            }

            rs.Close();

            // The body is the image snippet followed by the padded section text.
            result += img_str;
            result += QSTV1_Misc.pad_qst_element(s_lc, QSTV1_Misc.PDF_ELEM.SECCOM);

            //write to file a new chunk inserting the turn question
            ch_head = new QSTV1_Misc.CHNK_HEADER();
            f.Write(ch_head.version);                     //write the version
            ch_head.chunk_type = (byte)QSTV1_Misc.CHNK_TYP.SECCOM;
            f.Write(ch_head.chunk_type);                 //write the chunk type

            // The length is counted in characters. Code page 1252 encodes each character as one
            // byte, so a 350-character body is written as 350 bytes and the two counts agree.
            ch_head.byte_length = result.Length;
            f.Write(ch_head.byte_length);                   //write the length

            ch_head.preg_type = 0;
            f.Write(ch_head.preg_type);                  //write question type
            // Convert.ToByte throws OverflowException for a series longer than 255 or for a
            // negative value.
            ch_head.series_len = System.Convert.ToByte(series_len);
            f.Write(ch_head.series_len);                 //write series len
            // A section chunk has no romanas, options or answer, so these three bytes are zero.
            f.Write(System.Convert.ToByte(0));                          //write romls
            f.Write(System.Convert.ToByte(0));                          //write opcnum
            f.Write(System.Convert.ToByte(0));                          //write the answer
            for (i = 0; i < 5; i++) f.Write(System.Convert.ToByte(0));    //dummy bytes
            // clasif is written as raw bytes with no length prefix, so the reader has to know its
            // size.
            f.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(ch_head.clasif));
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(result);
            f.Write(bb);                                    //write the question

            return (0);
        }

        /// <summary>
        /// Writes one QST chunk. The statement text comes with its image when it has one. For
        /// qst_typ 0 the romanas follow in rom_id order, then the options in qst_d.opcs order. Each
        /// romana or option contributes either its image or its text, not both. The body ends with
        /// the END_QST character. Returns 0 after closing the connection.
        /// </summary>
        public int qst_to_pdf(ref System.IO.BinaryWriter f, ref qst_data qst_d)
        {
            //connection to data base query object
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Recordset rs2 = new ADODB.Recordset();
            QSTV1_Misc.CHNK_HEADER ch_head;
            int i;
            byte[] bb;

            //string to drive the question just read
            String s_lc;
            String s_glid;
            String s_rmid;
            String s_lr;
            String s_op;
            String item, item2;
            String img;
            String result = "";
            String img_str = "";

            //connect to data base
            cn.Open(GlobalParams.ConnStr, null, null, 0);

            //query the statictical code
            item = "select glpr_id,glpr_glosa from glpr_glosa_pregunta where preg_id=" + qst_d.qid;

            rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            //read the question code
            s_glid = rs.Fields[0].Value.ToString();
            s_lc = rs.Fields[1].Value.ToString();

            rs.Close();

            //query the question img
            item = "select\timg_file ";
            item += "from \tglpr_glosa_pregunta_img_imagen a ";
            item += "join\timg_imagen b ";
            item += "on\ta.glpr_id=" + s_glid + " ";
            item += "and\ta.img_id=b.img_id ";

            rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            // The same exactly-one-image rule as for sections, and the same shared buffer file.
            if (rs.RecordCount == 1)
            {
                /* write the file to the buffer */
                byte[] FileBytes = (byte[])rs.Fields["img_file"].Value;
                System.IO.File.WriteAllBytes(QSTV1_Misc.img_buf_fname, FileBytes);

                /* generate a image pdf snippet */
                QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out img);
                img = QSTV1_Misc.pad_qst_img(img, QSTV1_Misc.PDF_ELEM.ENUNC);
                img_str += img;
            }

            rs.Close();

            result += img_str;
            result += QSTV1_Misc.pad_qst_element(s_lc, QSTV1_Misc.PDF_ELEM.ENUNC);

            // Only questions of type 0 get romanas and options. Every other type writes the
            // statement alone.
            if (System.Convert.ToInt32(qst_d.qst_typ) == 0)
            {
                item = "select rom_id,rom_glosa ";
                item += "from rom_romana where preg_id=" + qst_d.qid + " ";
                item += "order by rom_id asc";

                rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                // rs2 is opened and closed once per romana row, so it is free again before the
                // next row and before the option loop reuses it.
                while (!rs.EOF)
                {
                    //read the romanas code
                    s_rmid = rs.Fields[0].Value.ToString();
                    s_lr = rs.Fields[1].Value.ToString();

                    //query the romana img
                    item2 = "select img_file ";
                    item2 += "from rom_romana_img_imagen a ";
                    item2 += "join img_imagen b ";
                    item2 += "on a.rom_id=" + s_rmid + " ";
                    item2 += "and a.img_id=b.img_id ";

                    rs2.Open(item2, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                    // When a romana has exactly one image, the image snippet takes the place of
                    // its text and s_lr is not written.
                    if (rs2.RecordCount == 1)
                    {
                        /* write the file to the buffer */
                        byte[] FileBytes = (byte[])rs2.Fields["img_file"].Value;
                        System.IO.File.WriteAllBytes(QSTV1_Misc.img_buf_fname, FileBytes);

                        /* generate a image pdf snippet */
                        QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out img);
                        img = QSTV1_Misc.pad_qst_img(img, QSTV1_Misc.PDF_ELEM.ROM);
                        result += img;
                    }
                    else
                    {
                        result += QSTV1_Misc.pad_qst_element(s_lr, QSTV1_Misc.PDF_ELEM.ROM);
                    }

                    rs2.Close();

                    rs.MoveNext();
                }

                rs.Close();

                // Options are emitted in qst_d.opcs order. create_test_bd numbers pof_pos in that
                // same order, so the printed order matches the stored positions.
                foreach (string id in qst_d.opcs)
                {
                    item = "select op_glosa ";
                    item += "from op_opcion where op_id=" + id;

                    rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                    // The option text is read from the first row and the recordset is closed at
                    // once, so rs can be reused for the next id.
                    s_op = rs.Fields[0].Value.ToString();

                    rs.Close();

                    item2 = "select img_file ";
                    item2 += "from op_opcion_img_imagen a ";
                    item2 += "join img_imagen b ";
                    item2 += "on a.op_id=" + id + " ";
                    item2 += "and a.img_id=b.img_id ";

                    rs2.Open(item2, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

                    if (rs2.RecordCount == 1)
                    {
                        /* write the file to the buffer */
                        byte[] FileBytes = (byte[])rs2.Fields["img_file"].Value;
                        System.IO.File.WriteAllBytes(QSTV1_Misc.img_buf_fname, FileBytes);

                        /* generate a image pdf snippet */
                        QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out img);
                        img = QSTV1_Misc.pad_qst_img(img, QSTV1_Misc.PDF_ELEM.OPC);
                        result += img;
                    }
                    else
                    {
                        result += QSTV1_Misc.pad_qst_element(s_op, QSTV1_Misc.PDF_ELEM.OPC);
                    }

                    rs2.Close();
                }
            }

            // The END_QST value is appended as a single character. It counts toward byte_length
            // and is written as one 1252 byte.
            result += (char)QSTV1_Misc.PDF_DELIM.END_QST;
            //write to file a new chunk inserting the turn question
            ch_head = new QSTV1_Misc.CHNK_HEADER();
            f.Write(ch_head.version);                       //write the version
            ch_head.chunk_type = (byte)QSTV1_Misc.CHNK_TYP.QST;
            f.Write(ch_head.chunk_type);                     //write the chunk type

            ch_head.byte_length = result.Length;
            f.Write(ch_head.byte_length);                    //write the length

            // Unlike a section chunk, a question chunk carries its question type, and its series
            // length is zero.
            ch_head.preg_type = System.Convert.ToByte(qst_d.qst_typ);
            f.Write(ch_head.preg_type);                      //write question type
            ch_head.series_len = 0;
            f.Write(ch_head.series_len);                     //write series len
            // The romana and option counts are cast to one byte each, matching the fixed header
            // slots.
            f.Write((byte)qst_d.rom_num);                    //write romls
            f.Write((byte)qst_d.opc_num);                    //write opcnum
            f.Write(System.Convert.ToByte(0));               //write the answer
            for (i = 0; i < 5; i++) f.Write(System.Convert.ToByte(0));    //dummy bytes
            f.Write(System.Text.Encoding.GetEncoding(1252).GetBytes(ch_head.clasif));
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(result);
            f.Write(bb);                                    //write the question

            cn.Close();
            return (0);
        }

        /// <summary>
        /// Counts the chunks create_test_pdf will write: one per question, plus one SECCOM chunk
        /// each time a positive series_id differs from the previous item's. For series ids
        /// 0,5,5,7,0 the result is 5 + 2 = 7. For 5,0,5 it is 3 + 2 = 5, because the series starts
        /// again after the 0. The list must be in the same order as the writing loop.
        /// </summary>
        public int get_total_chunks(DetalleForma dt)
        {
            int result = 0;
            long last=0;
            long current=0;

            result += dt.value.Count;

            for(int i=0; i < dt.value.Count; i++)
            {
                // The as cast gives null for an item that is not a qst_data, and the next line
                // then throws NullReferenceException.
                qst_data qst_d = dt.value[i] as qst_data;

                current = qst_d.series_id;

                if(current>0 && current != last)
                {
                    result++;
                }

                last = current;
            }
            return result;
        }

        /// <summary>
        /// Builds data\&lt;ID&gt;\pre\test2pdf.txt for test2pdf.exe, which produces
        /// data\&lt;ID&gt;\post\test.pdf. The layout is 13 text fields, then a chunk count byte and
        /// a macroitem count byte, then the chunks. Every text field is space-padded to 200
        /// characters in code page 1252. The input path and the preview path both start at
        /// GlobalParams.AppPath, so the two name the same folder.
        /// </summary>
        public int create_test_pdf(DetalleForma dt, int preview_mode)
        {
            System.IO.BinaryWriter f;
            string fname;
            byte[] bb;
            long form_id = 0;

            // The form id names both the input folder and the output folder.
            form_id = dt.ID;

            //open file and get a binary writer
            fname = GlobalParams.AppPath + "\\data\\"+dt.ID+"\\pre\\test2pdf.txt";
            // FileMode.Create overwrites any earlier file. The pre folder must already exist,
            // which create_data_dir ensures.
            System.IO.FileStream outs = new System.IO.FileStream(fname, System.IO.FileMode.Create);
            f = new System.IO.BinaryWriter(outs);

            //LCSignature
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(GlobalParams.LCSignature.PadRight(200));
            f.Write(bb);

            //corp_name
            string corp_name = AP_Misc.get_corp_name();
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(corp_name.PadRight(200));
            f.Write(bb);

            //frm_name
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(GF_FormManager.GetInstance().gf_dm_mamut.get_frm_name().PadRight(200));
            f.Write(bb);

            //auth_lab
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(AP_Locale.AP_TEST2PDF_AUTH_LAB.PadRight(200));
            f.Write(bb);

            //descr_lab
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(AP_Locale.AP_TEST2PDF_DESCR_LAB.PadRight(200));
            f.Write(bb);

            //date_lab
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(AP_Locale.AP_TEST2PDF_DATE_LAB.PadRight(200));
            f.Write(bb);

            //form_lab
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(AP_Locale.AP_TEST2PDF_FORM_LAB.PadRight(200));
            f.Write(bb);

            //auth
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(GlobalParams.UserName.PadRight(200));
            f.Write(bb);

            //descr
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(GF_FormManager.GetInstance().gf_dm_mamut.get_frm_descr().PadRight(200));
            f.Write(bb);
	        
            //date
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(GF_FormManager.GetInstance().gf_dm_mamut.dt_date.Value.ToString("D").PadRight(200));
            f.Write(bb);

            //form
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(dt.ToString().PadRight(200));
            f.Write(bb);

            //seccom_info1
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(AP_Locale.AP_TEST2PDF_SECCOM_INFO1.PadRight(200));
            f.Write(bb);

            //seccom_info2
            bb = System.Text.Encoding.GetEncoding(1252).GetBytes(AP_Locale.AP_TEST2PDF_SECCOM_INFO2.PadRight(200));
            f.Write(bb);

            // The list is sorted once, here, so the chunk count below and the writing loop see the
            // same order. create_form_mamut_pdf later reads the same sorted list.
            dt.value.Sort(qst_data.sortSecAsc());

            //write number of chunks
            f.Write((byte)get_total_chunks(dt));
            //write number of macroitems
            byte numofmacroitems=(byte)GF_FormManager.GetInstance().gf_list_ma.lv_list_preg.Items.Count;
            f.Write(numofmacroitems);

            long last_series = 0;

            //get all the questions in this form and write all the xor questions
            for (int i = 0; i < dt.value.Count; i++)
            {
                qst_data qst_d = dt.value[i] as qst_data;

                // At the first question of a new positive series, the loop counts how far the run
                // reaches and writes the SECCOM chunk ahead of it. For ids 0,4,4,4,0 with i = 1,
                // positions 1 to 3 match and position 4 stops the count, so series_len is 3.
                if (qst_d.series_id > 0 && qst_d.series_id != last_series)
                {
                    long act_series = qst_d.series_id;
                    int FiniChek = 0;
                    int SecuncInSeries = 0;
                    int Idx = i;

                    while (FiniChek != 1)
                    {
                        qst_data qst_d2 = dt.value[Idx] as qst_data;
                        if (qst_d2.series_id == act_series)
                        {
                            SecuncInSeries++;
                            Idx++;
                            // Stops at the end of the list, so a run that reaches the last
                            // question does not index past Count.
                            if(Idx==dt.value.Count)
                            {
                                FiniChek=1;
                            }
                        }
                        else
                        {
                            FiniChek = 1;
                        }
                    }

                    seccom_to_pdf(ref f, ref qst_d, SecuncInSeries);
                }

                // Every question gets its own chunk. Updating last_series here is what keeps a
                // SECCOM chunk from being repeated inside one run.
                qst_to_pdf(ref f, ref qst_d);
                last_series = qst_d.series_id;
            }

            // Closing the writer flushes the buffered bytes, which the converter needs before it
            // reads the file.
            f.Close();
            outs.Close();

            // The converter is given the form id and "0". The preview below expects its output at
            // post\test.pdf.
            Functions.Execute("test2pdf.exe", form_id + " 0");

            // preview_mode 1 loads the PDF into the Acrobat control. create_test_documents passes
            // 0 and only generates the file.
            if (preview_mode == 1)
            {
                axAcroPDF1.src = GlobalParams.AppPath + "\\data\\" + form_id + "\\post\\test.pdf";
                axAcroPDF1.gotoFirstPage();
                axAcroPDF1.setShowToolbar(true);
            }

            return 0;
        }

        /// <summary>
        /// Writes pre\answer_sheet.txt one value per line and runs answer_sheet.exe on it. The
        /// lines are: "1", 13 labels, the signature and three headers, four corporation lines,
        /// seven form lines, the include-corporation flag, the id length, the two question counts,
        /// and then one option count for each leading type-0 question. Returns 0.
        /// </summary>
        public int create_form_mamut_pdf(DetalleForma dt)
        {
            System.IO.TextWriter f;
            string ou_path = "";
            long form_id = 0;
            int nomc = 0;
            int noma = 0;

            form_id = dt.ID;

            // nomc counts questions of type 0 and noma counts every other type.
            foreach (qst_data qst_d in dt.value)
            {
                if (System.Convert.ToInt32(qst_d.qst_typ) == 0)
                {
                    nomc++;
                }
                else
                {
                    noma++;
                }
            }

            ou_path += GlobalParams.AppPath + "\\data\\";
            ou_path += System.Convert.ToString(form_id);
            ou_path += "\\pre\\answer_sheet.txt";

            // append is false, so an earlier answer sheet is overwritten. The file is encoded in
            // code page 1252.
            f = new System.IO.StreamWriter(ou_path, false, System.Text.Encoding.GetEncoding(1252));

            f.WriteLine("1");
            //writing labels
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_NAME);
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_DESCR);
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_ADDR);
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_PHONE);
            f.WriteLine(GF_Locale.GF_EXE_TITF_LAB);
            f.WriteLine(GF_Locale.GF_EXE_DESCR_LAB);
            f.WriteLine(GF_Locale.GF_EXE_AUTH_LAB);
            f.WriteLine(GF_Locale.GF_EXE_TO_LAB);
            f.WriteLine(GF_Locale.GF_EXE_DATE_LAB);
            f.WriteLine(GF_Locale.GF_EXE_VARIANT_LAB);
            f.WriteLine(GF_Locale.GF_EXE_FNAME_LAB);
            f.WriteLine(GF_Locale.GF_EXE_LNAME_LAB);
            f.WriteLine(GF_Locale.GF_EXE_ID_LAB);
            //writing explicit values
            f.WriteLine(GlobalParams.LCSignature);
            f.WriteLine(GF_Locale.GF_EXE_FORM_HEADER);
            f.WriteLine(GF_Locale.GF_EXE_ANSWER_HEADER);
            f.WriteLine(GF_Locale.GF_EXE_BRAILLE_ID_HEADER);

            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string query;
            //corporation data for header
            query = "select corp_nombre,corp_direccion,corp_fono ";
            // The header is filled from the fixed row corp_id=1.
            query += "from corp_corporacion where corp_id=1";

            cn.Open(GlobalParams.ConnStr, null, null, 0);

            rs.Open(query, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            f.WriteLine(rs.Fields["corp_nombre"].Value.ToString());
            // The line after the name pairs with the description label, which is left blank.
            f.WriteLine("");
            f.WriteLine(rs.Fields["corp_direccion"].Value.ToString());
            f.WriteLine(rs.Fields["corp_fono"].Value.ToString());

            rs.Close();
            cn.Close();

            f.WriteLine(GF_FormManager.GetInstance().gf_dm_mamut.get_frm_name());
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_mamut.get_frm_descr());
            f.WriteLine(GlobalParams.UserName);
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_mamut.cb_curso.Text);
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_mamut.dt_date.Value.ToString("D"));
            f.WriteLine(dt.ToString());//form name (letter)
            // The id is padded with zeros to 10 digits, so 42 becomes "0000000042". Longer ids are
            // not cut.
            f.WriteLine(System.Convert.ToString(form_id).PadLeft(10, '0'));

            if(GF_FormManager.GetInstance().gf_dm_mamut.cb_incl_corp.Checked)
            {
                f.WriteLine("1");
            }
            else
            {
                f.WriteLine("0");
            }

            // A list index becomes an id length by adding 2: index 0 gives 2 and index 3 gives 5.
            // With no selection, -1 gives 1.
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_mamut.cb_id_len.SelectedIndex + 2);

            f.WriteLine(nomc);
            f.WriteLine(noma);

            string opc_str;
            int done = 0;

            // Writes opc_num for the leading run of type-0 questions and stops at the first
            // question of another type. For types 0,0,1,0 two lines are written although nomc is
            // 3. The lines match nomc only when every type-0 question comes first.
            for (int i = 0; done == 0 && i < dt.value.Count; i++)
            {
                if (System.Convert.ToInt32(((qst_data)dt.value[i]).qst_typ) == 0)
                {
                    opc_str = System.Convert.ToString(((qst_data)dt.value[i]).opc_num);
                    f.WriteLine(opc_str);
                }
                else
                {
                    done = 1;
                }
            }

            f.Close();

            // The resulting answer_sheet.pdf is expected in the same pre folder, which is where
            // create_test_documents copies it from.
            Functions.Execute("answer_sheet.exe", System.Convert.ToString(form_id));

            return 0;
        }

        /// <summary>
        /// Stores the wizard's form in one transaction. It inserts the frm_formulario row, creates
        /// any groups not yet stored and writes their ids back, links each listed question to the
        /// form and its group, and then, for each variant in cb_forma, inserts an fm_forma row
        /// holding the question positions and option positions. Each variant's DetalleForma.ID is
        /// set to its new fm_id. Returns the new frm_id.
        /// </summary>
        public long create_test_bd()
        {
            //connection to data base query object
            ADODB.Connection cn = new ADODB.ConnectionClass();
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            ADODB.Command cmd = new ADODB.CommandClass();
            Object obj = System.Type.Missing;

            string f_name, f_desc;
            int opc_len = 0;
            int bcc_st = 0;
            string item;

            long pid = 0;

            cn.Open(GlobalParams.ConnStr, null, null, 0);

            cn.BeginTrans();

            //insert and form
            f_name = GF_FormManager.GetInstance().gf_dm_mamut.get_frm_name();
            f_desc = GF_FormManager.GetInstance().gf_dm_mamut.get_frm_descr();

            string aux;
            string form_id;
            string fo_id;
            int cid_ind;
            string cid;
            DetalleForma df;
            string item2;
            int j;
            
            qst_data q;

            string date_pre;

            System.DateTime val = GF_FormManager.GetInstance().gf_dm_mamut.dt_date.Value;

            // The date is embedded in the SQL as a 'yyyy-MM-dd' literal, for example '2000-01-31'.
            date_pre = val.ToString("yyyy-MM-dd");

            cid_ind = GF_FormManager.GetInstance().gf_dm_mamut.cb_curso.SelectedIndex;
            // curso_id is indexed by the combo's SelectedIndex, so the two lists must share one
            // order.
            cid = GF_FormManager.GetInstance().gf_dm_mamut.curso_id[cid_ind].ToString();

            // This is the same index + 2 rule used for the answer sheet's id length line.
            opc_len = GF_FormManager.GetInstance().gf_dm_mamut.cb_id_len.SelectedIndex + 2;

            if (GF_FormManager.GetInstance().gf_dm_mamut.cb_incl_corp.Checked)
            {
                bcc_st = 1;
            }
            else
            {
                bcc_st = 0;
            }

            aux = "insert into frm_formulario(frm_nombre,frm_descr,frm_fecha_gen,frm_fecha_rend,usu_id,cur_id,frm_largo_id,frm_info_corp,frm_tipo) values ";
            // Name and description are bound through '?' parameters. frm_tipo is 1 here and 2 in
            // create_form_ixlabex_bd.
            aux += "(?,?,now(),'" + date_pre + "'," + GlobalParams.UserID + "," + cid + "," + opc_len + "," + bcc_st + ",1)";

            exec_with_text(cn, aux, f_name, f_desc);

            // The new form id is taken as this user's highest frm_id, read inside the same
            // transaction.
            aux = "select max(frm_id) from frm_formulario where usu_id=" + GlobalParams.UserID;

            rs.Open(aux, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            form_id = rs.Fields[0].Value.ToString();

            rs.Close();

            foreach (CboxID ci in GF_FormManager.GetInstance().gf_list_ma.Grupos)
            {
                // A group whose Value is zero or below has not been stored yet. After the insert
                // its Value becomes the new identity, which the question loop below then reads.
                if (ci.Value <= 0)
                {
                    // create a new group
                    aux = "Insert into grp_grupo_preg (grp_nombre) values (?);";
                    exec_with_text(cn, aux, ci.ToString());

                    // return the new group id
                    aux = "Select @@IDENTITY;";
                    rs.Open(aux, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                    pid = System.Convert.ToInt64(((Field)rs.Fields[0]).Value);
                    rs.Close();
                    ci.Value = pid;
                }
            }

            //insert and preg_pregunta_frm_formulario
            item = "insert into preg_pregunta_frm_formulario(preg_id,frm_id,grp_id) values ";

            foreach (ListViewItem lvi in GF_FormManager.GetInstance().gf_list_ma_formas.lv_list_preg.Items)
            {
                q = lvi.Tag as qst_data;

                pid = q.qid;

                // GrupoIndex is a position in Grupos, whose entries all hold stored ids by this
                // point.
                CboxID grp = GF_FormManager.GetInstance().gf_list_ma.Grupos[q.GrupoIndex] as CboxID;

                long gid = grp.Value;

                item += "(" + pid + "," + form_id + "," + gid + "),";
            }

            item = item.TrimEnd(',');

            cmd.ActiveConnection = cn;
            cmd.CommandText = item;
            cmd.Execute(out obj, ref obj, 0);

            // Each variant in cb_forma gets its own fm_forma row. Its id is read back as the
            // highest fm_id for this form.
            for (j=0; j< GF_FormManager.GetInstance().gf_list_ma_formas.cb_forma.Items.Count; j++)
            {
                //generate the form
                item = ("insert into fm_forma(frm_id) values ");
                item += ("("+form_id+")");

                cmd.ActiveConnection = cn;
                cmd.CommandText = item;
                cmd.Execute(out obj, ref obj, 0);

                item = "select max(fm_id) from fm_forma where frm_id="+form_id;
                rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                fo_id = rs.Fields[0].Value.ToString();
                rs.Close();

                //fill the forma with the questions
                df = GF_FormManager.GetInstance().gf_list_ma_formas.cb_forma.Items[j] as DetalleForma;
                // Writing the id into the DetalleForma lets create_test_documents use it
                // afterwards for folder names and file ids.
                df.ID = System.Convert.ToInt64(fo_id);

                //asociamos fm_forma_preg_pregunta_frm_formulario
                foreach (qst_data qst_d in df.value)
                {
                    pid = qst_d.qid;

                    //insert into fm_forma_preg_pregunta_frm_formulario
                    item2 = ("insert into fm_forma_preg_pregunta_frm_formulario(fm_id,preg_id,frm_id,fpf_pos) values ");
                    // fpf_pos is taken from qst_d.secuencia, not from the question's place in the
                    // list.
                    item2 += ("(" + fo_id + "," + pid + "," + form_id + "," + qst_d.secuencia + ")");

                    cmd.ActiveConnection = cn;
                    cmd.CommandText = item2;
                    cmd.Execute(out obj, ref obj, 0);

                    //if this is a the POC do the cot
                    if (System.Convert.ToInt32(qst_d.qst_typ) == 0)
                    {
                        // Option positions start at 1 and follow opcs order. For opcs {17, 9, 23},
                        // ids 17, 9 and 23 get positions 1, 2 and 3.
                        int opc_pos = 1;
                        item2 = ("insert into pof_pos_opcion_form(op_id,fm_id,preg_id,frm_id,pof_pos) values ");

                        foreach (string opid in qst_d.opcs)
                        {
                            item2 += ("(" + opid + "," + fo_id + "," + pid + "," + form_id + "," + opc_pos + "),");
                            opc_pos++;
                        }

                        item2 = item2.TrimEnd(',');

                        cmd.ActiveConnection = cn;
                        cmd.CommandText = item2;
                        cmd.Execute(out obj, ref obj, 0);
                    }
                }
            }
            // The form, groups, links and positions are all committed together.
            cn.CommitTrans();
            cn.Close();

            // Returns the frm_id. create_form_ixlabex_bd returns an fm_id instead.
            return System.Convert.ToInt64(form_id);
        }

        /// <summary>
        /// Recreates data\&lt;tid&gt;\ with empty pre and post subfolders. An existing folder is
        /// first deleted recursively, so every file generated earlier for that id is lost. Returns
        /// 0.
        /// </summary>
        public int create_data_dir(long tid)
        {

            /*
             * create every single subdirectory inside the temp path
             * deleting it in first place
            */

            string top_path = GlobalParams.AppPath + "\\data\\";
            string pre_path = "";
            string pos_path = "";
            top_path += System.Convert.ToString(tid);
            top_path += "\\";

            //check if test exists
            if (System.IO.Directory.Exists(top_path))
            {
                System.IO.Directory.Delete(top_path, true);
            }
            System.IO.Directory.CreateDirectory(top_path);

            //creating the subdirs
            pre_path = top_path + "pre\\";
            System.IO.Directory.CreateDirectory(pre_path);

            pos_path = top_path + "post\\";
            System.IO.Directory.CreateDirectory(pos_path);

            return 0;
        }

        /// <summary>
        /// Asks for a destination folder and returns -1 if the dialog is cancelled or the path does
        /// not exist. Otherwise, for each variant, it rebuilds the data folder, writes the test
        /// file and the answer sheet, and copies both PDFs into the chosen folder. Returns 0.
        /// </summary>
        public int create_test_documents()
        {
            string ans_pdf = "";
            string test_pdf = "";
            string des_pdf = "";
            string des_pdf2 = "";

            // This hidden form is the dialog's owner. The skin library is told to leave its handle
            // alone.
            Form temp = new Form();
            temp.Visible = false;

            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.ExcludeWnd(temp.Handle.ToInt32(), true);

            /* get the destination folder */
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.Description = GF_Locale.GF_VISTAPREVIA_CHOOSE_FOLDER;
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            /* set the parent form as sibling */
            temp.BringToFront();

            if (folderBrowserDialog1.ShowDialog(temp) == DialogResult.OK)
            {
                dest_folder = folderBrowserDialog1.SelectedPath;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                // A chosen path that no longer exists counts as a cancel.
                if (!System.IO.Directory.Exists(dest_folder))
                {
                    this.BringToFront();
                    return -1;
                }
            }
            else
            {
                this.BringToFront();
                return -1;
            }

            this.BringToFront();

            int i;
            //secuence of files to create
            for (i = 0; i < GF_FormManager.GetInstance().gf_list_ma_formas.cb_forma.Items.Count; i++)
            {
                DetalleForma df = GF_FormManager.GetInstance().gf_list_ma_formas.cb_forma.Items[i] as DetalleForma;

                // The order matters. The folder is wiped and recreated first, then create_test_pdf
                // sorts df.value and produces the test, and then the answer sheet is written from
                // that sorted list.
                create_data_dir(System.Convert.ToInt64(df.ID));
                create_test_pdf(df, 0);
                create_form_mamut_pdf(df);

                // The answer sheet PDF is in pre and the test PDF is in post. With folder C:\Out,
                // title Quiz and variant A, the answer sheet is copied to "C:\Out\Quiz - (A) -
                // <form suffix>.pdf".
                ans_pdf = GlobalParams.AppPath + "\\data\\" + df.ID + "\\pre\\answer_sheet.pdf";
                des_pdf2 = "";
                des_pdf2 += dest_folder;
                des_pdf2 += '\\'+GF_FormManager.GetInstance().gf_dm_mamut.tb_ftitle.Text;
                des_pdf2 += " - (" + df.Text + ") - "+GF_Locale.GF_VISTAPREVIA_PDF_FILE_FORM_SUFX+".pdf";

                test_pdf = GlobalParams.AppPath + "\\data\\" + df.ID + "\\post\\test.pdf";
                des_pdf = "";
                des_pdf += dest_folder;
                des_pdf += '\\' + GF_FormManager.GetInstance().gf_dm_mamut.tb_ftitle.Text;
                des_pdf += " - (" + df.Text + ") - "+GF_Locale.GF_VISTAPREVIA_PDF_FILE_TEST_SUFX+".pdf";

                // Copy overwrites, so files with the same names in the folder are replaced.
                System.IO.File.Copy(ans_pdf, des_pdf2, true);

                System.IO.File.Copy(test_pdf, des_pdf, true);
            }

            return 0;
        }

        /// <summary>
        /// Same line layout as create_form_mamut_pdf, but the data comes from gf_dm_ixlabex and
        /// gf_list_og. The variant name is fixed and the id written is fm_id.
        /// </summary>
        public int create_form_ixlabex_pdf(long fm_id, int preview_mode)
        {
            System.IO.TextWriter f;
            string ou_path = "";

            // The folder is named by fm_id, which create_form_ixlabex_bd returns.
            ou_path += GlobalParams.AppPath + "\\data\\";
            ou_path += System.Convert.ToString(fm_id);
            ou_path += "\\pre\\answer_sheet.txt";

            f = new System.IO.StreamWriter(ou_path, false, System.Text.Encoding.GetEncoding(1252));

            f.WriteLine("1");
            //writing labels
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_NAME);
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_DESCR);
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_ADDR);
            f.WriteLine(GF_Locale.GF_EXE_EMP_LAB_PHONE);
            f.WriteLine(GF_Locale.GF_EXE_TITF_LAB);
            f.WriteLine(GF_Locale.GF_EXE_DESCR_LAB);
            f.WriteLine(GF_Locale.GF_EXE_AUTH_LAB);
            f.WriteLine(GF_Locale.GF_EXE_TO_LAB);
            f.WriteLine(GF_Locale.GF_EXE_DATE_LAB);
            f.WriteLine(GF_Locale.GF_EXE_VARIANT_LAB);
            f.WriteLine(GF_Locale.GF_EXE_FNAME_LAB);
            f.WriteLine(GF_Locale.GF_EXE_LNAME_LAB);
            f.WriteLine(GF_Locale.GF_EXE_ID_LAB);
            //writing explicit values
            f.WriteLine(GlobalParams.LCSignature);
            f.WriteLine(GF_Locale.GF_EXE_FORM_HEADER);
            f.WriteLine(GF_Locale.GF_EXE_ANSWER_HEADER);
            f.WriteLine(GF_Locale.GF_EXE_BRAILLE_ID_HEADER);

            ADODB.Connection cn = new ADODB.ConnectionClass();
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            string query;
            //corporation data for header
            query = "select corp_nombre,corp_direccion,corp_fono ";
            query += "from corp_corporacion where corp_id=1";

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            rs.Open(query, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            f.WriteLine(rs.Fields["corp_nombre"].Value.ToString());
            f.WriteLine("");
            f.WriteLine(rs.Fields["corp_direccion"].Value.ToString());
            f.WriteLine(rs.Fields["corp_fono"].Value.ToString());
            
            rs.Close();
            cn.Close();

            f.WriteLine(GF_FormManager.GetInstance().gf_dm_ixlabex.get_frm_name());
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_ixlabex.get_frm_descr());
            f.WriteLine(GlobalParams.UserName);
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_ixlabex.cb_curso.Text);
            f.WriteLine(GF_FormManager.GetInstance().gf_dm_ixlabex.dt_date.Value.ToString("D"));
            // A fixed localized name takes the variant line, since this kind of form has a single
            // variant.
            f.WriteLine(GF_Locale.GF_LIST_OG_ONLY_FORM_NAME);
            f.WriteLine(System.Convert.ToString(fm_id).PadLeft(10, '0'));

            if (GF_FormManager.GetInstance().gf_dm_ixlabex.cb_incl_corp.Checked)
            {
                f.WriteLine("1");
            }
            else
            {
                f.WriteLine("0");
            }

            f.WriteLine(GF_FormManager.GetInstance().gf_dm_ixlabex.cb_id_len.SelectedIndex + 2);

            // The closed and open question counts take the nomc and noma slots of
            // create_form_mamut_pdf.
            f.WriteLine(GF_FormManager.GetInstance().gf_list_og.closed_num());
            f.WriteLine(GF_FormManager.GetInstance().gf_list_og.open_num());

            System.Windows.Forms.ListView lv = GF_FormManager.GetInstance().gf_list_og.lv_list_preg;

            string opc_str;
            int done = 0;

            // The same leading-run rule applies, here in list view order: option counts are
            // written until the first question not of type 0.
            for (int i = 0; done == 0 && i < lv.Items.Count; i++)
            {
                if (System.Convert.ToInt32(((qst_data)lv.Items[i].Tag).qst_typ) == 0)
                {
                    opc_str = System.Convert.ToString(((qst_data)lv.Items[i].Tag).opc_num);
                    f.WriteLine(opc_str);
                }
                else
                {
                    done = 1;
                }
            }

            f.Close();

            Functions.Execute("answer_sheet.exe", System.Convert.ToString(fm_id));

            // Unlike create_test_pdf, the preview here loads pre\answer_sheet.pdf.
            if (preview_mode == 1)
            {
                //cargar ou_path+\\pre\\answer_sheet.pdf en el control axactive x
                axAcroPDF1.src = GlobalParams.AppPath + "\\data\\" + fm_id + "\\pre\\answer_sheet.pdf";
                axAcroPDF1.gotoFirstPage();
                axAcroPDF1.setShowToolbar(true);
            }

            return 0;
        }

        /// <summary>
        /// Stores the gf_dm_ixlabex form in one transaction as frm_tipo 2 with a single fm_forma
        /// row. For each row in gf_list_og's list view it creates a new preg_pregunta, links it to
        /// the form and its group at position i+1, and, for type-0 rows, adds blank options at
        /// positions 1 to pc. Returns the new fm_id.
        /// </summary>
        public long create_form_ixlabex_bd()
        {
            //connection to data base query object
            ADODB.Connection cn = new ADODB.ConnectionClass();
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            ADODB.Command cmd = new ADODB.CommandClass();
            Object obj = System.Type.Missing;

            string f_name, f_desc;
            int opc_len = 0;
            int bcc_st = 0;

            cn.Open(GlobalParams.ConnStr, null, null, 0);

            cn.BeginTrans();

            //insert and form
            f_name = GF_FormManager.GetInstance().gf_dm_ixlabex.get_frm_name();
            f_desc = GF_FormManager.GetInstance().gf_dm_ixlabex.get_frm_descr();

            string aux;
            string item;
            string form_id;
            string fo_id;
            string cid;
            int cid_ind;
            System.Windows.Forms.ListView lv;
            int i, pc;

            string date_pre;

            System.DateTime val = GF_FormManager.GetInstance().gf_dm_ixlabex.dt_date.Value;

            date_pre = val.ToString("yyyy-MM-dd");

            cid_ind = GF_FormManager.GetInstance().gf_dm_ixlabex.cb_curso.SelectedIndex;
            cid = GF_FormManager.GetInstance().gf_dm_ixlabex.curso_id[cid_ind].ToString();

            opc_len = GF_FormManager.GetInstance().gf_dm_ixlabex.cb_id_len.SelectedIndex + 2;

            if(GF_FormManager.GetInstance().gf_dm_ixlabex.cb_incl_corp.Checked)
            {
                bcc_st=1;
            }
            else
            {
                bcc_st=0;
            }

            aux = "insert into frm_formulario(frm_nombre,frm_descr,frm_fecha_gen,frm_fecha_rend,usu_id,cur_id,frm_largo_id,frm_info_corp,frm_tipo) values ";
            aux += "(?,?,now(),'"+date_pre+"'," + GlobalParams.UserID + "," + cid + "," + opc_len + "," + bcc_st + ",2)";

            exec_with_text(cn, aux, f_name, f_desc);

            // As in create_test_bd, the new form is taken as this user's highest frm_id within the
            // transaction.
            aux = "select max(frm_id) from frm_formulario where usu_id=" + GlobalParams.UserID; 

            rs.Open(aux, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            form_id = rs.Fields[0].Value.ToString();

            rs.Close();

            //insert the form reference in the form table (this appears as fm_forma in the database)
            //generate the form
            item = ("insert into fm_forma(frm_id) values ");
            item += ("("+form_id+")");

            cmd.ActiveConnection = cn;
            cmd.CommandText = item;
            cmd.Execute(out obj, ref obj, 0);

            item = "select max(fm_id) from fm_forma where frm_id="+form_id;
            rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            fo_id = rs.Fields[0].Value.ToString();
            rs.Close();

            //generate question in data base
            lv = GF_FormManager.GetInstance().gf_list_og.lv_list_preg;

            //creating the new groups in the gf_list_og
            GF_FormManager.GetInstance().gf_list_og.insert_groups_bd();

            // pc is stored as fp_id. For a type-0 row it is the option count, and for other rows
            // it is the fixed value 6.
            for (i = 0; i < lv.Items.Count; i++)
            {
                //crear la pregunta
                //determinar si pregunta abierta o de opcion
                if (System.Convert.ToInt32(((qst_data)lv.Items[i].Tag).qst_typ) == 0)
                {
                    pc = ((qst_data)lv.Items[i].Tag).opc_num;
                }
                else
                {
                    pc = 6;
                }

                //generar pregunta
                item = ("insert into preg_pregunta(usu_id,preg_fecha_creacion,fp_id,preg_publica,tp_id,preg_fijar_pos) values ");
                // The new question row takes the current user, now() as creation date, pc, and the
                // constants 0, 2 and 1.
                item += ("(" + GlobalParams.UserID + ",now()," + pc + ",0,2,1)");

                cmd.ActiveConnection = cn;
                cmd.CommandText = item;
                cmd.Execute(out obj, ref obj, 0);

                // The question just inserted is taken as this user's highest preg_id.
                item = "select max(preg_id) from preg_pregunta where usu_id=" + GlobalParams.UserID;
                
                rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                String pid = rs.Fields[0].Value.ToString();

                rs.Close();

                // The item's grp_id is used as a position in gf_list_og.grp_id, not as the stored
                // id, and is cast to int for indexing.
                long selectedIndex = ((qst_data)lv.Items[i].Tag).grp_id;
                string gid = GF_FormManager.GetInstance().gf_list_og.grp_id[(int)selectedIndex].ToString();

                //asociar pregunta ---> form
                item = ("insert into preg_pregunta_frm_formulario(preg_id,frm_id,grp_id) values ");
                item += ("(" + pid + "," + form_id + "," + gid + ")");

                cmd.ActiveConnection = cn;
                cmd.CommandText = item;
                cmd.Execute(out obj, ref obj, 0);

                //insert into fm_forma_preg_pregunta_frm_formulario
                item = ("insert into fm_forma_preg_pregunta_frm_formulario(fm_id,preg_id,frm_id,fpf_pos) values ");
                // Positions follow list view order and start at 1, so the third row gets fpf_pos
                // 3.
                item += ("(" + fo_id + "," + pid + "," + form_id + "," + System.Convert.ToString(i+1) + ")");

                cmd.ActiveConnection = cn;
                cmd.CommandText = item;
                cmd.Execute(out obj, ref obj, 0);

                if (System.Convert.ToInt32(((qst_data)lv.Items[i].Tag).qst_typ) == 0)
                {
                    int j;
                    // A type-0 question with opc_num 4 gets four op_opcion rows with value 0 and
                    // pof_pos 1 to 4. Each option id is read back as the highest op_id for the
                    // question.
                    for (j=0; j<pc; j++)
                    {
                        //generar opciones
                        item = ("insert into op_opcion(preg_id,op_valor) values ");
                        item += ("(" + pid + ",0)");

                        cmd.ActiveConnection = cn;
                        cmd.CommandText = item;
                        cmd.Execute(out obj, ref obj, 0);

                        item = "select max(op_id) from op_opcion where preg_id="+pid;

                        rs.Open(item, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        String opid = rs.Fields[0].Value.ToString();

                        rs.Close();

                        //asociar pof_pos_opcion_form
                        item = ("insert into pof_pos_opcion_form(op_id,fm_id,preg_id,frm_id,pof_pos) values ");
                        item += ("(" + opid + "," + fo_id + "," + pid + "," + form_id + "," + System.Convert.ToString(j+1) + ")");

                        cmd.ActiveConnection = cn;
                        cmd.CommandText = item;
                        cmd.Execute(out obj, ref obj, 0);
                    }
                }
            }

            cn.CommitTrans();

            cn.Close();

            // The fm_id is returned because it names the data folder and is printed on the answer
            // sheet.
            return System.Convert.ToInt64(fo_id);
        }

        /// <summary>
        /// Recreates the folder for fm_id, writes the answer sheet without a preview, and then
        /// offers to save the PDF. Returns 0.
        /// </summary>
        public int create_form_document(long fm_id)
        {
            create_data_dir(fm_id);
            create_form_ixlabex_pdf(fm_id, 0);

            save_form_id_to_file(fm_id);

            return 0;
        }

        /// <summary>
        /// Opens a save dialog filtered to *.pdf, owned by a hidden form that the skin library
        /// skips. On OK it copies pre\answer_sheet.pdf to the chosen path, overwriting any file
        /// there. On cancel nothing is copied. Returns 0 in both cases.
        /// </summary>
        public int save_form_id_to_file(long fm_id)
        {
            string ans_pdf = "";
            string des_pdf2 = "";

            Form temp = new Form();
            temp.Visible = false;
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.ExcludeWnd(temp.Handle.ToInt32(), true);

            /* get the destination file */
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = GF_Locale.GF_VISTAPREVIA_FILE_SAVE_FILTER+"|*.pdf";
            saveDialog.FilterIndex = 1;
            saveDialog.Title = GF_Locale.GF_VISTAPREVIA_FILE_SAVE_TITLE;
            /* set the parent form as sibling */
            temp.BringToFront();


            if (saveDialog.ShowDialog(temp) == DialogResult.OK)
            {
                ans_pdf = GlobalParams.AppPath + "\\data\\" + fm_id + "\\pre\\answer_sheet.pdf";
                des_pdf2 = saveDialog.FileName;

                System.IO.File.Copy(ans_pdf, des_pdf2, true);
            }

            this.BringToFront();

            return 0;
        }

        /// <summary>
        /// The button shows the print instructions modally each time it is clicked, whatever the
        /// stored preference says.
        /// </summary>
        private void bt_print_inst_Click(object sender, EventArgs e)
        {
            GF_VistaPrevia_PrintPop ad_pop = new GF_VistaPrevia_PrintPop();
            ad_pop.ShowDialog();
        }

        /// <summary>
        /// Reads the user's 'activada' flag for preference GlobalParams.PrefToID(3). The popup is
        /// shown, owned by this form, unless that flag is 0. A user without a row keeps gid = 1 and
        /// sees the popup. Returns 0.
        /// </summary>
        public int show_print_inst()
        {
            //connection to data base query object
            ADODB.Connection cn = new ADODB.ConnectionClass();
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            ADODB.Command cmd = new ADODB.CommandClass();
    
            String query = "";
            int gid = 1;


            cn.Open(GlobalParams.ConnStr, null, null, 0);

            query = "Select activada from preu_preferencias_usuario_usu_usuario where usu_id = " + GlobalParams.UserID.ToString() + " ";
            query += "and preu_id = " + GlobalParams.PrefToID(3).ToString() + ";";

            rs.Open(query, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

            if (rs.RecordCount > 0)
            {
                // Only the first matching row's value is used.
                gid = System.Convert.ToInt32(((Field)rs.Fields["activada"]).Value);
            }

            rs.Close();
            cn.Close();

            if (gid != 0)
            {
                GF_VistaPrevia_PrintPop ad_pop = new GF_VistaPrevia_PrintPop();
                ad_pop.Owner = this;
                ad_pop.ShowDialog();
            }

            return 0;
        }
    }
}
