using System;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;

// The program keeps its state in static fields (GlobalParams, the form managers), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace bratelin.Tests
{
    /// <summary>Points the program at the test database that db/setup.sh made, and reads it back.</summary>
    public static class TestDb
    {
        public static void Use()
        {
            GlobalParams.ip = "127.0.0.1";
            GlobalParams.DBPort = Environment.GetEnvironmentVariable("BRATELIN_PGPORT") ?? "5433";
            GlobalParams.dbname = "bratelin";
            GlobalParams.user = "bratelin";
            GlobalParams.pass = "bratelin";
            GlobalParams.AppPath = Path.GetDirectoryName(new Uri(typeof(TestDb).Assembly.CodeBase).LocalPath);   // not BaseDirectory (the runner's folder under -noappdomain) nor Location (the shadow copy, without reports.exe)
            // as on a trial copy with its days left: the nag shows and is answered with Continue
            GlobalParams.Registered = false;
            GlobalParams.TrialDaysLeft = GlobalParams.MaxTrialDays;
            Modal.Start();
        }

        public static object Scalar(string sql, params object[] args)
        {
            Use();
            using (OdbcConnection conn = new OdbcConnection(GlobalParams.ConnStr))
            {
                conn.Open();
                OdbcCommand cmd = new OdbcCommand(sql, conn);
                foreach (object a in args)
                    cmd.Parameters.AddWithValue("p", a);
                return cmd.ExecuteScalar();
            }
        }

        public static long Count(string sql, params object[] args)
        {
            return Convert.ToInt64(Scalar(sql, args));
        }

        public static void Exec(string sql, params object[] args)
        {
            Scalar(sql, args);
        }
    }

    /// <summary>
    /// Answers the modal windows (message boxes, warnings, pop-ups) that a job opens: each call to
    /// Answer queues one action, run on the first modal window that appears after it.
    /// </summary>
    public static class Modal
    {
        private static readonly System.Collections.Generic.Queue<Action<Form>> answers = new System.Collections.Generic.Queue<Action<Form>>();
        private static Timer timer;
        private static Form seen;
        private static DateTime seenAt;

        /// <summary>How many trial nags (PopDemo) were shown and continued.</summary>
        public static int Nags;

        public static void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
            Start();
        }

        public static void Start()
        {
            if (timer == null)
            {
                timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is PopDemo && f.Visible)
                        {
                            Nags++;
                            ((Button)typeof(PopDemo).GetField("bt_ok", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f)).PerformClick();
                            return;
                        }
                    if (answers.Count == 0)
                        return;
                    // the first modal window, answered once it has been up a while: Mono's file
                    // dialogs list their folder on a worker thread that fails if the dialog is already gone
                    Form top = null;
                    foreach (Form f in Application.OpenForms)
                        if (top == null && f.Modal && f.Visible)
                            top = f;
                    if (top == null)
                        return;
                    if (top != seen)
                    {
                        seen = top;
                        seenAt = DateTime.Now;
                    }
                    int wait = top.GetType().Namespace == "System.Windows.Forms" ? 1000 : 200;
                    if ((DateTime.Now - seenAt).TotalMilliseconds < wait)
                        return;
                    seen = null;
                    answers.Dequeue()(top);
                };
            }
            timer.Start();
        }

        /// <summary>Closes the next modal window with the given result.</summary>
        public static void Answer(DialogResult result)
        {
            Answer(f => f.DialogResult = result);
        }

        public static void Clear()
        {
            answers.Clear();
        }
    }
}
