/*
 * A single shared instance drives a multi-step wizard. LoadForms fills the localized step lists of
 * the five jobs and creates every page, and each page then calls GetNext or GetBack with itself.
 * The manager identifies the caller by comparing it with its page fields. It picks the destination
 * from the options checked on cr_bif, cr_selform, cr_formatres and cr_selestad, and carries owner,
 * position and step marks across. CloseWizard closes the pages and nulls every field, so LoadForms
 * has to run again before the wizard is used anew.
 */
using System;
using System.Windows.Forms;
using DMSoft;
using System.Drawing;

namespace bratelin
{
    public sealed class CR_FormManager
    {
        /// <summary>
        /// This is the number of step slots built on each page. It must be at least the number of
        /// flow entries minus one (the REPORT flow has 9 entries).
        /// </summary>
        Int32 StepNumber = 8;
        /// <summary>
        /// Each flow holds the job name at index 0 followed by its step texts. The step numbers
        /// passed with a flow never exceed its last index: 8 for F_REPORT, 4 for F_ESTA and 3 for
        /// the other three.
        /// </summary>
        string[] F_REPORT = new string[9];
        string[] F_ESTA = new string[5];
        string[] F_AUDIT = new string[4];
        string[] F_EXPORT = new string[4];
        string[] F_ELIMINA = new string[4];

        /// <summary>
        /// Created once with the type; GetInstance returns this same object on every call.
        /// </summary>
        private static CR_FormManager _instance = new CR_FormManager();

        public CR_Intro cr_intro;
        public CR_Bif cr_bif;
        public CR_SelForm cr_selform;
        public CR_SelEstad cr_selestad;
        public CR_FilCurso cr_filcurso;
        public CR_FilAlumno cr_filalumno;
        public CR_FilTema cr_filtema;
        public CR_FilObjetivo cr_filobjetivo;
        public CR_FilRango cr_filrango;
        public CR_FilTiempo cr_filtiempo;
        public CR_SaveEst cr_saveest;
        public CR_Rubric cr_rubric;
        public CR_Pondera cr_pondera;
        public CR_FormatRes cr_formatres;
        public CR_InfoNota cr_infonota;
        public CR_InfoPuntaje cr_infopuntaje;
        public CR_Results cr_results;
        public CR_Histo cr_histo;
        public CR_SaveRes cr_saveres;
        public CR_Audit cr_audit;
        public CR_Export cr_export;
        public CR_EliminaAlu cr_eliminaalu;
        public CR_Finish cr_finish;
        // The "loading exam" window is the same class as MT's progress window.
        public MT_ProgressBar cr_progressbar;

        public CR_FormManager() { }

        public static CR_FormManager GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Creates new instances of every page on each call, so the wizard can start from scratch
        /// after CloseWizard. The flow texts are read from CR_Locale at the moment of the call.
        /// </summary>
        public void LoadForms()
        {
            F_REPORT[0] = CR_Wizard.CR_Locale.CR_SF_REPORT_NAME;
            F_REPORT[1] = CR_Wizard.CR_Locale.CR_SF_REPORT_S1;
            F_REPORT[2] = CR_Wizard.CR_Locale.CR_SF_REPORT_S2;
            F_REPORT[3] = CR_Wizard.CR_Locale.CR_SF_REPORT_S3;
            F_REPORT[4] = CR_Wizard.CR_Locale.CR_SF_REPORT_S4;
            F_REPORT[5] = CR_Wizard.CR_Locale.CR_SF_REPORT_S5;
            F_REPORT[6] = CR_Wizard.CR_Locale.CR_SF_REPORT_S6;
            F_REPORT[7] = CR_Wizard.CR_Locale.CR_SF_REPORT_S7;
            F_REPORT[8] = CR_Wizard.CR_Locale.CR_SF_REPORT_S8;

            F_ESTA[0] = CR_Wizard.CR_Locale.CR_SF_ESTA_NAME;
            F_ESTA[1] = CR_Wizard.CR_Locale.CR_SF_ESTA_S1;
            F_ESTA[2] = CR_Wizard.CR_Locale.CR_SF_ESTA_S2;
            F_ESTA[3] = CR_Wizard.CR_Locale.CR_SF_ESTA_S3;
            F_ESTA[4] = CR_Wizard.CR_Locale.CR_SF_ESTA_S4;

            F_AUDIT[0] = CR_Wizard.CR_Locale.CR_SF_AUDIT_NAME;
            F_AUDIT[1] = CR_Wizard.CR_Locale.CR_SF_AUDIT_S1;
            F_AUDIT[2] = CR_Wizard.CR_Locale.CR_SF_AUDIT_S2;
            F_AUDIT[3] = CR_Wizard.CR_Locale.CR_SF_AUDIT_S3;

            F_EXPORT[0] = CR_Wizard.CR_Locale.CR_SF_FOOL_NAME;
            F_EXPORT[1] = CR_Wizard.CR_Locale.CR_SF_FOOL_S1;
            F_EXPORT[2] = CR_Wizard.CR_Locale.CR_SF_FOOL_S2;
            F_EXPORT[3] = CR_Wizard.CR_Locale.CR_SF_FOOL_S3;

            F_ELIMINA[0] = CR_Wizard.CR_Locale.CR_SF_ELIMINA_ALU_NAME;
            F_ELIMINA[1] = CR_Wizard.CR_Locale.CR_SF_ELIMINA_ALU_S1;
            F_ELIMINA[2] = CR_Wizard.CR_Locale.CR_SF_ELIMINA_ALU_S2;
            F_ELIMINA[3] = CR_Wizard.CR_Locale.CR_SF_ELIMINA_ALU_S3;

            cr_intro = new CR_Intro();
            cr_bif = new CR_Bif();
            cr_selform = new CR_SelForm();
            cr_selestad = new CR_SelEstad();
            cr_filcurso = new CR_FilCurso();
            cr_filalumno = new CR_FilAlumno();
            cr_filtema = new CR_FilTema();
            cr_filobjetivo = new CR_FilObjetivo();
            cr_filrango = new CR_FilRango();
            cr_filtiempo = new CR_FilTiempo();
            cr_saveest = new CR_SaveEst();
            cr_rubric = new CR_Rubric();
            cr_pondera = new CR_Pondera();
            cr_formatres = new CR_FormatRes();
            cr_infonota = new CR_InfoNota();
            cr_infopuntaje = new CR_InfoPuntaje();
            cr_results = new CR_Results();
            cr_histo = new CR_Histo();
            cr_saveres = new CR_SaveRes();
            cr_audit = new CR_Audit();
            cr_export = new CR_Export();
            cr_eliminaalu = new CR_EliminaAlu();
            cr_finish = new CR_Finish();
            cr_progressbar = new MT_ProgressBar();

            // cr_intro, cr_bif and the progress window get no step controls: the flow is only
            // known once a job is chosen on cr_bif.
            LoadSteps(StepNumber, cr_selform);
            LoadSteps(StepNumber, cr_selestad);
            LoadSteps(StepNumber, cr_filcurso);
            LoadSteps(StepNumber, cr_filalumno);
            LoadSteps(StepNumber, cr_filtema);
            LoadSteps(StepNumber, cr_filobjetivo);
            LoadSteps(StepNumber, cr_filrango);
            LoadSteps(StepNumber, cr_filtiempo);
            LoadSteps(StepNumber, cr_saveest);
            LoadSteps(StepNumber, cr_rubric);
            LoadSteps(StepNumber, cr_pondera);
            LoadSteps(StepNumber, cr_formatres);
            LoadSteps(StepNumber, cr_infonota);
            LoadSteps(StepNumber, cr_infopuntaje);
            LoadSteps(StepNumber, cr_results);
            LoadSteps(StepNumber, cr_histo);
            LoadSteps(StepNumber, cr_saveres);
            LoadSteps(StepNumber, cr_audit);
            LoadSteps(StepNumber, cr_export);
            LoadSteps(StepNumber, cr_eliminaalu);
            LoadSteps(StepNumber, cr_finish);
        }

        /// <summary>
        /// The flow of the job chosen on cr_bif.
        /// </summary>
        private string[] JobFlow()
        {
            // When none of these four is checked, which is the report option, the report flow is
            // the fallback.
            if (cr_bif.rb_sta.Checked) return F_ESTA;
            if (cr_bif.rb_audi.Checked) return F_AUDIT;
            if (cr_bif.rb_exp.Checked) return F_EXPORT;
            if (cr_bif.rb_del.Checked) return F_ELIMINA;
            return F_REPORT;
        }

        /// <summary>
        /// CR_Audit, CR_Export and CR_SaveRes read the loaded exam only in their Load handler. A
        /// page already shown for an earlier exam is replaced by a new one.
        /// </summary>
        private T Fresh<T>(T page) where T : Form, new()
        {
            // A page never shown has no window handle yet and is reused as is. Otherwise the old
            // page is closed and a new one gets step controls. Callers must store the returned
            // page back into the field, as GetNext does, or the field keeps pointing at the closed
            // form.
            if (!page.IsHandleCreated)
                return page;
            page.Close();
            T nw = new T();
            LoadSteps(StepNumber, nw);
            return nw;
        }

        /// <summary>
        /// Moves from frm to page: same owner and position, step marks of flow, then show.
        /// </summary>
        private void Move(Form frm, Form page, string[] flow, Int32 step)
        {
            // The new page takes frm's owner and screen position, so it appears in place of the
            // page it replaces. frm is hidden only after the new page is shown, and a null flow
            // skips the step marks.
            page.Owner = frm.Owner;
            page.Left = frm.Left;
            page.Top = frm.Top;
            if (flow != null)
                SetStep(page, flow, step);
            page.Show();
            frm.Hide();
        }

        /// <summary>
        /// Going back reassigns neither the owner nor the step marks, so the target keeps whatever
        /// it already has.
        /// </summary>
        private void MoveBack(Form frm, Form page)
        {
            page.Left = frm.Left;
            page.Top = frm.Top;
            page.Show();
            frm.Hide();
        }

        public void SetStep(Form frm, string[] flow, Int32 step)
        {
            // The step column is drawn exactly as in the RM wizard.
            RM_FormManager.GetInstance().SetStep(frm, flow, step);
        }

        /// <summary>
        /// Returns the value a page assigns to FormClosingEventArgs.Cancel. The shared dialog is
        /// placed 30 pixels below the page top and centered on it. Example: a page at Left 100 with
        /// Width 785 and a 385-wide dialog gives Left 100 + (785 - 385) / 2 = 300.
        /// </summary>
        public bool CloseWarning(Form frm)
        {
            Main_FormManager.GetInstance().closewarning.Top = frm.Top + 30;
            Main_FormManager.GetInstance().closewarning.Left = frm.Left + (frm.Width - Main_FormManager.GetInstance().closewarning.Width) / 2;
            Main_FormManager.GetInstance().closewarning.lb_title.Text = CR_Wizard.CR_Locale.CR_CLOSEWARNING_MAINTEXT;
            Main_FormManager.GetInstance().closewarning.lb_main.Text = CR_Wizard.CR_Locale.CR_CLOSEWARNING_LOWERTEXT;
            Main_FormManager.GetInstance().closewarning.bt_ok.Text = GEN_Locale.GEN_OK;
            Main_FormManager.GetInstance().closewarning.bt_cancel.Text = GEN_Locale.GEN_CANCEL;

            // True keeps the caller open; false once the whole wizard has been closed.
            if (Main_FormManager.GetInstance().closewarning.ShowDialog(frm) == DialogResult.Yes)
            {
                this.CloseWizard(frm);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Other pages are closed while hidden, so their Visible checks in FormClosing keep them
        /// from prompting again.
        /// </summary>
        public void CloseWizard(Form frm)
        {
            // A load still running would report to a closed progress window.
            if (cr_progressbar != null && cr_progressbar.current != null && cr_progressbar.current.IsAlive)
                cr_progressbar.current.Abort();

            // Null entries are skipped, so a second call after the fields were cleared closes
            // nothing and only resets the main window's counter.
            Form[] pages = { cr_intro, cr_bif, cr_selform, cr_selestad, cr_filcurso, cr_filalumno, cr_filtema,
                             cr_filobjetivo, cr_filrango, cr_filtiempo, cr_saveest, cr_rubric, cr_pondera,
                             cr_formatres, cr_infonota, cr_infopuntaje, cr_results, cr_histo, cr_saveres,
                             cr_audit, cr_export, cr_eliminaalu, cr_finish, cr_progressbar };
            // The caller is left to close itself.
            foreach (Form page in pages)
            {
                if (page != null && page != frm)
                    page.Close();
            }

            cr_intro = null; cr_bif = null; cr_selform = null; cr_selestad = null;
            cr_filcurso = null; cr_filalumno = null; cr_filtema = null; cr_filobjetivo = null;
            cr_filrango = null; cr_filtiempo = null; cr_saveest = null; cr_rubric = null;
            cr_pondera = null; cr_formatres = null; cr_infonota = null; cr_infopuntaje = null;
            cr_results = null; cr_histo = null; cr_saveres = null; cr_audit = null;
            cr_export = null; cr_eliminaalu = null; cr_finish = null; cr_progressbar = null;

            Main_FormManager.GetInstance().main.WizardOpened = 0;

            Main_FormManager.GetInstance().main.BringToFront();
        }

        /// <summary>
        /// A call passes through several ifs, but each compares frm with a different page, so at
        /// most one branch moves. A page the method does not recognize leaves the wizard where it
        /// is.
        /// </summary>
        public void GetNext(Form frm)
        {
            // Separate ifs, as in the other managers: each branch compares with another page.
            if (frm == cr_intro)
            {
                // cr_bif is shown without Move, so it gets no step marks, in line with its missing
                // step controls.
                cr_bif.Owner = frm.Owner;
                cr_bif.Left = frm.Left;
                cr_bif.Top = frm.Top;
                cr_bif.Show();
                frm.Hide();
            }
            if (frm == cr_bif)
            {
                // Statistics skip cr_selform and start their own flow. Every other job goes
                // through cr_selform with its own flow at step 1.
                if (cr_bif.rb_sta.Checked)
                    Move(frm, cr_selestad, F_ESTA, 1);
                else
                    Move(frm, cr_selform, JobFlow(), 1);
            }
            if (frm == cr_selform)
            {
                // For the report job, an OMR exam goes to cr_rubric at step 2. Any other type
                // skips it and lands on cr_pondera at step 3, leaving step 2 unmarked.
                if (cr_bif.rb_res.Checked)
                {
                    // OMR exams get their answer key first; CR_SelForm has not loaded them yet.
                    if (cr_selform.tipo == CR_Wizard.InfoPregunta.Tipo.IxlabexOMR)
                    {
                        cr_rubric.GetQuestions(cr_selform.FormularioID);
                        Move(frm, cr_rubric, F_REPORT, 2);
                    }
                    else
                        Move(frm, cr_pondera, F_REPORT, 3);
                }
                if (cr_bif.rb_audi.Checked)
                {
                    // The result is stored back so that the field and the shown page are the same
                    // object.
                    cr_audit = Fresh(cr_audit);
                    Move(frm, cr_audit, F_AUDIT, 2);
                }
                if (cr_bif.rb_exp.Checked)
                {
                    cr_export = Fresh(cr_export);
                    Move(frm, cr_export, F_EXPORT, 2);
                }
                if (cr_bif.rb_del.Checked)
                {
                    // The student list is reloaded from the database each time this step is
                    // reached, so it reflects the current exam and any earlier deletions.
                    cr_eliminaalu.LoadAlu(cr_selform.FormularioID);
                    Move(frm, cr_eliminaalu, F_ELIMINA, 2);
                }
            }
            if (frm == cr_rubric)
                Move(frm, cr_pondera, F_REPORT, 3);
            if (frm == cr_pondera)
                Move(frm, cr_formatres, F_REPORT, 4);
            if (frm == cr_formatres)
            {
                // Example with rb_grade checked: pondera (3), formatres (4), infonota (5), results
                // (6), histo (7), saveres (8), finish (8). With neither rb_adm nor rb_grade
                // checked, step 5 is skipped.
                if (cr_formatres.rb_adm.Checked)
                    Move(frm, cr_infopuntaje, F_REPORT, 5);
                else if (cr_formatres.rb_grade.Checked)
                    Move(frm, cr_infonota, F_REPORT, 5);
                else
                    Move(frm, cr_results, F_REPORT, 6);
            }
            if (frm == cr_infopuntaje || frm == cr_infonota)
                Move(frm, cr_results, F_REPORT, 6);
            if (frm == cr_results)
            {
                // cr_histo.SetOptions runs on every forward visit, but not when the page is
                // reached by going back.
                cr_histo.SetOptions();
                Move(frm, cr_histo, F_REPORT, 7);
            }
            if (frm == cr_histo)
            {
                cr_saveres = Fresh(cr_saveres);
                Move(frm, cr_saveres, F_REPORT, 8);
            }
            // The finish page keeps step 8, the last index of the nine-entry report flow.
            if (frm == cr_saveres)
                Move(frm, cr_finish, F_REPORT, 8);
            // These three jobs end at step 3, the last index of their four-entry flows; JobFlow
            // picks the flow from cr_bif.
            if (frm == cr_audit || frm == cr_export || frm == cr_eliminaalu)
                Move(frm, cr_finish, JobFlow(), 3);

            if (frm == cr_selestad)
            {
                // Example for PROF_BY_OBJ: filcurso (2), filobjetivo (3), filrango (3), filtiempo
                // (4), saveest (4), finish (4). FORM_BY_CLASIF instead takes filalumno (2),
                // filtema (3), filtiempo (4).
                if (cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_CLASIF || cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_OBJ)
                    Move(frm, cr_filcurso, F_ESTA, 2);
                else
                    Move(frm, cr_filalumno, F_ESTA, 2);
            }
            if (frm == cr_filcurso || frm == cr_filalumno)
            {
                if (cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_CLASIF || cr_selestad.ESTID == (int)STUD_TYPE_ID.FORM_BY_CLASIF)
                    Move(frm, cr_filtema, F_ESTA, 3);
                else
                    Move(frm, cr_filobjetivo, F_ESTA, 3);
            }
            if (frm == cr_filtema || frm == cr_filobjetivo)
            {
                // Only the group statistics ask for a range.
                if (cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_CLASIF || cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_OBJ)
                    Move(frm, cr_filrango, F_ESTA, 3);
                else
                    Move(frm, cr_filtiempo, F_ESTA, 4);
            }
            if (frm == cr_filrango)
                Move(frm, cr_filtiempo, F_ESTA, 4);
            if (frm == cr_filtiempo)
                Move(frm, cr_saveest, F_ESTA, 4);
            if (frm == cr_saveest)
                Move(frm, cr_finish, F_ESTA, 4);

            // Reached from CR_Finish's Next. CloseWizard closes every other page and leaves the
            // finish page to hide and close itself.
            if (frm == cr_finish)
            {
                CloseWizard(frm);
            }
        }

        /// <summary>
        /// Each previous page is derived again from the same options used going forward, so those
        /// options must still hold their forward values.
        /// </summary>
        public void GetBack(Form frm)
        {
            // The first page has no predecessor, so Back does nothing there.
            if (frm == cr_intro)
            {
                return;
            }
            if (frm == cr_bif)
                MoveBack(frm, cr_intro);
            if (frm == cr_selform || frm == cr_selestad)
                MoveBack(frm, cr_bif);
            // All four are entered from cr_selform, so Back returns there whatever the job.
            if (frm == cr_rubric || frm == cr_audit || frm == cr_export || frm == cr_eliminaalu)
                MoveBack(frm, cr_selform);
            if (frm == cr_pondera)
            {
                if (cr_selform.tipo == CR_Wizard.InfoPregunta.Tipo.IxlabexOMR)
                    MoveBack(frm, cr_rubric);
                else
                    MoveBack(frm, cr_selform);
            }
            if (frm == cr_formatres)
                MoveBack(frm, cr_pondera);
            if (frm == cr_infopuntaje || frm == cr_infonota)
                MoveBack(frm, cr_formatres);
            if (frm == cr_results)
            {
                if (cr_formatres.rb_adm.Checked)
                    MoveBack(frm, cr_infopuntaje);
                else if (cr_formatres.rb_grade.Checked)
                    MoveBack(frm, cr_infonota);
                else
                    MoveBack(frm, cr_formatres);
            }
            if (frm == cr_histo)
                MoveBack(frm, cr_results);
            if (frm == cr_saveres)
                MoveBack(frm, cr_histo);

            if (frm == cr_filcurso || frm == cr_filalumno)
                MoveBack(frm, cr_selestad);
            if (frm == cr_filtema || frm == cr_filobjetivo)
            {
                if (cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_CLASIF || cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_OBJ)
                    MoveBack(frm, cr_filcurso);
                else
                    MoveBack(frm, cr_filalumno);
            }
            if (frm == cr_filrango || frm == cr_filtiempo)
            {
                // Example: from filtiempo, a PROF_ statistic returns to filrango. From filrango
                // the first test fails, so PROF_BY_CLASIF returns to filtema and PROF_BY_OBJ
                // returns to filobjetivo, the page each came from.
                if (frm == cr_filtiempo && (cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_CLASIF || cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_OBJ))
                    MoveBack(frm, cr_filrango);
                else if (cr_selestad.ESTID == (int)STUD_TYPE_ID.PROF_BY_CLASIF || cr_selestad.ESTID == (int)STUD_TYPE_ID.FORM_BY_CLASIF)
                    MoveBack(frm, cr_filtema);
                else
                    MoveBack(frm, cr_filobjetivo);
            }
            if (frm == cr_saveest)
                MoveBack(frm, cr_filtiempo);

            if (frm == cr_finish)
            {
                // The finish page returns to the last page of whichever job is checked on cr_bif,
                // with the report job as the fallback.
                if (cr_bif.rb_sta.Checked)
                    MoveBack(frm, cr_saveest);
                else if (cr_bif.rb_audi.Checked)
                    MoveBack(frm, cr_audit);
                else if (cr_bif.rb_exp.Checked)
                    MoveBack(frm, cr_export);
                else if (cr_bif.rb_del.Checked)
                {
                    // Reloaded so that students deleted on the forward pass no longer appear.
                    cr_eliminaalu.LoadAlu(cr_selform.FormularioID);
                    MoveBack(frm, cr_eliminaalu);
                }
                else
                    MoveBack(frm, cr_saveres);
            }
        }

        public void LoadSteps(Int32 tot, Form frm)
        {
            // The step column is drawn exactly as in the RM wizard.
            RM_FormManager.GetInstance().LoadSteps(tot, frm);
        }

    }
}
