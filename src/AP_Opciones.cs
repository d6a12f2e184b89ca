using System;
using System.Drawing;
using System.Windows.Forms;
using DMSoft;
using ADODB;
using bratelin.AP_Wizard;

namespace bratelin
{
    /// <summary>
    /// How the options of a closed question are shown in a test. fixed_seq 1 keeps the slot
    /// order; otherwise the order is random and forced_show_in_test, when above 0, is how many
    /// options each test shows (the key always among them).
    /// </summary>
    public class AP_OpCfg
    {
        public int fixed_seq = 0;
        public int forced_show_in_test = 0;
    }

    /// <summary>
    /// Options (op_opcion) of a closed question, each slot a text or an image, with the correct
    /// one marked by its radio button. Slots are numbered from 1 in the public methods. Nothing
    /// is saved here: AP_VistaPrevia stores the slots.
    /// </summary>
    public partial class AP_Opciones : Form
    {
        /// <summary>
        /// AP_VistaPrevia saves option slots 1 to 19.
        /// </summary>
        public const int OPC_SLOTS = 19;
        public const int MIN_OPCS = 2;
        public RichTextBox[] rb_opc = new RichTextBox[OPC_SLOTS];
        public PictureBox[] pb_opc = new PictureBox[OPC_SLOTS];
        public RadioButton[] rb_key = new RadioButton[OPC_SLOTS];
        public AP_OpCfg op_cfg = new AP_OpCfg();
        private int cur = 0;

        public AP_Opciones()
        {
            InitializeComponent();
            toolStrip1.Renderer = new MySR();

            // The radios share pa_opcs, so marking one key clears the others.
            for (int i = 0; i < OPC_SLOTS; i++)
            {
                rb_key[i] = new RadioButton();
                rb_key[i].Location = new Point(2, 2 + i * 66 + 20);
                rb_key[i].Size = new Size(20, 20);
                rb_key[i].Tag = i;
                rb_key[i].Click += new EventHandler(slot_enter);
                pa_opcs.Controls.Add(rb_key[i]);
                AP_Slots.make_slot(pa_opcs, i, 24, 2 + i * 66, 128, 444, 60, ref pb_opc[i], ref rb_opc[i], slot_enter);
            }
        }

        private void slot_enter(object sender, EventArgs e)
        {
            cur = Convert.ToInt32(((Control)sender).Tag);
        }

        private void AP_Opciones_Load(object sender, EventArgs e)
        {
            SkinCrafter skin = new SkinCrafter();
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            skin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);

            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            this.lb_title.Text = AP_Locale.AP_OPCIONES_TITLE;
            this.bt_opcavan.Text = AP_Locale.AP_OPCIONES_OPCAVAN_BT;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            if (validate_data() == 0)
                AP_FormManager.GetInstance().GetNext(this);
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AP_Opciones_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_Opciones_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void bt_opcavan_Click(object sender, EventArgs e)
        {
            AP_OpcAvan frm = new AP_OpcAvan();
            frm.set_cfg(op_cfg);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Clears every slot and op_cfg; with a qid other than 0, fills the slots with that
        /// question's options in op_id order (op_valor 100 marks the key) and op_cfg from
        /// preg_fijar_pos and fp_id.
        /// </summary>
        public void load_qid(long qid)
        {
            for (int i = 0; i < OPC_SLOTS; i++)
            {
                rb_opc[i].Text = "";
                pb_opc[i].Image = null;
                rb_key[i].Checked = false;
            }
            cur = 0;
            op_cfg.fixed_seq = 0;
            op_cfg.forced_show_in_test = 0;
            if (qid == 0)
                return;

            Connection cn = new ConnectionClass();
            Recordset rs = new RecordsetClass();
            Recordset rsimg = new RecordsetClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            string query = "select op_id,op_glosa,op_valor ";
            query += "from op_opcion ";
            query += "where preg_id=" + qid + " ";
            query += "order by op_id asc";
            rs.Open(query, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            int slot = 0;
            while (!rs.EOF && slot < OPC_SLOTS)
            {
                query = "select img_file ";
                query += "from op_opcion_img_imagen a ";
                query += "join img_imagen b ";
                query += "on a.op_id=" + Convert.ToInt64(rs.Fields[0].Value) + " ";
                query += "and a.img_id=b.img_id ";
                rsimg.Open(query, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
                if (rsimg.RecordCount == 1)
                    AP_Slots.bytes_to_img(pb_opc[slot], (byte[])rsimg.Fields["img_file"].Value);
                else
                {
                    rb_opc[slot].Text = rs.Fields[1].Value.ToString();
                    QSTV1_Misc.convert_from_bd_to_rtb(ref rb_opc[slot]);
                }
                rsimg.Close();
                rb_key[slot].Checked = Convert.ToInt32(rs.Fields[2].Value) == 100;
                rs.MoveNext();
                slot++;
            }
            rs.Close();

            query = "select fp_id,preg_fijar_pos ";
            query += "from preg_pregunta ";
            query += "where preg_id=" + qid;
            rs.Open(query, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            op_cfg.fixed_seq = Convert.ToInt32(rs.Fields[1].Value);
            // fp_id is the number of options shown; it was forced only when it differs from the
            // number the save would choose by itself.
            int shown = Convert.ToInt32(rs.Fields[0].Value);
            if (op_cfg.fixed_seq != 1 && shown != Math.Min(count(), 5))
                op_cfg.forced_show_in_test = shown;
            rs.Close();
            cn.Close();
        }

        public int get_pb_status(int slot)
        {
            return pb_opc[slot - 1].Image != null ? 1 : 0;
        }

        public int img_to_file(int slot)
        {
            return AP_Slots.img_to_file(pb_opc[slot - 1]);
        }

        public string get_rb_text(int slot, extract_text_mode m)
        {
            return AP_Slots.get_text(ref rb_opc[slot - 1], m);
        }

        /// <summary>
        /// Number of options that will be stored: slots with an image or with text.
        /// </summary>
        public int count()
        {
            int n = 0;
            for (int i = 0; i < OPC_SLOTS; i++)
                if (AP_Slots.filled(pb_opc[i], rb_opc[i]))
                    n++;
            return n;
        }

        public bool is_key(int slot)
        {
            return rb_key[slot - 1].Checked;
        }

        /// <summary>
        /// 1-based position of the key among the filled slots (0 if the key is not on one).
        /// Example: slots 1, 3 and 4 filled with the key on 4 gives 3.
        /// </summary>
        public int get_key_pos()
        {
            int pos = 0;
            for (int i = 0; i < OPC_SLOTS; i++)
            {
                if (AP_Slots.filled(pb_opc[i], rb_opc[i]))
                {
                    pos++;
                    if (rb_key[i].Checked)
                        return pos;
                }
            }
            return 0;
        }

        /// <summary>
        /// 0-based slot index of the pos-th filled slot (pos 1-based), or -1.
        /// </summary>
        public int get_rbpb_index(int pos)
        {
            int n = 0;
            for (int i = 0; i < OPC_SLOTS; i++)
            {
                if (AP_Slots.filled(pb_opc[i], rb_opc[i]))
                {
                    n++;
                    if (n == pos)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks the options before leaving the step: a key is marked, on a filled slot, there
        /// are at least MIN_OPCS options and no more are forced per test than there are. Warns and
        /// returns -1 on the first failed check, else 0.
        /// </summary>
        public int validate_data()
        {
            string err = null;
            int key = -1;
            for (int i = 0; i < OPC_SLOTS; i++)
                if (rb_key[i].Checked)
                    key = i;

            if (key < 0)
                err = AP_Locale.AP_OPCIONES_NO_KEY;
            else if (!AP_Slots.filled(pb_opc[key], rb_opc[key]))
                err = AP_Locale.AP_OPCIONES_BAD_KEY;
            else if (count() < MIN_OPCS)
                err = string.Format(AP_Locale.AP_OPCIONES_COUNT_FEW, MIN_OPCS);
            else if (op_cfg.forced_show_in_test > count())
                err = AP_Locale.AP_OPCIONES_FORCED_NUM_MISMATCH;

            if (err == null)
                return 0;
            WarningMsg msg = new WarningMsg();
            msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            msg.lb_main.Text = err;
            msg.ShowDialog();
            return -1;
        }

        private void ts_bt_bold_Click(object sender, EventArgs e)
        {
            AP_Slots.toggle_style(rb_opc[cur], FontStyle.Bold);
        }

        private void ts_bt_italic_Click(object sender, EventArgs e)
        {
            AP_Slots.toggle_style(rb_opc[cur], FontStyle.Italic);
        }

        private void ts_bt_add_img_Click(object sender, EventArgs e)
        {
            AP_Slots.add_img(pb_opc[cur], QSTV1_Misc.PDF_ELEM.OPC);
        }

        private void ts_bt_img_rem_Click(object sender, EventArgs e)
        {
            pb_opc[cur].Image = null;
        }
    }
}
