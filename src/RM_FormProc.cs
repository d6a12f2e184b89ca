/*
 * Borderless progress window that fills data\ftmp\pre with image files and runs an external
 * answer_scan.exe over each one. The caller sets Mode and shows the form. The Shown handler then
 * calls ProcessImg, which rebuilds the working folders, fills pre either by copying the images
 * listed in the manual form's list view (Mode 1) or by an ADF scan, and hands off to ImgProcess.
 * When the work is done the form hides itself, and the caller can read error to learn whether the
 * scan failed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
	public class RM_FormProc : Form
	{
        /// <summary>
        /// Only the Shown handler reads this, so it must be set before the form is shown; 1 selects
        /// copying, and any other value selects scanning.
        /// </summary>
        public int Mode = 0;
        /// <summary>
        /// Set true only when the scan fails, and reset to false each time the form is shown.
        /// </summary>
        public bool error = false;

        private System.ComponentModel.IContainer components;
        private Label lb_low;
        private Label lb_main;
        private ProgressBar pbr_perc;
        private Label lb_ini;
        private Label lb_fin;

		public RM_FormProc()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.InitializeComponent();
		}
		
		void RM_FormProc_Load(object sender, EventArgs e)
		{
			
		}

        /// <summary>
        /// The data folder is deleted as a whole and recreated, so files from an earlier run never
        /// reach ImgProcess. Failures to delete or create are swallowed. The forced collection runs
        /// pending finalizers before the deletion.
        /// </summary>
        public void ProcessImg(int Mode)
        {
            
            lb_ini.Visible = false;
            lb_fin.Visible = false;
            pbr_perc.Visible = false;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            

            if (System.IO.Directory.Exists(GlobalParams.AppPath + @"\data"))
            {
                try
                {
                    System.IO.Directory.Delete(GlobalParams.AppPath + @"\data", true);
                }
                catch
                {
                }
            }

            try
            {
                System.IO.Directory.CreateDirectory(GlobalParams.AppPath + @"\data\ftmp\pre");
                System.IO.Directory.CreateDirectory(GlobalParams.AppPath + @"\data\ftmp\post");
            }
            catch
            {
            }

            if (Mode == 1)
            {
                CopyImg();
            }
            else
            {
                lb_main.Text = bratelin.RM_Wizard.RM_Locale.RM_IMGPROC_ACQ_MAIN;
                lb_main.Visible = true;
                lb_low.Text = bratelin.RM_Wizard.RM_Locale.RM_IMGPROC_ACQ_LOW;
                lb_low.Visible = true;

                Scan s = new Scan();
                // On failure an error dialog is shown modally, error is set for the caller, and
                // the method returns without processing any images.
                if (!s.ADFScan(GlobalParams.AppPath + @"\data\ftmp\pre", 0, true))
                {
					GenError errw= new GenError()
						{
							Text = bratelin.RM_Wizard.RM_Locale.RM_ERROR_TITLEBAR,
							lb_main = {
								Text = GEN_Locale.RM_ERROR_SCANCON
							},
							bt_ok = {
								Text = GEN_Locale.GEN_OK
							}
						};
					errw.ShowDialog();
                    error = true;
                    return;
                }
            }
            
            ImgProcess();
        }

        /// <summary>
        /// Each item's text is taken as a source path and copied into pre under a name built from
        /// the 12-hour clock and a running counter, e.g. tmp_03150247_0.bmp, then tmp_..._1.bmp.
        /// The counter keeps names unique when the clock part repeats. The copy is decoded from a
        /// memory buffer, so the file is not held open. It is passed to Scan.ResizeBitmap with 50,
        /// saved to a .tmp sibling, and swapped in by File.Replace. A failed copy is not caught
        /// here, and any failure after the copy leaves the unresized copy in pre.
        /// </summary>
        private void CopyImg()
        {
            string origen, destino;
            string tmpdest = "";
            int n = 0;

            destino = GlobalParams.AppPath + @"\data\ftmp";

            foreach (ListViewItem i in RM_FormManager.GetInstance().rm_manual.lvw_img.Items)
            {
                origen = i.Text;
                tmpdest = destino + @"\pre\tmp_" + DateTime.Now.ToString("hhmmssff") + "_" + (n++).ToString() + ".bmp";

                System.IO.File.Copy(origen, tmpdest, true);

                try
                {
                    Scan s = new Scan();

                    System.IO.MemoryStream datosImagen = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(tmpdest));
                    Image newImage = Image.FromStream(datosImagen);
                    // Saved through a stream: System.Drawing under Mono takes a path with backslashes literally.
                    using (System.IO.FileStream tmpfs = new System.IO.FileStream(tmpdest + ".tmp", System.IO.FileMode.Create))
                        newImage.Save(tmpfs, System.Drawing.Imaging.ImageFormat.Bmp);

                    Bitmap bmp = new Bitmap(1, 1);
                    bmp.Dispose();
                    bmp = null;
                    
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    s.ResizeBitmap(ref newImage, ref bmp, 50);
                    
                    using (System.IO.FileStream tmpfs = new System.IO.FileStream(tmpdest + ".tmp", System.IO.FileMode.Create))
                        newImage.Save(tmpfs, System.Drawing.Imaging.ImageFormat.Bmp);

                    newImage.Dispose();
                    System.IO.File.Replace(tmpdest + ".tmp", tmpdest, null, true);
                    bmp.Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Counts the files in pre once to scale the progress bar. For each file it kills any
        /// running answer_scan, starts answer_scan.exe hidden from the application folder with
        /// arguments ftmp, the process number and the file's base name, and waits at most timeClose
        /// milliseconds. Whether the tool finished or timed out, the loop moves on.
        /// </summary>
        private void ImgProcess()
        {
            int process = 1;
            int timeClose = 10000;
            int cantImg = 0;
            int newVal = 0;

            lb_main.Text = bratelin.RM_Wizard.RM_Locale.RM_IMGPROC_PROC_MAIN;
            lb_main.Visible = true;
            lb_low.Visible = false;
            lb_ini.Visible = true;
            lb_fin.Visible = true;
            pbr_perc.Visible = true;

            cantImg = System.IO.Directory.GetFiles(GlobalParams.AppPath + @"\data\ftmp\pre").Length;

            string[] files = System.IO.Directory.GetFiles(GlobalParams.AppPath + @"\data\ftmp\pre");
            foreach (string file in files)
            {
                if (file != "." && file != "..")
                {
                    try
                    {
                        Functions.FindAndKillProcess("answer_scan");
                    }
                    catch
                    {
                    }
                    
                    System.Diagnostics.ProcessStartInfo p = new System.Diagnostics.ProcessStartInfo();
                    p.CreateNoWindow = false;
                    p.WorkingDirectory = GlobalParams.AppPath;
                    p.UseShellExecute = true;
                    p.FileName = "answer_scan.exe";
                    p.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                    p.Arguments = " ftmp " + process.ToString() + " " + System.IO.Path.GetFileNameWithoutExtension(file);

                    try
                    {
                        using (System.Diagnostics.Process x = System.Diagnostics.Process.Start(p))
                        {
                            x.WaitForExit(timeClose); //espere hasta 10 segundos
                        }
                    }
                    catch
                    {
                    }
                    
                    newVal++;
                    // Integer percentage of files done: with 3 files the bar reads 33, 66, then
                    // 100.
                    pbr_perc.Value = newVal * 100 / cantImg;

                   
                    // The tool's output is looked for as post\<base name>.bmp. When present it is
                    // re-encoded beside it as .jpg; when absent the file is skipped silently.
                    if (System.IO.File.Exists(GlobalParams.AppPath + @"\data\ftmp\post\" + System.IO.Path.GetFileNameWithoutExtension(file) + ".bmp"))
                    {
                        try
                        {
                            // Read and written through streams, like CopyImg.
                            using (Image image = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(GlobalParams.AppPath + @"\data\ftmp\post\" + System.IO.Path.GetFileNameWithoutExtension(file) + ".bmp"))))
                            {
                                //format image to jpg and compress
                                long quality = 1L;
                                // Quality 1 on the 0–100 JPEG scale asks for the strongest
                                // compression.
                                System.Drawing.Imaging.EncoderParameter qualityParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                                System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
                                encoderParams.Param[0] = qualityParam;

                                System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
                                // The encoder used is the one at position 1 in the list returned
                                // by GetImageEncoders.
                                System.Drawing.Imaging.ImageCodecInfo jpegImageCodec = codecs[1];  //format image 

                                using (System.IO.FileStream jpgfs = new System.IO.FileStream(GlobalParams.AppPath + @"\data\ftmp\post\" + System.IO.Path.GetFileNameWithoutExtension(file) + ".jpg", System.IO.FileMode.Create))
                                    image.Save(jpgfs, jpegImageCodec, encoderParams);
                                image.Dispose();

                                System.GC.Collect();
                                System.GC.WaitForPendingFinalizers();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // This also covers an empty pre folder: the loop never runs, and the bar is set
            // straight to full.
            pbr_perc.Value = 100;
        }
		

		void RM_FormProc_VisibleChanged(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// All work runs synchronously on the UI thread inside Shown, so the window handles no
        /// other messages until ProcessImg returns.
        /// </summary>
        void RM_FormProc_Shown(object sender, EventArgs e)
        {
            error = false;
            ProcessImg(Mode);
            this.Hide();
            // Under Mono a modal window ended by Hide leaves the other windows disabled.
            foreach (Form f in Application.OpenForms)
                if (f != this) f.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_low = new System.Windows.Forms.Label();
            this.lb_main = new System.Windows.Forms.Label();
            this.pbr_perc = new System.Windows.Forms.ProgressBar();
            this.lb_ini = new System.Windows.Forms.Label();
            this.lb_fin = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_low
            // 
            this.lb_low.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_low.Location = new System.Drawing.Point(48, 49);
            this.lb_low.Name = "lb_low";
            this.lb_low.Size = new System.Drawing.Size(382, 23);
            this.lb_low.TabIndex = 0;
            this.lb_low.Text = "label1";
            this.lb_low.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_main
            // 
            this.lb_main.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_main.Location = new System.Drawing.Point(48, 19);
            this.lb_main.Name = "lb_main";
            this.lb_main.Size = new System.Drawing.Size(382, 30);
            this.lb_main.TabIndex = 1;
            this.lb_main.Text = "label2";
            this.lb_main.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbr_perc
            // 
            this.pbr_perc.Location = new System.Drawing.Point(64, 77);
            this.pbr_perc.Name = "pbr_perc";
            this.pbr_perc.Size = new System.Drawing.Size(349, 23);
            this.pbr_perc.Step = 1;
            this.pbr_perc.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbr_perc.TabIndex = 2;
            // 
            // lb_ini
            // 
            this.lb_ini.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ini.Location = new System.Drawing.Point(18, 77);
            this.lb_ini.Name = "lb_ini";
            this.lb_ini.Size = new System.Drawing.Size(44, 23);
            this.lb_ini.TabIndex = 3;
            this.lb_ini.Text = "0%";
            this.lb_ini.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_fin
            // 
            this.lb_fin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_fin.Location = new System.Drawing.Point(421, 77);
            this.lb_fin.Name = "lb_fin";
            this.lb_fin.Size = new System.Drawing.Size(52, 23);
            this.lb_fin.TabIndex = 4;
            this.lb_fin.Text = "100%";
            this.lb_fin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RM_FormProc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 139);
            this.Controls.Add(this.lb_fin);
            this.Controls.Add(this.lb_ini);
            this.Controls.Add(this.pbr_perc);
            this.Controls.Add(this.lb_main);
            this.Controls.Add(this.lb_low);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RM_FormProc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RM_FormProc";
            this.Load += new System.EventHandler(this.RM_FormProc_Load);
            this.Shown += new System.EventHandler(this.RM_FormProc_Shown);
            this.VisibleChanged += new System.EventHandler(this.RM_FormProc_VisibleChanged);
            this.ResumeLayout(false);
        }
	}
}
