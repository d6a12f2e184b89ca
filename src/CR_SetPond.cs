/*
 * Edits the weight of one tree node with a trackbar from 0 to Max and a lock toggle. The caller
 * sets Max, IsLocked, node and pondini before the form is shown, and Shown applies them. Each
 * mouse or key release passes the change since pondini to cr_pondera.PondDist and makes the
 * current value the new baseline. The lock toggle disables the slider and recomputes the node's
 * image index through cr_pondera.
 */
using System;
using System.Windows.Forms;

namespace bratelin
{
    /// <summary>
    /// The Form to set the weight of a tree node
    /// </summary>
    public partial class CR_SetPond : Form
    {
        public int Max;
        public bool IsLocked;
        public TreeNode node;
        /// <summary>
        /// Holds the starting weight and then the baseline for deltas. From 30, releasing at 45
        /// sends +15, and pondini becomes 45.
        /// </summary>
        public int pondini;

        public CR_SetPond()
        {
            InitializeComponent();
        }

        private void CR_SetPond_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            SC.SetCustomSkinWnd(rb_lock.Handle.ToInt32(), "Candado", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_SETPOND_TITLEBAR;

            lb_ini.Text = "0%";
            
        }

        private void CR_SetPond_Shown(object sender, EventArgs e)
        {
            lb_fin.Text = Max.ToString() + "%";
            // Maximum is set before Value because a TrackBar rejects a Value above its Maximum. A
            // pondini above Max leaves the slider where it was.
            tb_pond.Maximum = Max;

            if (pondini <= Max)
            {
                tb_pond.Value = pondini;
            }

            lb_ini.Enabled = !IsLocked;
            lb_fin.Enabled = !IsLocked;
            tb_pond.Enabled = !IsLocked;
            rb_lock.Checked = IsLocked;
        }

        private void rb_lock_CheckedChanged(object sender, EventArgs e)
        {
            IsLocked = rb_lock.Checked;
            lb_ini.Enabled = !IsLocked;
            lb_fin.Enabled = !IsLocked;
            tb_pond.Enabled = !IsLocked;
            // Setting Checked to the value it already has raises no further CheckedChanged.
            rb_lock.Checked = IsLocked;

            // Turns the node's image index into a weight and back with the new lock flag, so the
            // icon shows the locked or unlocked state.
            node.ImageIndex = CR_FormManager.GetInstance().cr_pondera.Pond2ImgIndex(CR_FormManager.GetInstance().cr_pondera.ImgIndex2Pond(node.ImageIndex), IsLocked);
            node.SelectedImageIndex = CR_FormManager.GetInstance().cr_pondera.Pond2ImgIndex(CR_FormManager.GetInstance().cr_pondera.ImgIndex2Pond(node.ImageIndex), IsLocked);
        }

        private void tb_pond_Scroll(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(tb_pond, tb_pond.Value.ToString());
        }

        private void tb_pond_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void tb_pond_MouseUp(object sender, MouseEventArgs e)
        {
            lb_ini.Enabled = !rb_lock.Checked;
            lb_fin.Enabled = !rb_lock.Checked;
            tb_pond.Enabled = !rb_lock.Checked;
            // Sends only the difference from the last baseline, so a release with no movement
            // sends 0.
            CR_FormManager.GetInstance().cr_pondera.PondDist(node, tb_pond.Value-pondini);
            pondini = tb_pond.Value;
        }

        private void tb_pond_KeyUp(object sender, KeyEventArgs e)
        {
            lb_ini.Enabled = !rb_lock.Checked;
            lb_fin.Enabled = !rb_lock.Checked;
            tb_pond.Enabled = !rb_lock.Checked;
            CR_FormManager.GetInstance().cr_pondera.PondDist(node, tb_pond.Value - pondini);
            pondini = tb_pond.Value;
        }
    }
}
