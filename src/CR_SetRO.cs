/*
 * Shows a dialog of five lettered button-style radio buttons, one per answer option. Each time the
 * form becomes visible, SetOptions reads the options for PID and FMID in position order, enables
 * one label and button pair per row, tags each button with its option id and pre-checks the one at
 * PSEL. Picking a button writes OPID and PSEL back and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using ADODB;
namespace bratelin
{
    public partial  class CR_SetRO : Form
    {
        /// <summary>
        /// PID and FMID are input filters for the query in SetOptions; OPID is output only.
        /// </summary>
        public Int64 PID=0;
        public Int64 OPID=0;
        public Int64 FMID = 0;
        /// <summary>
        /// One-based position, used both to pre-check a button and to return the picked one; 0
        /// pre-checks none.
        /// </summary>
        public int PSEL = 0;
        /// <summary>
        /// False while SetOptions fills the buttons, so checks made during loading do not close the
        /// dialog.
        /// </summary>
        private bool Checked;

        public CR_SetRO()
        {
            InitializeComponent();
        }

        private void CR_SetRO_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter skf = new DMSoft.SkinCrafter();
            skf.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            skf.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            skf.SetCustomSkinWnd(rb_1.Handle.ToInt32(), "RCorrecta", false);
            skf.SetCustomSkinWnd(rb_2.Handle.ToInt32(), "RCorrecta", false);
            skf.SetCustomSkinWnd(rb_3.Handle.ToInt32(), "RCorrecta", false);
            skf.SetCustomSkinWnd(rb_4.Handle.ToInt32(), "RCorrecta", false);
            skf.SetCustomSkinWnd(rb_5.Handle.ToInt32(), "RCorrecta", false);

            this.Text = bratelin.CR_Wizard.CR_Locale.CR_SELOPTION_TITLEBAR;

            lb_1.Text = GlobalParams.Pos2ABC(1);
            lb_2.Text = GlobalParams.Pos2ABC(2);
            lb_3.Text = GlobalParams.Pos2ABC(3);
            lb_4.Text = GlobalParams.Pos2ABC(4);
            lb_5.Text = GlobalParams.Pos2ABC(5);
        }

        private void SetOptions()
        {
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            ADODB.Recordset Rs = new ADODB.RecordsetClass();

            string sqlstr = "";
            int ctl_cont = 0;
            Checked = false;
            // Disabling everything first leaves positions with no matching row disabled.
            foreach (Control ctlx in this.Controls)
            {
                ctlx.Enabled = false;
            }
            Conn.Open(GlobalParams.ConnStr, null, null, 0);
            sqlstr = "Select pof_pos as pos,P.op_id as oid, O.op_valor as VAL from op_opcion O join pof_pos_opcion_form P ";
            sqlstr = sqlstr + "on P.preg_id = " + PID.ToString() + " ";
            sqlstr = sqlstr + "and P.fm_id = " + FMID.ToString() + " ";

            sqlstr = sqlstr + "and O.op_id = P.op_id ";

            sqlstr = sqlstr + "order by pos ASC ;";
            Rs.Open(sqlstr, Conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);

            // Row n fills lb_n and rb_n, so the counter starts at 1 to match the control names.
            ctl_cont = 1;
            while (!Rs.EOF)
            {
                this.Controls["lb_" + ctl_cont.ToString()].Enabled = true;
                this.Controls["rb_" + ctl_cont.ToString()].Enabled = true;
                // rb_gen_CheckedChanged reads this option id back into OPID.
                this.Controls["rb_" + ctl_cont.ToString()].Tag = Rs.Fields["oid"].Value;
                if (ctl_cont == PSEL)
                {
                    RadioButton R;
                    R = this.Controls["rb_" + ctl_cont.ToString()] as RadioButton;
                        // This raises CheckedChanged, which returns early because Checked is still
                        // false.
                        R.Checked = true;
                }
                Rs.MoveNext();
                ctl_cont++;
            }
            Rs.Close();
            Conn.Close();
            Checked = true;
        }

        private void rb_gen_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton RB = sender as RadioButton;
            if (Checked == false)
            { return;  }
            OPID = Convert.ToInt64(RB.Tag);
            // For "rb_4", the character at index 3 is '4', giving PSEL 4.
            PSEL = Convert.ToInt32(RB.Name.Substring(3, 1));

            this.DialogResult = DialogResult.OK;
        }

        private void rb_gen_Click(object sender, EventArgs e)
        {
        }

        private void CR_SetRO_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void CR_SetRO_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Reloading on each show lets a reused instance reflect new PID, FMID and PSEL
                // values.
                SetOptions();
            }
        }
    }
}
