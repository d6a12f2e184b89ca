/*
 * Lets the user load an image, drag a rectangle over it and get that area scaled into a bitmap of
 * fixed size. set_dest_size must run before a selection ends, since it creates dest_bmp and
 * dest_r, which scale_img draws into. The folder button loads the file into both orig_bmp and
 * pb_src. Mouse down, move and up track start_sel and end_sel: each move shows a lightened copy of
 * orig_bmp with the selection left clear, and mouse up restores orig_bmp and scales the selected
 * area into dest_bmp. set_dest_bitmap then hands dest_bmp to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using bratelin.Properties;
using bratelin.AP_Wizard;
using DMSoft;
using System.Drawing.Imaging;

namespace bratelin {
    public partial class AP_Images : Form {

        /// <summary>
        /// Set on mouse down and cleared on mouse up or leave; mouse moves only track the selection
        /// while it is true.
        /// </summary>
        public bool is_selection; //true si estamos dibujando un cuadrado de selección
        public int dest_w; //anchura imagen destino
        public int dest_h; //altura imagen destino
        /// <summary>
        /// Status text, rebuilt on every tracked mouse move.
        /// </summary>
        public string stat;

        /// <summary>
        /// Selection corners are in pb_src client coordinates, which match image pixels because the
        /// box sits at 0,0 and is sized to the image when it is loaded.
        /// </summary>
        public Point start_sel = new Point(); //coordenada punto inicial de la selección
        public Point end_sel = new Point();   //coordenada punto final de la selección

        /// <summary>
        /// Never drawn on: overlays are painted on copies, so the picture box can always switch
        /// back to this bitmap.
        /// </summary>
        public Bitmap orig_bmp;           //imagen cargada
        /// <summary>
        /// Reused across selections: each scale_img call draws over it, and only set_dest_size
        /// replaces it.
        /// </summary>
        private Bitmap dest_bmp;          //imagen de salida (a tamaño dest_w * dest_h)
        /// <summary>
        /// Covers the whole of dest_bmp, so every selection is stretched to fill the output.
        /// </summary>
        private Rectangle dest_r;

        public AP_Images() {
            InitializeComponent();
        }

        private void AP_Images_Load_1(object sender, EventArgs e) {
            // Reading Handle creates the native window if needed; both picture boxes are passed by
            // handle to the skin's ExcludeWnd.
            SkinCrafter skin = new SkinCrafter();

            skin.ExcludeWnd(this.pb_src.Handle.ToInt32(), false);
            skin.ExcludeWnd(this.pb_dest.Handle.ToInt32(), false);

            this.Text = AP_Locale.AP_IMAGES_TITLE;

            this.lb_orig.Text = AP_Locale.AP_IMAGES_ORIG;
            this.lb_cut.Text = AP_Locale.AP_IMAGES_CUT;

            bt_ok.Text     = GEN_Locale.GEN_OK;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
        }

        /*
         * set_dest_size() - establece la anchura y altura de la imagen de salida.
         * which -> la imagen en cuestión, de PDF_ELEM.
         * 
         * La anchura y altura están contenidas en alguna variable global.
         * 
         * Devuelve 0 si ok, <>0 si alguna cosa falla
         */
        public int set_dest_size(QSTV1_Misc.PDF_ELEM which) {
            // Row is the enum value, column 0 the width and column 1 the height; a row of 300,100
            // gives a 300x100 dest_bmp.
            dest_w = QSTV1_Misc.im_siz[(int)which,0];
            dest_h = QSTV1_Misc.im_siz[(int)which,1];

            dest_bmp = new Bitmap(dest_w, dest_h);
            dest_r = new Rectangle(0, 0, dest_w, dest_h);
            // For LOGO1 the panel height is fixed at 128 while the picture box keeps dest_h, so
            // the auto-scrolling panel scrolls if the image is taller.
            if (which != QSTV1_Misc.PDF_ELEM.LOGO1) {
                pa_dest.Width  = dest_w;
                pa_dest.Height = dest_h;
            } else {
                pa_dest.Width  = dest_w;
                pa_dest.Height = 128;
            }
            pb_dest.Width = dest_w;
            pb_dest.Height = dest_h;
            
            lb_stat.Text  = AP_Locale.AP_IMAGES_STAT1 + " " + dest_w + "x" + dest_h + " píx.";
            lb_stat.Text += AP_Locale.AP_IMAGES_STAT2;
            // Always returns 0.
            return 0;
        }


        // ********************** Eventos


        private void pb_src_MouseDown_1(object sender, MouseEventArgs e) {
            is_selection = true;
            start_sel.X = e.X;
            start_sel.Y = e.Y;

            // A click without movement leaves a zero-size rectangle, which mouse up skips. Point
            // is a struct, so this copies it.
            end_sel = start_sel;
        }

        private void pb_src_MouseMove(object sender, MouseEventArgs e) {
            // With no image loaded, end_sel keeps its mouse-down value, so the selection stays
            // empty.
            if (is_selection == true && pb_src.Image != null && orig_bmp != null) {

                //capamos las esquinas a los márgenes de la imagen
                if (e.X < 0) {
                    end_sel.X = 0;
                } else if (e.X > pb_src.Image.Width) {
                    end_sel.X = pb_src.Image.Width;
                } else {
                    end_sel.X = e.X;
                }
                if (e.Y < 0) {
                    end_sel.Y = 0;
                } else if (e.Y > pb_src.Image.Height) {
                    end_sel.Y = pb_src.Image.Height;
                } else {
                    end_sel.Y = e.Y;
                }

                // Size is the absolute distance; the top-left corner is worked out below as the
                // smaller coordinate on each axis.
                int w = Math.Abs(end_sel.X - start_sel.X);
                int h = Math.Abs(end_sel.Y - start_sel.Y);

                Point start = new Point();

                start.X = 0;
                start.Y = 0;

                int hscroll = 0, vscroll = 0;

                // ****** desplazamos las barras de scroll *********
                if (end_sel.X < start_sel.X) {
                    start.X = end_sel.X;
                    hscroll = Math.Abs(this.pa_src.AutoScrollPosition.X);
                    if (hscroll > 20) {
                        hscroll = start.X - 20;
                    }
                } else {
                    start.X = start_sel.X;
                    hscroll = Math.Abs(this.pa_src.AutoScrollPosition.X);
                    if (end_sel.X > (hscroll + pa_src.Width)) {
                        hscroll = end_sel.X - pa_src.Width;
                    }
                }

                // Same rule as above, applied to the vertical scroll.
                if (end_sel.Y < start_sel.Y) {
                    start.Y = end_sel.Y;
                    vscroll = Math.Abs(this.pa_src.AutoScrollPosition.Y);
                    if (vscroll > 20) {
                        vscroll = start.Y - 20;
                    }
                } else {
                    start.Y = start_sel.Y;
                    vscroll = Math.Abs(this.pa_src.AutoScrollPosition.Y);
                    if (end_sel.Y > (vscroll + pa_src.Height)) {
                        vscroll = end_sel.Y - pa_src.Height;
                    }
                }
                // ********* movemos scrolls

                this.pa_src.AutoScrollPosition = new Point(hscroll, vscroll);
                // Refresh repaints at once instead of waiting for a queued paint, so the overlay
                // follows the drag.
                draw_crop_area(start.X, start.Y, w, h);
                this.pb_src.Refresh();

                stat = AP_Locale.AP_IMAGES_STAT1 + " " +
                       dest_w + "x" + dest_h + " píx. ";
                stat += AP_Locale.AP_IMAGES_STAT2 + " ";
                stat += AP_Locale.AP_IMAGES_STAT3 + " " + w + ", ";
                stat += AP_Locale.AP_IMAGES_STAT4 + " " + h;

                lb_stat.Text = stat;
            }
        }

        private void pb_src_MouseUp_1(object sender, MouseEventArgs e) {
            this.is_selection = false;
            // Puts orig_bmp back and disposes the overlay copy, so scaling below reads from the
            // unmarked image.
            Image shown = this.pb_src.Image;
            this.pb_src.Image = this.orig_bmp;
            if (shown != null && shown != this.orig_bmp) {
                shown.Dispose();
            }
            this.pb_src.Invalidate();

            int tmp;
            // Swaps corners so start is top-left: start (200,150) and end (50,80) become 50,80 and
            // 200,150, giving r = 50,80,150,70.
            if (end_sel.X < start_sel.X) {
                tmp = end_sel.X;
                end_sel.X = start_sel.X;
                start_sel.X = tmp;
            }
            if (end_sel.Y < start_sel.Y) {
                tmp = end_sel.Y;
                end_sel.Y = start_sel.Y;
                start_sel.Y = tmp;
            }

            Rectangle r = new Rectangle(start_sel.X, start_sel.Y,
                end_sel.X - start_sel.X, end_sel.Y - start_sel.Y);

            // Empty rectangles are skipped. dest_bmp must already exist from set_dest_size.
            if (r.Width > 0 && r.Height > 0) {
                this.scale_img((Bitmap)this.pb_src.Image, r);
            }

            // Clears the selection for the next drag.
            start_sel = new Point();
            end_sel = new Point();
        }

        private void pb_src_MouseEnter_1(object sender, EventArgs e) {
            this.Cursor = Cursors.Cross;
        }

        private void pb_src_MouseLeave_1(object sender, EventArgs e) {
            // Ends drag tracking, so later moves no longer update the overlay.
            this.is_selection = false;
            this.Cursor = Cursors.Arrow;
        }
        

        /*
         * draw_crop_area() - pinta el área que va a ser usada para cortar, a partir
         * de las coordenadas xPosition e yPosition y de los píxeles de ancho y
         * alto en width y height, respectivamente.
         */
        public void draw_crop_area(
            int xPosition, int yPosition, int width, int height) {

            // Builds a new full-size copy of orig_bmp on each call; the pen is used only to get a
            // brush of white at alpha 180.
            Bitmap cloned = new Bitmap(this.orig_bmp.Width, this.orig_bmp.Height);
            Graphics graphics = System.Drawing.Graphics.FromImage(cloned);
            System.Drawing.Brush brush = new System.Drawing.Pen(
                System.Drawing.Color.FromArgb(180, System.Drawing.Color.White)).Brush;

            graphics.DrawImage(this.orig_bmp, 0, 0);

            // Four bands outside the selection. For a 400x300 image and selection 50,80,150,70:
            // A=0,0,400,80, B=0,80,50,70, C=0,150,400,300 (clipped at the bottom),
            // D=200,80,200,70.
            System.Drawing.RectangleF rectA = new Rectangle(0, 0, cloned.Width, yPosition);
            System.Drawing.RectangleF rectB = new Rectangle(0, yPosition, xPosition, height);
            System.Drawing.RectangleF rectC = new Rectangle(0, yPosition + height, cloned.Width, cloned.Height);
            System.Drawing.RectangleF rectD = new Rectangle(xPosition + width, yPosition, cloned.Width - xPosition - width, height);

            graphics.FillRectangle(brush, rectA);
            graphics.FillRectangle(brush, rectB);
            graphics.FillRectangle(brush, rectC);
            graphics.FillRectangle(brush, rectD);
            
            // Disposes the previous overlay but never orig_bmp, so at most one overlay copy is
            // alive.
            Image previous = this.pb_src.Image;
            this.pb_src.Image = cloned;
            if (previous != null && previous != this.orig_bmp) {
                previous.Dispose();
            }

            graphics.Dispose();
        }


        /*
         * scale_img() - escala la imagen src a la imagen de salida, recortando
         * la sección predefinida en section.
         * 
         * Devuelve 0 si ok, <>0 si falla
         */
        public int scale_img(Bitmap src, Rectangle section) {
            Graphics graphics = System.Drawing.Graphics.FromImage(this.dest_bmp);
            graphics.InterpolationMode = 
                System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // Stretches section over all of dest_r without keeping its aspect ratio: 150x70 into
            // 300x100 scales x by 2 and y by about 1.43.
            graphics.DrawImage(src, this.dest_r, section, GraphicsUnit.Pixel);

            graphics.Dispose();
            // The box shows dest_bmp itself, not a copy.
            this.pb_dest.Image = this.dest_bmp;
            this.pb_dest.Width = pb_dest.Image.Width;
            this.pb_dest.Height = pb_dest.Image.Height;

            return 0;
        }


        private void button1_Click_1(object sender, EventArgs e) {
            string flt;
            // A hidden form owns the file dialog and is passed to ExcludeWnd with true.
            Form tm = new Form();

            tm.Visible = false;
            SkinCrafter skin = new SkinCrafter();
            skin.ExcludeWnd(tm.Handle.ToInt32(), true);

            // Entries are description|pattern pairs; FilterIndex is 1-based, so the "all images"
            // entry is selected first.
            flt =  AP_Locale.AP_IMAGES_OPEN_FILTER_ALL_IMGS
                  + "|*.bmp;*.jpg;*.png|";
            flt += AP_Locale.AP_IMAGES_OPEN_FILTER_BMP + "|*.bmp|";
            flt += AP_Locale.AP_IMAGES_OPEN_FILTER_JPG + "|*.jpg|";
            flt += AP_Locale.AP_IMAGES_OPEN_FILTER_PNG + "|*.png|";
            flt += AP_Locale.AP_IMAGES_OPEN_FILTER_ALL_FILES + "|*.*";

            openFileDialog1.Title = AP_Locale.AP_IMAGES_LOADFILE;
            
            openFileDialog1.Filter = flt;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "";
            tm.BringToFront();

            if (openFileDialog1.ShowDialog(tm) == DialogResult.OK &&
                openFileDialog1.FileName != "") {

                Image loaded = null;
                // A file that fails to load leaves the current image unchanged.
                try {
                    loaded = Image.FromFile(openFileDialog1.FileName);
                } catch (Exception) {
                    loaded = null;
                }
                // Images that are not bitmaps are copied into a Bitmap, so the cast to Bitmap when
                // setting orig_bmp holds.
                if (loaded != null && !(loaded is Bitmap)) {
                    Bitmap converted = new Bitmap(loaded);
                    loaded.Dispose();
                    loaded = converted;
                }
                if (loaded != null) {
                    this.pb_src.Image = loaded;
                    this.pb_src.Width = pb_src.Image.Width;
                    this.pb_src.Height = pb_src.Image.Height;
                    // orig_bmp and pb_src.Image are the same object, which mouse up and
                    // draw_crop_area rely on when deciding what to dispose.
                    this.orig_bmp = (Bitmap)this.pb_src.Image;
                }
            }

            this.BringToFront();
        }


        /*
         * set_dest_bitmap() - transfiere el apuntador de la instancia del
         * bitmap de salida al bitmap pasado como parámetro.
         * 
         * Devuelve 0 si ok, <>0 si falla
         */
        public int set_dest_bitmap(ref Bitmap bm) {
            // Gives out the reference itself; later selections draw into the same object unless
            // set_dest_size replaces it. Always returns 0.
            bm = this.dest_bmp;
            return 0;
        }

        private void bt_ok_Click(object sender, EventArgs e) {
            // Only closes the form, as cancel does; dest_bmp keeps the last scaled selection.
            this.Close();
        }

        private void bt_cancel_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
