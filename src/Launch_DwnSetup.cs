/*
 * Downloads the installer in the background, then backs up the database, records the backup in the
 * registry, starts the installer and quits the application. start_updating is the entry point: it
 * fills the header and feature list and starts the download. ProgressChanged updates the bar while
 * the download runs. When it ends, Completed runs create_db_backup and then launch_setup and
 * closes the form. The Cancel button and a user close both cancel the download, and every failure
 * goes through show_error. Methods return 1 on success and 0 on failure.
 */
using System;
using System.Windows.Forms;
using bratelin;
using System.Net;
using System.ComponentModel;
using System.IO;

namespace bratelin
{
    public partial class Launch_DwnSetup : Form
    {
        /// <summary>
        /// Each value selects one localized message in show_error.
        /// </summary>
        public enum DwnSetupError
        {
            ArgumentNull = 0,
            Web = 1,
            NotSupported = 2,
            RenameMSI = 3,
            DBBackup = 4,
            UserCanceled = 5
        }

        public string installer_fname = "";
        /// <summary>
        /// Temporary file that receives the download; launch_setup later renames it.
        /// </summary>
        public string tmp_exe_fname = "";



        public WebClient w = new System.Net.WebClient();

        public Launch_DwnSetup()
        {
            InitializeComponent();
            this.Text = GEN_Locale.LAUNCH_DWNSETUP_TITLE;
            bt_cancel.Text = GEN_Locale.LAUNCH_DWNSETUP_BT_CANCEL;
            installer_fname = "asmomr_p.exe";
        }


        /// <summary>
        /// Returns 1 once the download has started. If it could not start, the form closes and 0 is
        /// returned. The rest happens later, in Completed.
        /// </summary>
        public int start_updating(string ver, string date, string feat)
        {
            lb_found.Text = GEN_Locale.LAUNCH_DWNSETUP_NEW_UPD1 + " (v" + ver + ", " + date + ") " + GEN_Locale.LAUNCH_DWNSETUP_NEW_UPD2;
            rtb_features.Text = feat;
            if(dwn_installer_exe() != 1)
            {
                this.Close();
                return 0;
            }
            return 1;
        }


        public int dwn_installer_exe()
        {
            // Create temporary file
            tmp_exe_fname = Path.GetTempFileName();


            w.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
            w.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);

            // Adds TLS 1.2 to the enabled protocols without removing the others, and it is set
            // before the request is sent.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            try
            {
                // The call returns at once, so these catches see only errors raised while
                // starting. Transfer errors reach Completed as e.Error.
                w.DownloadFileAsync(new System.Uri("https://downloads.example/dwn/" + installer_fname), tmp_exe_fname);
            }
            catch (ArgumentNullException)
            {
                show_error(DwnSetupError.ArgumentNull);
                return 0;
            }
            catch (WebException)
            {
                show_error(DwnSetupError.Web);
                return 0;
            }
            catch (NotSupportedException)
            {
                show_error(DwnSetupError.NotSupported);
                return 0;
            }

            return 1;
        }

        void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            string msg = "";
            // Example: 524288 of 2097152 bytes at 25% gives 512 and 2048 KB (25%). The division
            // truncates, so 1500 bytes shows as 1.
            progressBar1.Value = e.ProgressPercentage;
            msg = GEN_Locale.LAUNCH_DWNSETUP_DWN_STAT1 + " " + ((long)e.BytesReceived / 1024);
            msg = msg + " " + GEN_Locale.LAUNCH_DWNSETUP_DWN_STAT2 + " ";
            msg = msg + (e.TotalBytesToReceive / 1024) + " KB" + " (" + e.ProgressPercentage + "%)";
            lb_dwn_bytes.Text = msg;
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            w.CancelAsync();
            
        }

        /// <summary>
        /// Runs however the download ends. The installer is started only after a successful backup,
        /// and the application exits only after it has been launched. Otherwise the matching
        /// warning is shown, and the form closes in every case.
        /// </summary>
        void Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    show_error(DwnSetupError.Web);
                }
                else if (create_db_backup() == 1)
                {
                    if (launch_setup() == 1)
                    {
                        Application.Exit();
                    }
                    else
                    {
                        show_error(DwnSetupError.RenameMSI);
                    }

                }
                else
                {
                    show_error(DwnSetupError.DBBackup);
                }
            }
            else
            {
                show_error(DwnSetupError.UserCanceled);
            }

            this.Close();
        }

        public int create_db_backup()
        {
            string fname_dump = "";

            fname_dump = Path.GetTempFileName();
            // A zero result from Dump counts as success. The dump path and a restore flag are then
            // written under GlobalParams.RegPath in the local machine hive, and a missing key or a
            // write error fails the backup.
            if (Functions.Dump(fname_dump) == 0)
            {
                try
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath, true);
                    if (key == null)
                    {
                        return 0;
                    }
                    key.SetValue("DBDump", fname_dump);
                    key.SetValue("DBRest", "1");
                    key.Close();
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            else
            {
                show_error(DwnSetupError.DBBackup);
                return 0;
            }

            return 1;
        }

        public int launch_setup()
        {
            string tmp_dir_pathname = "";
            string msi_pathname = "";

            // Example: a download saved as X.tmp becomes X.exe in the same temporary folder, so it
            // can be started as a program.
            tmp_dir_pathname = Path.GetDirectoryName(tmp_exe_fname);
            msi_pathname = tmp_dir_pathname + "\\" + Path.GetFileNameWithoutExtension(tmp_exe_fname) + ".exe";
            try
            {
                File.Move(tmp_exe_fname, msi_pathname);
            }
            catch (Exception)
            {
                show_error(DwnSetupError.RenameMSI);
                return 0;
            }
            System.Diagnostics.Process MSIInstaller = new System.Diagnostics.Process();
            MSIInstaller.StartInfo.FileName = msi_pathname;
            MSIInstaller.StartInfo.Arguments = "";
            // Started without arguments and not waited for, because the caller exits the
            // application right after.
            MSIInstaller.Start();


            return 1;
        }

        private void Upd_DwnSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling a pending download makes Completed report a user cancellation.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                w.CancelAsync();
            }
        }

        /// <summary>
        /// Always returns 1. The warning is modal, so the caller continues only after it is
        /// dismissed.
        /// </summary>
        public int show_error(DwnSetupError e)
        {
            WarningMsg Wmsg = new WarningMsg();
            Wmsg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;

            switch (e)
            {
                case DwnSetupError.ArgumentNull:
                    Wmsg.lb_main.Text = GEN_Locale.LAUNCH_DWNSETUP_ERR_ARG;
                    break;
                case DwnSetupError.NotSupported:
                    Wmsg.lb_main.Text = GEN_Locale.LAUNCH_DWNSETUP_ERR_NOTSUP;
                    break;
                case DwnSetupError.Web:
                    Wmsg.lb_main.Text = GEN_Locale.LAUNCH_DWNSETUP_ERR_WEB;
                    break;
                case DwnSetupError.RenameMSI:
                    Wmsg.lb_main.Text = GEN_Locale.LAUNCH_DWNSETUP_ERR_RENAMEMSI;
                    break;
                case DwnSetupError.UserCanceled:
                    Wmsg.lb_main.Text = GEN_Locale.LAUNCH_DWNSETUP_ERR_USCANCEL;
                    break;
                case DwnSetupError.DBBackup:
                    Wmsg.lb_main.Text = GEN_Locale.LAUNCH_DWNSETUP_ERR_DBBACKUP;
                    break;
            }

            Wmsg.ShowDialog();

            return 1;
        }
    }
}
