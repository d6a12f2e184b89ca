/*
 * Lets the user pick one of two options for the pof_pos_opcion_form rows matching PID and FMID.
 * Each time the dialog becomes visible, SetOptions loads the options in position order, enables
 * the matching lb_n and rb_n pair, stores the op_id in the button's Tag and pre-checks position
 * PSEL. A pick made after loading stores OPID and PSEL and ends the dialog with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace bratelin
{
    public partial class CR_SetRBin : Form
    {
        public long PID;
        public long OPID;
        public long FMID;
        public int PSEL;

        /// <summary>
        /// False while SetOptions runs, so pre-checking a button is not taken as a choice that
        /// closes the dialog.
        /// </summary>
        bool Checked;

        /// <summary>
        /// The Form to set a binary option
        /// </summary>
        public CR_SetRBin()
        {
            InitializeComponent();
        }

        private void CR_SetRBin_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SC = new DMSoft.SkinCrafter();
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            SC.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            SC.SetCustomSkinWnd(rb_1.Handle.ToInt32(), "RCorrecta", false);
            SC.SetCustomSkinWnd(rb_2.Handle.ToInt32(), "RCorrecta", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_SELBIN_TITLEBAR;
            lb_1.Text = bratelin.CR_Wizard.CR_Locale.CR_SELBIN_MARKED;
            lb_2.Text = bratelin.CR_Wizard.CR_Locale.CR_SELBIN_UNMARKED;
        }

        private void SetOptions()
        {
            ADODB.Connection cn = new ADODB.Connection();
            ADODB.Recordset rs = new ADODB.Recordset();
            string query = "";
            int cont = 0;
            Checked = false;
            // Every control starts disabled, and each returned row re-enables only its own pair.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Enabled = false;
            }

            cn.Open(GlobalParams.ConnStr, null, null, 0);
            query = "Select pof_pos as pos,P.op_id as oid, O.op_valor as VAL from op_opcion O join pof_pos_opcion_form P " +
                "on P.preg_id = " + PID.ToString() + " " +
                "and P.fm_id = " + FMID.ToString() + " ";
            query += "and O.op_id = P.op_id ";
            query += "order by pos ASC ;";
            rs.Open(query, cn, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockOptimistic, -1);

            // Positions are 1-based, and only the _1 and _2 controls exist, so the query must
            // return at most two rows. A PSEL outside the returned positions pre-checks nothing.
            cont = 1;
            while (rs.EOF == false)
            {
                this.Controls["lb_" + cont.ToString()].Enabled = true;
                this.Controls["rb_" + cont.ToString()].Enabled = true;
                this.Controls["rb_" + cont.ToString()].Tag = rs.Fields["oid"].Value;


                if (cont == PSEL)
                {
                    RadioButton rb = this.Controls["rb_" + cont.ToString()] as RadioButton;
                    rb.Checked = true;
                }


                rs.MoveNext();
                cont++;
            }

            rs.Close();
            cn.Close();
            Checked = true;
            
        }

        private void rb_gen_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (!Checked)
            {
                return;
            }

            OPID = Convert.ToInt64(rb.Tag);
            // The digit after "rb_" gives the position, so rb_2 yields 2.
            PSEL = Convert.ToInt32(rb.Name.Substring(3, 1));

            // Setting DialogResult ends a ShowDialog call with OK.
            DialogResult = DialogResult.OK;
            
        }

        private void rb_gen_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Options reload on every show rather than once on Load, so a changed PID, FMID or PSEL
        /// takes effect.
        /// </summary>
        private void CR_SetRBin_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                SetOptions();
            }
        }
    }
}
