/*
 * A dialog that imports one filled-in answer sheet and writes the marked answers into the rubric
 * list view of CR_FormManager. Pressing the button wipes the data folder under
 * GlobalParams.AppPath. It then fills data\ftmp\pre either with a scan or with a user-chosen
 * bitmap, and ImgProcess runs answer_scan.exe on each image there so text results land in
 * data\ftmp\post. Each .txt result is then parsed, and form, question and option ids are resolved
 * with ADODB queries. Error and Errtext carry any failure through these steps; one message is
 * shown at the end and the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


using ADODB;


using bratelin.CR_Wizard;

namespace bratelin
{
    public class  CR_PopImport : Form
    {

        /// <summary>
        /// Reset at the start of every click; any failing step sets it, later steps mostly still
        /// run, and only the last Errtext written is shown.
        /// </summary>
        private bool Error;
        private string Errtext = "";
        /// <summary>
        /// Not assigned in this class; every parsed sheet's form must equal it, and all question
        /// and option queries filter by it rather than by the form id read back from the database.
        /// </summary>
        public long FrmID;
        private System.ComponentModel.IContainer components;
        
        public CR_PopImport()
        {

            InitializeComponent();

        }

        private void CR_PopImport_Load(object sender, EventArgs e)
        {
           
            // Both custom skin calls target this dialog's own window handle.
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            Text =CR_Locale.CR_POPIMPORT_TITLEBAR;
            lb_1.Text = CR_Locale.CR_POPIMPORT_WIA_RADIO;
            lb_2.Text = CR_Locale.CR_POPIMPORT_FILE_RADIO;
            
            bt_import.Text = CR_Locale.CR_POPIMPORT_IMPORT_BUTTON;

        }

        private void bt_import_Click(object sender, EventArgs e)
        {

            String filename = "";
            // An invisible form, excluded from the skin, serves as owner of the OpenFileDialog.
            Form tForm = new Form();
            tForm.Visible = false;
           
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();
            skin.ExcludeWnd(tForm.Handle.ToInt32(), true);
            int n;

            // These hold their values across files and questions; frm_id and preg_id keep the
            // previous result when a query returns no row.
            long b_id = 0;
            long op_id = 0;
            long preg_id = 0;
            long frm_id = 0;
            int q = 0;
            int lim_q = 0;
            int p = 0;
            string line ="";
            Connection conn = new Connection();
            Recordset rs = new Recordset();

            string query = "";
            string _tdir = "";
            Errtext = "";
            Error = false;

            this.Cursor = Cursors.WaitCursor;
            // Removes output from any earlier import so old sheets are not parsed again; a failed
            // delete is ignored, so stale files can remain.
            if (Directory.Exists(GlobalParams.AppPath + "\\data"))
            {
                try
                {
                    Directory.Delete(GlobalParams.AppPath + "\\data", true);
                } 
                catch 
                {
                }
            }
    
            //init files system
            try
            {
                // Creating pre also creates data and ftmp; post is created here too and recreated
                // by ImgProcess.
                Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\ftmp\\pre");
                Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\ftmp\\post");
            }
            catch
            {
            }


            // rb_1 selects scanning, so an unchecked rb_1 means importing a bitmap file.
            if (!rb_1.Checked)
            {
                OpenFileDialog of = new OpenFileDialog();
                of.Filter = GEN_Locale.BMP_FILTER+"|*.bmp";
                of.Title = CR_Locale.CR_POPIMPORT_FDIALOG_TITLE;
                of.FilterIndex = 1;
                of.RestoreDirectory = true;
               
                tForm.BringToFront();
                if (of.ShowDialog(tForm) == DialogResult.OK)
                {
                    // Multiselect stays at its default of false, so FileNames holds one entry and
                    // the loop ends with that path.
                    for (n = 0; n <= of.FileNames.GetUpperBound(0); n++)
                    {
                        filename = of.FileNames[n];
                    }
                    // The chosen bitmap is copied into pre, overwriting a same-named file, and
                    // filename is repointed at the copy.
                    File.Copy(filename, GlobalParams.AppPath + "\\data\\ftmp\\pre\\" + Path.GetFileName(filename), true);
                    filename = GlobalParams.AppPath + "\\data\\ftmp\\pre\\" + Path.GetFileName(filename);
                    
                    Scan s = new Scan();
                    // Loading from a byte array leaves no lock on the file, which File.Replace
                    // later overwrites.
                    System.Drawing.Image mImg = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(filename)));
                    // Saved through a stream: System.Drawing under Mono takes a path with backslashes literally.
                    using (FileStream tmpfs = new FileStream(filename + ".tmp", FileMode.Create))
                        mImg.Save(tmpfs,System.Drawing.Imaging.ImageFormat.Bmp);
                    mImg = s.ResizeBitmap(mImg, 50);
                    using (FileStream tmpfs = new FileStream(filename + ".tmp", FileMode.Create))
                        mImg.Save(tmpfs,System.Drawing.Imaging.ImageFormat.Bmp);
                    mImg.Dispose();
                    // Moves the resized .tmp over the copy, removing the .tmp, so pre holds only
                    // the processed bitmap.
                    File.Replace(filename + ".tmp", filename, null, true);
                

                }
                this.BringToFront();


            }
            else
            {
                Scan objScan = new Scan();
                // On failure nothing is added to pre and ImgProcess is skipped.
                if (!objScan.ADFScan(GlobalParams.AppPath + "\\data\\ftmp\\pre",0,true))
                {
                    Error = true;
                    Errtext = GEN_Locale.RM_ERROR_SCANCON;
                }
            }

            // Parsing below runs even when this is skipped and reads whatever post holds.
            if (!Error)
            {
                //image processing
                ImgProcess();
            }

            //start answer processing

            //parse generated text files to gather marked answers

            _tdir = GlobalParams.AppPath + "\\data\\ftmp\\post";
          
            foreach (string fname in Directory.GetFiles(_tdir))
            {
                FileStream f;


            
                
                // Directory.GetFiles returns full paths, so only the extension test filters:
                // "sheet.txt" gives ".TXT" and is parsed, "sheet.bmp" is not.
                if (!(fname == "." | fname == "..") && !(Path.GetExtension(fname).ToString().ToUpper() != ".TXT"))
                {

                    f = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.Read);

                    // The first line must be numeric (Convert throws otherwise); a negative value
                    // is reported with CR_POPIMPORT_ERRBRAILE and the rest of that file is
                    // skipped.
                    if (Convert.ToInt64(Functions.GetFileLine(ref f, 1)) < 0)
                    {

                        Error = true;
                        Errtext = CR_Locale.CR_POPIMPORT_ERRBRAILE ;
                    }
                    else
                    {
                        //get brail
                        b_id = Functions.GetBraile(ref f);
                        // One connection per result file, closed after its questions are
                        // processed.
                        conn.Open(GlobalParams.ConnStr,null,null, 0);
                        // Finds the form that owns the fm_forma row with id b_id; if none exists,
                        // frm_id keeps its earlier value.
                        query = "Select FRM.frm_id as FID,frm_nombre,date(frm_fecha_rend) as date from frm_formulario FRM ";
                        query = query + "join fm_forma FM on FM.fm_id = " + (b_id) + " ";
                        query = query + "and FRM.frm_id = FM.frm_id; ";

                        rs.Open(query, conn, (CursorTypeEnum)(CursorTypeEnum.adOpenKeyset), LockTypeEnum.adLockOptimistic);
                        if (rs.RecordCount > 0)
                        {
                            frm_id = Convert.ToInt64(rs.Fields["FID"].Value);
                        }
                        rs.Close();
                        // A mismatch is reported, but the answers are still read against FrmID.
                        if (FrmID != frm_id)
                        {
                            Error = true;
                            Errtext = CR_Locale.CR_POPIMPORT_BRAILEMISSMATCH; ;
                        }

                        //get question count
                        query = "Select Count(p.preg_id) as C From preg_pregunta p Join preg_pregunta_frm_formulario pf ";
                        query = query + "on frm_id = " + FrmID + " ";
                        query = query + "and p.fp_id = " + GlobalParams.OpenQID + " ";
                        query = query + "and p.preg_id = pf.preg_id ";

                        // p counts the form's questions whose fp_id equals GlobalParams.OpenQID,
                        // and q counts the rest; both go to GetSCLine to pick each question's
                        // line.
                        rs.Open(query, conn, (CursorTypeEnum)(CursorTypeEnum.adOpenKeyset), LockTypeEnum.adLockOptimistic);
                        if (rs.RecordCount > 0)
                        {
                            p = Convert.ToInt32(rs.Fields["C"].Value);
                        }
                        rs.Close();

                        query = "Select Count(p.preg_id) as C From preg_pregunta p Join preg_pregunta_frm_formulario pf ";
                        query = query + "on frm_id = " + FrmID + " ";
                        query = query + "and p.fp_id <> " + GlobalParams.OpenQID + " ";
                        query = query + "and p.preg_id = pf.preg_id ";

                        rs.Open(query, conn, (CursorTypeEnum)(CursorTypeEnum.adOpenKeyset), LockTypeEnum.adLockOptimistic);
                        if (rs.RecordCount > 0)
                        {
                            q = Convert.ToInt32(rs.Fields["C"].Value);
                        }
                        rs.Close();


                        // Positions run 1 to q; if no question sits at position x, preg_id still
                        // holds the previous position's id.
                        for (int x = 1; x <= q; x++)
                        {
                            query = "Select preg_id from fm_forma_preg_pregunta_frm_formulario ";
                            query = query + "where fm_id = " + b_id + " ";
                            query = query + "and frm_id = " + FrmID + " ";
                            query = query + "and fpf_pos = " + x ;
                            rs.Open(query, conn, (CursorTypeEnum)(CursorTypeEnum.adOpenKeyset), LockTypeEnum.adLockOptimistic);
                            if (rs.RecordCount > 0)
                            {
                                preg_id = Convert.ToInt64(rs.Fields["preg_id"].Value);
                            }
                            rs.Close();
                           
                            // The line is a string of digits, one per option position; a non-digit
                            // character makes Convert.ToInt32 below throw.
                            line = Functions.GetSCLine(ref f, x,q,p);

                            //search for all possible marks

                            lim_q = 0;
                            op_id = 0;
                            // Every digit above zero is a mark; later marks overwrite earlier
                            // ones, so for "0101" op_id is the option at position 4 and lim_q is
                            // 4.
                            for (int y = 0; y < line.Length; y++)
                            {
                                if (Convert.ToInt32(line.Substring(y, 1)) > 0)
                                {
                                   
                                    query = "Select op_id from pof_pos_opcion_form ";
                                    query = query + "where fm_id = " + b_id + " ";
                                    query = query + "and frm_id = " + FrmID + " ";
                                    query = query + "and preg_id = " + preg_id + " ";
                                    query = query + "and pof_pos = " + (y + 1);
                                    rs.Open(query, conn, (CursorTypeEnum)(CursorTypeEnum.adOpenKeyset), LockTypeEnum.adLockOptimistic);
                                    if (rs.RecordCount > 0)
                                    {
                                        op_id = Convert.ToInt64(rs.Fields["op_id"].Value);
                                        lim_q = y + 1;
                                    }
                                    rs.Close();
                                  
                                   
                                }
                            }

                            // op_id is reset to 0 per question, so only questions with a mark that
                            // maps to an option change the list view.
                            if (op_id > 0)
                            {
                                // Rows are matched by their Tag holding the question id; column 2
                                // gets the letter from Pos2ABC and keeps the option id in its Tag.
                                foreach (ListViewItem item in CR_FormManager.GetInstance().cr_rubric.lvw_form.Items)
                                {
                                    if (Convert.ToInt64(item.Tag) == preg_id)
                                    {
                                        item.SubItems[2].Text = GlobalParams.Pos2ABC(lim_q);
                                        item.SubItems[2].Tag = op_id;
                                       
                                    }
                                }
                            }

                        }
                        conn.Close();

                    }

                    // Closed whether or not the first line was valid, before the next result file
                    // is opened.
                    if (f != null)
                    {
                        f.Close();
                    }

                }
            }       

            this.Cursor = Cursors.Default;
            
            if (Error)
            {
                // One dialog after all files, showing only the last error; the import dialog
                // closes in every case.
                new GenError() { Text = "", lb_main = { Text = Errtext }, bt_ok = { Text = GEN_Locale.GEN_OK } }.ShowDialog();
            }
            this.Close();
        

        
        }

        /// <summary>
        /// Recreates post, then runs answer_scan.exe once per file in pre, waiting a bounded time
        /// for each. Start and kill failures are swallowed, so a failed image simply yields no .txt
        /// for the parser.
        /// </summary>
        private void ImgProcess()
        {

            //image_processing
            int TRate = 1;
            // Milliseconds to wait per image, that is 10 seconds.
            int maxTimeout = 10000;

            this.Cursor = Cursors.WaitCursor;

            if (Directory.Exists(GlobalParams.AppPath + "\\data\\ftmp\\post"))
            {
                try
                {
                    Directory.Delete(GlobalParams.AppPath + "\\data\\ftmp\\post", true);
                }
                catch
                {
                }
            }
            try
            {
                Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\ftmp\\post");
            }
            catch
            {
            }
           
            foreach (string fname in Directory.GetFiles(GlobalParams.AppPath + "\\data\\ftmp\\pre"))
            {
                if (!(fname == "." | fname == ".."))
                {
                    try
                    {
                        // Ends any answer_scan instance still running, such as one that outlived
                        // the previous wait.
                        Functions.FindAndKillProcess("answer_scan");
                    }
                    catch
                    {
                    }
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.CreateNoWindow = false;
                    processInfo.WorkingDirectory = GlobalParams.AppPath;
                    processInfo.UseShellExecute = true;
                    processInfo.FileName = "answer_scan.exe";
                    processInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    // The image name goes without extension and in quotes so spaces survive;
                    // "sheet 1.bmp" gives arguments ` ftmp 1 "sheet 1"`, with ftmp resolved
                    // against the working directory AppPath.
                    processInfo.Arguments = " ftmp " + TRate + " \"" + Path.GetFileNameWithoutExtension(fname) + "\""; ;
                    try
                    {
                        using (Process process = Process.Start(processInfo))
                        {
                            // WaitForExit returns false after the timeout without stopping the
                            // process; disposing only releases the handle.
                            process.WaitForExit(maxTimeout);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The labels act as clickable captions for their radio buttons.
        /// </summary>
        private void lb_1_Click(object sender, EventArgs e)
        {
            rb_1.Checked = true;
        }

        private void lb_2_Click(object sender, EventArgs e)
        {
            rb_2.Checked = true;
        }

        #region "Windows Form Designer generated code "
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing; base.Dispose runs either way.
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        public System.Windows.Forms.RadioButton rb_1;
        private System.Windows.Forms.Label lb_1;
        private System.Windows.Forms.Label lb_2;
        public System.Windows.Forms.RadioButton rb_2;
        public System.Windows.Forms.Button bt_import;
        /// <summary>
        /// rb_1 starts checked, so scanning is the default choice; rb_1 and rb_2 share this form as
        /// container, so checking one clears the other.
        /// </summary>
        private void  InitializeComponent()
        {
            this.rb_1 = new System.Windows.Forms.RadioButton();
            this.lb_1 = new System.Windows.Forms.Label();
            this.lb_2 = new System.Windows.Forms.Label();
            this.rb_2 = new System.Windows.Forms.RadioButton();
            this.bt_import = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rb_1
            // 
            this.rb_1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_1.Checked = true;
            this.rb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_1.Location = new System.Drawing.Point(24, 23);
            this.rb_1.Name = "rb_1";
            this.rb_1.Size = new System.Drawing.Size(32, 32);
            this.rb_1.TabIndex = 2;
            this.rb_1.TabStop = true;
            this.rb_1.UseVisualStyleBackColor = true;
            // 
            // lb_1
            // 
            this.lb_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_1.Location = new System.Drawing.Point(74, 23);
            this.lb_1.Name = "lb_1";
            this.lb_1.Size = new System.Drawing.Size(449, 32);
            this.lb_1.TabIndex = 9;
            this.lb_1.Text = "label1";
            this.lb_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_1.Click += new System.EventHandler(this.lb_1_Click);
            // 
            // lb_2
            // 
            this.lb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_2.Location = new System.Drawing.Point(74, 111);
            this.lb_2.Name = "lb_2";
            this.lb_2.Size = new System.Drawing.Size(449, 32);
            this.lb_2.TabIndex = 11;
            this.lb_2.Text = "label1";
            this.lb_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_2.Click += new System.EventHandler(this.lb_2_Click);
            // 
            // rb_2
            // 
            this.rb_2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_2.Location = new System.Drawing.Point(24, 111);
            this.rb_2.Name = "rb_2";
            this.rb_2.Size = new System.Drawing.Size(32, 32);
            this.rb_2.TabIndex = 3;
            this.rb_2.UseVisualStyleBackColor = true;
            // 
            // bt_import
            // 
            this.bt_import.Location = new System.Drawing.Point(418, 186);
            this.bt_import.Name = "bt_import";
            this.bt_import.Size = new System.Drawing.Size(105, 45);
            this.bt_import.TabIndex = 1;
            this.bt_import.Text = "ok";
            this.bt_import.UseVisualStyleBackColor = true;
            this.bt_import.Click += new System.EventHandler(this.bt_import_Click);
            // 
            // CR_PopImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 261);
            this.Controls.Add(this.bt_import);
            this.Controls.Add(this.lb_2);
            this.Controls.Add(this.rb_2);
            this.Controls.Add(this.lb_1);
            this.Controls.Add(this.rb_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CR_PopImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.CR_PopImport_Load);
            this.ResumeLayout(false);

        }
        #endregion 
    }
}
