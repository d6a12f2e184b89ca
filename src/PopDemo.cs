/*
 * Trial reminder that shows the days left and the trial length and offers to continue, buy or
 * enter a key. Continue quits the whole application when the program is unregistered and no trial
 * days remain; otherwise it only closes the dialog. Entering a key opens the registration dialog
 * modally, and a Yes result from it closes this dialog too.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;

namespace bratelin
{
    public partial class PopDemo : System.Windows.Forms.Form
    {
        public PopDemo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void PopDemo_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter oSkin = new DMSoft.SkinCrafter();

            // Strings
            this.Text = GEN_Locale.GEN_PROGNAME;
            // Example: with 5 days left the title reads the title text, then " - 5 ", then the
            // days-left text.
            lb_title.Text = GEN_Locale.POPDEMO_TITLE + " - " + GlobalParams.TrialDaysLeft + " " + GEN_Locale.POPDEMO_DLEFT;
            lb_1.Text = GEN_Locale.POPDEMO_LB0 + " " + GlobalParams.MaxTrialDays + GEN_Locale.POPDEMO_LB1 + " ";
            lb_1.Text += GEN_Locale.GEN_PROGNAME + ". " + GEN_Locale.POPDEMO_LB2;
            lb_inst.Text = GEN_Locale.POPDEMO_INST0 + " '" + GEN_Locale.GEN_BUYNOW + "' " + GEN_Locale.POPDEMO_INST1;

            bt_ok.Text = GEN_Locale.GEN_CONTINUE;
            bt_buy.Text = GEN_Locale.GEN_BUYNOW;
            bt_reg.Text = GEN_Locale.GEN_ENTERKEY;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Example: unregistered with 0 days left exits the application, while registered with
            // 0 days left only closes the dialog.
            if ((GlobalParams.Registered == false) && (GlobalParams.TrialDaysLeft <= 0))
            {
                Application.Exit();
            }
            this.Close();       
        }

        private void llb_web_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        private void bt_buy_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(GEN_Locale.ABOUT_WEBLINK);
        }

        private void bt_reg_Click(object sender, EventArgs e)
        {
            PopRegister pr = new PopRegister();
            pr.ShowDialog(this);
            if (pr.DialogResult == DialogResult.Yes)
            {
                this.Close();
            }
            return;
        }
    }
}
