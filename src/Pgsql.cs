/*
 * Controls a PostgreSQL server kept under the application folder by running its pg_ctl tool, and
 * tests or opens ADODB connections with the shared connection string from GlobalParams. StartPgsql
 * and StopPgsql build the same pg_ctl path and differ only in their arguments and how they wait.
 * TestConn makes a single connection attempt, while Conecta keeps retrying until it connects or
 * the user gives up. Errors from launching pg_ctl are caught and ignored, so callers learn the
 * server's state only through connection attempts.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using ADODB;
using System.Threading;

namespace bratelin
{
    class Pgsql
    {

        public static void StartPgsql()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            // The working directory is bin, so the relative "..\\data" in the arguments points at
            // the data folder next to bin.
            startInfo.WorkingDirectory = GlobalParams.AppPath + @"\" + GlobalParams.FolderDB + @"\bin\";
            startInfo.UseShellExecute = true;
            startInfo.FileName = GlobalParams.AppPath + @"\" + GlobalParams.FolderDB + @"\bin\pg_ctl.exe";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // -o passes "-F -p port" to the server, which turns off fsync and sets the listening
            // port. For example, a DBPort of 5433 gives: -D ..\data -o "-F -p 5433" start.
            startInfo.Arguments = "-D ..\\data -o \"-F -p " + GlobalParams.DBPort + "\"" + " start";
            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForInputIdle();
                }

            }
            catch
            {
            }
        }

        static void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            MessageBox.Show(e.Data.ToString());
        }

        /// <summary>
        /// Returns true once a connection opens and closes. On failure it sleeps MaxTime
        /// milliseconds before returning false, so a caller looping on it polls at that interval.
        /// </summary>
        public static Boolean TestConn(int MaxTime)
        {
            ADODB.Connection cn = new ADODB.Connection();
            try
            {
                cn.Open(GlobalParams.ConnStr, null, null, 0);
                cn.Close();
                return true;
            }
            catch
            {
                Thread.Sleep(MaxTime);
                return false;
            }
        }

        public static void StopPgsql(int time)
        {

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.WorkingDirectory = GlobalParams.AppPath + @"\" + GlobalParams.FolderDB + @"\bin\";
            startInfo.UseShellExecute = true;
            startInfo.FileName = GlobalParams.AppPath + @"\" + GlobalParams.FolderDB + @"\bin\pg_ctl.exe";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            startInfo.Arguments = "-D ..\\data stop";

            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    // A time of zero or less waits without limit. A positive time is a timeout in
                    // milliseconds, after which the method returns even if pg_ctl is still
                    // running.
                    if (time <= 0)
                    {
                        exeProcess.WaitForExit();
                    }
                    else
                    {
                        exeProcess.WaitForExit(time);
                    }
                }
            }
            catch
            {
            }
        }

        public static void Conecta(ref ADODB.Connection cn)
        {
            int conecta = 0;
            // Each failed Open shows the error dialog. Yes retries the connection, and any other
            // result ends the process with exit code 1.
            while (conecta == 0)
            {
                try
                {
                    cn.Open(GlobalParams.ConnStr, null, null, 0);
                    conecta = 1;
                }
                catch
                {
                    ConexionErr frmConexionErr = new ConexionErr();
                    frmConexionErr.Text = GEN_Locale.ERRCONEXION_TITLEBAR;
                    frmConexionErr.lb_main.Text = GEN_Locale.ERRCONEXION_MAIN;

                    Main_FormManager.GetInstance().closewarning.bt_cancel.Text = GEN_Locale.GEN_CANCEL;

                    if (frmConexionErr.ShowDialog() == DialogResult.Yes)
                    {
                        conecta = 0;
                    }
                    else
                    {
                        conecta = 1;
                        Environment.Exit(1);
                    }
                }

            }
        }

    }
}
