/*
 * Shows a scanned image file in a scrollable panel with stepwise zoom, a fit button that restores
 * the original size, a save-as copy of the file, and green marks read from a text stream drawn
 * over the image. The caller sets Path, and optionally file, before the form loads. Load copies
 * the file into imgOriginal, draws the marks into that bitmap, and centres it. Every zoom step
 * rescales imgOriginal afresh, and zoomcount records the step. Resize keeps the margins measured
 * in the constructor, and hiding the form releases the images.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using bratelin.Properties;

namespace bratelin
{
    public partial class ImgViewer2 : Form
    {
        public string Path = "";
        /// <summary>
        /// zoomcount is the zoom step: a value n of 2 or more shows n times the size, −n shows 1/n,
        /// and both 1 and −1 mean original size. maxzoom bounds the step to the range −11 to 11.
        /// </summary>
        private int top, left, right, bottom, sepcont, zoomcount = 1, maxzoom = 10;
        public System.IO.FileStream file;
        Image imgOriginal;
        /// <summary>
        /// Records the designer margins around both panels so Resize can keep them fixed, e.g.
        /// right = Width - 8 - 757.
        /// </summary>
        public ImgViewer2()
        {
            InitializeComponent();
            top = pan_back.Top;
            left = pan_back.Left;
            right = this.Width - pan_back.Left - pan_back.Width;
            bottom = this.Height - pan_back.Bottom;
            // sepcont is the vertical gap kept between the image panel and the button panel.
            sepcont = pan_controls.Top - pan_back.Bottom;
        }

        private void ImgViewer_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter skincraft = new DMSoft.SkinCrafter();
            skincraft.ExcludeWnd(pictureBox1.Handle.ToInt32(), false);
                      
            skincraft.SetCustomSkinWnd(bt_out.Handle.ToInt32(), "Zoom_menos", false);
            skincraft.SetCustomSkinWnd(bt_in.Handle.ToInt32(), "Zoom_mas", false);
            skincraft.SetCustomSkinWnd(bt_fit.Handle.ToInt32(), "Zoom_fit", false);
            skincraft.SetCustomSkinWnd(bt_save.Handle.ToInt32(), "Save", false);             
            

            //Cargando imagen escaneada completa
            file_to_img(Path);

            //Insertando imagen en picturebox y ajustando su tamaño e insertando
            pictureBox1.Image = imgOriginal; pictureBox1.Size = pictureBox1.Image.Size;
            CenterPB();

            //Mostrar marcas de plantilla y código de barras leidos
            Showmarks();

        }

        /// <summary>
        /// The decoded image is copied into a new Bitmap so it no longer needs the stream, which
        /// can then be closed; the method always returns 0 and throws if the file cannot be opened
        /// or decoded.
        /// </summary>
        public int file_to_img(string Path)
        {
            System.IO.FileStream imgStream = new System.IO.FileStream(Path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            using (Image loaded = System.Drawing.Image.FromStream(imgStream)) imgOriginal = new Bitmap(loaded);
            imgStream.Close();
            return 0;
        }

        /// <summary>
        /// Centres the picture box on each axis where the panel is larger, otherwise pins it at 0
        /// so scrolling starts at the top-left. For example, a panel height of 491 and an image
        /// height of 123 give a top of (491 − 123) / 2 = 184. It relies on the box size having just
        /// been set to the image size.
        /// </summary>
        private void CenterPB()
        {
            if (pan_back.Size.Height > pictureBox1.Image.Size.Height)
            {
               
              pictureBox1.Top = (pan_back.Height - pictureBox1.Height) / 2;
            }
            else
            {

                pictureBox1.Top = 0;
            }
            if (pan_back.Size.Width > pictureBox1.Image.Size.Width)
            {
                pictureBox1.Left = (pan_back.Width - pictureBox1.Width) / 2;
            }
            else
            {
                pictureBox1.Left = 0;
            }
        }

        private void ImgViewer_Resize(object sender, EventArgs e)
        {
            // The font scaling resizes the form inside InitializeComponent, before the constructor
            // has measured the margins; that resize keeps the scaled designer layout.
            if (!IsHandleCreated) return;
            // Keeps the constructor's margins fixed, so widening the form by 100 widens pan_back
            // by 100. With the designer sizes, pan_controls is centred at (757 − 753) / 2 + 8 =
            // 10.
            pan_back.Width = this.Width - (left + right); pan_back.Left = left;
            pan_back.Height = this.Height - (top + bottom); pan_back.Top = top;
            pan_controls.Top = pan_back.Bottom + sepcont;
            pan_controls.Left = ((pan_back.Width - pan_controls.Width) / 2) + left;
        }

        /// <summary>
        /// A negative Factor becomes its reciprocal, so an 800×600 image at −4 yields 200×150 and
        /// at 3 yields 2400×1800. The Bitmap constructor does the scaling. If it fails, the input
        /// image is returned unchanged, and the cursor is restored in every case.
        /// </summary>
        public Image PictureBoxZoom(Image img, double Factor)
        {
            this.Cursor = Cursors.WaitCursor;
            //Inicializar nueva imagen de tamaño aumentado
            if (Factor < 0)
            {
                Factor = (1 / Math.Abs(Factor));
            }
            try
            {
                Bitmap bmp = new Bitmap(img, Convert.ToInt32(img.Width * Factor), Convert.ToInt32(img.Height * Factor));
                Graphics gr = Graphics.FromImage(bmp);

                //Alterado, modelo Bycubic para greyscale que funciona bien.
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.Dispose();

                return bmp;
            }
            catch { return img; }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
            // Zooming in stops once the shown image exceeds 10000 pixels on either side.
            if ((pictureBox1.Image.Size.Height > 10000) || (pictureBox1.Image.Size.Width > 10000))
                return;
            bt_out.Enabled = true;
            // Steps from −1 jump to 2, not 0. From 10 the step goes to 11, after which the button
            // is disabled.
            if (zoomcount <= maxzoom)
            {
                if (zoomcount == -1)
                    zoomcount = 1;
                zoomcount = zoomcount + 1;
                Image previo = pictureBox1.Image;
                pictureBox1.Image = null; pictureBox1.Image = PictureBoxZoom(imgOriginal, zoomcount);
                // The zoomed copy shown before is freed; imgOriginal stays for the next zoom.
                if (previo != imgOriginal) previo.Dispose();
                pictureBox1.Size = pictureBox1.Image.Size; CenterPB();
            }
            if (zoomcount > maxzoom)
                bt_in.Enabled = false;
        }

        /// <summary>
        /// Steps from 1 jump to −2 (half size). Math.Abs lets a positive step such as 5 fall to 4,
        /// and −11 (one eleventh) is the smallest step before the button is disabled.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            bt_in.Enabled = true;
            if (Math.Abs(zoomcount) <= maxzoom)
            {
                if (zoomcount == 1)
                    zoomcount = -1;
                zoomcount = zoomcount - 1;
                Image previo = pictureBox1.Image;
                pictureBox1.Image = null; pictureBox1.Image = PictureBoxZoom(imgOriginal, zoomcount);
                // The zoomed copy shown before is freed; imgOriginal stays for the next zoom.
                if (previo != imgOriginal) previo.Dispose();
                pictureBox1.Size = pictureBox1.Image.Size; CenterPB();
            }
            if (Math.Abs(zoomcount) > maxzoom)
                bt_out.Enabled = false;
        }

        /// <summary>
        /// Restores the original bitmap, which already carries any marks, and resets the step.
        /// </summary>
        private void bt_fit_Click(object sender, EventArgs e)
        {
            bt_in.Enabled = true; bt_out.Enabled = true;
            Image previo = pictureBox1.Image;
            pictureBox1.Image = null; pictureBox1.Image = imgOriginal;
            if (previo != imgOriginal) previo.Dispose();
            pictureBox1.Size = pictureBox1.Image.Size; zoomcount = 1; CenterPB();
        }

        private void pictureBox1_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A hidden helper form, excluded from skinning, owns the dialog. The file at Path is
        /// copied with its extension appended to the chosen name, overwriting any existing file;
        /// for example, scan.tif saved as copy gives copy.tif.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form form = new Form();
            form.Visible = false;
            DMSoft.SkinCrafter skincraft = new DMSoft.SkinCrafter();
            skincraft.ExcludeWnd(form.Handle.ToInt32(), true);

           SaveFileDialog save = new SaveFileDialog();
            save.RestoreDirectory = true;
            form.BringToFront();
            if (save.ShowDialog(form) == DialogResult.OK)
                System.IO.File.Copy(Path, save.FileName + System.IO.Path.GetExtension(Path), true);
            this.BringToFront();
        }

        /// <summary>
        /// Hiding frees the original image, a zoomed copy shown and the picture box, so the viewer
        /// must not be shown again afterwards.
        /// </summary>
        private void ImgViewer_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // A zoomed copy is a separate bitmap and is freed on its own; the original is
                // freed next.
                if (this.pictureBox1.Image != imgOriginal) this.pictureBox1.Image.Dispose();
                this.imgOriginal.Dispose();
                this.pictureBox1.Dispose();
            }
        }

        private void Showmarks()
        {

            if (file == null)
                return;
            if (Convert.ToInt64(Functions.GetFileLine(ref file, 1)) < 0)
                return;
            // At load this draws into imgOriginal itself, so every later zoom copy includes the
            // marks.
            Graphics gr = Graphics.FromImage(this.pictureBox1.Image);
            double Factor = zoomcount;
            if (Factor < 0)
            {
                Factor = (1 / Math.Abs(Factor));
            }
            gr.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 34; i <= 1000; i++)
            {
                string line = Functions.GetFileLine(ref file, i);
                char[] delimiterChars = { ',' };
                string[] parts = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                    break;
                gr.DrawImage(bratelin.Properties.Resources.Ticket_verde2, Convert.ToInt32(Convert.ToInt32(parts[0]) * Factor), Convert.ToInt32((Convert.ToInt32(parts[1])-5) * Factor), Convert.ToInt32(bratelin.Properties.Resources.Ticket_verde2.Width * Factor), Convert.ToInt32(bratelin.Properties.Resources.Ticket_verde2.Height * Factor));
            }    
            gr.Flush();
            gr.Dispose();
            // Repaints the box, since drawing into its image does not trigger a redraw.
            pictureBox1.Refresh();
        }

    
 
    }
}
