/*
 * Shows a connection error dialog whose retry button counts down and then chooses itself. Retry
 * returns Yes and cancel returns No through their DialogResult. When the form is first shown, a
 * one-second timer starts at 30 and rewrites the retry caption on every tick. Once the count has
 * reached zero, the next tick closes the form with Yes.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class ConexionErr : Form
    {
        public ConexionErr()
        {
            InitializeComponent();
        }

        private void ConexionErr_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter s = new DMSoft.SkinCrafter();
            s.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            bt_ok.Text = GEN_Locale.ERRCONEXION_RETRY;
        }
        Timer tm;
        int counter;
        private void ConexionErr_Shown(object sender, EventArgs e)
        {
            counter = 30;
            // This overwrites the plain caption set during Load, so the count shows from the first
            // frame.
            bt_ok.Text = GEN_Locale.ERRCONEXION_RETRY + " ( " + counter.ToString() + " )";
            tm = new Timer();
            tm.Interval = 1000;
            tm.Tick += new System.EventHandler(this.OnTimerTick);
            tm.Enabled = true;
        }
        private void OnTimerTick(Object stateInfo, EventArgs e)
        {
            // Starting at 30, ticks 1 through 30 take the caption to 0, and tick 31 closes the
            // form, about 31 seconds after it is shown.
            if (counter > 0)
            {
                counter -= 1;
                bt_ok.Text = GEN_Locale.ERRCONEXION_RETRY + " ( " + counter.ToString() + " )";
                return;
            }

            tm.Enabled = false;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
    }
}
