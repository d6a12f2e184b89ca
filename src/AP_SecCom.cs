/*
 * Drives one wizard page where the user edits a shared section as rich text plus at most one
 * image. load_qid fills the page from the database for a question id, passing the image through a
 * buffer file that file_to_img reads into the picture box; img_to_file writes the shown image back
 * to that file. Text and image edits set the public modified flag, and Next only asks
 * AP_FormManager to advance once validate_data accepts the page.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using ADODB;

namespace bratelin
{
    public partial class AP_SecCom : Form
    {
        /// <summary>
        /// Id of the loaded shared section; 0 when none is loaded or after a reset.
        /// </summary>
        public Int64 seccom_id = 0;
        /// <summary>
        /// Set to 1 by any text edit or image change; only the reset path of load_qid sets it back
        /// to 0.
        /// </summary>
        public int modified = 0;
        public Bitmap bm_seccom = null;
        public AP_SecCom()
        {
            InitializeComponent();

            /* toolstrip sin bordes */
            this.toolStrip1.Renderer = new MySR();
        }

        /// <summary>
        /// Skins are bound per window handle, each window getting its own named skin.
        /// </summary>
        private void AP_SecCom_Load_1(object sender, EventArgs e)
        {
            //--cargando skin--
            DMSoft.SkinCrafter skin = new DMSoft.SkinCrafter();

            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            skin.SetCustomSkinWnd(this.bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            skin.SetCustomSkinWnd(this.bt_back.Handle.ToInt32(), "AP_BBack", false);
            skin.SetCustomSkinWnd(this.bt_next.Handle.ToInt32(), "AP_BNext", false);

            this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
            this.lb_title.Text = AP_Wizard.AP_Locale.AP_SECCOM_TITLE;
        }

        private void bt_next_Click(object sender, EventArgs e)
        {
            // validate_data returns -1 after showing its own warning, so the page stays put.
            if (validate_data() == 0)
            {
                AP_FormManager.GetInstance().GetNext(this);
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AP_SecCom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks CloseWarning, whose true result cancels the close; a hidden
            // page closes without a prompt.
            if (this.Visible == true)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        private void AP_SecCom_MouseEnter_1(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// qid 0 clears the page; otherwise the section linked to question qid is loaded, and with
        /// no such link the page is reset through load_qid(0).
        /// </summary>
        public void load_qid(Int64 qid)
        {
            if (qid == 0)
            {
                this.rb_seccom.Text = "";
                this.pb_seccom.Image = null;
                this.seccom_id = 0;
                // Cleared after the text assignment, because emptying the text box raises
                // TextChanged, which sets modified to 1.
                this.modified = 0;
                return;
            }

            Connection con = new Connection();
            Recordset rsmain = new Recordset();
            string sql;

            con.Open(GlobalParams.ConnStr, null, null, 0);

            sql = "select b.sc_id,b.sc_glosa ";
            sql += "from sc_seccion_comun_preg_pregunta a ";
            sql += "join sc_seccion_comun b ";
            sql += "on a.preg_id=" + qid + " ";
            sql += "and a.sc_id=b.sc_id ";
            rsmain.Open(sql, con, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            if (rsmain.EOF)
            {
                rsmain.Close();
                con.Close();
                this.load_qid(0);
                return;
            }
            // Field 0 is sc_id, kept as a string because it is spliced into the image query below.
            string sc_id = rsmain.Fields[0].Value.ToString();
            this.seccom_id = Convert.ToInt64(sc_id);
            this.rb_seccom.Text = rsmain.Fields[1].Value.ToString();
            QSTV1_Misc.convert_from_bd_to_rtb(ref this.rb_seccom);
            rsmain.Close();

            sql = "select img_file ";
            sql += "from sc_seccion_comun_img_imagen a ";
            sql += "join img_imagen b ";
            sql += "on a.sc_id=" + sc_id + " ";
            sql += "and a.img_id=b.img_id";
            rsmain.Open(sql, con, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
            // Only exactly one linked image is shown; with none or several rows the picture box
            // is cleared.
            if (rsmain.RecordCount == 1)
            {
                byte[] imgdata;

                imgdata = (byte[])rsmain.Fields["img_file"].Value;
                // The bytes go through the shared buffer file, overwriting it, because file_to_img
                // only reads from that path.
                System.IO.File.WriteAllBytes(QSTV1_Misc.img_buf_fname, imgdata);
                this.file_to_img();
            }
            else
            {
                this.pb_seccom.Image = null;
            }
            rsmain.Close();

            con.Close();
        }

        /// <summary>
        /// PDF_MODE returns the styled text with line endings turned into \n; any other mode
        /// returns it prepared for the database.
        /// </summary>
        public string get_rb_text(extract_text_mode m)
        {
            string normalized;

            normalized = QSTV1_Misc.set_text_style(ref this.rb_seccom);

            switch (m)
            {
                case extract_text_mode.PDF_MODE:
                    this.prepare_newlines_to_pdf(ref normalized);
                    return normalized;

                default:
                    return QSTV1_Misc.prepare_text_to_bd(ref normalized);
            }
        }

        public int prepare_newlines_to_pdf(ref string src)
        {
            string linebreak;

            linebreak = Convert.ToString('\n');
            // \r\n is replaced first so a Windows line ending becomes one \n and not two, then
            // lone \r becomes \n. Example: "a\r\nb\rc" becomes "a\nb\nc".
            src = src.Replace("\r\n", linebreak).Replace("\n", linebreak).Replace("\r", linebreak);
            return 0;
        }

        /// <summary>
        /// Requires pb_seccom.Image to be set; the image is drawn onto a same-size bitmap and saved
        /// as PNG, replacing any existing buffer file.
        /// </summary>
        public int img_to_file()
        {
            FileStream fs = new FileStream(QSTV1_Misc.img_buf_fname, FileMode.Create, FileAccess.Write);
            Image pb_bmp;
            Bitmap tmp_bmp;
            Graphics graph;

            //--obteniendo el bitmap de pb_img
            pb_bmp = this.pb_seccom.Image;
            tmp_bmp = new Bitmap(pb_bmp.Width, pb_bmp.Height);
            graph = Graphics.FromImage(tmp_bmp);
            graph.DrawImage(pb_bmp, 0, 0);
            tmp_bmp.Save(fs, ImageFormat.Png);

            //--cerrando handles
            graph.Dispose();
            tmp_bmp.Dispose();
            fs.Close();

            return 0;
        }

        public int file_to_img()
        {
            FileStream fs = new FileStream(QSTV1_Misc.img_buf_fname, FileMode.Open, FileAccess.Read);
            using (Image tmp_img = Image.FromStream(fs))
            {
                // An image loaded by Image.FromStream needs its stream kept open, so a Bitmap copy
                // is shown; it stays valid after tmp_img is disposed and fs is closed.
                this.pb_seccom.Image = new Bitmap(tmp_img);
            }
            fs.Close();

            return 0;
        }

        private void ts_bt_add_img_Click(object sender, EventArgs e)
        {
            AP_Images img = new AP_Images();
            img.set_dest_size(QSTV1_Misc.PDF_ELEM.SECCOM);
            img.set_dest_bitmap(ref this.bm_seccom);
            img.ShowDialog();
            // Runs whatever the dialog result, so the page is marked modified and shows whatever
            // bm_seccom holds when the dialog closes.
            this.modified = 1;
            this.pb_seccom.Image = (Bitmap)this.bm_seccom;
        }

        public int validate_data()
        {
            WarningMsg wars = new WarningMsg();
            wars.Text = GEN_Locale.GEN_WARNING_TITLEBAR;

            // Accepted with an image or any non-whitespace text; for example text "   " with no
            // image returns -1.
            if (this.pb_seccom.Image == null && rb_seccom.Text.Trim().Length == 0)
            {
                wars.lb_main.Text = AP_Wizard.AP_Locale.AP_SECCOM_EMPTY;
                wars.ShowDialog();
                return -1;
            }
            return 0;
        }

        private void rb_seccom_TextChanged(object sender, EventArgs e)
        {
            this.modified = 1;
        }

        private void ts_bt_bold_Click(object sender, EventArgs e)
        {
            RichTextBox tb;
            Font tb_font;
            FontStyle oldStyle;

            tb = this.rb_seccom;
            tb_font = tb.SelectionFont;
            // SelectionFont is null when the selection spans several fonts; the button then does
            // nothing.
            if (tb_font == null)
                return;
            oldStyle = tb_font.Style;

            // XOR flips only the bold bit: Bold|Italic becomes Italic, and Italic becomes
            // Bold|Italic.
            tb.SelectionFont = new Font(tb_font.FontFamily, tb_font.Size, oldStyle ^ FontStyle.Bold);
        }

        private void ts_bt_italic_Click(object sender, EventArgs e)
        {
            RichTextBox tb;
            Font tb_font;
            FontStyle oldStyle;

            tb = this.rb_seccom;
            tb_font = tb.SelectionFont;
            if (tb_font == null)
                return;
            oldStyle = tb_font.Style;

            tb.SelectionFont = new Font(tb_font.FontFamily, tb_font.Size, oldStyle ^ FontStyle.Italic);
        }

        private void ts_bt_img_rem_Click(object sender, EventArgs e)
        {
            this.pb_seccom.Image = null;
            this.modified = 1;
        }
    }

    /// <summary>
    /// Keeps the system toolbar look but, with the border override empty, draws no border.
    /// </summary>
    public class MySR : ToolStripSystemRenderer
    {
        public MySR()
        {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // do nothing in here, baby!!          
        }

    }
}
