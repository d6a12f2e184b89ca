/*
 * Starts the application in a fixed order: working directory and UI culture, then the config file
 * (written out first if absent), then the shared forms, then Pgsql's server and a connection test.
 * It then checks restore, registration or trial days, and updates, stores the results in
 * GlobalParams, and runs the message loop on the login form.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace bratelin
{
    static class Program
    {
        /// <summary>
        /// The program's entry point: configuration, database, licence and trial state, update check,
        /// then the login window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // GlobalParams.AppPath is read from the working directory on first use.
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GlobalParams.lang);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string config = GlobalParams.AppPath + "\\config.xml";
            if (!File.Exists(config))
                Functions.ExtractToFile("config.xml", config);
            Functions.read_config_xml();

            // Pgsql.Conecta and the wizards use the shared CloseWarning that LoadForms makes.
            Main_FormManager.GetInstance().LoadForms();

            Pgsql.StartPgsql();
            // tries counts only failed tests, because a success stops the && before ++tries. Ten
            // failures leave it at 10, while a success on the tenth try leaves it at 9, so the
            // block below runs only when all ten fail.
            int tries = 0;
            while (!Pgsql.TestConn(1000) && ++tries < 10)
            {
            }
            if (tries == 10)
            {
                ADODB.Connection cn = new ADODB.Connection();
                Pgsql.Conecta(ref cn);
                cn.Close();
            }

            Launch.check_restore_bd();

            // Any exception from creating the key is swallowed, so startup goes on.
            try
            {
                Registry.LocalMachine.CreateSubKey(GlobalParams.RegPath).Close();
            }
            catch
            {
            }
            if (Launch.check_register() == 1)
            {
                GlobalParams.Registered = true;
            }
            else
            {
                // A result of -1 is taken as no trial yet: its start is recorded and the full
                // MaxTrialDays is given.
                int days = Launch.check_trial_days();
                if (days == -1)
                {
                    Launch.register_trial_start();
                    days = GlobalParams.MaxTrialDays;
                }
                GlobalParams.TrialDaysLeft = days;
            }

            if (Launch.check_for_update() == 1)
            {
                Launch_DwnSetup dwn = new Launch_DwnSetup();
                // A result of 1 shows the download dialog and returns, so the login window never
                // runs.
                if (dwn.start_updating(Launch.new_version, Launch.new_date, Launch.new_features) == 1)
                {
                    dwn.ShowDialog();
                    return;
                }
            }

            Application.Run(Main_FormManager.GetInstance().login);
        }
    }
}
