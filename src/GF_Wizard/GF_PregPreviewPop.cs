using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ADODB;

namespace bratelin.GF_Wizard
{
	/// <summary>
	/// Modal preview of one question. It builds the converter's input file from the database, runs
	/// test2pdf.exe and shows the resulting PDF in the Acrobat control.
	/// </summary>
	public class GF_PregPreviewPop : System.Windows.Forms.Form
	{
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private AxAcroPDFLib.AxAcroPDF axAcroPDF1;
		private System.Windows.Forms.Button bt_ok;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GF_PregPreviewPop));
			this.axAcroPDF1 = new AxAcroPDFLib.AxAcroPDF();
			this.bt_ok = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).BeginInit();
			this.SuspendLayout();
			// 
			// axAcroPDF1
			// 
			this.axAcroPDF1.Enabled = true;
			this.axAcroPDF1.Location = new System.Drawing.Point(12, 12);
			this.axAcroPDF1.Name = "axAcroPDF1";
			this.axAcroPDF1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAcroPDF1.OcxState")));
			this.axAcroPDF1.Size = new System.Drawing.Size(750, 476);
			this.axAcroPDF1.TabIndex = 2;
			// 
			// bt_ok
			// 
			this.bt_ok.Location = new System.Drawing.Point(645, 494);
			this.bt_ok.Name = "bt_ok";
			this.bt_ok.Size = new System.Drawing.Size(117, 42);
			this.bt_ok.TabIndex = 1;
			this.bt_ok.Text = "button1";
			this.bt_ok.UseVisualStyleBackColor = true;
			this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
			// 
			// GF_PregPreviewPop
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(774, 548);
			this.Controls.Add(this.bt_ok);
			this.Controls.Add(this.axAcroPDF1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GF_PregPreviewPop";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GF_ListOG_Add";
			this.Load += new System.EventHandler(this.GF_PregPreviewPop_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GF_PregPreviewPop_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).EndInit();
			this.ResumeLayout(false);
		}

		public GF_PregPreviewPop()
		{
			InitializeComponent();
		}

		private void GF_PregPreviewPop_Load(object sender, EventArgs e)
		{
			DMSoft.SkinCrafter c = new DMSoft.SkinCrafter();

			this.Text = GF_Locale.GF_PREGPREVIEWPOP_TITLE;
			bt_ok.Text = GEN_Locale.GEN_OK;
		}

		/// <summary>
		/// Closing is always cancelled and the form is only hidden, so one instance can be shown
		/// again. Disposing it is left to the owner.
		/// </summary>
		private void GF_PregPreviewPop_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Hide();
            e.Cancel = true;		
			// Under Mono a modal window ended by Hide leaves the other windows disabled.
			foreach (Form f in Application.OpenForms)
				if (f != this) f.Enabled = true;
		}

		public int show_preview_pdf(Int64 qid)
		{
			//Verificar si existe el directorio de preguntas custodiado
			//Borrarlo si es que existe
			//Crearlo
			/***********************************************************************/
			qst_data qst_d;
			BinaryWriter bw;
			FileStream fs;
			string fpath;
			Byte[] chars;
			//First of all ensure having memory available just to avoid 
			//to have problems with the other STE tool
			GC.Collect();
			GC.WaitForPendingFinalizers();

			// Removes the previous run's files. Delete failures are swallowed, so stale files can
			// remain. The data file below is opened with FileMode.Create, so it is truncated
			// either way.
			if (Directory.Exists(GlobalParams.AppPath + "\\data"))
			{
				try
				{
					Directory.Delete(GlobalParams.AppPath + "\\data", true);
				}
				catch { }
			}

			try
			{
				Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\0\\pre");
				Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\0\\post");
			}
			catch { }

			// This path is built from GlobalParams.AppPath, so it lands in the folder just created
			// whatever the working directory is.
			fpath = GlobalParams.AppPath + "\\data\\0\\pre\\test2pdf.txt";
			fs = new FileStream(fpath, FileMode.Create);
			bw = new BinaryWriter(fs, Encoding.GetEncoding(1252));

			qst_d = new qst_data();

			// qst_d must be filled before the question-dependent part is written, because
			// series_id decides prev_mode and whether a shared-section chunk is written.
			load_qst_data(qid, ref qst_d);

			//Write the Header
			chars = Encoding.GetEncoding(1252).GetBytes(GlobalParams.LCSignature.PadRight(200));
			// The header is 13 fields of 200 characters each, which is 2600 bytes in code page
			// 1252. PadRight never truncates, so a longer value makes its field longer and shifts
			// every field after it.
			bw.Write(chars);
			//Corporation name
			string cname = AP_Misc.get_corp_name();
			chars = Encoding.GetEncoding(1252).GetBytes(cname.PadRight(200));
			bw.Write(chars);
			//Title
			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_PREVIEW.PadRight(200));
			bw.Write(chars);
			//Title
			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_AUTH_LAB.PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_DESCR_LAB.PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_DATE_LAB.PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_FORM_LAB.PadRight(200));
			bw.Write(chars);
			// The four "dummy" fields keep the header at 13 fields.
			chars = Encoding.GetEncoding(1252).GetBytes("dummy".PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes("dummy".PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes("dummy".PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes("dummy".PadRight(200));
			bw.Write(chars);

			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_SECCOM_INFO1.PadRight(200));
			bw.Write(chars);
			chars = Encoding.GetEncoding(1252).GetBytes(AP_Wizard.AP_Locale.AP_TEST2PDF_SECCOM_INFO2.PadRight(200));
			bw.Write(chars);
			byte prev_mode;
			// prev_mode 2 means a shared-section chunk comes before the question chunk. 1 means
			// only the question chunk follows.
			if (qst_d.series_id != 0)
				prev_mode = 2;
			else
				prev_mode = 1;


			bw.Write(prev_mode);
			//Number of questions asociated with the pdf file
			byte nquest = 1;
			// nquest is always 1 here. The chunks start right after these two bytes, at offset
			// 2602 when every header field fit in 200 characters.
			bw.Write(nquest);
			//Section communicated data
			if (qst_d.series_id != 0)
				seccom_to_pdf(ref bw, ref qst_d);
			//Question data
            qst_to_pdf(ref bw, ref qst_d);
			// The writer and stream are closed before the converter runs, so the buffered data is
			// on disk when it reads the file.
			bw.Close();
			fs.Close();

			//I will call to the non managed exe to process the data
			//and output a valid PDF file
			//This module need to run on folder data/0/pre and will put
			//results on data/0/post directory
			Functions.Execute("test2pdf.exe", "0 1");

			//Now i can show the PDF file on the browser control
			axAcroPDF1.src = GlobalParams.AppPath + "\\data\\0\\post\\test.pdf";
			axAcroPDF1.gotoFirstPage();
			axAcroPDF1.setShowToolbar(true);
			return 0;
		}//func

		/// <summary>
		/// Writes the shared-section chunk. It expects a row in sc_seccion_comun_preg_pregunta for
		/// the question and reads only the first row. show_preview_pdf calls it only when series_id
		/// is not 0.
		/// </summary>
		public int seccom_to_pdf(ref BinaryWriter f, ref qst_data qst_d)
		{
			ADODB.Connection conn = new ADODB.Connection();
			ADODB.Recordset recordset = new ADODB.Recordset();
			QSTV1_Misc.CHNK_HEADER ch_h;
			byte[] chars;
			string query = "";
			string scom_id;
			string body = "";
			string tmpdb;

			//Variables selection and toupdate
			string loc_qst_img = "";

			//Open the connection to the database
			conn.Open(GlobalParams.ConnStr, null, null, 0);

			query = "select b.sc_id,b.sc_glosa ";
			query += "from sc_seccion_comun_preg_pregunta a ";
			query += "join sc_seccion_comun b ";
			query += "on a.preg_id=" + qst_d.qid + " ";
			query += "and a.sc_id=b.sc_id ";
			recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
				LockTypeEnum.adLockOptimistic, -1);
			scom_id = recordset.Fields[0].Value.ToString();
			tmpdb = recordset.Fields[1].Value.ToString();
			recordset.Close();

			//Get the image for the seccion comun

			query = "select\timg_file ";
			query += "from \tsc_seccion_comun_img_imagen a ";
			query += "join\timg_imagen b ";
			query += "on\ta.sc_id=" + Convert.ToInt64(scom_id) + " ";
			query += "and\ta.img_id=b.img_id ";
			recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
				LockTypeEnum.adLockOptimistic, -1);
			// An image is embedded only when exactly one is linked; none or several means text
			// only. The image is placed ahead of the passage text.
			if (recordset.RecordCount == 1)
			{
				chars = (Byte[])recordset.Fields["img_file"].Value;
				// img_buf_fname is one shared buffer file that every image overwrites, so
				// img_to_pdf has to consume it before the next write.
				File.WriteAllBytes(QSTV1_Misc.img_buf_fname, chars);
				QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out loc_qst_img);
				loc_qst_img = QSTV1_Misc.pad_qst_img(loc_qst_img, QSTV1_Misc.PDF_ELEM.SECCOM);
				body += loc_qst_img;
			}

			recordset.Close();
			//End getting the image
			body += QSTV1_Misc.pad_qst_element(tmpdb, QSTV1_Misc.PDF_ELEM.SECCOM);
			//Update the header data
			ch_h = new QSTV1_Misc.CHNK_HEADER();
			f.Write(ch_h.version);
			ch_h.chunk_type = (byte)QSTV1_Misc.CHNK_TYP.SECCOM; //not used here from pdf module
			f.Write(ch_h.chunk_type);
			// Length in characters, which equals the byte count because code page 1252 encodes
			// each character as one byte.
			ch_h.byte_length = body.Length;
			f.Write(ch_h.byte_length);
			ch_h.preg_type = 0;
			f.Write(ch_h.preg_type);
			// series_len 1 and the three zero bytes differ from the question chunk. That chunk
			// writes 0 here and puts its romana and option counts in the same slots.
			ch_h.series_len = 1;
			f.Write(ch_h.series_len);
			//Will use only one
			f.Write((byte)0);
			f.Write((byte)0);
			f.Write((byte)0);

			//Realocated variables
			for (int i = 0; i < 5; i++)
			{
				f.Write((byte)0);
			}
			//Questions data
			f.Write(Encoding.GetEncoding(1252).GetBytes(ch_h.clasif));

			//Translate string for questions data to ascii readable chars
			chars = Encoding.GetEncoding(1252).GetBytes(body); //this don't tranlate special very well
															   //Write the binary data
			f.Write(chars);
			//Close the connection to the database
			conn.Close();
			return 0;
		}

		/// <summary>
		/// Writes the question chunk: the enunciado image and text, then each romana and each
		/// option for closed questions, then the terminator.
		/// </summary>
		public int qst_to_pdf(ref BinaryWriter f, ref qst_data qst_d)
		{
			ADODB.Connection conn = new ADODB.Connection();
			ADODB.Recordset recordset = new ADODB.Recordset();
			ADODB.Recordset recordset2 = new ADODB.Recordset();
			QSTV1_Misc.CHNK_HEADER ch_h;
			byte[] chars;
			string query = "";
			string glpr_id, rom_id;
			string body = "";
			string tmpdb, tmp2db;

			//Variables selection and toupdate
			string loc_qst_img = "";

			//Open the connection to the database
			conn.Open(GlobalParams.ConnStr, null, null, 0);

			//Get the glosa_pregunta id
			query = "select glpr_id,glpr_glosa from glpr_glosa_pregunta where preg_id=" + qst_d.qid;
			recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
				LockTypeEnum.adLockOptimistic, -1);
			glpr_id = recordset.Fields[0].Value.ToString();
			tmpdb = recordset.Fields[1].Value.ToString();
			recordset.Close();

			//Check whether to fetch an image for this glpr_pregunta
			//Fetch the works
			query = "select\timg_file ";
			query += "from \tglpr_glosa_pregunta_img_imagen a ";
			query += "join\timg_imagen b ";
			query += "on\ta.glpr_id=" + Convert.ToInt64(glpr_id) + " ";
			query += "and\ta.img_id=b.img_id ";
			recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
				LockTypeEnum.adLockOptimistic, -1);
			// As in the shared section, exactly one linked image is embedded, ahead of the text.
			if (recordset.RecordCount == 1)
			{
				chars = (Byte[])recordset.Fields["img_file"].Value;
				File.WriteAllBytes(QSTV1_Misc.img_buf_fname, chars);
				QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out loc_qst_img);
				loc_qst_img = QSTV1_Misc.pad_qst_img(loc_qst_img, QSTV1_Misc.PDF_ELEM.ENUNC);
				body += loc_qst_img;
			}
			recordset.Close();
			//End getting the image
			body += QSTV1_Misc.pad_qst_element(tmpdb, QSTV1_Misc.PDF_ELEM.ENUNC);


			//Get the romanas for the pregunta
			if (qst_d.qst_typ == QSTV1_Misc.QST_TYP.CLOSED)
			{
				query = "select rom_id,rom_glosa ";
				query += "from rom_romana where preg_id=" + qst_d.qid + " ";
				query += "order by rom_id asc";
				recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
					LockTypeEnum.adLockOptimistic, -1);
				while (!recordset.EOF)
				{
					rom_id = recordset.Fields[0].Value.ToString();
					tmpdb = recordset.Fields[1].Value.ToString();

					//Check if there is an image
					query = "select img_file ";
					query += "from rom_romana_img_imagen a ";
					query += "join img_imagen b ";
					query += "on a.rom_id=" + Convert.ToInt64(rom_id) + " ";
					query += "and a.img_id=b.img_id ";
					recordset2.Open(query, conn, CursorTypeEnum.adOpenStatic,
						LockTypeEnum.adLockOptimistic, -1);
					// For a romana, a single linked image replaces its text. Otherwise only the
					// text is written.
					if (recordset2.RecordCount == 1)
					{
						chars = (Byte[])recordset2.Fields["img_file"].Value;
						File.WriteAllBytes(QSTV1_Misc.img_buf_fname, chars);
						QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out loc_qst_img);
						loc_qst_img = QSTV1_Misc.pad_qst_img(loc_qst_img, QSTV1_Misc.PDF_ELEM.ROM);
						body += loc_qst_img;
					}
					else
						body += QSTV1_Misc.pad_qst_element(tmpdb, QSTV1_Misc.PDF_ELEM.ROM);
					recordset2.Close();
					recordset.MoveNext();
				}
				recordset.Close();

				//Get the opciones for question
				foreach (String op in qst_d.opcs)
				{
					// Options are written in the order of qst_d.opcs, not in database order.
					query = "select op_glosa ";
					query += "from op_opcion where op_id=" + Convert.ToInt64(op) + "";
					recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
							LockTypeEnum.adLockOptimistic, -1);
					tmp2db = recordset.Fields[0].Value.ToString();
					recordset.Close();

					//Check if there is an image
					query = "select img_file ";
					query += "from op_opcion_img_imagen a ";
					query += "join img_imagen b ";
					query += "on a.op_id=" + Convert.ToInt64(op) + " ";
					query += "and a.img_id=b.img_id ";
					recordset2.Open(query, conn, CursorTypeEnum.adOpenStatic,
						LockTypeEnum.adLockOptimistic, -1);
					// For an option, a single linked image replaces its text. Otherwise only the
					// text is written.
					if (recordset2.RecordCount == 1)
					{
						chars = (Byte[])recordset2.Fields["img_file"].Value;
						File.WriteAllBytes(QSTV1_Misc.img_buf_fname, chars);
						QSTV1_Misc.img_to_pdf(QSTV1_Misc.img_buf_fname, out loc_qst_img);
						loc_qst_img = QSTV1_Misc.pad_qst_img(loc_qst_img, QSTV1_Misc.PDF_ELEM.OPC);
						body += loc_qst_img;
					}
					else
						body += QSTV1_Misc.pad_qst_element(tmp2db, QSTV1_Misc.PDF_ELEM.OPC);
					recordset2.Close();
				}//foreach
			}//if(qst_d.qst_typ==QSTV1.QST_TYP.CLOSED)
			// The terminator is appended before byte_length is taken, so it is counted in it.
			body += (char)QSTV1_Misc.PDF_DELIM.END_QST;
			//Update the header data
			ch_h = new QSTV1_Misc.CHNK_HEADER();
			f.Write(ch_h.version);
			ch_h.chunk_type = (byte)QSTV1_Misc.CHNK_TYP.QST; //not used here from pdf module
			f.Write(ch_h.chunk_type);
			ch_h.byte_length = body.Length;
			f.Write(ch_h.byte_length);
			ch_h.preg_type = (Byte)qst_d.qst_typ;
			f.Write(ch_h.preg_type);
			ch_h.series_len = 0;
			f.Write(ch_h.series_len);
			//Will use only one
			f.Write((byte)qst_d.rom_num);
			f.Write((byte)qst_d.opc_num);
			f.Write((byte)0);

			//Realocated variables
			for (int i = 0; i < 5; i++)
			{
				f.Write((byte)0);
			}
			//Questions data
			f.Write(Encoding.GetEncoding(1252).GetBytes(ch_h.clasif));

			//Translate string for questions data to ascii readable chars
			chars = Encoding.GetEncoding(1252).GetBytes(body); //this don't tranlate special very well
															   //Write the binary data
			f.Write(chars);
			//Close the connection to the database
			conn.Close();
			return 0;
		}


		
		//Load the data for the question id into the header
		public int load_qst_data(Int64 qst_id, ref qst_data qst_d)
		{

			// Sets qid, the type, the counts and series_id on qst_d. Fields not assigned here keep
			// whatever qst_d already held.
			ADODB.Connection conn = new ADODB.Connection();
			ADODB.Recordset recordset = new ADODB.Recordset();
			ADODB.Recordset recordset2 = new ADODB.Recordset();

			//Open the connection to the database
			conn.Open(GlobalParams.ConnStr, null, null, 0);

			qst_d.qid = qst_id;
			//Clasificar si es cerrada o no
			string query = "select fp_id, preg_fijar_pos ";
			query += "from preg_pregunta ";
			query += "where preg_id=" + qst_d.qid + "";
			//Get the data
			recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
				LockTypeEnum.adLockOptimistic, -1);

			//Get the number of opciones
			if (Convert.ToInt32(recordset.Fields[0].Value) < 6)
			{
				// fp_id below 6 marks a closed question and also serves as its option count. For
				// example, fp_id 4 gives a closed question with 4 options. A value of 6 or more
				// gives an open question, and no counts are set.
				qst_d.qst_typ = QSTV1_Misc.QST_TYP.CLOSED;

				//See the number of romanas
				query = "select count(rom_id) ";
				query += "from rom_romana ";
				query += "where preg_id=" + qst_d.qid + " ";
				//Get the data
				recordset2.Open(query, conn, CursorTypeEnum.adOpenStatic,
					LockTypeEnum.adLockOptimistic, -1);

				qst_d.rom_num = Convert.ToInt32(recordset2.Fields[0].Value.ToString());
				recordset2.Close();

				// These values are read from the first recordset, which stays open across the
				// count query and is closed only after these reads.
				qst_d.opc_num = Convert.ToInt32(recordset.Fields[0].Value);
				qst_d.fixed_opc = Convert.ToInt32(recordset.Fields[1].Value);
				qst_d.set_opcs_seq();
			}
			else
			{
				qst_d.qst_typ = QSTV1_Misc.QST_TYP.OPEN;
			}

			recordset.Close();

			//See if the preguntsa already has a section comunicado
			query = "select sc_id ";
			query += "from sc_seccion_comun_preg_pregunta ";
			query += "where preg_id=" + qst_d.qid + "";
			//Get the data
			recordset.Open(query, conn, CursorTypeEnum.adOpenStatic,
				LockTypeEnum.adLockOptimistic, -1);
			// series_id is set only when exactly one link row exists. Otherwise it is left
			// unchanged.
			if (recordset.RecordCount == 1)
			{
				qst_d.series_id = Convert.ToInt32(recordset.Fields[0].Value);
			}
			
			//Close the connection to the database
			conn.Close();
			return 0;
		}//func

		private void bt_ok_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}//class


}//namespace
