/*
 * Runs a multi-form wizard. A shared manager creates the seven wizard forms, adds a sidebar of
 * step labels and star icons to five of them, and moves the user between those forms. LoadForms
 * must run first. GetNext and GetBack then show the next or previous form at the same screen
 * position and hide the current one, and SetStep marks which steps of F1 have been reached.
 * CloseWarning and CloseWizard end a session by closing the forms, clearing the references and
 * bringing back the main window, after which LoadForms is needed again.
 */
using System;
using System.Windows.Forms;
using DMSoft;
using System.Drawing;

namespace bratelin
{
    public sealed class RM_FormManager
    {
        /// <summary>
        /// Number of step slots LoadSteps builds on each sidebar form; SetStep hides every slot
        /// past the captions it is given, up to this count.
        /// </summary>
        Int32 StepNumber = 8;
        /// <summary>
        /// Step flow passed to SetStep: index 0 is the sidebar title and indexes 1 to 4 caption the
        /// four steps. LoadForms fills it from the locale strings.
        /// </summary>
        string[] F1 = new string[5];

        /// <summary>
        /// Shared instance, created when the type is first used; GetInstance returns it, though the
        /// public constructor still allows other instances.
        /// </summary>
        private static RM_FormManager _instance = new RM_FormManager();

        public RM_Intro rm_intro;
        public RM_AqMode rm_aqmode;
        public RM_Manual rm_manual;
        public RM_AutoInst rm_autoinst;
        public RM_FormProc rm_formproc;
        public RM_Results rm_results;
        public RM_Finish rm_finish;


        public RM_FormManager() { }
        
        public static RM_FormManager GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Builds a fresh set of forms each time it runs, replacing any earlier references. The
        /// intro and processing forms get no step sidebar.
        /// </summary>
        public void LoadForms()
        {
            F1[0] = bratelin.RM_Wizard.RM_Locale.RM_SF_GEN_NAME;
            F1[1] = bratelin.RM_Wizard.RM_Locale.RM_SF_GEN_S2;
            F1[2] = bratelin.RM_Wizard.RM_Locale.RM_SF_GEN_S3;
            F1[3] = bratelin.RM_Wizard.RM_Locale.RM_SF_GEN_S4;
            F1[4] = bratelin.RM_Wizard.RM_Locale.RM_SF_GEN_S5;
            

            rm_intro = new RM_Intro();
            rm_aqmode = new RM_AqMode();
            rm_manual = new RM_Manual();
            rm_autoinst = new RM_AutoInst();
            rm_formproc = new RM_FormProc();
            rm_results = new RM_Results();
            rm_finish = new RM_Finish();

            // Each of these five forms gets StepNumber labels and star pairs, named so that
            // SetStep can look them up.
            LoadSteps(StepNumber, rm_aqmode);
            LoadSteps(StepNumber, rm_manual);
            LoadSteps(StepNumber, rm_autoinst);
            LoadSteps(StepNumber, rm_results);
            LoadSteps(StepNumber, rm_finish);
        }

        /// <summary>
        /// Shows flow[0] as the title, marks slots 1 to step as reached, shows the rest of flow
        /// greyed, and hides the unused slots. Example with F1 and step 2: lb_step0 and lb_step1
        /// are enabled, lb_step2 and lb_step3 are greyed, and lb_step4 to lb_step7 are hidden.
        /// </summary>
        public void SetStep(Form frm, string[] flow, Int32 step)
        {
            //Steps
            frm.Controls["lb_steptitle"].Text = flow[0];
            // Reached steps show an enabled caption with the filled star.
            for (Int32 i = 1; i <= step; i++)
            {
                frm.Controls["lb_step" + Convert.ToString(i - 1)].Text = flow[i];

                frm.Controls["lb_step" + Convert.ToString(i - 1)].Enabled = true;
                frm.Controls["lb_step" + Convert.ToString(i - 1)].Visible = true;
                frm.Controls["pb_star_en" + Convert.ToString(i - 1)].Visible = true;
                frm.Controls["pb_star_dis" + Convert.ToString(i - 1)].Visible = false;
            }
            // Steps after the current one, up to the last caption, show a greyed caption and the
            // empty star. Because flow[step] is read, step may not exceed flow's upper bound.
            for (Int32 i = step + 1; i <= flow.GetUpperBound(0); i++)
            {
                frm.Controls["lb_step" + Convert.ToString(i - 1)].Text = flow[i];

                frm.Controls["lb_step" + Convert.ToString(i - 1)].Enabled = false;
                frm.Controls["lb_step" + Convert.ToString(i - 1)].Visible = true;
                frm.Controls["pb_star_en" + Convert.ToString(i - 1)].Visible = false;
                frm.Controls["pb_star_dis" + Convert.ToString(i - 1)].Visible = true;
            }
            // Slots with no caption are hidden entirely. The form must hold StepNumber slots: the
            // string indexer of Controls gives null for an unknown name, and setting a property on
            // that throws.
            for (Int32 i = flow.GetUpperBound(0) + 1; i <= StepNumber; i++)
            {
                frm.Controls["lb_step" + Convert.ToString(i - 1)].Enabled = false;
                frm.Controls["lb_step" + Convert.ToString(i - 1)].Visible = false;
                frm.Controls["pb_star_en" + Convert.ToString(i - 1)].Visible = false;
                frm.Controls["pb_star_dis" + Convert.ToString(i - 1)].Visible = false;
            }
        }

        /// <summary>
        /// Shows the shared close-confirmation dialog over frm. On Yes it closes the whole wizard
        /// and returns false; otherwise it returns true and leaves every form open.
        /// </summary>
        public bool CloseWarning(Form frm)
        {
            Main_FormManager.GetInstance().closewarning.Top = frm.Top + 30;
            // Centres the dialog horizontally on frm. Example: a 600-wide form at Left 100 with a
            // 300-wide dialog gives 100 + (600 - 300) / 2 = 250.
            Main_FormManager.GetInstance().closewarning.Left = frm.Left + (frm.Width - Main_FormManager.GetInstance().closewarning.Width) / 2;
            Main_FormManager.GetInstance().closewarning.lb_title.Text = RM_Wizard.RM_Locale.RM_CLOSEWARNING_MAINTEXT;
            Main_FormManager.GetInstance().closewarning.lb_main.Text = RM_Wizard.RM_Locale.RM_CLOSEWARNING_LOWERTEXT;
            Main_FormManager.GetInstance().closewarning.bt_ok.Text = GEN_Locale.GEN_OK;
            Main_FormManager.GetInstance().closewarning.bt_cancel.Text = GEN_Locale.GEN_CANCEL;

            if (Main_FormManager.GetInstance().closewarning.ShowDialog(frm) == DialogResult.Yes)
            {
                this.CloseWizard(frm);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes every wizard form except frm, drops all references and reactivates the main
        /// window. After this, LoadForms must run again before any navigation.
        /// </summary>
        public void CloseWizard(Form frm)
        {
            // frm is skipped so the caller's own form is not closed from here. Every field must
            // still be non-null, or Close throws.
            if (frm != rm_intro) rm_intro.Close();
            rm_intro = null;
            if (frm != rm_aqmode) rm_aqmode.Close();
            rm_aqmode = null;
            if (frm != rm_manual) rm_manual.Close();
            rm_manual = null;
            if (frm != rm_autoinst) rm_autoinst.Close();
            rm_autoinst = null;
            if (frm != rm_formproc) rm_formproc.Close();
            rm_formproc = null;
            if (frm != rm_results) rm_results.Close();
            rm_results = null;
            if (frm != rm_finish) rm_finish.Close();
            rm_finish = null;

            // Clears the main window's wizard flag.
            Main_FormManager.GetInstance().main.WizardOpened = 0;

            Main_FormManager.GetInstance().main.BringToFront();
        }

        /// <summary>
        /// Advances from frm to the next form in the flow and marks the matching step: 1 for mode
        /// choice, 2 for auto or manual, 3 for results and 4 for finish.
        /// </summary>
        public void GetNext(Form frm)
        {
            if (frm == rm_intro)
            {
                // The next form takes the owner and screen position of the current one, so the
                // wizard appears to stay in place.
                rm_aqmode.Owner = frm.Owner;
                rm_aqmode.Left = frm.Left;
                rm_aqmode.Top = frm.Top;
                SetStep(rm_aqmode, F1, 1);
                rm_aqmode.Show();
                frm.Hide();
            }
            // Separate if blocks still run at most one branch, because frm does not change and
            // each field holds a different form.
            if (frm == rm_aqmode)
            {
                // The radio choice picks the automatic or manual branch; GetBack reads the same
                // button to return to the matching form.
                if (rm_aqmode.rb_auto.Checked)
                {
                    rm_autoinst.Owner = frm.Owner;
                    rm_autoinst.Left = frm.Left;
                    rm_autoinst.Top = frm.Top;
                    SetStep(rm_autoinst, F1, 2);
                    rm_autoinst.Show();
                }
                else
                {
                    rm_manual.Owner = frm.Owner;
                    rm_manual.Left = frm.Left;
                    rm_manual.Top = frm.Top;
                    SetStep(rm_manual, F1, 2);
                    rm_manual.Show();
                }
                frm.Hide();
            }
            if (frm == rm_autoinst)
            {
                // Mode 0 processing runs modally over the current form. If it sets its error flag,
                // the user stays on this form.
                rm_formproc.Owner = frm;
                rm_formproc.Mode = 0;
                rm_formproc.ShowDialog();

                if (!rm_formproc.error)
                {
                    rm_results.Owner = frm.Owner;
                    rm_results.Left = frm.Left;
                    rm_results.Top = frm.Top;
                    SetStep(rm_results, F1, 3);
                    rm_results.LoadResults();
                    rm_results.Show();
                    frm.Hide();
                }
            }
            if (frm == rm_manual)
            {
                rm_formproc.Owner = frm;
                // Mode 1 processing; here the results form follows whatever the processing
                // outcome.
                rm_formproc.Mode = 1;
                rm_formproc.ShowDialog();

                rm_results.Owner = frm.Owner;
                rm_results.Left = frm.Left;
                rm_results.Top = frm.Top;
                SetStep(rm_results, F1, 3);
                rm_results.LoadResults();
                rm_results.Show();
                frm.Hide();
            }
            if (frm == rm_results)
            {
                rm_finish.Owner = frm.Owner;
                rm_finish.Left = frm.Left;
                rm_finish.Top = frm.Top;
                SetStep(rm_finish, F1, 4);
                rm_finish.Show();
                frm.Hide();
            }
            if (frm == rm_finish)
            {
                // Finishing works like closing. CloseWizard skips the finish form itself and only
                // clears its reference.
                CloseWizard(frm);
            }
        }

        /// <summary>
        /// Shows the form that led to frm at frm's position and hides frm. Owner and step marks are
        /// not set here, so the earlier form keeps those from the forward pass. The intro form has
        /// no predecessor, and the finish and processing forms have no branch, so calls for them do
        /// nothing.
        /// </summary>
        public void GetBack(Form frm)
        {
            if (frm == rm_intro)
            {
                return;
            }
            if (frm == rm_aqmode)
            {
                rm_intro.Left = frm.Left;
                rm_intro.Top = frm.Top;
                rm_intro.Show();
                frm.Hide();
            }
            if (frm == rm_manual)
            {
                rm_aqmode.Left = frm.Left;
                rm_aqmode.Top = frm.Top;
                rm_aqmode.Show();
                frm.Hide();
            }
            if (frm == rm_autoinst)
            {
                rm_aqmode.Left = frm.Left;
                rm_aqmode.Top = frm.Top;
                rm_aqmode.Show();
                frm.Hide();
            }
            if (frm == rm_results)
            {
                if (rm_aqmode.rb_auto.Checked)
                {
                    rm_autoinst.Left = frm.Left;
                    rm_autoinst.Top = frm.Top;
                    rm_autoinst.Show();
                }
                else
                {
                    rm_manual.Left = frm.Left;
                    rm_manual.Top = frm.Top;
                    rm_manual.Show();
                }
                frm.Hide();
            }

        }

        /// <summary>
        /// Adds to frm a title label, tot step labels, and a disabled and an enabled star for each
        /// slot. The names match the ones SetStep looks up.
        /// </summary>
        public void LoadSteps(Int32 tot, Form frm)
        {
            Int32 FontSize = 9;
            Int32 ST_W = 170;
            Int32 ST_X = 12;
            Int32 ST_Y = 68;

            Int32 SS_W = 170;
            Int32 SS_X = 12;
            Int32 SS_Y = 96;
            Int32 SS_H = 24;

            Int32 SSS_Y = 23;
            Int32 SSS_X = 12;
            Int32 SSS_H = 15;
            Int32 SSS_MR = 5;

            // The skinning object applies the "Steps" skin to the title and step labels through
            // their window handles. Reading Handle creates a handle if the control has none yet.
            SkinCrafter t = new SkinCrafter();

            Label steptitle = new Label();
            Label[] step = new Label[tot];
            PictureBox[] star_en = new PictureBox[tot];
            PictureBox[] star_dis = new PictureBox[tot];

            t.SetCustomSkinWnd(steptitle.Handle.ToInt32(), "Steps", false);
            steptitle.Top = ST_Y;
            steptitle.Left = ST_X;
            steptitle.Width = ST_W;
            steptitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            steptitle.Visible = true;
            // Keeps the label's font family and sets the size to 9 points.
            steptitle.Font = new Font(steptitle.Font.Name, FontSize);
            steptitle.Name = "lb_steptitle";
            frm.Controls.Add(steptitle);

            for (Int32 i = 0; i < tot; i++)
            {
                step[i] = new Label();
                // Step labels stack 24 pixels apart from y 96; for example, slot 3 sits at 96 + 3
                // * 24 = 168.
                step[i].Top = SS_Y + (i * SS_H);
                step[i].Left = SS_X;
                step[i].Visible = true;
                step[i].Font = new Font(step[i].Font.Name, FontSize);
                step[i].AutoSize = false;
                step[i].Width = SS_W;
                step[i].Height = SS_H;
                step[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                step[i].Name = "lb_step" + Convert.ToString(i);
                t.SetCustomSkinWnd(step[i].Handle.ToInt32(), "Steps", false);
                frm.Controls.Add(step[i]);


                // Each slot's disabled and enabled stars share one spot, and both stay hidden
                // until SetStep shows one. Stars run in a row at y 23 with x = 12 + i * 20, so
                // slot 3 is at x 72.
                star_dis[i] = new PictureBox();
                star_dis[i].Width = SSS_H;
                star_dis[i].Height = SSS_H;
                star_dis[i].Visible = false;
                star_dis[i].Left = SSS_X + (i * (SSS_H + SSS_MR));
                star_dis[i].Top = SSS_Y;
                star_dis[i].Image = Properties.Resources.Star_disabled;
                star_dis[i].Name = "pb_star_dis" + Convert.ToString(i);
                frm.Controls.Add(star_dis[i]);

                star_en[i] = new PictureBox();
                star_en[i].Width = SSS_H;
                star_en[i].Height = SSS_H;
                star_en[i].Visible = false;
                star_en[i].Left = SSS_X + (i * (SSS_H + SSS_MR));
                star_en[i].Top = SSS_Y;
                star_en[i].Image = Properties.Resources.Star_enabled;
                star_en[i].Name = "pb_star_en" + Convert.ToString(i);
                frm.Controls.Add(star_en[i]);
            }
        }

    }
}
