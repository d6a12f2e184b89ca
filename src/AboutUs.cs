/*
 * Builds a fixed dialog whose texts are all set on Load, after the window is skinned. The texts
 * come from localized strings and the global registration state, and they overwrite the designer's
 * placeholders.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    public partial class AboutUs : Form
    {
        public AboutUs()
        {
            InitializeComponent();
        }

        private void AboutUs_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter oSkin = new DMSoft.SkinCrafter();
            oSkin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            oSkin.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);

            this.Text = GEN_Locale.MAIN_ABOUT;
            lb_title.Text = GEN_Locale.GEN_PROGNAME + " " + GlobalParams.PROGVERSION;
            // A registered copy shows the edition and, on a second line, the registered name and
            // mail; otherwise only the demo edition text appears.
            if (GlobalParams.Registered)
            {
                lb_reg.Text = GEN_Locale.GEN_PROGEDITION_PERSONAL + "\n" + GlobalParams.RegName + " " + GlobalParams.RegMail;
            }
            else
            {
                lb_reg.Text = GEN_Locale.GEN_PROGEDITION_DEMO;
            }
            llb_web.Text = GEN_Locale.ABOUT_WEBLINK;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }

        private void llb_web_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link shows and opens the same localized string, passed to Process.Start.
            System.Diagnostics.Process.Start(GEN_Locale.ABOUT_WEBLINK);
        }
    }
}
