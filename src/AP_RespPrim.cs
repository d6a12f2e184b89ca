/*
 * Shows the premises of a closed question in five numbered slots and hands them out by 1-based
 * slot number, with AP_Slots holding the slot code it shares with AP_Opciones. The constructor
 * builds each picture box and rich text box pair through make_slot and wires both to slot_enter,
 * so cur always names the slot the tool strip buttons act on. load_qid clears every slot and then
 * fills them from rom_romana, taking each premise's image from img_imagen when it has exactly one.
 * get_pb_status, img_to_file, get_rb_text and count read the slots back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DMSoft;
using ADODB;
using bratelin.AP_Wizard;

namespace bratelin
{
    /// <summary>
    /// Premises (rom_romana) of a closed question. Each of the ROM_SLOTS slots holds a text or an
    /// image; slots are numbered from 1 in the public methods, as AP_VistaPrevia reads them.
    /// Nothing is saved here: AP_VistaPrevia stores the slots.
    /// </summary>
    public partial class AP_RespPrim : Form
    {
        /// <summary>
        /// The constructor's label array has exactly five numerals, so this count cannot grow past
        /// 5 unless that array grows with it.
        /// </summary>
        public const int ROM_SLOTS = 5;
        public RichTextBox[] rb_rom = new RichTextBox[ROM_SLOTS];
        public PictureBox[] pb_rom = new PictureBox[ROM_SLOTS];
        /// <summary>
        /// 0-based slot the tool strip acts on: the last text box entered or picture clicked.
        /// </summary>
        private int cur = 0;

        public AP_RespPrim()
        {
            InitializeComponent();
            toolStrip1.Renderer = new MySR();

            string[] num = { "I", "II", "III", "IV", "V" };
            for (int i = 0; i < ROM_SLOTS; i++)
            {
                Label lb = new Label();
                lb.Font = new Font("Microsoft Sans Serif", 11.25F);
                lb.Location = new Point(238, 140 + i * 66);
                lb.Size = new Size(36, 24);
                lb.Text = num[i] + ".";
                this.Controls.Add(lb);
                // Slots are 66 pixels apart and 60 high, leaving a 6-pixel gap; slot index 4
                // starts at y 140 + 4 * 66 = 404.
                AP_Slots.make_slot(this, i, 276, 140 + i * 66, 128, 454, 60, ref pb_rom[i], ref rb_rom[i], slot_enter);
            }
        }

        private void slot_enter(object sender, EventArgs e)
        {
            // The Tag is the 0-based index that make_slot stored, so clicking a picture and
            // entering a text box both select the same slot.
            cur = Convert.ToInt32(((Control)sender).Tag);
        }

        private void AP_RespPrim_Load(object sender, EventArgs e)
        {
            SkinCrafter skin = new SkinCrafter();
            // The window and the three navigation buttons are skinned through their handles, then
            // the title texts are set from AP_Locale.
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            skin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);

            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            this.lb_title.Text = AP_Locale.AP_RESPPRIM_TITLE;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // Moves on with no check, so any number of premises from 0 to ROM_SLOTS is accepted
            // here.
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

        private void AP_RespPrim_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close warning runs only while the form is visible, and its result decides
            // whether the close is cancelled; a hidden form closes without asking.
            if (this.Visible)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_RespPrim_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Clears every slot; with a qid other than 0, fills the slots with that question's
        /// premises in rom_id order (a premise with one linked image shows the image).
        /// </summary>
        public void load_qid(long qid)
        {
            for (int i = 0; i < ROM_SLOTS; i++)
            {
                rb_rom[i].Text = "";
                pb_rom[i].Image = null;
            }
            cur = 0;
            if (qid == 0)
                return;

            Connection cn = new ConnectionClass();
            Recordset rs = new RecordsetClass();
            Recordset rsimg = new RecordsetClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            string query = "select rom_id,rom_glosa ";
            query += "from rom_romana ";
            query += "where preg_id=" + qid + " ";
            query += "order by rom_id asc";
            rs.Open(query, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            int slot = 0;
            // Rows after the fifth are not read, and slot k takes the k-th premise by rom_id, so
            // there are no gaps between filled slots.
            while (!rs.EOF && slot < ROM_SLOTS)
            {
                query = "select img_file ";
                query += "from rom_romana_img_imagen a ";
                query += "join img_imagen b ";
                query += "on a.rom_id=" + Convert.ToInt64(rs.Fields[0].Value) + " ";
                query += "and a.img_id=b.img_id ";
                // rsimg is reused for every premise, which is why it is closed before the next
                // row; a premise with zero or with several linked images shows its text instead.
                rsimg.Open(query, cn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
                if (rsimg.RecordCount == 1)
                    AP_Slots.bytes_to_img(pb_rom[slot], (byte[])rsimg.Fields["img_file"].Value);
                else
                {
                    rb_rom[slot].Text = rs.Fields[1].Value.ToString();
                    // The premise text is passed by reference so that its stored form is converted
                    // inside the box itself.
                    QSTV1_Misc.convert_from_bd_to_rtb(ref rb_rom[slot]);
                }
                rsimg.Close();
                rs.MoveNext();
                slot++;
            }
            rs.Close();
            cn.Close();
        }

        /// <summary>
        /// 1 when the slot (1-based) holds an image, else 0.
        /// </summary>
        public int get_pb_status(int slot)
        {
            // slot is 1-based; 0 or a value above ROM_SLOTS goes outside the array.
            return pb_rom[slot - 1].Image != null ? 1 : 0;
        }

        /// <summary>
        /// Writes the slot's image as PNG to QSTV1_Misc.img_buf_fname.
        /// </summary>
        public int img_to_file(int slot)
        {
            return AP_Slots.img_to_file(pb_rom[slot - 1]);
        }

        public string get_rb_text(int slot, extract_text_mode m)
        {
            // TEST2PDF returns text for the PDF; any other mode returns the database form.
            return AP_Slots.get_text(ref rb_rom[slot - 1], m);
        }

        /// <summary>
        /// Number of premises that will be stored: slots with an image or with text.
        /// </summary>
        public int count()
        {
            int n = 0;
            for (int i = 0; i < ROM_SLOTS; i++)
                if (AP_Slots.filled(pb_rom[i], rb_rom[i]))
                    n++;
            return n;
        }

        private void ts_bt_bold_Click(object sender, EventArgs e)
        {
            AP_Slots.toggle_style(rb_rom[cur], FontStyle.Bold);
        }

        private void ts_bt_italic_Click(object sender, EventArgs e)
        {
            AP_Slots.toggle_style(rb_rom[cur], FontStyle.Italic);
        }

        private void ts_bt_add_img_Click(object sender, EventArgs e)
        {
            AP_Slots.add_img(pb_rom[cur], QSTV1_Misc.PDF_ELEM.ROM);
        }

        private void ts_bt_img_rem_Click(object sender, EventArgs e)
        {
            pb_rom[cur].Image = null;
        }
    }

    /// <summary>
    /// Slot helpers shared by AP_RespPrim and AP_Opciones: one picture box and one rich text box
    /// per slot, handled as AP_Enunc handles its single pair.
    /// </summary>
    internal static class AP_Slots
    {
        public static void make_slot(Control parent, int i, int x, int y, int pb_w, int rb_w, int h,
            ref PictureBox pb, ref RichTextBox rb, EventHandler enter)
        {
            pb = new PictureBox();
            pb.BorderStyle = BorderStyle.FixedSingle;
            pb.SizeMode = PictureBoxSizeMode.Zoom;
            pb.Location = new Point(x, y);
            pb.Size = new Size(pb_w, h);
            pb.Tag = i;
            // Both controls carry the slot index in Tag and send the same handler, from Click on
            // the picture and Enter on the text box.
            pb.Click += enter;
            parent.Controls.Add(pb);

            rb = new RichTextBox();
            rb.Location = new Point(x + pb_w + 4, y);
            rb.Size = new Size(rb_w - pb_w - 4, h);
            rb.Tag = i;
            rb.Enter += enter;
            parent.Controls.Add(rb);
        }

        public static bool filled(PictureBox pb, RichTextBox rb)
        {
            // A slot counts once whether it holds an image, text or both.
            return pb.Image != null || rb.Text.Length != 0;
        }

        /// <summary>
        /// Same extraction as AP_Enunc.get_rb_text: styled text, then newlines unified for the
        /// PDF, or the database form.
        /// </summary>
        public static string get_text(ref RichTextBox rb, extract_text_mode m)
        {
            string s = QSTV1_Misc.set_text_style(ref rb);
            if (m == extract_text_mode.TEST2PDF)
                return s.Replace("\r\n", "\n").Replace("\r", "\n");
            return QSTV1_Misc.prepare_text_to_bd(ref s);
        }

        public static int img_to_file(PictureBox pb)
        {
            Image img = pb.Image;
            // pb.Image must be set. The image is drawn onto a new bitmap of the same size, which
            // is saved as PNG, replacing the file's earlier content because of FileMode.Create;
            // the result is 0 in every case that returns.
            Bitmap final = new Bitmap(img.Width, img.Height);
            Graphics gfx = Graphics.FromImage(final);
            gfx.DrawImage(img, 0, 0, img.Width, img.Height);
            FileStream fs = new FileStream(QSTV1_Misc.img_buf_fname, FileMode.Create, FileAccess.Write);
            final.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
            gfx.Dispose();
            final.Dispose();
            fs.Close();
            return 0;
        }

        public static void bytes_to_img(PictureBox pb, byte[] data)
        {
            // The MemoryStream is left open, since a Bitmap built from a stream needs that stream
            // for as long as the bitmap exists.
            pb.Image = new Bitmap(new MemoryStream(data));
        }

        public static void toggle_style(RichTextBox rb, FontStyle style)
        {
            Font fnt = rb.SelectionFont;
            // SelectionFont is null when the selection mixes fonts, and then nothing changes.
            if (fnt == null)
                return;
            // XOR flips only the requested style: Bold and Italic ^ Bold leaves Italic, and Italic
            // ^ Bold gives Bold and Italic.
            rb.SelectionFont = new Font(fnt.FontFamily, fnt.Size, fnt.Style ^ style);
        }

        public static void add_img(PictureBox pb, QSTV1_Misc.PDF_ELEM elem)
        {
            Bitmap bm = null;
            AP_Images frm = new AP_Images();
            frm.set_dest_size(elem);
            frm.set_dest_bitmap(ref bm);
            frm.ShowDialog();
            // The picture takes whatever bm holds after the dialog.
            pb.Image = bm;
        }
    }
}
