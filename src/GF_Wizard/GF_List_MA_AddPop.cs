/*
 * Builds the "add questions" dialog: it lists questions read from the database, filtered by the
 * open/closed toggles, topic, objective, level and difficulty popups, and how many recent forms to
 * skip, and on OK adds the selected questions to an existing or new group in the main list form
 * held by GF_FormManager. Load skins the controls, translates the texts, replaces the three popups
 * and calls init_data, which picks the first group and runs CargaPreguntas. Every filter change
 * reruns CargaPreguntas, which rebuilds the list from scratch. load_grps must fill the group combo
 * before Load runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ADODB;

namespace bratelin.GF_Wizard
{
    public partial class GF_List_MA_AddPop : Form
    {
        /// <summary>
        /// Starts as Cancel and becomes OK as soon as the OK button is handled, so callers can read
        /// it after the dialog closes.
        /// </summary>
        public DialogResult res = DialogResult.Cancel;

        /// <summary>
        /// The three popups are replaced on each Load; CargaPreguntas reads their comma-separated
        /// ID strings as SQL filters.
        /// </summary>
        GF_PopSelTema stema;
        GF_PopSelObj sobj;
        GF_PopSelNivel sniv;

        public GF_List_MA_AddPop()
        {
            InitializeComponent();
        }

        private void GF_List_MA_AddPop_Load_1(object sender, EventArgs e)
        {
            // Skins are applied by window handle, so the handles are created at this point.
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            // Aplica modificaciones a los controles
            sc.SetCustomSkinWnd(
            this.cb_open.Handle.ToInt32(), "PCheckBox", false);

            sc.SetCustomSkinWnd(
            this.cb_closed.Handle.ToInt32(), "PCheckBox", false);

            sc.SetCustomSkinWnd(
            this.bt_seltema.Handle.ToInt32(), "SelTema", false);

            sc.SetCustomSkinWnd(
            this.bt_selobj.Handle.ToInt32(), "SelObjetivo", false);

            sc.SetCustomSkinWnd(
            this.bt_selnivel.Handle.ToInt32(), "SelNivel", false);

            // Formatear (Load runs again when a closed dialog is shown anew)
            lv_pregs.Columns.Clear();
            // The second column takes the width the first leaves: 445 - 300 = 145 pixels.
            ColumnHeader ch2 = new ColumnHeader();

            ch2.Text = GF_Locale.GF_LIST_MA_ADDPOP_H1;
            ch2.Width = 300;
            lv_pregs.Columns.Add(ch2);

            ColumnHeader ch1 = new ColumnHeader();
            ch1.Text = GF_Locale.GF_LIST_MA_ADDPOP_H2;
            ch1.Width = Convert.ToInt32(lv_pregs.Width)-ch2.Width;
            lv_pregs.Columns.Add(ch1);

            // REtranslate
            this.Text = GF_Locale.GF_LIST_MA_ADDPOP_TITLE;
            lb_grp_old.Text = GF_Locale.GF_LIST_MA_ADDPOP_GRUPO_OLD;
            lb_grp_new.Text = GF_Locale.GF_LIST_MA_ADDPOP_GRUPO_NEW;
            lb_closed.Text = GF_Locale.GF_LIST_MA_ADDPOP_CLOSED;
            lb_open.Text = GF_Locale.GF_LIST_MA_ADDPOP_OPEN;
            lb_seltema.Text = GF_Locale.GF_LIST_MA_ADDPOP_FTEMA;
            lb_selobj.Text = GF_Locale.GF_LIST_MA_ADDPOP_FOBJ;
            lb_selnivel.Text = GF_Locale.GF_LIST_MA_ADDPOP_FNIV;
            lb_blist.Text = GF_Locale.GF_LIST_MA_ADDPOP_BLIST;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;

            // Inicializar statistics
            lb_status.Text = GF_Locale.GF_LIST_MA_ADDPOP_TOT_SEL + " 0";
            // This replaces the sample counts set in the designer with zeros until a selection is
            // made.
            lb_status.Text += " " + GF_Locale.GF_LIST_MA_ADDPOP_CERR_SEL + " 0";
            lb_status.Text += " " + GF_Locale.GF_LIST_MA_ADDPOP_ABI_SEL + " 0";

            // Init data
            stema = new GF_PopSelTema();
            sobj = new GF_PopSelObj();
            sniv = new GF_PopSelNivel();

            // Mode is not read by init_data.
            init_data(0);
        }

        private void rb_grp_old_CheckedChanged(object sender, EventArgs e)
        {
            // Only two radio buttons share the form, so checking one unchecks the other and both
            // handlers run, each enabling the input of the checked option and disabling the other.
            if(rb_grp_old.Checked)
            {
                tb_grp_new.Enabled = false;
            }
            else
            {
                tb_grp_new.Enabled = true;
            }
        }

        private void rb_grp_new_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_grp_new.Checked)
            {
                cb_grp_old.Enabled = false;
            }
            else
            {
                cb_grp_old.Enabled = true;
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            res = DialogResult.Cancel;
            this.Hide();
        }

        private void bt_ok_Click_1(object sender, EventArgs e)
        {
            res = DialogResult.OK;
            // Save the current set of questions
            int grp = 0;

            // With nothing selected no group is created, even though the button still closes the
            // dialog.
            if (lv_pregs.SelectedItems.Count <= 0) return;

            if (rb_grp_old.Checked)
            {
                // Get group id
                grp = cb_grp_old.SelectedIndex;
            }
            else
            {
                // Insert New Group
                GF_FormManager.GetInstance().gf_list_ma.Grupos.Add(
                    new CboxID(tb_grp_new.Text, -1));

                // A new group gets id -1, and its position is the last one in Grupos, for example
                // index 3 when three groups existed before.
                grp = GF_FormManager.GetInstance().gf_list_ma.Grupos.Count - 1;
            }

            foreach (ListViewItem item in lv_pregs.SelectedItems)
            {
                long preg = Convert.ToInt64(item.Tag);
                // A nonzero result from add_qst stops the loop, so later selected questions are
                // not added.
                if (GF_FormManager.GetInstance().gf_list_ma.
                    add_qst(preg, grp) != 0) break ;
            }
        }

        /// <summary>
        /// Always returns 0. Opens its own connection, optionally reads the IDs of the user's
        /// latest forms, builds one SQL string from the filters and fills lv_pregs with one item
        /// per row.
        /// </summary>
        public int CargaPreguntas()
        {
            /* Sin necesidad de tags de configuración */

            // Utilizar la conexión en el GlobalParams
            ADODB.Connection con1 = new ADODB.ConnectionClass();
            ADODB.Recordset rs1 = new ADODB.RecordsetClass();
            ADODB.Recordset rs2 = new ADODB.RecordsetClass();
            string qy;
            ListViewItem lvi;
            int ab_flag = 0;
            int ce_flag = 0;
            String str_temas_flag = "";
            String str_objetivos_flag = "";
            string str_prn_flag = "";
            string str_dif_flag = "";
            string str_bl_flag = "";
            string str_agregadas = "";

            // Obtener las preguntas que ya se agregaron a la pregunta
            // es inutil, ya que solo se pueden desechar.
            // pero la idea sirve para que no se le pueda agregar la misma
            // pregunta en una tanda

            foreach (ListViewItem item in 
                GF_FormManager.GetInstance().gf_list_ma.lv_list_preg.Items)
            {
                // The comma goes before every ID but the first, so questions 4 and 9 already in
                // the main list give "4,9".
                qst_data dt = item.Tag as qst_data;
                if (str_agregadas.Trim().Length > 0) str_agregadas += ",";
                str_agregadas += dt.qid;
            }

            // Pasar los valores desde la ventana
            if (cb_open.Checked) ab_flag = 1;
            // The two checkbox handlers keep these flags from both being 1, so the open and closed
            // conditions never combine.
            if (cb_closed.Checked) ce_flag = 1;
            // Temas
            str_temas_flag = stema.IDs;
            // Objetivos
            str_objetivos_flag = sobj.IDs;
            // Nivel, 
            str_prn_flag = sniv.NivelIDs;
            // Dificultad
            str_dif_flag = sniv.DifIDs;

            // Limpiar observador
            lv_pregs.Items.Clear();

            // Abrir conexión
            con1.Open(GlobalParams.ConnStr, null, null, 0);

            // Leer preguntas ya contestadas
            if (nud_blist.Value > 0)
            {
                // Takes the last N forms of type 1 by frm_fecha_rend, where N is the spinner value
                // from 0 to 10; 0 skips this step and no answered questions are excluded.
                qy = "select frm_id as ID from frm_formulario where usu_id = "
                    + GlobalParams.UserID.ToString() + " ";
                qy += "and frm_tipo = 1 order by frm_fecha_rend DESC limit "
                    + nud_blist.Value.ToString() + " ;";

                rs1.Open(qy, con1, CursorTypeEnum.adOpenStatic,
                LockTypeEnum.adLockOptimistic, -1);
                while (rs1.EOF == false)
                {
                    if (str_bl_flag.Trim().Length > 0) str_bl_flag += ",";
                        str_bl_flag += rs1.Fields["ID"].Value.ToString();

                    rs1.MoveNext();
                }

                rs1.Close();
            }

            // Juntar query
            qy = "select distinct(a.preg_id),b.glpr_glosa,a.fp_id as fp ";
            qy += "from preg_pregunta a ";
            qy += "join glpr_glosa_pregunta b ";
            // From here on, each "and" condition extends the ON clause of the last join appended;
            // with inner joins this filters the same as a WHERE clause would.
            qy += "on a.usu_id=" + GlobalParams.UserID + " ";
            qy += "and a.tp_id=1 ";
            qy += "and a.preg_id=b.preg_id ";

            // Prioridades
            if (ab_flag == 1)
            {
                // Open questions are those whose fp_id equals Num2Tpp(6); closed ones are those
                // below it.
                qy += "and fp_id= "
                    + GlobalParams.Num2Tpp(6).ToString() + " ";
            }

            if (ce_flag == 1)
            {
                qy += "and fp_id< "
                    + GlobalParams.Num2Tpp(6).ToString() + " ";
            }

            // Con tema específico
            if (str_temas_flag.Length > 0)
            {
                // Each filter adds an inner join, so a question must match at least one ID in
                // every active filter; with several matches distinct keeps one row per question.
                qy += "join preg_pregunta_clp_clasif_preg clp ";
                qy += "on clp_id in (" + str_temas_flag
                     + ") ";
                qy += "and a.preg_id = clp.preg_id ";
            }

            // Con objetivo específico
            if (str_objetivos_flag.Length > 0)
            {
                qy += "join preg_pregunta_obj_objetivo pob ";
                qy += "on obj_id in (" + str_objetivos_flag
                     + ") ";
                qy += "and a.preg_id = pob.preg_id ";
            }

            // También nivel
            if (str_prn_flag.Length > 0)
            {
                qy += "join preg_pregunta_niv_nivel pniv ";
                qy += "on niv_id in (" + str_prn_flag + ") ";
                qy += "and a.preg_id = pniv.preg_id ";
            }

            // también dificultad
            if (str_dif_flag.Length > 0)
            {
                qy += "join preg_pregunta_comp_complejidad_pregunta pdif ";
                qy += "on comp_id in (" + str_dif_flag
                     + ") ";
                qy += "and a.preg_id = pdif.preg_id ";
            }

            // excluir ya respondidas
            if (str_bl_flag.Length > 0)
            {
                qy += "and a.preg_id not in (select preg_id from preg_pregunta_frm_formulario ";
                qy += " where frm_id in (" + str_bl_flag + ")) ";
            }

            // excluir respondidas en esta tanda y en otras...
            // al estilo GIGO..(Garbage in Garbage out)
            if (str_agregadas.Length > 0)
            {
                qy += "and a.preg_id not in (" + str_agregadas
                     + ") ";
            }

            // Query del join de caducidad para la MA
            qy += "and a.preg_id not in (select preg_id from cadpre_caducidad_pregunta)";

            // Ejecutar query
            rs1.Open(qy, con1, CursorTypeEnum.adOpenStatic,
                LockTypeEnum.adLockOptimistic, -1);
            while (rs1.EOF == false)
            {
                lvi = new ListViewItem();
                // The question ID is stored as a string; OK and double click parse it back with
                // Convert.ToInt64.
                lvi.Tag = rs1.Fields[0].Value.ToString();
                String s = rs1.Fields[1].Value.ToString();
                lvi.Text = QSTV1_Misc.remove_text_format_bd(ref s);
                String s2 = "";
                // The stored priority is mapped to a number with Tpp2Num and then to display text
                // with Tpp2Str.
                s2 = GlobalParams.Tpp2Str(GlobalParams.Tpp2Num(
                    Convert.ToInt32(rs1.Fields["fp"].Value.ToString())));
                lvi.SubItems.Add(s2);
                // The numeric priority kept on the subitem is what CuentaAbiertas compares against
                // 6.
                lvi.SubItems[1].Tag = GlobalParams.Tpp2Num(
                    Convert.ToInt32(rs1.Fields["fp"].Value.ToString()));

                lv_pregs.Items.Add(lvi);
                rs1.MoveNext();
            }

            rs1.Close();

            // Cerrar conexión antes de salir de la función
            con1.Close();

            return 0;
        }
        /// <summary>
        /// Copies the group entries into the combo in order, so combo index i matches entry i of
        /// grp_names.
        /// </summary>
        public int load_grps(ref ArrayList grp_names)
        {
            cb_grp_old.Items.Clear();
            foreach (CboxID cid in grp_names)
            {
                cb_grp_old.Items.Add(cid);
            }

            return 0;
        }
        public int init_data(int mode)
        {
            // Setting index 0 throws if the combo is empty, so groups must be loaded first;
            // checking the radio also disables the new-group text box through its handler.
            cb_grp_old.SelectedIndex = 0;
            rb_grp_old.Checked = true;
            CargaPreguntas();

            return 0;
        }

        /// <summary>
        /// Cancelling the close and hiding keeps this instance alive, so it can be shown again with
        /// its filters and popup selections intact. A modal close is let through: closing a dialog
        /// only hides it, and a dialog ended by Hide leaves its owner disabled under Mono.
        /// </summary>
        private void GF_List_MA_AddPop_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (this.Modal) return;
            this.Hide();
            e.Cancel = true;
        }

        private void bt_cancel_Click_1(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void cb_open_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other box fires its own handler, so switching from closed to open
            // reloads the list twice.
            if (cb_open.Checked) cb_closed.Checked = false;
            CargaPreguntas();
        }

        private void cb_closed_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_closed.Checked) cb_open.Checked = false;
            CargaPreguntas();
        }

        private void bt_seltema_Click(object sender, EventArgs e)
        {
            stema.Owner = this;
            // The title is cleared before each show; the list reloads only when the popup returns
            // OK.
            stema.Text = "";
            if (stema.ShowDialog() == DialogResult.OK)
            {
                CargaPreguntas();
            }
        }

        private void bt_selobj_Click(object sender, EventArgs e)
        {
            sobj.Owner = this;
            sobj.Text = "";
            if (sobj.ShowDialog() == DialogResult.OK)
            {
                CargaPreguntas();
            }
        }

        private void bt_selnivel_Click(object sender, EventArgs e)
        {
            sniv.Owner = this;
            sniv.Text = "";
            if (sniv.ShowDialog() == DialogResult.OK)
            {
                CargaPreguntas();
            }
        }

        /// <summary>
        /// The spinner runs from 0 to 10 and sets how many recent forms to exclude questions from.
        /// </summary>
        private void nud_blist_ValueChanged(object sender, EventArgs e)
        {
            CargaPreguntas();
        }

        private void lb_open_Click(object sender, EventArgs e)
        {
            // Toggling the box from its label fires CheckedChanged, which applies the exclusivity
            // rule and reloads.
            cb_open.Checked = !cb_open.Checked;
        }

        private void lb_closed_Click(object sender, EventArgs e)
        {
            cb_closed.Checked = !cb_closed.Checked;
        }

        private void lb_grp_old_Click(object sender, EventArgs e)
        {
            // Checking the radio from its label runs its CheckedChanged handler, which enables or
            // disables the matching inputs.
            rb_grp_old.Checked = true;
        }

        private void lb_grp_new_Click(object sender, EventArgs e)
        {
            rb_grp_new.Checked = true;
        }

        private void lv_pregs_ItemSelectionChanged(object sender, 
            ListViewItemSelectionChangedEventArgs e)
        {

            int ABs = CuentaAbiertas();
            // Closed is derived as selected minus open: with 5 selected and 2 open the label shows
            // 3 closed.
            int CEs = lv_pregs.SelectedItems.Count - ABs;

            lb_status.Text = GF_Locale.GF_LIST_MA_ADDPOP_TOT_SEL
                + " " + lv_pregs.SelectedItems.Count;
            lb_status.Text += " " + 
                GF_Locale.GF_LIST_MA_ADDPOP_CERR_SEL + " "
                + CEs.ToString();
            lb_status.Text += " " +
                GF_Locale.GF_LIST_MA_ADDPOP_ABI_SEL + " "
                + ABs.ToString();
        }

        /// <summary>
        /// Counts the selected items whose numeric priority is 6, the value the open filter uses.
        /// </summary>
        private int CuentaAbiertas()
        {
            int ret = 0;

            foreach (ListViewItem lvi in
                lv_pregs.SelectedItems)
            {
                if (Convert.ToInt32(lvi.SubItems[1].Tag) == 6)
                {
                    ret++;
                }
            }

            return ret;
        }

        private void lv_pregs_DoubleClick(object sender, EventArgs e)
        {
            // Only a single selection opens the preview, which is shown modally for that question
            // ID.
            if (lv_pregs.SelectedItems.Count == 1)
            {
                // Visor de preguntas
                long pregid;
                GF_PregPreviewPop gpw = new GF_PregPreviewPop();
                pregid = 
                    Convert.ToInt64(lv_pregs.SelectedItems[0].Tag);
                gpw.show_preview_pdf(pregid);
                gpw.ShowDialog();

            }
        }
    }
}
