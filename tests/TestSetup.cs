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
            GlobalParams.AppPath = Path.GetDirectoryName(typeof(TestDb).Assembly.Location);   // the runner's folder under -noappdomain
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

        public static void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
            if (timer == null)
            {
                timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    if (answers.Count == 0)
                        return;
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.Modal && f.Visible)
                        {
                            answers.Dequeue()(f);
                            return;
                        }
                    }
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
