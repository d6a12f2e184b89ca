/*
 * Builds a PDF preview of the question being edited and saves that question to the database
 * through ADO. show_preview_pdf writes a binary input file: a fixed block of 200-character text
 * fields, then an optional common-section chunk from seccom_to_pdf, then a question chunk from
 * qst_to_pdf. It then runs test2pdf.exe on that file and loads the resulting PDF into the embedded
 * AxAcroPDF viewer. save_new_closed and save_new_open each insert one question with all its parts
 * inside a single transaction and return the new preg_id. mod_closed and mod_open save a copy,
 * copy the original's four link sets onto it with fix_new_to_series_clasif, and then expire the
 * original. Question content comes from the other wizard pages held by the AP_FormManager
 * singleton, and every image passes through the one buffer file QSTV1_Misc.img_buf_fname, so each
 * image must be consumed before the next one is written.
 */
namespace bratelin
{
    using bratelin.AP_Wizard;
    using ADODB;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Wizard form with back, cancel and save buttons, a title label and a PDF viewer. Its button
    /// handlers only navigate or close the form. No handler in this class calls the public preview
    /// and save methods.
    /// </summary>
    public class AP_VistaPrevia : Form
    {
        private Button bt_back;
        private Button bt_cancel;
        private Button bt_save;
        private IContainer components = null;
        private Label lb_title;

        /// <summary>
        /// Only builds the controls here. Skinning and localized texts are applied later, in the
        /// Load handler.
        /// </summary>
        public AP_VistaPrevia()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs for every close request, including the Close call made by bt_cancel_Click.
        /// </summary>
        private void AP_VistaPrevia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form prompts the user. A hidden form closes without a prompt, and
            // e.Cancel keeps its default value.
            if (base.Visible)
            {
                // CloseWarning decides the outcome: a true result cancels the close and the form
                // stays open.
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
            }
        }

        /// <summary>
        /// Skins the form and its three buttons by their window handles. Reading Handle creates a
        /// handle that does not exist yet, so each control has a window before it is skinned.
        /// </summary>
        private void AP_VistaPrevia_Load(object sender, EventArgs e)
        {
            // One SkinCrafter instance applies all four custom skins. Each skin name is matched to
            // one window: the background or one of the three buttons.
            DMSoft.SkinCrafter crafter = new DMSoft.SkinCrafter();
            crafter.SetCustomSkinWnd(base.Handle.ToInt32(), "AP_Background", false);
            crafter.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            crafter.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "AP_BBack", false);
            crafter.SetCustomSkinWnd(this.bt_save.Handle.ToInt32(), "AP_BSave", false);
            // Replaces the placeholder texts "Form1" and "label1" that InitializeComponent sets
            // with localized strings from AP_Locale.
            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            this.lb_title.Text = AP_Locale.AP_VISTAPREVIA_TITLE;
        }

        /// <summary>
        /// Activates the form when the pointer enters its client area, so it gets focus without a
        /// click.
        /// </summary>
        private void AP_VistaPrevia_MouseEnter_1(object sender, EventArgs e)
        {
            base.Activate();
        }

        /// <summary>
        /// Steps the wizard back through the form manager. The manager receives this form as the
        /// current page.
        /// </summary>
        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }

        /// <summary>
        /// Cancel closes the form. That close passes through AP_VistaPrevia_FormClosing, so a
        /// visible form can still be kept open by CloseWarning.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Despite the button's name, this handler calls none of this class's save methods. It
        /// hands the current page to AP_FormManager.GetNext.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetNext(this);
        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets Form dispose the child
        /// controls, including the PDF viewer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs a statement that holds exactly one ? placeholder, binding text to it as a long
        /// wide-character value. The caller owns the connection and its transaction. A null text
        /// throws at text.Length before anything runs.
        /// </summary>
        private static void exec_with_text(Connection connection, string sql, string text)
        {
            // A new command per call keeps its Parameters collection at the single value that the
            // one placeholder needs.
            Command textCommand = new CommandClass();
            textCommand.ActiveConnection = connection;
            textCommand.CommandType = CommandTypeEnum.adCmdText;
            textCommand.CommandText = sql;
            // The size is the text length but at least 1. An empty string gets size 1 and "abc"
            // gets size 3, so the parameter never has size 0.
            Parameter textParam = textCommand.CreateParameter("txt_data", DataTypeEnum.adLongVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(text.Length, 1), text);
            textCommand.Parameters.Append(textParam);
            object textMissing = Type.Missing;
            // Type.Missing fills the records-affected output and the parameter-values argument, so
            // the appended parameter supplies the value. Options 0 leaves the command type set
            // above.
            textCommand.Execute(out textMissing, ref textMissing, 0);
        }

        /// <summary>
        /// Copies sister_qid's rows from four link tables (classification, objectives, level,
        /// complexity) onto new_qid, all inside one transaction on its own connection. Every id is
        /// first read into a list, then written as one multi-row insert per table. The method
        /// returns 1 on every path that reaches the end.
        /// </summary>
        public int fix_new_to_series_clasif(long sister_qid, long new_qid)
        {
            Connection connection = new ConnectionClass();
            Recordset recordset = new RecordsetClass();
            Command command = new CommandClass();
            object missingProp = Type.Missing;
            // One list per link table. Each holds the linked ids as strings, ready to splice into
            // insert text.
            ArrayList clasifIds = new ArrayList();
            ArrayList objIds = new ArrayList();
            ArrayList nivIds = new ArrayList();
            ArrayList compIds = new ArrayList();
            clasifIds.Clear();
            objIds.Clear();
            nivIds.Clear();
            compIds.Clear();
            // The reads and the inserts share this connection and its transaction. The inserts
            // therefore commit together or not at all.
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            connection.BeginTrans();
            string commandText = "select clp_id ";
            commandText = commandText + "from preg_pregunta_clp_clasif_preg ";
            commandText = commandText + "where preg_id=" + sister_qid;
            // A keyset cursor reports a real RecordCount, and that count drives the read loop. The
            // same cursor options are used for all four reads.
            recordset.Open(commandText, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            for (int j = 0; j < recordset.RecordCount; j++)
            {
                // Only the first column is read. Its value is turned into text because it is later
                // spliced into the insert as it stands.
                clasifIds.Add(recordset.Fields[0].Value.ToString());
                recordset.MoveNext();
            }
            // The recordset is closed before the next Open, because one Recordset object is reused
            // for all four queries.
            recordset.Close();
            string objSql = "select obj_id ";
            objSql = objSql + "from preg_pregunta_obj_objetivo ";
            objSql = objSql + "where preg_id=" + sister_qid;
            recordset.Open(objSql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            for (int k = 0; k < recordset.RecordCount; k++)
            {
                objIds.Add(recordset.Fields[0].Value.ToString());
                recordset.MoveNext();
            }
            recordset.Close();
            string nivSql = "select niv_id ";
            nivSql = nivSql + "from preg_pregunta_niv_nivel ";
            nivSql = nivSql + "where preg_id=" + sister_qid;
            recordset.Open(nivSql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            for (int m = 0; m < recordset.RecordCount; m++)
            {
                nivIds.Add(recordset.Fields[0].Value.ToString());
                recordset.MoveNext();
            }
            recordset.Close();
            string compSql = "select comp_id ";
            compSql = compSql + "from preg_pregunta_comp_complejidad_pregunta ";
            compSql = compSql + "where preg_id=" + sister_qid;
            recordset.Open(compSql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            for (int n = 0; n < recordset.RecordCount; n++)
            {
                compIds.Add(recordset.Fields[0].Value.ToString());
                recordset.MoveNext();
            }
            recordset.Close();
            // A table with no rows for sister_qid gets no insert. This avoids a statement that
            // would end in "values " with nothing after it.
            if (clasifIds.Count > 0)
            {
                string clasifInsert = "insert into preg_pregunta_clp_clasif_preg(preg_id,clp_id) values ";
                foreach (string clasifId in clasifIds)
                {
                    // Each id adds "(new_qid,id),". For example, new_qid 120 with clp_id 4 and 9
                    // gives "values (120,4),(120,9),".
                    clasifInsert = clasifInsert + "(" + new_qid + ",";
                    clasifInsert = clasifInsert + clasifId + "),";
                }
                // Removes the comma left after the last tuple, giving "values (120,4),(120,9)".
                clasifInsert = clasifInsert.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = clasifInsert;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Same build-and-trim pattern as above, for the objective links.
            if (objIds.Count > 0)
            {
                string objInsert = "insert into preg_pregunta_obj_objetivo(preg_id,obj_id) values ";
                foreach (string objId in objIds)
                {
                    objInsert = objInsert + "(" + new_qid + ",";
                    objInsert = objInsert + objId + "),";
                }
                objInsert = objInsert.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = objInsert;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Same pattern for the level links. The copy takes every row found, not just one.
            if (nivIds.Count > 0)
            {
                string nivInsert = "insert into preg_pregunta_niv_nivel(preg_id,niv_id) values ";
                foreach (string nivId in nivIds)
                {
                    nivInsert = nivInsert + "(" + new_qid + ",";
                    nivInsert = nivInsert + nivId + "),";
                }
                nivInsert = nivInsert.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = nivInsert;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Same pattern for the complexity links, ending the four copies.
            if (compIds.Count > 0)
            {
                string compInsert = "insert into preg_pregunta_comp_complejidad_pregunta(preg_id,comp_id) values ";
                foreach (string compId in compIds)
                {
                    compInsert = compInsert + "(" + new_qid + ",";
                    compInsert = compInsert + compId + "),";
                }
                compInsert = compInsert.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = compInsert;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // The commit comes only after all four inserts. A statement that throws leaves before
            // CommitTrans and Close.
            connection.CommitTrans();
            connection.Close();
            return 1;
        }

        /// <summary>
        /// Creates the three buttons, the title label and the AxAcroPDF viewer, and registers the
        /// Load, MouseEnter and FormClosing handlers. The viewer is set up between BeginInit and
        /// EndInit, and its saved state is restored from the form's resources. Layout is suspended
        /// until every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AP_VistaPrevia));
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_back = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.axAcroPDF1 = new AxAcroPDFLib.AxAcroPDF();
            ((ISupportInitialize) this.axAcroPDF1).BeginInit();
            base.SuspendLayout();
            this.bt_cancel.Location = new System.Drawing.Point(0xe0, 0x1e6);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(0x2d, 0x2d);
            this.bt_cancel.TabIndex = 3;
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new EventHandler(this.bt_cancel_Click);
            this.bt_save.Location = new System.Drawing.Point(0x2bd, 0x1e6);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(0x2d, 0x2d);
            this.bt_save.TabIndex = 1;
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new EventHandler(this.bt_save_Click);
            this.bt_back.Location = new System.Drawing.Point(0x26c, 0x1e6);
            this.bt_back.Name = "bt_back";
            this.bt_back.Size = new System.Drawing.Size(0x2d, 0x2d);
            this.bt_back.TabIndex = 4;
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new EventHandler(this.bt_back_Click);
            this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f);
            this.lb_title.Location = new System.Drawing.Point(0xee, 0x3a);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(0x1ec, 0x17);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "label1";
            this.axAcroPDF1.Enabled = true;
            this.axAcroPDF1.Location = new System.Drawing.Point(0xf1, 0x6b);
            this.axAcroPDF1.Name = "axAcroPDF1";
            this.axAcroPDF1.OcxState = (AxHost.State) manager.GetObject("axAcroPDF1.OcxState");
            this.axAcroPDF1.Size = new System.Drawing.Size(0x1e9, 0x159);
            this.axAcroPDF1.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.fondo_ajustado;
            base.ClientSize = new Size(0x30b, 0x220);
            base.Controls.Add(this.axAcroPDF1);
            base.Controls.Add(this.lb_title);
            base.Controls.Add(this.bt_back);
            base.Controls.Add(this.bt_save);
            base.Controls.Add(this.bt_cancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AP_VistaPrevia";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Form1";
            base.Load += new EventHandler(this.AP_VistaPrevia_Load);
            base.MouseEnter += new EventHandler(this.AP_VistaPrevia_MouseEnter_1);
            base.FormClosing += new FormClosingEventHandler(this.AP_VistaPrevia_FormClosing);
            ((ISupportInitialize) this.axAcroPDF1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Saves the edited question as a new row first, copies orig_qid's classification,
        /// objectives, level and difficulty onto it (the modify path never shows those pages) and
        /// expires orig_qid only afterwards, so a save that throws never reaches expire_qid. The
        /// result is always 0.
        /// </summary>
        public int mod_closed(long orig_qid)
        {
            // save_new_closed commits in its own transaction before fix_new_to_series_clasif opens
            // a second one. If the copy throws, the new question stays committed without the
            // copied links, and orig_qid is not expired.
            this.fix_new_to_series_clasif(orig_qid, this.save_new_closed());
            AP_Misc.expire_qid(orig_qid);
            return 0;
        }

        /// <summary>
        /// Same order as mod_closed: save, copy the classification links, then expire. A save that
        /// throws leaves orig_qid untouched, and the result is always 0.
        /// </summary>
        public int mod_open(long orig_qid)
        {
            // The commit points are the same as in mod_closed. save_new_open commits first, and
            // the link copy and the expiry follow as separate steps.
            this.fix_new_to_series_clasif(orig_qid, this.save_new_open());
            AP_Misc.expire_qid(orig_qid);
            return 0;
        }

        /// <summary>
        /// Appends one question chunk to f: a header written field by field, the classification
        /// field, then the encoded body. The body is assembled first, because its length goes into
        /// the header. Parts come from the statement, premise and option pages, with an image
        /// placed before text wherever both exist. The method returns 0.
        /// </summary>
        public int qst_to_pdf(ref BinaryWriter f)
        {
            int index;
            int pad;
            string text;
            string imgPdf = "";
            string body = "";
            int length = 0;
            // The statement image, when there is one, goes into body before the statement text.
            if (AP_FormManager.GetInstance().ap_enunc.pb_enunc.Image != null)
            {
                // img_to_file writes the shared buffer file, and img_to_pdf reads it right away.
                // Another image written in between would replace this one.
                AP_FormManager.GetInstance().ap_enunc.img_to_file();
                QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out imgPdf);
                imgPdf = QSTV1_Misc.pad_qst_img(imgPdf, QSTV1_Misc.PDF_ELEM.ENUNC);
                body = body + imgPdf;
            }
            string enuncText = AP_FormManager.GetInstance().ap_enunc.get_rb_text(extract_text_mode.TEST2PDF);
            // The statement text is always appended, even when it is empty.
            body = body + QSTV1_Misc.pad_qst_element(enuncText, QSTV1_Misc.PDF_ELEM.ENUNC);
            // Premises and options are only written for closed questions. An open question's chunk
            // holds just the statement.
            if (AP_FormManager.GetInstance().ap_tippreg.rb_closed.Checked)
            {
                // Scans premise slots 1 to 5. A slot with an image contributes only its image. A
                // slot without one contributes its text.
                index = 1;
                while (index <= 5)
                {
                    if (AP_FormManager.GetInstance().ap_respprim.get_pb_status(index) == 1)
                    {
                        AP_FormManager.GetInstance().ap_respprim.img_to_file(index);
                        QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out imgPdf);
                        imgPdf = QSTV1_Misc.pad_qst_img(imgPdf, QSTV1_Misc.PDF_ELEM.ROM);
                        body = body + imgPdf;
                    }
                    else
                    {
                        text = AP_FormManager.GetInstance().ap_respprim.get_rb_text(index, extract_text_mode.TEST2PDF);
                        // Empty premise text adds nothing, so unused slots leave no element in
                        // body.
                        if (text.Length != 0)
                        {
                            body = body + QSTV1_Misc.pad_qst_element(text, QSTV1_Misc.PDF_ELEM.ROM);
                        }
                    }
                    index++;
                }
                index = 1;
                // With a fixed sequence, options appear in slot order 1 to 5. Otherwise a random
                // subset is drawn and shuffled.
                if (AP_FormManager.GetInstance().ap_opciones.op_cfg.fixed_seq == 1)
                {
                    // Here length counts only the options actually emitted. For example, slots 1,
                    // 2 and 4 filled give length 3.
                    length = 0;
                    while (index <= 5)
                    {
                        if (AP_FormManager.GetInstance().ap_opciones.get_pb_status(index) == 1)
                        {
                            AP_FormManager.GetInstance().ap_opciones.img_to_file(index);
                            QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out imgPdf);
                            imgPdf = QSTV1_Misc.pad_qst_img(imgPdf, QSTV1_Misc.PDF_ELEM.OPC);
                            body = body + imgPdf;
                            length++;
                        }
                        else
                        {
                            string optText = AP_FormManager.GetInstance().ap_opciones.get_rb_text(index, extract_text_mode.TEST2PDF);
                            if (optText.Length != 0)
                            {
                                body = body + QSTV1_Misc.pad_qst_element(optText, QSTV1_Misc.PDF_ELEM.OPC);
                                length++;
                            }
                        }
                        index++;
                    }
                }
                else
                {
                    length = 0;
                    // A forced count above 0 wins. Otherwise the count is the number of options,
                    // capped at 5: 7 options give 5, and 3 options give 3.
                    if (AP_FormManager.GetInstance().ap_opciones.op_cfg.forced_show_in_test > 0)
                    {
                        length = AP_FormManager.GetInstance().ap_opciones.op_cfg.forced_show_in_test;
                    }
                    else
                    {
                        length = AP_FormManager.GetInstance().ap_opciones.count();
                        if (length > 5)
                        {
                            length = 5;
                        }
                    }
                    // order collects distinct positions in the order they are drawn. That draw
                    // order becomes the display order.
                    ArrayList order = new ArrayList();
                    Random random = new Random();
                    int picked = 0;
                    int pick = 0;
                    // The loop ends only once length distinct positions have been drawn, so it
                    // relies on length not exceeding count().
                    while (picked < length)
                    {
                        // Next(1, count()+1) returns a value from 1 to count() inclusive.
                        // Duplicates are drawn again, so with 7 options and length 5 the result
                        // could be [3,7,1,5,2].
                        pick = random.Next(1, AP_FormManager.GetInstance().ap_opciones.count() + 1);
                        if (!order.Contains(pick))
                        {
                            order.Add(pick);
                            picked++;
                        }
                    }
                    // The key position must always be shown to the student.
                    int keyPos = AP_FormManager.GetInstance().ap_opciones.get_key_pos();
                    // If the draw missed the key, a random slot is overwritten with it. For keyPos
                    // 4 and slot 2, [3,7,1,5,2] becomes [3,7,4,5,2], so length does not change.
                    if (!order.Contains(keyPos))
                    {
                        pick = random.Next(0, length);
                        order[pick] = keyPos;
                    }
                    foreach (int pos in order)
                    {
                        // A drawn position is mapped through get_rbpb_index, plus 1, to the slot
                        // index that get_pb_status, img_to_file and get_rb_text take.
                        int optIndex = AP_FormManager.GetInstance().ap_opciones.get_rbpb_index(pos) + 1;
                        if (AP_FormManager.GetInstance().ap_opciones.get_pb_status(optIndex) == 1)
                        {
                            AP_FormManager.GetInstance().ap_opciones.img_to_file(optIndex);
                            QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out imgPdf);
                            imgPdf = QSTV1_Misc.pad_qst_img(imgPdf, QSTV1_Misc.PDF_ELEM.OPC);
                            body = body + imgPdf;
                        }
                        else
                        {
                            // A drawn option whose text is empty adds nothing to body, although it
                            // still counts in length.
                            text = AP_FormManager.GetInstance().ap_opciones.get_rb_text(optIndex, extract_text_mode.TEST2PDF);
                            if (text.Length != 0)
                            {
                                body = body + QSTV1_Misc.pad_qst_element(text, QSTV1_Misc.PDF_ELEM.OPC);
                            }
                        }
                    }
                }
            }
            // The END_QST delimiter closes the body, and it is included in the length written
            // below.
            body = body + (char)QSTV1_Misc.PDF_DELIM.END_QST;
            // The field writes that follow form the chunk layout. seccom_to_pdf writes the same
            // sequence of fields.
            QSTV1_Misc.CHNK_HEADER header = new QSTV1_Misc.CHNK_HEADER();
            f.Write(header.version);
            header.chunk_type = (byte)QSTV1_Misc.CHNK_TYP.QST;
            f.Write(header.chunk_type);
            // The length is the character count of body at this point.
            header.byte_length = body.Length;
            f.Write(header.byte_length);
            // The type byte repeats the closed or open choice that decided whether premises and
            // options were built.
            if (AP_FormManager.GetInstance().ap_tippreg.rb_closed.Checked)
            {
                header.preg_type = (byte)QSTV1_Misc.QST_TYP.CLOSED;
            }
            else
            {
                header.preg_type = (byte)QSTV1_Misc.QST_TYP.OPEN;
            }
            f.Write(header.preg_type);
            header.series_len = 0;
            f.Write(header.series_len);
            // The premise count comes from count(), while the body scan above always covers slots
            // 1 to 5.
            f.Write(Convert.ToByte(AP_FormManager.GetInstance().ap_respprim.count()));
            // The shown-option count is 0 for open questions, because length never leaves its
            // initial value.
            f.Write(Convert.ToByte(length));
            // One zero byte follows, then five more zero bytes of padding. Together they keep the
            // header at a fixed size.
            f.Write((byte) 0);
            for (pad = 0; pad < 5; pad++)
            {
                f.Write((byte) 0);
            }
            // The classification field comes from a freshly built CHNK_HEADER. This method never
            // sets it.
            f.Write(Encoding.GetEncoding(0x4e4).GetBytes(header.clasif));
            // The body uses the same code page as the writer that show_preview_pdf opens.
            byte[] bytes = Encoding.GetEncoding(0x4e4).GetBytes(body);
            f.Write(bytes);
            return 0;
        }

        /// <summary>
        /// Stores a closed question and all its parts in one transaction and returns the new
        /// preg_id. Each insert that creates an id is followed on the same connection by a select
        /// max(...) or @@IDENTITY that reads the id back, so that read must stay directly after its insert.
        /// </summary>
        public long save_new_closed()
        {
            Connection connection = new ConnectionClass();
            Recordset recordset = new RecordsetClass();
            Command command = new CommandClass();
            object missingProp = Type.Missing;
            string prefix;
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            connection.BeginTrans();
            // fixed_seq equal to 1 is stored as 1, and any other value as 0.
            int fixedSeq = (AP_FormManager.GetInstance().ap_opciones.op_cfg.fixed_seq == 1) ? 1 : 0;
            int isPublic = AP_FormManager.GetInstance().ap_enunc.cb_publica.Checked ? 1 : 0;
            // The stored count follows the same rule as the preview: a forced count when it is
            // above 0, else the number of options capped at 5. This value is written into fp_id.
            int shownOptions = AP_FormManager.GetInstance().ap_opciones.op_cfg.forced_show_in_test;
            if (shownOptions == 0)
            {
                shownOptions = AP_FormManager.GetInstance().ap_opciones.count();
                if (shownOptions > 5)
                {
                    shownOptions = 5;
                }
            }
            string sql = "insert into preg_pregunta(usu_id,preg_fecha_creacion,preg_publica,preg_fijar_pos,fp_id,tp_id) ";
            // tp_id is 1 here and in save_new_open. The creation time comes from the database's
            // now().
            sql = sql + "values (" + GlobalParams.UserID + ",now()," + isPublic + "," + fixedSeq + "," + shownOptions + ",1)";
            command.ActiveConnection = connection;
            command.CommandText = sql;
            command.Execute(out missingProp, ref missingProp, 0);
            // The new question's id is read back as text and spliced into every later statement. A
            // null result would stop the method at ToString.
            sql = "select max(preg_id) from preg_pregunta where usu_id=" + GlobalParams.UserID;
            recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            string questionId = recordset.Fields[0].Value.ToString();
            recordset.Close();
            // The common section is stored only when its text is non-empty. An image with empty
            // text therefore saves nothing.
            if (AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.DATABASE).Length != 0)
            {
                // A seccom_id of 0 means that no stored section exists yet, so a new row is
                // created. Any other value is reused and linked.
                if (AP_FormManager.GetInstance().ap_seccom.seccom_id == 0L)
                {
                    sql = "insert into sc_seccion_comun(sc_glosa) values (?)";
                    exec_with_text(connection, sql, AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.DATABASE));
                    // @@IDENTITY is read on the same connection, directly after the section
                    // insert, to get the new sc_id.
                    sql = "Select @@IDENTITY;";
                    recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    string seccomId = recordset.Fields[0].Value.ToString();
                    recordset.Close();
                    // Caching the new id on the page makes a later save in this session take the
                    // reuse branch, instead of inserting the same section again.
                    AP_FormManager.GetInstance().ap_seccom.seccom_id = Convert.ToInt64(seccomId);
                    sql = "insert into sc_seccion_comun_preg_pregunta(sc_id,preg_id) values ";
                    prefix = sql;
                    sql = prefix + "(" + seccomId + "," + questionId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    // The image gets its own img_imagen row, and its id is linked to the section
                    // through sc_seccion_comun_img_imagen.
                    if (AP_FormManager.GetInstance().ap_seccom.pb_seccom.Image != null)
                    {
                        // A new command per binary insert carries only its one parameter. The
                        // shared command, used for plain statements, never gets parameters.
                        CommandClass imgCommand = new CommandClass();
                        AP_FormManager.GetInstance().ap_seccom.img_to_file();
                        byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                        sql = "insert into img_imagen (img_file) values (?)";
                        imgCommand.ActiveConnection = connection;
                        ParameterClass imgParam = new ParameterClass();
                        imgParam.Type = DataTypeEnum.adLongVarBinary;
                        imgParam.Value = imgBytes;
                        imgParam.Size = imgBytes.Length;
                        imgParam.Name = "lala";
                        imgParam.Direction = ParameterDirectionEnum.adParamInput;
                        imgCommand.Parameters.Append(imgParam);
                        imgCommand.CommandType = CommandTypeEnum.adCmdText;
                        imgCommand.CommandText = sql;
                        object imgMissing = Type.Missing;
                        imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                        sql = "Select @@IDENTITY;";
                        recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                        string imgId = recordset.Fields[0].Value.ToString();
                        recordset.Close();
                        sql = "insert into sc_seccion_comun_img_imagen(sc_id,img_id) values ";
                        prefix = sql;
                        sql = prefix + "(" + seccomId + "," + imgId + ")";
                        command.ActiveConnection = connection;
                        command.CommandText = sql;
                        command.Execute(out missingProp, ref missingProp, 0);
                    }
                }
                else
                {
                    // The link to the existing section is always added. Its text and image are
                    // rewritten only when the page reports them as modified.
                    sql = "insert into sc_seccion_comun_preg_pregunta(sc_id,preg_id) values ";
                    prefix = sql;
                    sql = prefix + "(" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id) + "," + questionId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    // modified equal to 1 updates the stored text with the current page text. The
                    // image step below also requires a picture on the page.
                    if (AP_FormManager.GetInstance().ap_seccom.modified == 1)
                    {
                        sql = "update sc_seccion_comun ";
                        sql = sql + "set sc_glosa=? ";
                        sql = sql + "where sc_id=" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id);
                        exec_with_text(connection, sql, AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.DATABASE));
                        CommandClass imgCommand = new CommandClass();
                        if (AP_FormManager.GetInstance().ap_seccom.pb_seccom.Image != null)
                        {
                            AP_FormManager.GetInstance().ap_seccom.img_to_file();
                            byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                            sql = "select img_id from sc_seccion_comun_img_imagen ";
                            sql = sql + "where sc_id=" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id);
                            recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                            // Exactly one linked image is overwritten in place. When there are
                            // none, or more than one, a new image is inserted and linked, and any
                            // existing links stay.
                            if (recordset.RecordCount == 1)
                            {
                                string imgId = recordset.Fields[0].Value.ToString();
                                recordset.Close();
                                sql = "update img_imagen set img_file=? where img_id=" + imgId;
                                imgCommand.ActiveConnection = connection;
                                Parameter imgParam = imgCommand.CreateParameter("img_data1", DataTypeEnum.adLongVarBinary, ParameterDirectionEnum.adParamInput, imgBytes.Length, imgBytes);
                                imgCommand.Parameters.Append(imgParam);
                                imgCommand.CommandType = CommandTypeEnum.adCmdText;
                                imgCommand.CommandText = sql;
                                imgCommand.Execute(out missingProp, ref missingProp, 0);
                            }
                            else
                            {
                                recordset.Close();
                                sql = "insert into img_imagen (img_file) values (?)";
                                imgCommand.ActiveConnection = connection;
                                Parameter imgParam = new ParameterClass();
                                imgParam.Type = DataTypeEnum.adLongVarBinary;
                                imgParam.Value = imgBytes;
                                imgParam.Size = imgBytes.Length;
                                imgParam.Name = "lala";
                                imgParam.Direction = ParameterDirectionEnum.adParamInput;
                                imgCommand.Parameters.Append(imgParam);
                                imgCommand.CommandType = CommandTypeEnum.adCmdText;
                                imgCommand.CommandText = sql;
                                object imgMissing = Type.Missing;
                                imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                                sql = "Select @@IDENTITY;";
                                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                                string imgId = recordset.Fields[0].Value.ToString();
                                recordset.Close();
                                sql = "insert into sc_seccion_comun_img_imagen(sc_id,img_id) values ";
                                prefix = sql;
                                sql = prefix + "(" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id) + "," + imgId + ")";
                                command.ActiveConnection = connection;
                                command.CommandText = sql;
                                command.Execute(out missingProp, ref missingProp, 0);
                            }
                        }
                    }
                }
            }
            // The statement text is stored through a bound parameter. Only the numeric question id
            // is spliced into the statement.
            sql = "insert into glpr_glosa_pregunta(glpr_glosa,preg_id) ";
            sql = sql + "values (?,";
            sql = sql + questionId + ")";
            exec_with_text(connection, sql, AP_FormManager.GetInstance().ap_enunc.get_rb_text(extract_text_mode.DATABASE));
            if (AP_FormManager.GetInstance().ap_enunc.pb_enunc.Image != null)
            {
                CommandClass imgCommand = new CommandClass();
                // The statement row's id is read back before the image is written, because the
                // image link needs glpr_id.
                sql = "select max(glpr_id) from glpr_glosa_pregunta where preg_id=" + questionId;
                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                string glprId = recordset.Fields[0].Value.ToString();
                recordset.Close();
                // The statement image passes through the shared buffer file and is read back as
                // bytes for the binary parameter.
                AP_FormManager.GetInstance().ap_enunc.img_to_file();
                byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                sql = "insert into img_imagen (img_file) values (?)";
                imgCommand.ActiveConnection = connection;
                ParameterClass imgParam = new ParameterClass();
                imgParam.Type = DataTypeEnum.adLongVarBinary;
                imgParam.Value = imgBytes;
                imgParam.Size = imgBytes.Length;
                imgParam.Name = "lala";
                imgParam.Direction = ParameterDirectionEnum.adParamInput;
                imgCommand.Parameters.Append(imgParam);
                imgCommand.CommandType = CommandTypeEnum.adCmdText;
                imgCommand.CommandText = sql;
                object imgMissing = Type.Missing;
                imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                sql = "Select @@IDENTITY;";
                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                string imgId = recordset.Fields[0].Value.ToString();
                recordset.Close();
                sql = "insert into glpr_glosa_pregunta_img_imagen(glpr_id,img_id) ";
                prefix = sql;
                sql = prefix + "values (" + glprId + "," + imgId + ")";
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Covers premise slots 1 through 5, the same slots as the preview. An image slot is
            // stored with the placeholder text 'dummy' and its image linked, and continue keeps it
            // from also storing text. A text slot is stored only when non-empty, so empty slots
            // leave no row.
            for (int i = 1; i <= 5; i++)
            {
                if (AP_FormManager.GetInstance().ap_respprim.get_pb_status(i) == 1)
                {
                    CommandClass imgCommand = new CommandClass();
                    sql = "insert into rom_romana(rom_glosa,preg_id) ";
                    sql = sql + "values ('dummy'," + questionId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    sql = "select max(rom_id) from rom_romana where preg_id=" + questionId;
                    recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    string romId = recordset.Fields[0].Value.ToString();
                    recordset.Close();
                    AP_FormManager.GetInstance().ap_respprim.img_to_file(i);
                    byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                    sql = "insert into img_imagen (img_file) values (?)";
                    imgCommand.ActiveConnection = connection;
                    ParameterClass imgParam = new ParameterClass();
                    imgParam.Type = DataTypeEnum.adLongVarBinary;
                    imgParam.Value = imgBytes;
                    imgParam.Size = imgBytes.Length;
                    imgParam.Name = "lala";
                    imgParam.Direction = ParameterDirectionEnum.adParamInput;
                    imgCommand.Parameters.Append(imgParam);
                    imgCommand.CommandType = CommandTypeEnum.adCmdText;
                    imgCommand.CommandText = sql;
                    object imgMissing = Type.Missing;
                    imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                    sql = "Select @@IDENTITY;";
                    recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    string imgId = recordset.Fields[0].Value.ToString();
                    recordset.Close();
                    sql = "insert into rom_romana_img_imagen(rom_id,img_id) ";
                    prefix = sql;
                    sql = prefix + "values (" + romId + "," + imgId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    continue;
                }
                string romText = AP_FormManager.GetInstance().ap_respprim.get_rb_text(i, extract_text_mode.DATABASE);
                if (romText.Length != 0)
                {
                    sql = "insert into rom_romana(rom_glosa,preg_id) ";
                    sql = sql + "values (?,";
                    sql = sql + questionId + ")";
                    exec_with_text(connection, sql, romText);
                }
            }
            // Scans option slots 1 to 19. Like the premises, an image slot stores placeholder text
            // plus a linked image, and an empty text slot stores no row.
            for (int j = 1; j < 20; j++)
            {
                int optionValue = 0;
                // The key option gets value 100 and every other option gets 0. For example, four
                // options with the key in slot 2 give 0, 100, 0, 0.
                if (AP_FormManager.GetInstance().ap_opciones.is_key(j))
                {
                    optionValue = 100;
                }
                else
                {
                    optionValue = 0;
                }
                if (AP_FormManager.GetInstance().ap_opciones.get_pb_status(j) == 1)
                {
                    CommandClass imgCommand = new CommandClass();
                    sql = "insert into op_opcion(op_glosa,preg_id,op_valor) values ";
                    prefix = sql;
                    sql = prefix + "('dummy'," + questionId + "," + optionValue + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    // The option's op_id is read back as this question's largest op_id, before the
                    // image row is inserted.
                    sql = "select max(op_id) from op_opcion where preg_id=" + questionId;
                    recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    string optionId = recordset.Fields[0].Value.ToString();
                    recordset.Close();
                    AP_FormManager.GetInstance().ap_opciones.img_to_file(j);
                    byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                    sql = "insert into img_imagen (img_file) values (?)";
                    imgCommand.ActiveConnection = connection;
                    ParameterClass imgParam = new ParameterClass();
                    imgParam.Type = DataTypeEnum.adLongVarBinary;
                    imgParam.Value = imgBytes;
                    imgParam.Size = imgBytes.Length;
                    imgParam.Name = "lala";
                    imgParam.Direction = ParameterDirectionEnum.adParamInput;
                    imgCommand.Parameters.Append(imgParam);
                    imgCommand.CommandType = CommandTypeEnum.adCmdText;
                    imgCommand.CommandText = sql;
                    object imgMissing = Type.Missing;
                    imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                    sql = "Select @@IDENTITY;";
                    recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    string imgId = recordset.Fields[0].Value.ToString();
                    recordset.Close();
                    sql = "insert into op_opcion_img_imagen(op_id,img_id) ";
                    prefix = sql;
                    sql = prefix + "values (" + optionId + "," + imgId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    // continue keeps an image option from also being stored as text.
                    continue;
                }
                string optionText = AP_FormManager.GetInstance().ap_opciones.get_rb_text(j, extract_text_mode.DATABASE);
                if (optionText.Length != 0)
                {
                    sql = "insert into op_opcion(op_glosa,preg_id,op_valor) values ";
                    prefix = sql;
                    sql = prefix + "(?," + questionId + "," + optionValue + ")";
                    // Option text is bound as a parameter, while the question id and the value are
                    // spliced into the statement.
                    exec_with_text(connection, sql, optionText);
                }
            }
            // get_selected_nodes is called before IDs is read. IDs is then split on commas into
            // one id per selected node.
            AP_FormManager.GetInstance().ap_clasiftema.get_selected_nodes();
            sql = "insert into preg_pregunta_clp_clasif_preg(preg_id,clp_id) values ";
            string[] clasifIds = AP_FormManager.GetInstance().ap_clasiftema.IDs.Split(new char[] { ',' });
            // Splitting an empty IDs string gives one empty element, so this check skips the
            // insert when nothing is selected. For example, "3,8" gives "(q,3),(q,8)".
            if (clasifIds[0] != "")
            {
                foreach (string clasifId in clasifIds)
                {
                    prefix = sql;
                    sql = prefix + "(" + questionId + "," + clasifId + "),";
                }
                sql = sql.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Objectives follow the same select, split and multi-row insert steps as the
            // classification above.
            AP_FormManager.GetInstance().ap_objs.get_selected_nodes();
            sql = "insert into preg_pregunta_obj_objetivo(preg_id,obj_id) values ";
            string[] objIds = AP_FormManager.GetInstance().ap_objs.IDs.Split(new char[] { ',' });
            if (objIds[0] != "")
            {
                foreach (string objId in objIds)
                {
                    prefix = sql;
                    sql = prefix + "(" + questionId + "," + objId + "),";
                }
                sql = sql.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            string nivId = AP_FormManager.GetInstance().ap_nivdif.get_niv_id();
            // A level id of "0" adds no row. Any other value is stored as the single level link.
            if (nivId != "0")
            {
                sql = "insert into preg_pregunta_niv_nivel(preg_id,niv_id) values ";
                prefix = sql;
                sql = prefix + "(" + questionId + "," + nivId + ")";
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            string difId = AP_FormManager.GetInstance().ap_nivdif.get_dif_id();
            // A complexity id of "0" is also skipped. Only one complexity row can be stored per
            // question.
            if (difId != "0")
            {
                sql = "insert into preg_pregunta_comp_complejidad_pregunta(preg_id,comp_id) values ";
                prefix = sql;
                sql = prefix + "(" + questionId + "," + difId + ")";
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Every insert above commits together here. An exception before this line skips the
            // commit and Close, and it also skips the return.
            connection.CommitTrans();
            connection.Close();
            // The id returned is the one read back by max(preg_id) right after the question
            // insert.
            return Convert.ToInt64(questionId);
        }

        /// <summary>
        /// Stores an open question in one transaction and returns its new preg_id. The steps match
        /// save_new_closed except that there are no premises or options. The fixed-position column
        /// gets 0 and fp_id gets 6. Ids are read back the same way, each directly after its insert
        /// on the same connection.
        /// </summary>
        public long save_new_open()
        {
            Connection connection = new ConnectionClass();
            Recordset recordset = new RecordsetClass();
            Command command = new CommandClass();
            object missingProp = Type.Missing;
            string prefix;
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            connection.BeginTrans();
            int isPublic = AP_FormManager.GetInstance().ap_enunc.cb_publica.Checked ? 1 : 0;
            string sql = "insert into preg_pregunta(usu_id,preg_fecha_creacion,preg_publica,preg_fijar_pos,fp_id,tp_id) ";
            // Unlike save_new_closed, nothing about options is read from the option page. Every
            // value but the user and the public flag is fixed.
            sql = sql + "values (" + GlobalParams.UserID + ",now()," + isPublic + ",0,6,1)";
            command.ActiveConnection = connection;
            command.CommandText = sql;
            command.Execute(out missingProp, ref missingProp, 0);
            sql = "select max(preg_id) from preg_pregunta where usu_id=" + GlobalParams.UserID;
            recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            string questionId = recordset.Fields[0].Value.ToString();
            recordset.Close();
            // The common-section handling is the same as in save_new_closed: only when its text is
            // non-empty, with a new row or a link to the cached seccom_id.
            if (AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.DATABASE).Length != 0)
            {
                if (AP_FormManager.GetInstance().ap_seccom.seccom_id == 0L)
                {
                    sql = "insert into sc_seccion_comun(sc_glosa) values (?)";
                    exec_with_text(connection, sql, AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.DATABASE));
                    sql = "Select @@IDENTITY;";
                    recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                    string seccomId = recordset.Fields[0].Value.ToString();
                    recordset.Close();
                    // The cached id lets a later save in this session reuse the section rather
                    // than insert a new one.
                    AP_FormManager.GetInstance().ap_seccom.seccom_id = Convert.ToInt64(seccomId);
                    sql = "insert into sc_seccion_comun_preg_pregunta(sc_id,preg_id) values ";
                    prefix = sql;
                    sql = prefix + "(" + seccomId + "," + questionId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    if (AP_FormManager.GetInstance().ap_seccom.pb_seccom.Image != null)
                    {
                        CommandClass imgCommand = new CommandClass();
                        AP_FormManager.GetInstance().ap_seccom.img_to_file();
                        byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                        sql = "insert into img_imagen (img_file) values (?)";
                        imgCommand.ActiveConnection = connection;
                        ParameterClass imgParam = new ParameterClass();
                        imgParam.Type = DataTypeEnum.adLongVarBinary;
                        imgParam.Value = imgBytes;
                        imgParam.Size = imgBytes.Length;
                        imgParam.Name = "lala";
                        imgParam.Direction = ParameterDirectionEnum.adParamInput;
                        imgCommand.Parameters.Append(imgParam);
                        imgCommand.CommandType = CommandTypeEnum.adCmdText;
                        imgCommand.CommandText = sql;
                        object imgMissing = Type.Missing;
                        imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                        sql = "Select @@IDENTITY;";
                        recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                        string imgId = recordset.Fields[0].Value.ToString();
                        recordset.Close();
                        sql = "insert into sc_seccion_comun_img_imagen(sc_id,img_id) values ";
                        prefix = sql;
                        sql = prefix + "(" + seccomId + "," + imgId + ")";
                        command.ActiveConnection = connection;
                        command.CommandText = sql;
                        command.Execute(out missingProp, ref missingProp, 0);
                    }
                }
                else
                {
                    sql = "insert into sc_seccion_comun_preg_pregunta(sc_id,preg_id) values ";
                    prefix = sql;
                    sql = prefix + "(" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id) + "," + questionId + ")";
                    command.ActiveConnection = connection;
                    command.CommandText = sql;
                    command.Execute(out missingProp, ref missingProp, 0);
                    if (AP_FormManager.GetInstance().ap_seccom.modified == 1)
                    {
                        sql = "update sc_seccion_comun ";
                        sql = sql + "set sc_glosa=? ";
                        sql = sql + "where sc_id=" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id);
                        exec_with_text(connection, sql, AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.DATABASE));
                        CommandClass imgCommand = new CommandClass();
                        if (AP_FormManager.GetInstance().ap_seccom.pb_seccom.Image != null)
                        {
                            AP_FormManager.GetInstance().ap_seccom.img_to_file();
                            byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                            sql = "select img_id from sc_seccion_comun_img_imagen ";
                            sql = sql + "where sc_id=" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id);
                            recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                            // An image is updated in place only when exactly one is linked.
                            // Otherwise a new image row is inserted and linked.
                            if (recordset.RecordCount == 1)
                            {
                                string imgId = recordset.Fields[0].Value.ToString();
                                recordset.Close();
                                sql = "update img_imagen set img_file=? where img_id=" + imgId;
                                imgCommand.ActiveConnection = connection;
                                Parameter imgParam = imgCommand.CreateParameter("img_data1", DataTypeEnum.adLongVarBinary, ParameterDirectionEnum.adParamInput, imgBytes.Length, imgBytes);
                                imgCommand.Parameters.Append(imgParam);
                                imgCommand.CommandType = CommandTypeEnum.adCmdText;
                                imgCommand.CommandText = sql;
                                imgCommand.Execute(out missingProp, ref missingProp, 0);
                            }
                            else
                            {
                                recordset.Close();
                                sql = "insert into img_imagen (img_file) values (?)";
                                imgCommand.ActiveConnection = connection;
                                Parameter imgParam = new ParameterClass();
                                imgParam.Type = DataTypeEnum.adLongVarBinary;
                                imgParam.Value = imgBytes;
                                imgParam.Size = imgBytes.Length;
                                imgParam.Name = "lala";
                                imgParam.Direction = ParameterDirectionEnum.adParamInput;
                                imgCommand.Parameters.Append(imgParam);
                                imgCommand.CommandType = CommandTypeEnum.adCmdText;
                                imgCommand.CommandText = sql;
                                object imgMissing = Type.Missing;
                                imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                                sql = "Select @@IDENTITY;";
                                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                                string imgId = recordset.Fields[0].Value.ToString();
                                recordset.Close();
                                sql = "insert into sc_seccion_comun_img_imagen(sc_id,img_id) values ";
                                prefix = sql;
                                sql = prefix + "(" + Convert.ToString(AP_FormManager.GetInstance().ap_seccom.seccom_id) + "," + imgId + ")";
                                command.ActiveConnection = connection;
                                command.CommandText = sql;
                                command.Execute(out missingProp, ref missingProp, 0);
                            }
                        }
                    }
                }
            }
            // The statement text is stored first, so that its glpr_id can be read back for the
            // optional image link.
            sql = "insert into glpr_glosa_pregunta(glpr_glosa,preg_id) ";
            sql = sql + "values (?,";
            sql = sql + questionId + ")";
            exec_with_text(connection, sql, AP_FormManager.GetInstance().ap_enunc.get_rb_text(extract_text_mode.DATABASE));
            if (AP_FormManager.GetInstance().ap_enunc.pb_enunc.Image != null)
            {
                CommandClass imgCommand = new CommandClass();
                sql = "select max(glpr_id) from glpr_glosa_pregunta where preg_id=" + questionId;
                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                string glprId = recordset.Fields[0].Value.ToString();
                recordset.Close();
                AP_FormManager.GetInstance().ap_enunc.img_to_file();
                byte[] imgBytes = AP_Misc.imgbuf2bytes(QSTV1_Misc.img_buf_fname);
                sql = "insert into img_imagen (img_file) values (?)";
                imgCommand.ActiveConnection = connection;
                ParameterClass imgParam = new ParameterClass();
                imgParam.Type = DataTypeEnum.adLongVarBinary;
                imgParam.Value = imgBytes;
                imgParam.Size = imgBytes.Length;
                imgParam.Name = "lala";
                imgParam.Direction = ParameterDirectionEnum.adParamInput;
                imgCommand.Parameters.Append(imgParam);
                imgCommand.CommandType = CommandTypeEnum.adCmdText;
                imgCommand.CommandText = sql;
                object imgMissing = Type.Missing;
                imgCommand.Execute(out imgMissing, ref imgMissing, 0);
                sql = "Select @@IDENTITY;";
                recordset.Open(sql, connection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
                string imgId = recordset.Fields[0].Value.ToString();
                recordset.Close();
                sql = "insert into glpr_glosa_pregunta_img_imagen(glpr_id,img_id) ";
                prefix = sql;
                sql = prefix + "values (" + glprId + "," + imgId + ")";
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // Classification, objectives, level and complexity are stored as in save_new_closed.
            // An empty IDs string, or a "0" id, skips its insert.
            AP_FormManager.GetInstance().ap_clasiftema.get_selected_nodes();
            sql = "insert into preg_pregunta_clp_clasif_preg(preg_id,clp_id) values ";
            string[] clasifIds = AP_FormManager.GetInstance().ap_clasiftema.IDs.Split(new char[] { ',' });
            if (clasifIds[0] != "")
            {
                foreach (string clasifId in clasifIds)
                {
                    prefix = sql;
                    sql = prefix + "(" + questionId + "," + clasifId + "),";
                }
                sql = sql.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            AP_FormManager.GetInstance().ap_objs.get_selected_nodes();
            sql = "insert into preg_pregunta_obj_objetivo(preg_id,obj_id) values ";
            string[] objIds = AP_FormManager.GetInstance().ap_objs.IDs.Split(new char[] { ',' });
            if (objIds[0] != "")
            {
                foreach (string objId in objIds)
                {
                    prefix = sql;
                    sql = prefix + "(" + questionId + "," + objId + "),";
                }
                sql = sql.TrimEnd(new char[] { ',' });
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            string nivId = AP_FormManager.GetInstance().ap_nivdif.get_niv_id();
            if (nivId != "0")
            {
                sql = "insert into preg_pregunta_niv_nivel(preg_id,niv_id) values ";
                prefix = sql;
                sql = prefix + "(" + questionId + "," + nivId + ")";
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            string difId = AP_FormManager.GetInstance().ap_nivdif.get_dif_id();
            if (difId != "0")
            {
                sql = "insert into preg_pregunta_comp_complejidad_pregunta(preg_id,comp_id) values ";
                prefix = sql;
                sql = prefix + "(" + questionId + "," + difId + ")";
                command.ActiveConnection = connection;
                command.CommandText = sql;
                command.Execute(out missingProp, ref missingProp, 0);
            }
            // The commit happens only after every insert has run. The return value is the preg_id
            // read back earlier.
            connection.CommitTrans();
            connection.Close();
            return Convert.ToInt64(questionId);
        }

        /// <summary>
        /// Writes the common-section chunk only when the branch page chose to add the question to a
        /// new series or to an existing one. Otherwise nothing is written. The method returns 0 in
        /// both cases.
        /// </summary>
        public int seccom_to_pdf(ref BinaryWriter f)
        {
            QSTV1_Misc.CHNK_HEADER header;
            byte[] bytes;
            string text;
            string imgPdf = "";
            string body = "";
            // This condition must stay identical to the one in show_preview_pdf, so that a chunk
            // count of 2 always has this chunk behind it.
            if (AP_FormManager.GetInstance().ap_bifurca.rb_add.Checked && (AP_FormManager.GetInstance().ap_addbifurca.rb_new_serie.Checked || AP_FormManager.GetInstance().ap_addbifurca.rb_to_serie.Checked))
            {
                // As in qst_to_pdf, the image comes before the text, and the shared buffer file is
                // converted before anything else overwrites it.
                if (AP_FormManager.GetInstance().ap_seccom.pb_seccom.Image != null)
                {
                    AP_FormManager.GetInstance().ap_seccom.img_to_file();
                    QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out imgPdf);
                    imgPdf = QSTV1_Misc.pad_qst_img(imgPdf, QSTV1_Misc.PDF_ELEM.SECCOM);
                    body = body + imgPdf;
                }
                text = AP_FormManager.GetInstance().ap_seccom.get_rb_text(extract_text_mode.TEST2PDF);
                body = body + QSTV1_Misc.pad_qst_element(text, QSTV1_Misc.PDF_ELEM.SECCOM);
                header = new QSTV1_Misc.CHNK_HEADER();
                f.Write(header.version);
                header.chunk_type = (byte)QSTV1_Misc.CHNK_TYP.SECCOM;
                f.Write(header.chunk_type);
                // The length is the character count of body. No END_QST delimiter is appended to
                // this chunk.
                header.byte_length = body.Length;
                f.Write(header.byte_length);
                header.preg_type = 0;
                f.Write(header.preg_type);
                // The series length is 1, and the type byte is 0, since this chunk is no question.
                header.series_len = 1;
                f.Write(header.series_len);
                // These three zero bytes take the places of the premise count, the option count
                // and the extra zero that qst_to_pdf writes. This keeps both headers the same
                // size.
                f.Write((byte) 0);
                f.Write((byte) 0);
                f.Write((byte) 0);
                for (int i = 0; i < 5; i++)
                {
                    f.Write((byte) 0);
                }
                // The classification field and the encoded body close the chunk, in the same order
                // as qst_to_pdf.
                f.Write(Encoding.GetEncoding(0x4e4).GetBytes(header.clasif));
                bytes = Encoding.GetEncoding(0x4e4).GetBytes(body);
                f.Write(bytes);
            }
            return 0;
        }

        /// <summary>
        /// Builds the converter input file, runs test2pdf.exe with arguments "0 1", and points the
        /// viewer at the PDF that the converter writes. The method returns 0. Writes and process
        /// start are not guarded, so any failure propagates to the caller.
        /// </summary>
        public int show_preview_pdf()
        {
            BinaryWriter writer;
            // The input path is fixed under the application folder. The output is expected at the
            // post path used further down.
            string path = GlobalParams.AppPath + @"\data\0\pre\test2pdf.txt";
            byte[] bytes;
            // FileMode.Create replaces the input file left by an earlier preview.
            FileStream output = new FileStream(path, FileMode.Create);
            writer = new BinaryWriter(output, Encoding.GetEncoding(0x4e4));
            // 13 text fields follow, each padded to 200 characters. PadRight does not shorten
            // longer strings, so a value over 200 characters would move every field after it.
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(GlobalParams.LCSignature.PadRight(200));
            writer.Write(bytes);
            // The corporate name comes from AP_Misc and takes the second field.
            string corpName = AP_Misc.get_corp_name();
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(corpName.PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_PREVIEW.PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_AUTH_LAB.PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_DESCR_LAB.PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_DATE_LAB.PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_FORM_LAB.PadRight(200));
            writer.Write(bytes);
            // Four fields hold the literal "dummy", which keeps the field count and positions
            // fixed.
            bytes = Encoding.GetEncoding(0x4e4).GetBytes("dummy".PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes("dummy".PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes("dummy".PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes("dummy".PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_SECCOM_INFO1.PadRight(200));
            writer.Write(bytes);
            bytes = Encoding.GetEncoding(0x4e4).GetBytes(AP_Locale.AP_TEST2PDF_SECCOM_INFO2.PadRight(200));
            writer.Write(bytes);
            // The chunk count is 2 when a common-section chunk will be written, and 1 otherwise.
            // This uses the same condition that seccom_to_pdf tests.
            byte chunkCount = (AP_FormManager.GetInstance().ap_bifurca.rb_add.Checked && (AP_FormManager.GetInstance().ap_addbifurca.rb_new_serie.Checked || AP_FormManager.GetInstance().ap_addbifurca.rb_to_serie.Checked)) ? ((byte) 2) : ((byte) 1);
            writer.Write(chunkCount);
            // A constant 1 byte follows the chunk count, just before the first chunk.
            byte marker = 1;
            writer.Write(marker);
            // The common-section chunk, when present, is written before the question chunk.
            if (chunkCount == 2)
            {
                this.seccom_to_pdf(ref writer);
            }
            this.qst_to_pdf(ref writer);
            // Closing the writer and the stream flushes the whole file before the converter is
            // started.
            writer.Close();
            output.Close();
            Functions.Execute("test2pdf.exe", "0 1");
            // The viewer loads the converter's output, shows the first page and shows its toolbar.
            this.axAcroPDF1.src = GlobalParams.AppPath + @"\data\0\post\test.pdf";
            this.axAcroPDF1.gotoFirstPage();
            this.axAcroPDF1.setShowToolbar(true);
            return 0;
        }

        /// <summary>
        /// The embedded PDF viewer created in InitializeComponent. show_preview_pdf sets its source
        /// to the generated file.
        /// </summary>
        private AxAcroPDFLib.AxAcroPDF axAcroPDF1;
    }
}
