/*
 * Drives start-up through the real forms: a login is typed into the window built by
 * Main_FormManager, and results are read from private controls by reflection, from GlobalParams
 * and from the test database through TestDb. Modal answers the pop-ups queued before the click,
 * and its Nags counter shows whether the trial nag appeared. Each test hides the windows it
 * showed, since the form manager and GlobalParams are static and shared. The trial test edits the
 * registry value TriDt and restores what it found.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace bratelin.Tests
{
    public class StartTests
    {
        private static T Field<T>(object owner, string name)
        {
            // GetField returns null for a name the type lacks, so a renamed control fails here
            // with a NullReferenceException, and a wrong T fails the cast.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Types the login and presses Enter on the login window that Main_FormManager made.</summary>
        private static Login LogIn(string user, string password)
        {
            TestDb.Use();
            Main_FormManager.GetInstance().LoadForms();
            Login login = Main_FormManager.GetInstance().login;
            login.Show();
            Field<TextBox>(login, "tb_user").Text = user;
            Field<TextBox>(login, "tb_pass").Text = password;
            Field<Button>(login, "bt_enter").PerformClick();
            // DoEvents lets queued window messages be handled before the caller reads labels and
            // visibility.
            Application.DoEvents();
            return login;
        }

        [Fact]
        public void WrongPasswordShowsTheErrorAndKeepsTheLoginWindow()
        {
            Login login = LogIn("admin", "wrong");
            Assert.Equal(GEN_Locale.LG_ERRPASS, Field<Label>(login, "lb_err").Text);
            Assert.True(login.Visible);
            Assert.False(Main_FormManager.GetInstance().main.Visible);
            login.Hide();
        }

        [Fact]
        public void AdministratorLogsInChoosesUserAndMainSeedsBaseDataOnce()
        {
            TestDb.Use();
            long admin = TestDb.Count("select usu_id from usu_usuario where usu_login = 'admin'");
            TestDb.Exec("delete from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = 2", (int)admin);
            // Nags is static and grows across tests, so the check below compares with this
            // starting value.
            int nags = Modal.Nags;

            // the administrator is asked which user to work as, then the trial nag shows
            Modal.Answer(f => { Assert.IsType<Suplantador>(f); f.DialogResult = DialogResult.OK; });
            Login login = LogIn("admin", "admin");
            Assert.Equal(nags + 1, Modal.Nags);
            Main main = Main_FormManager.GetInstance().main;
            Assert.True(main.Visible);
            Assert.False(login.Visible);
            Assert.Equal(admin, GlobalParams.UserID);
            Assert.Equal(1, GlobalParams.UserProfile);
            // Scalar returns null when no row matches, and Convert.ToInt64 turns that into 0, so
            // this passes whether the row is absent or holds 0.
            Assert.Equal(0, TestDb.Count("select activada from preu_preferencias_usuario_usu_usuario where usu_id = ? and preu_id = 2", (int)admin));
            long seeded = TestDb.Count(SeededRows);

            // a second show of the main window seeds nothing more
            main.Hide();
            main.Show();
            Application.DoEvents();
            Assert.Equal(seeded, TestDb.Count(SeededRows));
            main.Hide();
            Modal.Clear();
        }

        private const string SeededRows = "select (select count(*) from cl_ciclo) + (select count(*) from col_colegio) + (select count(*) from niv_nivel) + (select count(*) from comp_complejidad_pregunta)";

        [Fact]
        public void TrialDaysCountDownFromTheRecordedStart()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(GlobalParams.RegPath);
            object recorded = key.GetValue("TriDt");
            try
            {
                key.DeleteValue("TriDt", false);
                Assert.Equal(-1, Launch.check_trial_days());

                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                // Ten days and one minute ago puts the start just past the tenth day, so the
                // expected count is MaxTrialDays minus 10.
                key.SetValue("TriDt", (now - 10 * 86400 - 60).ToString());
                Assert.Equal(GlobalParams.MaxTrialDays - 10, Launch.check_trial_days());

                key.SetValue("TriDt", (now - 40 * 86400).ToString());
                // Forty days back, the test expects 0 rather than a negative count.
                Assert.Equal(0, Launch.check_trial_days());

                key.DeleteValue("TriDt", false);
                Launch.register_trial_start();
                Assert.Equal(GlobalParams.MaxTrialDays, Launch.check_trial_days());
            }
            finally
            {
                // The value read at the start is put back, or left absent if there was none.
                key.DeleteValue("TriDt", false);
                if (recorded != null)
                    key.SetValue("TriDt", recorded);
                key.Close();
            }
        }
    }
}
