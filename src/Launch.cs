/*
 * Runs startup checks against the registry and the network: it compares the running assembly's
 * version with a version read from a downloaded XML description, restores a database when a
 * registry flag asks for it, loads registration details into GlobalParams, and tracks a trial
 * period. register_trial_start stores the trial start as seconds since 1970 UTC in the TriDt
 * value, and check_trial_days reads it back to count the days left. check_for_update leaves its
 * results in static fields for callers to read after it returns 1. Each registry read is wrapped
 * so that a missing key or failed read leaves the value empty.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace bratelin
{
    public static class Launch
    {
        /// <summary>
        /// Appended to the base update address to form the download URL.
        /// </summary>
        public static string pad_web_fname = "assessme_pad.xml";
        /// <summary>
        /// Set to a fresh temporary file on each update check and holds the downloaded XML.
        /// </summary>
        public static string tmp_pad_fname = "";
        /// <summary>
        /// These three are assigned only when check_for_update returns 1, and are never reset.
        /// new_features and new_date stay as they were if their tags are absent.
        /// </summary>
        public static string new_version = "";
        public static string new_features = "";
        public static string new_date = "";

        /*
         * Please note: these error codes are internal to this routine and
         * only used to assist the program.
         *
         * 1	new version released since this one was compiled
         * 0	this version is up-to-date
         * -1	connection failed
         * -2	connection timed-out
         * -3	protocol not supported
         * -4	could not read downloaded file - corrupt XML file?
         * -5	could not find the appropriate data in the downloaded file
         */
        public static int check_for_update()
        {
            XmlDocument xdoc;
            XmlNodeList xnl;
            System.Net.WebClient wc;
            string my_version, web_version;

            wc = new System.Net.WebClient();

            // GetTempFileName creates an empty file, which DownloadFile then overwrites.
            tmp_pad_fname = Path.GetTempFileName();

            try
            {
                wc.DownloadFile("http://www.updates.example/en/assessment-omr-suite/" + pad_web_fname, tmp_pad_fname);
            }
            catch (System.ArgumentNullException x1)
            {
                return (-1);
            }
            catch (System.Net.WebException x2)
            {
                return (-2);
            }
            catch (System.NotSupportedException x3)
            {
                return -3;
            }

            xdoc = new XmlDocument();
            // With a null resolver, Load does not fetch external DTDs or entities that the
            // downloaded file refers to.
            xdoc.XmlResolver = null;

            try
            {
                xdoc.Load(tmp_pad_fname);
            }
            catch (System.Exception x4)
            {
                return -4;
            }

            xnl = xdoc.GetElementsByTagName("Program_Version");

            if (xnl.Count == 0)
            {
                return -5;
            }

            // Only the first Program_Version element is used.
            web_version = xnl[0].InnerText;

            #region clean-up-temp-file
            try
            {
                File.Delete(tmp_pad_fname);
            }
            catch (System.Exception xc)
            {
                // do nothing
            }
            #endregion clean-up-temp-file

            my_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            if (my_version != web_version)
            {
                new_version = web_version;

                var Notes = xdoc.GetElementsByTagName("Program_Change_Info");
                if (Notes.Count > 0)
                {
                    new_features = Notes[0].InnerText;
                }

                var Months = xdoc.GetElementsByTagName("Program_Release_Month");
                var Days = xdoc.GetElementsByTagName("Program_Release_Day");
                var Years = xdoc.GetElementsByTagName("Program_Release_Year");

                if ((Months.Count > 0) && (Days.Count > 0) && (Years.Count > 0))
                {
                    // Built in month/day/year order, joined with slashes.
                    new_date = Months[0].InnerText + "/" + Days[0].InnerText + "/" + Years[0].InnerText;
                }

                return 1;
            }

            return 0;
        }

        /*
         *	Function		:	check_restore_bd
         *
         *	Object			:	If the restore flag is set in the registry, restores the database from the stored dump path
         *						and clears the flag. Returns 1 if a restore was done, otherwise 0.
         */
        public static int check_restore_bd()
        {
            RegistryKey reg_cle;
            string path_bd = "";
            string restore_bd = "";

            try
            {
                // Opened writable so the flag can be cleared. Any failure here is swallowed and
                // leaves restore_bd empty, so no restore happens.
                reg_cle = Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath, true);
                path_bd = Convert.ToString(reg_cle.GetValue("DBDump"));
                restore_bd = Convert.ToString(reg_cle.GetValue("DBRest"));
                reg_cle.Close();
            }
            catch
            {
            }

            // Only the exact value "1", after trimming, triggers a restore.
            if (restore_bd.Trim() == "1")
            {
                //key exists
                Functions.Restore(path_bd);
                // The key is reopened after Restore to set the flag back to "0", so the restore
                // runs only once.
                reg_cle = Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath, true);
                reg_cle.SetValue("DBRest", "0");
                reg_cle.Close();
                return (1);
            }
            else
            {
                return (0);
            }
        }

        /*
         * 1 (registration data found and stored)
         * -1 (no registration data exists so run as trial user)
         */
        public static int check_register()
        {
            RegistryKey reg_cle;
            string org = "";
            string ser = "";
            string naam = "";

            try
            {
                // Opened read-only, because this method only reads the registration values.
                reg_cle = Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath);
                org = Convert.ToString(reg_cle.GetValue("RegMail"));
                ser = Convert.ToString(reg_cle.GetValue("RegSer"));
                naam = Convert.ToString(reg_cle.GetValue("RegName"));
                reg_cle.Close();
            }

            catch
            {
                // do nothing
            }

            // Both RegMail and RegSer must be non-empty, while RegName may be empty.
            if ((org.Length == 0) || (ser.Length == 0))
            {
                return -1;	//trial usage
            }

            // Kept in GlobalParams for the rest of the program.
            GlobalParams.RegMail = org;
            GlobalParams.RegSer = ser;
            GlobalParams.RegName = naam;
            return 1;
        }

        public static int check_trial_days()
        {
            RegistryKey reg_cle;
            string days = "";
            try
            {
                reg_cle = Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath);
                days = Convert.ToString(reg_cle.GetValue("TriDt"));
            }
            catch
            {
                // do nothing, an error return just indicates the data was not found
            }

            // An empty value means no trial start was recorded or the key could not be read.
            if (days == "")
                return -1;

            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The value is seconds since 1970 UTC, as written by register_trial_start.
            start = start.AddSeconds(Convert.ToDouble(days));
            DateTime endDate = System.DateTime.UtcNow;
            TimeSpan DiffResult = endDate - start;

            int ret = 0;
            // Only whole elapsed days are subtracted. For example, with MaxTrialDays at 30, an
            // elapsed time of 10.9 days gives Days 10 and so 20 days left, while 45 days gives
            // -15, which is clamped to 0.
            ret = GlobalParams.MaxTrialDays - DiffResult.Days;
            if (ret < 0)
                ret = 0;

            return ret;
        }

        public static int register_trial_start()
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime endDate = System.DateTime.UtcNow;

            TimeSpan DiffResult = endDate - start;

            // Convert.ToInt32 rounds TotalSeconds to the nearest whole second before it is stored
            // as a string.
            string days = Convert.ToString(Convert.ToInt32(DiffResult.TotalSeconds));
            try
            {
                // Overwrites any earlier TriDt value, which restarts the trial count.
                RegistryKey reg_cle = Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath, true);
                reg_cle.SetValue("TriDt", days);
            }
            catch
            {
                // do nothing
            }

            // Returns 1 even when the registry write failed.
            return 1;
        }
    }
}
