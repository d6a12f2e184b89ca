// Stand-in for test2pdf.exe, the outside test-booklet writer started with "<id> <mode>" (working
// directory = AppPath) by GF_VistaPrevia.create_test_pdf (mode 0) and the AP/GF question previews
// (mode 1). It reads data\<id>\pre\test2pdf.txt: 13 fields of 200 cp1252 characters, a chunk count
// byte, a macro-item count byte, then chunks (QSTV1_Misc.CHNK_HEADER: 16 bytes + 200-byte clasif,
// then byte_length body bytes with the QSTV1_Misc.PDF_DELIM delimiters and grey images), and writes
// data\<id>\post\test.pdf.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using BratelinStubs;

static class Test2Pdf
{
    const double Left = 56, Right = 556, Top = 56, Bottom = 760;
    static PdfDocument doc;
    static XGraphics g;
    static double y;

    static int Main(string[] args)
    {
        string id = args[0].Trim();
        int mode = args.Length > 1 ? int.Parse(args[1]) : 0;
        byte[] b = File.ReadAllBytes(Path.Combine("data", id, "pre", "test2pdf.txt"));
        Encoding enc = Encoding.GetEncoding(1252);
        string[] f = new string[13];
        for (int i = 0; i < 13; i++) f[i] = enc.GetString(b, i * 200, 200).Trim();
        int pos = 13 * 200;
        int chunks = b[pos++];
        pos++;   // macro-item count: not needed to lay out the booklet

        doc = DejaVuFontResolver.NewDocument(f[2]);
        NewPage();
        Write(f[0], 7, XFontStyleEx.Regular, 0);
        Write(f[1], 11, XFontStyleEx.Bold, 0);
        Write(f[2], 15, XFontStyleEx.Bold, 0);
        if (mode == 0)
            for (int i = 3; i <= 6; i++) Write(f[i] + " " + f[i + 4], 9, XFontStyleEx.Regular, 0);
        y += 10;

        int qnum = 0;
        for (int c = 0; c < chunks; c++)
        {
            int type = b[pos + 1], len = BitConverter.ToInt32(b, pos + 2), pregType = b[pos + 6], series = b[pos + 7];
            pos += 16 + 200;
            if (type == 0)
                Write(f[11] + " " + (qnum + 1) + " " + f[12] + " " + (qnum + series), 8, XFontStyleEx.Italic, 0);
            int rom = 0, opc = 0, enunc = 0;
            for (int i = pos; i < pos + len; )
            {
                byte elem = b[i++];
                if (elem < 1 || elem > 4) continue;   // END_QST and anything else between elements
                string prefix = "";
                double indent = 0;
                if (elem == 2 && enunc++ == 0) prefix = (++qnum) + ". ";   // a statement made of an image and a text is one question
                if (elem == 3) { prefix = Roman(++rom) + ". "; indent = 20; }
                if (elem == 4) { prefix = (char)('a' + opc++) + ") "; indent = 20; }
                if (b[i] == 5)
                {
                    int w = b[i + 1] | b[i + 2] << 8, h = b[i + 3] | b[i + 4] << 8;
                    if (prefix != "") Write(prefix, 10, XFontStyleEx.Regular, indent);
                    Image(b, i + 5, w, h, indent);
                    i += 5 + w * h;
                }
                else
                {
                    int end = Array.IndexOf(b, (byte)8, i);
                    if (end < 0 || end > pos + len) end = pos + len;
                    Write(prefix + enc.GetString(b, i, end - i), 10, XFontStyleEx.Regular, indent);
                    i = end;
                }
                i++;   // END_ELEM
            }
            if (type == 1 && pregType != 0)
                for (int l = 0; l < 4; l++) { Room(16); g.DrawLine(XPens.Gray, Left + 20, y + 12, Right, y + 12); y += 16; }
            pos += len;
            y += 8;
        }
        string post = Path.Combine("data", id, "post");
        Directory.CreateDirectory(post);
        doc.Save(Path.Combine(post, "test.pdf"));
        return 0;
    }

    static void NewPage()
    {
        PdfPage p = doc.AddPage();
        p.Width = XUnit.FromPoint(612);
        p.Height = XUnit.FromPoint(792);
        g = XGraphics.FromPdfPage(p);
        y = Top;
    }

    static void Room(double h)
    {
        if (y + h > Bottom) NewPage();
    }

    /// <summary>Word-wrapped text; 0xFE and 0xFF toggle bold and italic.</summary>
    static void Write(string text, double size, XFontStyleEx baseStyle, double indent)
    {
        bool bold = false, italic = false;
        double x = Left + indent, lh = size * 1.35;
        Room(lh);
        foreach (string line in text.Split('\n'))
        {
            StringBuilder word = new StringBuilder();
            for (int i = 0; i <= line.Length; i++)
            {
                char ch = i < line.Length ? line[i] : ' ';
                if (ch != ' ' && ch != '\u00FE' && ch != '\u00FF' && ch != '\r') { word.Append(ch); continue; }
                if (word.Length > 0)
                {
                    XFontStyleEx st = baseStyle | (bold ? XFontStyleEx.Bold : 0) | (italic ? XFontStyleEx.Italic : 0);
                    XFont font = DejaVuFontResolver.Font(size, st);
                    double ww = g.MeasureString(word.ToString(), font).Width;
                    if (x + ww > Right && x > Left + indent) { x = Left + indent; y += lh; Room(lh); }
                    g.DrawString(word.ToString(), font, XBrushes.Black, new XPoint(x, y + size));
                    x += ww;
                    word.Clear();
                }
                if (ch == ' ') x += size * 0.3;
                if (ch == '\u00FE') bold = !bold;
                if (ch == '\u00FF') italic = !italic;
            }
            x = Left + indent;
            y += lh;
        }
    }

    /// <summary>Raw 8-bit grey pixels, row by row.</summary>
    static void Image(byte[] b, int start, int w, int h, double indent)
    {
        using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
        {
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] raw = new byte[bd.Stride * h];
            for (int r = 0; r < h; r++)
                for (int c = 0; c < w; c++)
                    raw[r * bd.Stride + c * 3] = raw[r * bd.Stride + c * 3 + 1] = raw[r * bd.Stride + c * 3 + 2] = b[start + r * w + c];
            System.Runtime.InteropServices.Marshal.Copy(raw, 0, bd.Scan0, raw.Length);
            bmp.UnlockBits(bd);
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            double dw = w * 0.75, dh = h * 0.75;   // 96 dpi pixels to points
            Room(dh + 4);
            g.DrawImage(XImage.FromStream(ms), Left + indent, y, dw, dh);
            y += dh + 4;
        }
    }

    static string Roman(int n)
    {
        string[] r = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };
        return n <= 10 ? r[n - 1] : n.ToString();
    }
}
