// Shared by the PDF-writing stand-ins (test2pdf, answer_sheet, reports): PDFsharp's core build
// finds no system fonts, so every face is served from Debian's DejaVu TrueType files.
using System.IO;
using PdfSharp.Fonts;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace BratelinStubs
{
    public class DejaVuFontResolver : IFontResolver
    {
        const string Dir = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string face = "DejaVuSans" + (bold && italic ? "-BoldOblique" : bold ? "-Bold" : italic ? "-Oblique" : "");
            return new FontResolverInfo(face);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Dir + faceName + ".ttf");
        }

        /// <summary>Installs the resolver and returns a document whose text stays readable
        /// (uncompressed content, WinAnsi text).</summary>
        public static PdfDocument NewDocument(string title)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            PdfDocument doc = new PdfDocument();
            doc.Info.Title = title;
            doc.Options.CompressContentStreams = false;
            doc.Options.NoCompression = true;
            return doc;
        }

        public static XFont Font(double size, XFontStyleEx style)
        {
            return new XFont("DejaVu Sans", size, style, new XPdfFontOptions(PdfFontEncoding.WinAnsi));
        }
    }
}
