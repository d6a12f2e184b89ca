/*
 * Turns question data into a delimited character stream and converts between a RichTextBox's
 * formatting and stored text that carries style markers. Styled text is stored with single toggle
 * characters (0xFE for bold, 0xFF for italic): set_text_style writes them from the editor,
 * convert_from_bd_to_rtb applies them back, and remove_text_format_bd strips them. Each element is
 * wrapped as a start delimiter, its content and END_ELEM, and a question ends with END_QST. The
 * two database readers fetch text through parameterised ADODB commands, wrap it with
 * pad_qst_element, and return the stream in an out string. Grayscale images go through img_to_pdf
 * and then pad_qst_img.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace bratelin
{
    public class QSTV1_Misc
    {
        public static string img_buf_fname = GlobalParams.AppPath + "\\data\\0\\pre\\buf.png";
        /// <summary>
        /// Width and height pairs, one row per element kind; pad_qst_img reads row (int)elem, so
        /// the row order follows the PDF_ELEM values 0 to 3.
        /// </summary>
        public static int[,] im_siz = new int[,] {{552,256},{256,128},{482,64},{256,64}};

        #region enum def
        public enum QST_TYP
        {
            CLOSED     = 0,
            OPEN   
        }

        public enum CHNK_TYP
        {
            SECCOM = 0,
            QST
        }

        /// <summary>
        /// Delimiter characters written into the stream; BOLD and ITALIC are the same 0xFE and 0xFF
        /// values that remove_text_format_bd strips.
        /// </summary>
        public enum PDF_DELIM
        {
            SECCOM      = 0x01,
            ENUNC       = 0x02,
            ROM         = 0x03,
            OPC         = 0x04,
            IMG         = 0x05,
            BOLD        = 0xFE,
            ITALIC      = 0xFF,
            END_ELEM    = 0x08,
            END_QST     = 0x0F,
            ENTER       = 0x0A
        }

        /// <summary>
        /// These values double as row indexes into im_siz.
        /// </summary>
        public enum PDF_ELEM
        {
            SECCOM      = 0,
            ENUNC       = 1,
            ROM         = 2,
            OPC         = 3,
            LOGO1       = 4,
        }
        #endregion

        #region struct
        /// <summary>
        /// Holds chunk header values; the constructor sets version 1, five zeroed reserved bytes
        /// and a classification string of 200 spaces.
        /// </summary>
        public class CHNK_HEADER
        {
            private byte _version;
            private byte _chunk_type;
            private int _byte_length;
            private byte _preg_type;
            private byte _series_len;
            private byte _total_rom;
            private byte _total_opc;
            private byte _key_op_num;
            private byte[] _reserved;
            private string _clasif;


            public byte version { set { _version = value; } get { return _version; } }
            public byte chunk_type { set { _chunk_type = value; } get { return _chunk_type; } }
            public int byte_length { set { _byte_length = value; } get { return _byte_length; } }
            public byte preg_type { set { _preg_type = value; } get { return _preg_type; } }
            public byte series_len { set { _series_len = value; } get { return _series_len; } }
            public byte total_rom { set { _total_rom = value; } get { return _total_rom; } }
            public byte total_opc { set { _total_opc = value; } get { return _total_opc; } }
            public byte key_op_num { set { _key_op_num = value; } get { return _key_op_num; } }
            public byte[] reserved { set { _reserved = value; } get { return _reserved; } }
            public string clasif { set { _clasif = value; } get { return _clasif; } }

            public CHNK_HEADER()
            {
                _version    = 1;
                _reserved   = new byte [5];
                _clasif     = new string(' ',200);
            }

        }
        #endregion

        #region text operations
        public static string prepare_text_to_bd(ref string text)
        {
            string ret;
            // Doubles each single quote for SQL literals, so it's becomes it''s.
            ret = text.Replace("'","''");
            ret.Trim();

            return ret;
        }

        public static string remove_text_format_bd(ref string text)
        {
            string ret;
            char bold_char      = (char) 0xFE;
            char italic_char    = (char) 0xFF;

            ret = text.Replace(bold_char.ToString(),"");
            ret = ret.Replace(italic_char.ToString(),"");
            ret.Trim();

            return ret;
        }

        /// <summary>
        /// Starting from plain style, emits a toggle marker before each character whose bold or
        /// italic state differs from the one before it. No closing marker is added at the end, so
        /// bold "b" after plain "a" gives "a", 0xFE, "b".
        /// </summary>
        public static string set_text_style(ref RichTextBox rtb)
        {
            string ret = "";
            bool pv_bold = false;
            bool ac_bold = false;
            bool pv_italic = false;
            bool ac_italic = false;

            for(int i = 0; i < rtb.Text.Length; i++)
            {
                // Each character is selected on its own so SelectionFont reports only that
                // character's style.
                rtb.Select(i,1);
                ac_bold     = rtb.SelectionFont.Bold;
                ac_italic   = rtb.SelectionFont.Italic;

                if(pv_bold != ac_bold)
                {
                    ret += (char) PDF_DELIM.BOLD;
                    pv_bold = ac_bold;
                }

                if(pv_italic != ac_italic)
                {
                    ret += (char) PDF_DELIM.ITALIC;
                    pv_italic = ac_italic;
                }

                ret += rtb.Text[i];
            }
            ret.Trim();

            return ret;
        }
        
        /// <summary>
        /// Reverses set_text_style inside the control: each marker is deleted and flips the current
        /// bold or italic flag, which is then applied to the following text. It always returns 0.
        /// </summary>
        public static int convert_from_bd_to_rtb(ref RichTextBox rtb)
        {
            int pos = 0;
            bool bold_tog           = false;
            bool italic_tog         = false;
            System.Drawing.FontStyle fs_bold    = System.Drawing.FontStyle.Regular;
            System.Drawing.FontStyle fs_italic  = System.Drawing.FontStyle.Regular;

            pos = 0;
            for(; pos < rtb.Text.Length; pos++)
            {
                rtb.Select(pos,1);
                if(rtb.SelectedText[0]  == (char) PDF_DELIM.BOLD)
                {
                    // Deleting the marker shifts the next character into pos, so pos-- below makes
                    // the loop examine that position again.
                    rtb.SelectedText="";
                    rtb.Select(pos,rtb.Text.Length - pos);
                    if(!bold_tog)
                    {
                        fs_bold = System.Drawing.FontStyle.Bold;
                        bold_tog = true;
                    }
                    else
                    {
                        fs_bold = System.Drawing.FontStyle.Regular;
                        bold_tog = false;
                    }
                    pos--;
                }
                else
                {
                    if(rtb.SelectedText[0]  == (char) PDF_DELIM.ITALIC)
                    {
                        rtb.SelectedText="";
                        rtb.Select(pos,rtb.Text.Length - pos);
                        if(!italic_tog)
                        {
                            fs_italic = System.Drawing.FontStyle.Italic;
                            italic_tog = true;
                        }
                        else
                        {
                            fs_italic = System.Drawing.FontStyle.Regular;
                            italic_tog = false;
                        }
                        pos--;
                    }

                    Font aux = rtb.SelectionFont;
                    // Regular is zero and Bold and Italic are separate flag bits, so XOR gives
                    // Regular, Bold, Italic or both combined.
                    rtb.SelectionFont = new Font(aux.FontFamily,aux.Size, fs_bold ^ fs_italic);
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Only the four listed kinds get a start delimiter and the text; for any other value the
        /// result is END_ELEM alone.
        /// </summary>
        public static string pad_qst_element(string src, PDF_ELEM elem)
        {
            string s = "";

            switch(elem)
            {
                case PDF_ELEM.SECCOM:
                    s += (char) PDF_DELIM.SECCOM;
                    s += src;
                    break;
                case PDF_ELEM.ENUNC:
                    s += (char) PDF_DELIM.ENUNC;
                    s += src;
                    break;
                case PDF_ELEM.ROM:
                    s += (char) PDF_DELIM.ROM;
                    s += src;
                    break;
                case PDF_ELEM.OPC:
                    s += (char) PDF_DELIM.OPC;
                    s += src;
                    break;
            }
            s += (char) PDF_DELIM.END_ELEM;
            
            return s;
        }
        
        /// <summary>
        /// Layout is the element delimiter, IMG, four size bytes, the image data and END_ELEM.
        /// </summary>
        public static string pad_qst_img(string img_data, PDF_ELEM elem)
        {
            string s = "";
            byte bte = 0;
            byte ext = 0;
            int width = 0;
            int height = 0;
            byte [] aux;
            switch(elem)
            {
                case PDF_ELEM.SECCOM:
                    s += (char) PDF_DELIM.SECCOM;
                    break;
                case PDF_ELEM.ENUNC:
                    s += (char) PDF_DELIM.ENUNC;
                    break;
                case PDF_ELEM.ROM:
                    s += (char) PDF_DELIM.ROM;
                    break;
                case PDF_ELEM.OPC:
                    s += (char) PDF_DELIM.OPC;
                    break;
            }
            s += (char) PDF_DELIM.IMG;

            width   = im_siz[(int) elem,0];
            height  = im_siz[(int) elem,1];

            aux = new byte[4];

            // Each dimension is stored low byte first: width 552 (0x0228) gives aux[0]=0x28 and
            // aux[1]=0x02.
            bte = Convert.ToByte((width & 0xFF00) >>8);
            ext = Convert.ToByte((width & 0x00FF));
            aux[0] = ext;
            aux[1] = bte;

            bte = Convert.ToByte((height & 0xFF00) >>8);
            ext = Convert.ToByte((height & 0x00FF));
            aux[2] = ext;
            aux[3] = bte;
            // Code page 1252 maps each byte to one char, so the four size bytes become four
            // characters.
            s += Encoding.GetEncoding(1252).GetString(aux);
            
            s += img_data;
            s += (char) PDF_DELIM.END_ELEM;

            return s;
        }

       /// <summary>
       /// Produces one byte per pixel in row order, the mean of the pixel's first three bytes. The
       /// bytes become a code page 1252 string. It returns 0.
       /// </summary>
       public static unsafe int img_to_pdf(string file, out string str)
        {
           
            FileStream fs;
            fs= new FileStream(file,FileMode.Open,FileAccess.Read);
                System.Drawing.Image img;
                Bitmap bmp;
                int tam = 0;
                int pos = 0;
                int val = 0;

                img = System.Drawing.Image.FromStream(fs);
                bmp = (Bitmap) img;

                tam = bmp.Width * bmp.Height;

                byte[] buffer = new byte[tam];

                // Locking as 32bpp ARGB gives four bytes per pixel whatever the file's own format,
                // which is why bpp is 4.
                System.Drawing.Imaging.BitmapData bmpd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                int bpp = 4;

                for (int j = 0; j < bmpd.Height; j++)
                {
                    // Stride is used for row starts because rows may be padded past Width * 4
                    // bytes.
                    byte* row = (byte*)bmpd.Scan0 + (j * bmpd.Stride);
                    for (int i = 0; i < bmpd.Width; i++)
                    {
                        val = row[i * bpp]+row[i*bpp+1]+row[i*bpp+2];
                        val = val/3;
                        if (val>255)
                            val=255;
                        buffer[pos++]= (byte) val;
                    }
                }

                bmp.UnlockBits(bmpd);
                bmp.Dispose();
                img.Dispose();
                fs.Close();
                str     = Encoding.GetEncoding(1252).GetString(buffer);

            return 0;
        }

        /// <summary>
        /// Builds a text command with a single positional parameter. A value that parses as an
        /// integer is bound as adInteger ("42" gives 42); anything else becomes wide text with size
        /// at least 1, so "A7" has size 2 and null, converted to an empty string, has size 1.
        /// </summary>
        private static ADODB.Command make_cmd(ADODB.Connection cnn, string qry, object val)
        {
            ADODB.Command cmd = new ADODB.Command();
            ADODB.Parameter prm;
            string sval = Convert.ToString(val) ?? "";
            int num;

            cmd.ActiveConnection = cnn;
            cmd.CommandText = qry;
            cmd.CommandType = ADODB.CommandTypeEnum.adCmdText;

            if(int.TryParse(sval.Trim(), out num))
                prm = cmd.CreateParameter("id", ADODB.DataTypeEnum.adInteger, ADODB.ParameterDirectionEnum.adParamInput, 0, num);
            else
                prm = cmd.CreateParameter("id", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, sval.Length), sval);

            cmd.Parameters.Append(prm);

            return cmd;
        }

        /// <summary>
        /// Builds one question: the statement, then each roman-numeral row in recordset order, then
        /// each option in qst_d.opcs order, then END_QST. Fields[0] is read on the first row, so
        /// the statement query and each option query need to return a row.
        /// </summary>
        public static int qstv1_to_test2pdf(qst_data qst_d, out string str)
        {
            ADODB.Connection   cnn     = new ADODB.Connection();
            ADODB.Recordset    rs      = new ADODB.Recordset();
            string ss;
            string sr;
            string so;
            string ret = "";
            string qry="";


            cnn.Open(GlobalParams.ConnStr,null,null,0);

            #region enunciado
            qry = "select glpr_glosa from glpr_glosa_pregunta where preg_id=?";

            rs.Open(make_cmd(cnn,qry,qst_d.qid),Type.Missing,ADODB.CursorTypeEnum.adOpenStatic,ADODB.LockTypeEnum.adLockReadOnly,-1);
            ss = rs.Fields[0].Value.ToString();
            rs.Close();
            ret = pad_qst_element(ss,PDF_ELEM.ENUNC);
            #endregion

            #region roman
            qry = "select rom_glosa from rom_romana where preg_id=?";

            rs.Open(make_cmd(cnn,qry,qst_d.qid),Type.Missing,ADODB.CursorTypeEnum.adOpenStatic,ADODB.LockTypeEnum.adLockReadOnly,-1);
            // Any number of roman rows, including none, is accepted.
            while(!rs.EOF)
            {
                ss = rs.Fields[0].Value.ToString();
                sr = pad_qst_element(ss,PDF_ELEM.ROM);
                ret += sr;
                rs.MoveNext();
            }
            rs.Close();
            #endregion

            #region opcion
            foreach(string opc in qst_d.opcs)
            {
                qry = "select op_glosa from op_opcion where op_id=?";

                rs.Open(make_cmd(cnn,qry,opc),Type.Missing,ADODB.CursorTypeEnum.adOpenStatic,ADODB.LockTypeEnum.adLockReadOnly,-1);
                so = rs.Fields[0].Value.ToString();
                sr = pad_qst_element(so,PDF_ELEM.OPC);
                ret += sr;
                rs.Close();
            }
            #endregion

            ret += (char) PDF_DELIM.END_QST;
            cnn.Close();
            str = ret;

            return 0;
        }

        /// <summary>
        /// Builds a stream holding only the common section text looked up by qst_d.series_id, ended
        /// by END_QST. It returns 0.
        /// </summary>
        public static int seccom_bd_to_test2pdf(qst_data qst_d, out string str)
        {
            ADODB.Connection   cnn     = new ADODB.Connection();
            ADODB.Recordset    rs      = new ADODB.Recordset();
            string ss;
            string ret = "";
            string qry="";


            cnn.Open(GlobalParams.ConnStr,null,null,0);

            #region Seccion comun
            

            qry     = "select sc_glosa ";
            qry    += "from sc_seccion_comun a ";
            qry    += "where sc_id=?";

            rs.Open(make_cmd(cnn,qry,qst_d.series_id),Type.Missing,ADODB.CursorTypeEnum.adOpenStatic,ADODB.LockTypeEnum.adLockReadOnly,-1);
            ss = rs.Fields[0].Value.ToString();
            rs.Close();
            ret = pad_qst_element(ss,PDF_ELEM.SECCOM);

            ret += (char) PDF_DELIM.END_QST;
            #endregion

            cnn.Close();
            str = ret;

            return 0;
        }
        #endregion
    }
}
