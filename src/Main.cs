/*
 * Shows the program's main menu window, with four wizard launch buttons, each beside a title and
 * description label, plus a menu bar rebuilt in the user's language. Each time the form becomes
 * visible it loads the logged-in user's row through ADO, sets the shared user name, profile,
 * language and signature in GlobalParams, and runs one preference check inside a transaction. The
 * four launchers and the menu items all share the WizardOpened field, so only one wizard can be
 * started at a time. Main_FormManager keeps the single set of shared forms (main, preferences,
 * login). Closing the window stops the database service and ends the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;


using System.Globalization;
using System.Reflection;

using ADODB;
using DMSoft;

namespace bratelin
{
    public partial class Main : Form
    {
        /// <summary>
        /// Code of the wizard currently open: 0 means none, and the launchers set AP = 1, GF = 2,
        /// RM = 3, CR = 4. Every launcher, preferences, about and logout handler returns early
        /// while it is nonzero; it is public so that code outside this form can read and reset it.
        /// </summary>
        public          int WizardOpened                    = 0;

		//Launch AssessmentPrint Wizard
        private void bt_AP_Click(object sender, EventArgs e)
        {
            // Refuses a second launch while any wizard is open, whether the click came from the
            // button or from the Wizards menu item that shares this handler.
            if (this.WizardOpened != 0)
                return;

            this.WizardOpened = 1;
            // LoadForms runs before ap_intro is read, so the intro form positioned and shown below
            // is the one this load provides.
            AP_FormManager.GetInstance().LoadForms();
            // Uses the manager's main form, not this, as owner and centering reference, so
            // Main_FormManager.LoadForms must have run and its main field must be set before any
            // wizard is launched.
            AP_FormManager.GetInstance().ap_intro.Owner = Main_FormManager.GetInstance().main;

            // Centers the intro form over the main window. Example: main Left 100, Width 872,
            // intro Width 400 gives 100 + (872 - 400) / 2 = 336. Integer division drops any half
            // pixel, and an intro wider than main gets a negative offset.
            AP_FormManager.GetInstance().ap_intro.Left = Main_FormManager.GetInstance().main.Left + (Main_FormManager.GetInstance().main.Width - AP_FormManager.GetInstance().ap_intro.Width) / 2;
            AP_FormManager.GetInstance().ap_intro.Top = Main_FormManager.GetInstance().main.Top + (Main_FormManager.GetInstance().main.Height - AP_FormManager.GetInstance().ap_intro.Height) / 2;

            // Show is non-modal, so this handler returns at once and the main window stays
            // clickable; WizardOpened is what blocks a second launch.
            AP_FormManager.GetInstance().ap_intro.Show();
        }

		//Launch GroupForm Wizard
        private void bt_GF_Click(object sender, EventArgs e)
        {
            if (this.WizardOpened != 0)
                return;

            // Same launch sequence as the AP wizard, with code 2 and the GF manager's intro form.
            this.WizardOpened = 2;
            GF_FormManager.GetInstance().LoadForms();
            GF_FormManager.GetInstance().gf_intro.Owner = Main_FormManager.GetInstance().main;

            GF_FormManager.GetInstance().gf_intro.Left = Main_FormManager.GetInstance().main.Left + (Main_FormManager.GetInstance().main.Width - GF_FormManager.GetInstance().gf_intro.Width) / 2;
            GF_FormManager.GetInstance().gf_intro.Top = Main_FormManager.GetInstance().main.Top + (Main_FormManager.GetInstance().main.Height - GF_FormManager.GetInstance().gf_intro.Height) / 2;

            GF_FormManager.GetInstance().gf_intro.Show();
        }

		//Launch ResultsManager Wizard
        private void bt_RM_Click(object sender, EventArgs e)
        {
            if (this.WizardOpened != 0)
                return;

            // Same launch sequence with code 3 and the RM manager's intro form.
            this.WizardOpened = 3;
            RM_FormManager.GetInstance().LoadForms();
            RM_FormManager.GetInstance().rm_intro.Owner = Main_FormManager.GetInstance().main;

            RM_FormManager.GetInstance().rm_intro.Left = Main_FormManager.GetInstance().main.Left + (Main_FormManager.GetInstance().main.Width - RM_FormManager.GetInstance().rm_intro.Width) / 2;
            RM_FormManager.GetInstance().rm_intro.Top = Main_FormManager.GetInstance().main.Top + (Main_FormManager.GetInstance().main.Height - RM_FormManager.GetInstance().rm_intro.Height) / 2;

			RM_FormManager.GetInstance().rm_intro.Show();
        }

		//Launch Custom Report
        private void bt_CR_Click(object sender, EventArgs e)
        {
            if (this.WizardOpened != 0)
                return;

            // Same launch sequence with code 4 and the CR manager's intro form.
            this.WizardOpened = 4;
            CR_FormManager.GetInstance().LoadForms();
            CR_FormManager.GetInstance().cr_intro.Owner = Main_FormManager.GetInstance().main;

            CR_FormManager.GetInstance().cr_intro.Left = Main_FormManager.GetInstance().main.Left + (Main_FormManager.GetInstance().main.Width - CR_FormManager.GetInstance().cr_intro.Width) / 2;
            CR_FormManager.GetInstance().cr_intro.Top = Main_FormManager.GetInstance().main.Top + (Main_FormManager.GetInstance().main.Height - CR_FormManager.GetInstance().cr_intro.Height) / 2;

			CR_FormManager.GetInstance().cr_intro.Show();
        }

		//Launch Preferences SubMenu
        private void bt_pref_Click(object sender, EventArgs e)
        {
            if (this.WizardOpened != 0)
            {
                return;
            }

            MT_FormManager.GetInstance().LoadForms();
            // The preferences form takes the main window's top-left corner, and main then hides,
            // so it appears in the same place as the window it replaces.
            Main_FormManager.GetInstance().preferences.Left = this.Left;
            Main_FormManager.GetInstance().preferences.Top = this.Top;
            Main_FormManager.GetInstance().preferences.Show();

            this.Hide();
        }

		//Self-Explanatory
        private void Main_Activated(object sender, EventArgs e)
        {
        }

		//Self-Explanatory
        public Main()
        {
            // Must run first, because the skin calls below read the handles of the controls it
            // creates.
            InitializeComponent();

            //BORDER!!!
            SkinCrafter skin = new SkinCrafter();
            // Reading Handle creates each window handle if needed. The form gets the background
            // skin, each button gets its own menu skin, and all eight labels share one text skin.
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "Main_Background", false);

            skin.SetCustomSkinWnd(bt_AP.Handle.ToInt32(), "Menu_AP", false);
            skin.SetCustomSkinWnd(bt_GF.Handle.ToInt32(), "Menu_GF", false);
            skin.SetCustomSkinWnd(bt_RM.Handle.ToInt32(), "Menu_RM", false);
            skin.SetCustomSkinWnd(bt_CR.Handle.ToInt32(), "Menu_CR", false);

            skin.SetCustomSkinWnd(lb_ap_title.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_ap_desc.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_gf_title.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_gf_desc.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_rm_title.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_rm_desc.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_cr_title.Handle.ToInt32(), "OverText", false);
            skin.SetCustomSkinWnd(lb_cr_desc.Handle.ToInt32(), "OverText", false);

            // Replaces the designer's placeholder caption with the localized program name.
            this.Text = GEN_Locale.GEN_PROGNAME;
        }

		//Set the window icon
        private void Main_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.icono;
        }

		//Self-explanatory
        private void Main_MouseEnter(object sender, EventArgs e)
        {
            // Hovering anywhere over the form brings it to the front and gives it focus.
            this.Activate();
        }

		//Stops postgres through the dll
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the database service, then Environment.Exit(0) ends the whole process with
            // code 0, including hidden forms such as the login.
            Pgsql.StopPgsql(1);

            System.Environment.Exit(0);
        }

		//Build the interface when the form is shown
        private void Main_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both hide and show; only the show case below does any work,
            // so user data, language and menus are reloaded every time this form is shown again,
            // for example after a logout and new login.
            Connection conn = new Connection();
            Recordset rs	= new Recordset();
            Command cmd     = new Command();

            string SQLStr;
            // Missing serves as the out and ref placeholder for the affected-record count in
            // Command.Execute.
            object reg_afec = System.Type.Missing;
  
            if (this.Visible == true)
            {
                SQLStr = "Select * from usu_usuario where usu_id = " + GlobalParams.UserID + ";";
                conn.Open(GlobalParams.ConnStr, null, null, 0);
                rs.Open(SQLStr, conn,	CursorTypeEnum.adOpenKeyset,
                                        LockTypeEnum.adLockOptimistic,
                                        -1);
                string usu_nombre_1 = "";
                string usu_nombre_2 = "";
                string usu_apellido_1 = "";
                string usu_apellido_2 = "";
                string usu_idioma = "";
                int per_id = 0;

                // Every row resets the locals, so empty fields never keep a value from a previous
                // row, and the last row read sets the globals.
                while (!rs.EOF)
                {
                    usu_nombre_1 = "";
                    usu_nombre_2 = "";
                    usu_apellido_1 = "";
                    usu_apellido_2 = "";
                    usu_idioma = "";
                    // Only fields with a nonzero ActualSize are read; an empty or NULL field
                    // leaves its string as "".
                    if (rs.Fields["usu_nombre_1"].ActualSize > 0)
                        usu_nombre_1 = rs.Fields["usu_nombre_1"].Value.ToString();
                    if (rs.Fields["usu_nombre_2"].ActualSize > 0)
                        usu_nombre_2 = rs.Fields["usu_nombre_2"].Value.ToString();
                    if (rs.Fields["usu_apellido_1"].ActualSize > 0)
                        usu_apellido_1 = rs.Fields["usu_apellido_1"].Value.ToString();
                    if (rs.Fields["usu_apellido_2"].ActualSize > 0)
                        usu_apellido_2 = rs.Fields["usu_apellido_2"].Value.ToString();
                    if (rs.Fields["usu_idioma"].ActualSize > 0)
                        usu_idioma = rs.Fields["usu_idioma"].Value.ToString();

                    // The cast requires per_id to hold a boxed 32-bit integer.
                    per_id = (int)rs.Fields["per_id"].Value;

                    // Joins the parts, adding a space only when something has already been
                    // written. Example: only usu_apellido_1 = "Ruiz" set gives "" then "" then
                    // "Ruiz " then "Ruiz "; Trim leaves "Ruiz".
                    GlobalParams.UserName = "";
                    GlobalParams.UserName += usu_nombre_1;
                    if (GlobalParams.UserName.Length > 0)
                        GlobalParams.UserName += " ";
                    GlobalParams.UserName += usu_nombre_2;
                    if (GlobalParams.UserName.Length > 0)
                        GlobalParams.UserName += " ";
                    GlobalParams.UserName += usu_apellido_1;
                    if (GlobalParams.UserName.Length > 0)
                        GlobalParams.UserName += " ";
                    GlobalParams.UserName += usu_apellido_2;
                    GlobalParams.UserName = GlobalParams.UserName.Trim();

                    // Both the global profile and the local per_id take the value mapped by
                    // ID2Perfil.
                    GlobalParams.UserProfile = GlobalParams.ID2Perfil(per_id);
                    per_id = GlobalParams.ID2Perfil(per_id);

                    // A user without a stored language keeps whatever GlobalParams.lang already
                    // holds.
                    if (usu_idioma.Length > 0)
                        GlobalParams.lang = usu_idioma;

                    // The CultureInfo constructor throws for an unknown culture name; the empty
                    // catch leaves the previous UI culture and signature in place.
                    try
                    {
                        // The culture is set before every GEN_Locale text read below, including
                        // the signature parts and the menu labels.
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(GlobalParams.lang);
                        GlobalParams.LCSignature = GEN_Locale.SIGNATURE + " " + GEN_Locale.GEN_PROGNAME + " " + GlobalParams.PROGVERSION + " " + GEN_Locale.GEN_PROGEDITION_PERSONAL;
                        // Unregistered copies get the demo edition text before the trailing web
                        // link.
                        if (GlobalParams.Registered == false)
                            GlobalParams.LCSignature = GlobalParams.LCSignature + " " + GEN_Locale.GEN_PROGEDITION_DEMO;
                        GlobalParams.LCSignature = GlobalParams.LCSignature + " - " + GEN_Locale.ABOUT_WEBLINK;
                    }
                    catch
                    {
                    }

                    rs.MoveNext();
                }

                // Closed here so the same Recordset can be reopened for the preference query.
                rs.Close();

                // Removes the designer's menu items and every item from a previous show; without
                // it each show would append a duplicate set.
                ms_top.Items.Clear();

                ToolStripMenuItem _menu;
                
                _menu = new ToolStripMenuItem(GEN_Locale.MAIN_MENU_FILE);
                ms_top.Items.Add(_menu);

                ToolStripMenuItem prefs;
                prefs = new ToolStripMenuItem(GEN_Locale.MAIN_PREF);
                // Reuses the preferences handler, so the same WizardOpened guard applies from the
                // menu.
                prefs.Click += new EventHandler(this.bt_pref_Click);
                _menu.DropDownItems.Add(prefs);

                ToolStripSeparator tss_1;
                tss_1 = new ToolStripSeparator();
                _menu.DropDownItems.Add(tss_1);

                ToolStripMenuItem quit;
                quit = new ToolStripMenuItem(GEN_Locale.MAIN_MENU_QUIT);
                quit.Click += new EventHandler(this.Quit_Click);
                _menu.DropDownItems.Add(quit);
               
                ToolStripMenuItem _wiz;
                _wiz = new ToolStripMenuItem(GEN_Locale.MAIN_MENU_WIZ);
                ms_top.Items.Add(_wiz);

                ToolStripMenuItem ap;
                ap = new ToolStripMenuItem(GEN_Locale.MAIN_AP_TITLE);
                // Menu items share the button handlers, so both routes set and check WizardOpened
                // the same way.
                ap.Click += new EventHandler(this.bt_AP_Click);
                _wiz.DropDownItems.Add(ap);

                ToolStripMenuItem gf;
                gf = new ToolStripMenuItem(GEN_Locale.MAIN_GF_TITLE);
                gf.Click += new EventHandler(this.bt_GF_Click);
                _wiz.DropDownItems.Add(gf);

                ToolStripMenuItem rm;
                rm = new ToolStripMenuItem(GEN_Locale.MAIN_RM_TITLE);
                rm.Click += new EventHandler(this.bt_RM_Click);
                _wiz.DropDownItems.Add(rm);
                
                ToolStripMenuItem cr;
                cr = new ToolStripMenuItem(GEN_Locale.MAIN_CR_TITLE);
                cr.Click += new EventHandler(this.bt_CR_Click);
                _wiz.DropDownItems.Add(cr);

                ToolStripMenuItem _help;
                _help = new ToolStripMenuItem(GEN_Locale.MAIN_MENU_HELP);
                ms_top.Items.Add(_help);

                ToolStripMenuItem about;
                about = new ToolStripMenuItem(GEN_Locale.MAIN_ABOUT + " " + GEN_Locale.GEN_PROGNAME);
                about.Click += new EventHandler(this.bt_about_Click);
                _help.DropDownItems.Add(about);
               
                ToolStripMenuItem usr;
                usr = new ToolStripMenuItem(GlobalParams.UserName);
                // The user's name sits at the right end of the menu bar and logs out when clicked.
                usr.Alignment = ToolStripItemAlignment.Right;
                usr.Click += new EventHandler(this.CloseSession_Click);
                ms_top.Items.Add(usr);

                lb_ap_title.Text = GEN_Locale.MAIN_AP_TITLE;
                lb_ap_desc.Text = GEN_Locale.MAIN_AP_DESC;
                lb_gf_title.Text = GEN_Locale.MAIN_GF_TITLE;
                lb_gf_desc.Text = GEN_Locale.MAIN_GF_DESC;
                lb_rm_title.Text = GEN_Locale.MAIN_RM_TITLE;
                lb_rm_desc.Text = GEN_Locale.MAIN_RM_DESC;
                lb_cr_title.Text = GEN_Locale.MAIN_CR_TITLE;
                lb_cr_desc.Text = GEN_Locale.MAIN_CR_DESC;
                // All descriptions start greyed; hovering a button enables only its pair.
                this.DecDisable();

                // The preference read and any writes below are committed together at CommitTrans.
                conn.BeginTrans();
                SQLStr = "Select activada from preu_preferencias_usuario_usu_usuario where usu_id = " + GlobalParams.UserID + " and preu_id = " + GlobalParams.PrefToID(2) + ";";
                rs.Open(SQLStr, conn,	CursorTypeEnum.adOpenKeyset,
                                        LockTypeEnum.adLockOptimistic,
                                        -1);

                // Three cases: no row inserts the flag as 0 and runs InsertSQL.BASE; flag 1 resets
                // it to 0 and runs InsertSQL.BASE; flag 0 does nothing. After either write the
                // flag is 0, so later shows skip the script until something sets it back to 1.
                if (rs.RecordCount <= 0)
                {
                    SQLStr = "insert into preu_preferencias_usuario_usu_usuario (preu_id,usu_id,activada) values (" + GlobalParams.PrefToID(2) + "," + GlobalParams.UserID + ",0);";
                    cmd.ActiveConnection = conn;
                    cmd.CommandText = SQLStr;
                    cmd.Execute(out reg_afec, ref reg_afec, 0);

                    SQLStr = InsertSQL.BASE;
                    cmd.ActiveConnection = conn;
                    cmd.CommandText = SQLStr;
                    cmd.Execute(out reg_afec, ref reg_afec, 0);
                }
                else
                {
                    if (Convert.ToInt32(rs.Fields["activada"].Value) == 1)
                    {
                        SQLStr = "update preu_preferencias_usuario_usu_usuario set activada = 0 where preu_id = " + GlobalParams.PrefToID(2) + " and usu_id = " + GlobalParams.UserID + ";";
                        cmd.ActiveConnection = conn;
                        cmd.CommandText = SQLStr;
                        cmd.Execute(out reg_afec, ref reg_afec, 0);

                        SQLStr = InsertSQL.BASE;
                        cmd.ActiveConnection = conn;
                        cmd.CommandText = SQLStr;
                        cmd.Execute(out reg_afec, ref reg_afec, 0);
                    }
                }
                rs.Close();
                conn.CommitTrans();

                // The modal demo notice appears after the commit, and the connection is closed
                // only once it is dismissed.
                if (GlobalParams.Registered == false)
                {
                    PopDemo pd = new PopDemo();
                    pd.Owner = this;
                    pd.ShowDialog(this);
                }

                conn.Close();
            }
        }

		//Show that nagware
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The modal demo notice holds the close until dismissed; FormClosed then stops the
            // service and exits.
            if (GlobalParams.Registered == false)
            {
                PopDemo pd = new PopDemo();
                pd.Owner = this;
                pd.ShowDialog(this);
            }
        }

		//Launch About...
        private void bt_about_Click(object sender, EventArgs e)
        {
            if (this.WizardOpened != 0)
                return;

            // Opens About modally, owned by this form, and only when no wizard is open.
            AboutUs about = new AboutUs();
            about.Owner = this;
            about.ShowDialog(this);
        }

		//Decolorize text stuff
        private void DecDisable()
        {
            // Disabled labels draw their text greyed; here Enabled only serves as a highlight
            // switch.
            lb_ap_title.Enabled = false;
            lb_ap_desc.Enabled = false;
            lb_gf_title.Enabled = false;
            lb_gf_desc.Enabled = false;
            lb_rm_title.Enabled = false;
            lb_rm_desc.Enabled = false;
            lb_cr_title.Enabled = false;
            lb_cr_desc.Enabled = false;
        }

		//Decolorize text
        private void bt_RM_MouseLeave(object sender, EventArgs e)
        {
            // Wired to all four buttons, so leaving any of them greys every description.
            DecDisable();
        }

		//Colorize text
        private void bt_RM_MouseEnter(object sender, EventArgs e)
        {
            // Greys all pairs first so only one pair is ever highlighted. The cast holds because
            // the designer wires this handler only to the four buttons.
            DecDisable();

            Button _sender = (Button)sender;

            if (_sender == bt_AP)
            {
                lb_ap_title.Enabled = true;
                lb_ap_desc.Enabled = true;
            }

            if (_sender == bt_GF)
            {
                lb_gf_title.Enabled = true;
                lb_gf_desc.Enabled = true;
            }

            if (_sender == bt_RM)
            {
                lb_rm_title.Enabled = true;
                lb_rm_desc.Enabled = true;
            }

            if (_sender == bt_CR)
            {
                lb_cr_title.Enabled = true;
                lb_cr_desc.Enabled = true;
            }
        }

		//Back to the login screen
        private void ll_close_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.WizardOpened != 0)
                return;

            // Main is hidden, not disposed, so showing it again fires VisibleChanged and reloads
            // the user.
            this.Hide();
            Main_FormManager.GetInstance().login.Show();
            Main_FormManager.GetInstance().login.BringToFront();
        }

		//Close the app
        private void Quit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, with the demo notice when unregistered, then FormClosed,
            // which stops the service and exits.
            this.Close();
        }

		//Logout
        private void CloseSession_Click(object sender, EventArgs e)
        {
            if (this.WizardOpened != 0)
                return;

            // Same logout as the link handler: hide main, then show the shared login form in
            // front.
            this.Hide();
            Main_FormManager.GetInstance().login.Show();
            Main_FormManager.GetInstance().login.BringToFront();
        }
    }

    /// <summary>
    /// Holds one shared set of forms for the program; the static readonly instance is created once
    /// by the type initializer, and GetInstance always returns that same object.
    /// </summary>
    public sealed class Main_FormManager
    {
        private static readonly Main_FormManager _instance = new Main_FormManager();
        public static Main_FormManager GetInstance()
        {
            return _instance;
        }

        public Main 			main;
		public Preferences      preferences;
		public CloseWarning		closewarning;
		public Login			login;
        /// <summary>
        /// Each call builds fresh forms and overwrites the four references without closing the
        /// earlier ones. Creating main here runs the Main constructor and its skin setup.
        /// </summary>
        public void LoadForms()
        {
            main = new Main();
            preferences = new Preferences();
			closewarning = new CloseWarning();
            login = new Login();
        }
    }
}
