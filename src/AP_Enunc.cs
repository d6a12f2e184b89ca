using System;
using System.Drawing;
using System.Windows.Forms;
using DMSoft;
using ADODB;
using bratelin.CR_Wizard;
using System.IO;
using bratelin.AP_Wizard;

namespace bratelin
{
/**
 * Formulario del Enunciado,donde se debe agregar el texto e imagen
 * del enunciado de la pregunta. (Asociado con UC-31)
 * Tambien contiene la funcionalidad agregar una nueva pregunta, o terminar la seccion
 * de preguntas.
 */
    public partial class AP_Enunc : Form 
    {   

        /**
         * Constructor, solo inicializa los componentes del formulario
         * 
         */
        public AP_Enunc()
        {
            InitializeComponent();
            toolStrip1.Renderer = new MySR();
        }


        /**
         * Esta funcion inicializa el aspecto grafico del formulario, cargando las imágenes
         * del background y de los botones. Tambien se inicializan los textos.
         * 
         * @param sender el objeto que recibe un mensaje de carga de su constructor
         * @param e estructura con parametros de carga del constructor
         * 
         */
        private void AP_Enunc_Load(object sender, EventArgs e)
        {
            SkinCrafter skin = new SkinCrafter();
            // By Load the window handles exist, so the skins can be attached here.
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(),"AP_BCancel",false);
            skin.SetCustomSkinWnd(bt_back.Handle.ToInt32(), "AP_BBack", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);
            skin.SetCustomSkinWnd(cb_publica.Handle.ToInt32(), "PCheckBox", false);

            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            this.lb_title.Text = AP_Locale.AP_ENUNC_TITLE;

            // The public option stays hidden in this step; its label text is still set so it is
            // ready if shown.
            lb_publica.Visible = false;
            cb_publica.Visible = false;
            this.lb_publica.Text = AP_Locale.AP_ENUNC_PUBLIC;
        }




        /**
         * Esta funcion se encarga de enviar las señal de Siguiente a su FormManager
         * para que este pase al siguiente formulario
         *
         * @param sender el objeto que reciba un click de parte del usuario
         * @param e el evento que generar dicho click
         */
        private void bt_next_Click(object sender, EventArgs e)
        {
            // Moves on only when validation returns 0; validate_data has already shown the warning
            // otherwise.
            if (validate_data() == 0)
            {
                AP_FormManager.GetInstance().GetNext(this);
            }
        }


        /**
         * Esta funcion se encarga de enviar las señal de Atras a su FormManager
         * para que este pase al Formulario anterior
         *
         * @param sender el objeto que reciba un click de parte del usuario
         * @param e el evento que generar dicho click
         * 
         */
        private void bt_back_Click(object sender, EventArgs e)
        {
            AP_FormManager.GetInstance().GetBack(this);
        }



        /**
         * Esta funcion se encarga de enviar las señal de Close a su AP_FormManager
         * para que este maneje el cierre de las ventanas necesarias. La funcion que realiza
         * esta señal sera la ventana de confirmación
         *
         * @param sender el objeto que reciba un click de parte del usuario
         * @param e el evento que generar dicho click
         */
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where the confirmation is asked.
            this.Close();            
        }


        /**
         * Esta función corrobora si el usuario no ha cancelado la confirmación, ya que
         * cambia el falg de cancelado si es que el usuario presiona en Cancelar
         *
         * @param sender el objeto que desprende el evento de cerrado
         * @param e el evento que genero el cerrado y que contiene información de este mismo.
         */
        private void AP_Enunc_FormClosing_1(object sender, FormClosingEventArgs e)
        {   
            //Se evita que al presionar en cualquier pate de la ventana se genere este evento
            if (this.Visible)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        /**
         *  Esta funcion se encarga de capturar el evento de mouse sobre la ventana, para
         *  que de este modo se active esta. Esto resuelve un problema grafico que surgia
         *  opcionalmente en Windows Vista
         * 
         * @param sender el objeto que genero el evento del mouse
         * @param e info del evento del mouse
         */
        private void AP_Enunc_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /**
         * Esta función carga los datos existentes de un enunciado
         *
         * @param qid id de la pregunta de la cual se le desea
         * cargar los datos del enunciado.
         * 
         */
        public void load_qid(long qid)
        {
            // A qid of 0 means there is no stored question: the text and image are cleared and the
            // database is never opened.
            if (qid == 0)
            {
                this.rb_enunc.Text = "";
                this.pb_enunc.Image = null;
                return;
            }
            ADODB.Connection cn = new ADODB.ConnectionClass();
            ADODB.Recordset rs = new ADODB.RecordsetClass();
            cn.Open(GlobalParams.ConnStr, null, null, 0);
            string query = "select glpr_id,glpr_glosa ";
            query += "from glpr_glosa_pregunta ";
            query += "where " + "preg_id=" + qid;
            rs.Open(query, cn, CursorTypeEnum.adOpenStatic
                , LockTypeEnum.adLockOptimistic, -1);
            // Only the first row's glpr_id is used to look up the image below.
            long glpr_id = Convert.ToInt64(rs.Fields[0].Value);
            rb_enunc.Text = rs.Fields[1].Value.ToString();
            // Converts the stored text into rich text, so it must run after the raw text has been
            // placed in rb_enunc.
            QSTV1_Misc.convert_from_bd_to_rtb(ref rb_enunc);
            // Closed before the recordset is reused for the image query, since an ADO Recordset
            // cannot be opened again while open.
            rs.Close();
            query = "select\timg_file ";
            query += "from \tglpr_glosa_pregunta_img_imagen a ";
            query += "join\timg_imagen b ";
            query += "on\ta.glpr_id=" + glpr_id + " ";
            query += "and\ta.img_id=b.img_id ";
            rs.Open(query, cn, CursorTypeEnum.adOpenStatic
                , LockTypeEnum.adLockOptimistic, -1);
            // An image is loaded only when exactly one row matches; with zero or several rows the
            // picture box is left empty.
            this.pb_enunc.Image = null;
            if (rs.RecordCount == 1)
            {
                byte[] imgarr = (byte[])rs.Fields["img_file"].Value;                
                // The bytes go through the shared buffer file and are read back by file_to_img, so
                // any earlier buffer content is overwritten.
                File.WriteAllBytes(QSTV1_Misc.img_buf_fname, imgarr);
                file_to_img();
            }
            rs.Close();
            cn.Close();            
        }


        /**
         * Retorna el contenido en texto del cuadro de texto del enunciado
         * 
         * @param m modo de extracción de texto
         * @return retorna el contenido en texto del cuadro de texto del enunciado
         * 
         */
        public string get_rb_text(extract_text_mode m)
        {
            // The style markup is applied in both modes; only PDF extraction skips
            // prepare_text_to_bd and just normalises line breaks.
            string s = QSTV1_Misc.set_text_style(ref rb_enunc);
            if (m == extract_text_mode.EXTRACT_FOR_PDF)
            {
                prepare_newlines_to_pdf(ref s);
                return s;
            }
            return QSTV1_Misc.prepare_text_to_bd(ref s);  
        }


        /**
         * Esta funcion reemplaza todos los  tipos de newlines  por solo  \n para que el pdf pueda
         * mostrarlos correctamente
         * 
         * @param src el string original de donde se extraeran
         * todos los '\r' y '\n' y se remplazan por '\n'
         * @return retorna 0.
         * 
         */
        public int prepare_newlines_to_pdf(ref string src)
        {
            string s = System.Convert.ToString('\n');
            // "\r\n" must be replaced first so a Windows line break becomes one '\n', not two; for
            // example "a\r\nb\rc" becomes "a\nb\nc".
            src = src.Replace("\r\n", s).
                      Replace("\n", s).
                      Replace("\r", s);
            return 0;
        }

        /**
         * Esta funcion toma la imagen del enunciado y la guarda en el archivo 
         * buffer de imagenes QSTV1_Misc.img_buf_fname
         * 
         */
        public int img_to_file()
        {
            // FileMode.Create truncates an existing buffer file. Requires pb_enunc.Image to be
            // set, since its size is read.
            FileStream fs = new FileStream(QSTV1_Misc.img_buf_fname,
                FileMode.Create, FileAccess.Write);
            Image img = this.pb_enunc.Image;
            // The image is redrawn at its own size onto a new bitmap and that copy is saved as
            // PNG; the picture box image itself is left as is.
            Image final = new System.Drawing.Bitmap(img.Width, img.Height);            
            Graphics gfx = Graphics.FromImage(final);
            gfx.DrawImage(img, 0, 0, img.Width, img.Height);
            final.Save(fs,System.Drawing.Imaging.ImageFormat.Png);
            gfx.Dispose();
            final.Dispose();
            fs.Close();
            return 0;
        }


        /**
         * Esta funcion toma la imagen del archivo buffer de imagenes
         * QSTV1_Misc.img_buf_fname y la coloca en el PictureBox
         * del formulario.
         * 
         */
        public int file_to_img()
        {
            FileStream fs = new FileStream(QSTV1_Misc.img_buf_fname,
                FileMode.Open, FileAccess.Read, FileShare.Read);
            using (Image tmp = Image.FromStream(fs))
            {
                pb_enunc.Image = new Bitmap(tmp);
            }
            fs.Close();
            return 0;
        }


        /**
         * Funcion que responde al evento del boton de agregar img  
         * Lanza el asistente para escoger una imagen desde el
         * escanner
         *
         * @param sender el objeto que genere el evento 'Click'
         * @param e info del evento
         * */
        private void ts_bt_add_img_Click(object sender, EventArgs e)
        {
            AP_Images frm4 = new AP_Images();
            frm4.set_dest_size(QSTV1_Misc.PDF_ELEM.ENUNC);
            frm4.set_dest_bitmap(ref bm_enunc);
            // Modal; once it returns, the picture box shows whatever bm_enunc now holds, however
            // the dialog was closed.
            frm4.ShowDialog();
            this.pb_enunc.Image = this.bm_enunc;
        }

        /**
	 * Valida que se hayan ingresado los datos correctos   
	 * 
	 * @return codigo de error si hay errores de validacion
	 */
	public int validate_data()
	{
            WarningMsg msg = new WarningMsg();
            msg.Text = GEN_Locale.GEN_WARNING_TITLEBAR;
            // Passes if there is an image or any non-whitespace text; with neither, it warns and
            // returns -1.
            if (pb_enunc.Image == null && rb_enunc.Text.Trim().Length == 0)
            {
                msg.lb_main.Text = AP_Locale.AP_ENUNC_EMPTY;
                msg.ShowDialog();
                return -1;
            }
            return 0;
	}

        private void ts_bt_bold_Click(object sender, EventArgs e)
        {
            Font fnt = rb_enunc.SelectionFont;
            // SelectionFont is null when the selection mixes fonts, and the toggle then does
            // nothing.
            if (fnt == null)
                return;
            FontStyle f = fnt.Style;
            // XOR flips only the bold bit and keeps the other style bits of the selection font.
            rb_enunc.SelectionFont = new Font(
                fnt.FontFamily,fnt.Size,f ^ FontStyle.Bold);
        }

        private void ts_bt_italic_Click(object sender, EventArgs e)
        {
            Font fnt = rb_enunc.SelectionFont;
            if (fnt == null)
                return;
            FontStyle f = fnt.Style;
            // XOR flips only the italic bit and keeps the other style bits.
            rb_enunc.SelectionFont = new Font(
                fnt.FontFamily, fnt.Size, f ^ FontStyle.Italic);
        }

        
        public Image img_enunc;
        /// <summary>
        /// Filled by the image dialog through a ref argument, then shown in pb_enunc.
        /// </summary>
        public Bitmap bm_enunc;

	/**
	 * Borrar la img desde el ts_button (iconitos)
	 */
	private void ts_bt_img_rem_Click(object sender, EventArgs e) 
	{
            // Only the picture box is cleared; bm_enunc keeps the last bitmap, but validation now
            // counts the question as having no image.
            pb_enunc.Image = null;
	}

        private void lb_publica_Click(object sender, EventArgs e)
        {
            // Clicking the label toggles the check box, so the label works as part of it.
            if (this.cb_publica.Checked == true)
            {
                this.cb_publica.Checked = false;
            }
            else
            {
                this.cb_publica.Checked = true;
            }
        }
    }


}
