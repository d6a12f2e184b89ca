/*
 * Modal dialog that edits an AP_OpCfg. set_cfg copies its values into the controls, update_enabled
 * leaves the count usable only when shuffling is chosen and forcing is on, and OK copies the
 * controls back.
 */
using System;
using System.Windows.Forms;
using bratelin.AP_Wizard;

namespace bratelin
{
    /// <summary>
    /// Advanced options of AP_Opciones: shuffle the options (AP_OPCAVAN_RANDOM1) or keep them in
    /// order (AP_OPCAVAN_RANDOM2), and when shuffled, optionally force how many are shown in each
    /// test (AP_OPCAVAN_FORCE). OK writes the choice into the AP_OpCfg given to set_cfg.
    /// </summary>
    public partial class AP_OpcAvan : Form
    {
        private AP_OpCfg cfg;

        public AP_OpcAvan()
        {
            InitializeComponent();
        }

        private void AP_OpcAvan_Load(object sender, EventArgs e)
        {
            this.Text = AP_Locale.AP_OPCAVAN_TITLE;
            rb_random.Text = AP_Locale.AP_OPCAVAN_RANDOM1;
            rb_fixed.Text = AP_Locale.AP_OPCAVAN_RANDOM2;
            cb_force.Text = AP_Locale.AP_OPCAVAN_FORCE;
            bt_ok.Text = GEN_Locale.GEN_OK;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
        }

        public int set_cfg(AP_OpCfg c)
        {
            cfg = c;
            // Any fixed_seq other than 1 counts as shuffled, so 0 and 2 both check rb_random.
            rb_fixed.Checked = c.fixed_seq == 1;
            rb_random.Checked = c.fixed_seq != 1;
            cb_force.Checked = c.forced_show_in_test > 0;
            // The stored count is clamped to the 2..5 range the control accepts, so 8 shows as 5
            // and 1 as 2; with 0 the control keeps its current value.
            if (c.forced_show_in_test > 0)
                nud_show.Value = Math.Max(nud_show.Minimum, Math.Min(nud_show.Maximum, c.forced_show_in_test));
            update_enabled();
            return 0;
        }

        private void update_enabled()
        {
            cb_force.Enabled = rb_random.Checked;
            nud_show.Enabled = rb_random.Checked && cb_force.Checked;
        }

        /// <summary>
        /// Attached to rb_random and cb_force but not to rb_fixed; the radios share a container, so
        /// picking either one changes rb_random and fires this handler.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            update_enabled();
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            cfg.fixed_seq = rb_fixed.Checked ? 1 : 0;
            // A count is saved only when shuffling and forcing are both on; every other case
            // stores 0.
            if (rb_random.Checked && cb_force.Checked)
                cfg.forced_show_in_test = Convert.ToInt32(nud_show.Value);
            else
                cfg.forced_show_in_test = 0;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel leaves cfg as set_cfg received it.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
