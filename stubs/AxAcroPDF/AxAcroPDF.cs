// Stand-in for the Acrobat PDF viewer ActiveX control (AxAcroPDFLib.AxAcroPDF). It is a plain control
// that shows the path of the PDF file it was given instead of rendering the document.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control, ISupportInitialize
    {
        private string file = "";

        public AxAcroPDF()
        {
            BackColor = Color.White;
        }

        public AxHost.State OcxState { get; set; }

        public string src
        {
            get { return file; }
            set { file = value ?? ""; Text = file; Invalidate(); }
        }

        public void gotoFirstPage()
        {
        }

        public void setShowToolbar(bool show)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, file, Font, ClientRectangle, ForeColor,
                TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
