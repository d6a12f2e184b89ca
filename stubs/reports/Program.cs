// Stand-in for reports.exe, the outside report writer started by CR_Wizard.Report.SaveAsPDF with
// "rtmp" (working directory = AppPath). It reads data\rtmp\pre\report.txt (LCSignature, TipoRep,
// table count, then one Report.Tabular2PDF block per table) and, for TipoRep 2 (ConGrafico),
// data\rtmp\pre\graph.txt (one Graph.Graph2PDF block, or Graph.GetDummy "0", per table), and writes
// data\rtmp\post\report.pdf with the tables and bar charts.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using BratelinStubs;

/// <summary>
/// Reads report.txt and the optional graph.txt through a cursor that yields empty strings past the
/// end, and draws the tables and bar charts one Letter page after another. Text, Row and Chart
/// share the current page's graphics and a y position that they advance, and a new page starts when
/// the next item would pass the bottom margin. Bars are scaled to the larger of 100 and the biggest
/// value.
/// </summary>
static class Reports
{
    const double Left = 50, Right = 562, Bottom = 760;
    static PdfDocument doc;
    static XGraphics g;
    static double y;
    static readonly XColor[] Colors = { XColors.SteelBlue, XColors.IndianRed, XColors.SeaGreen, XColors.Goldenrod, XColors.MediumPurple };

    static int Main(string[] args)
    {
        string dir = Path.Combine("data", args[0].Trim());
        Encoding enc = Encoding.GetEncoding(1252);
        Lines rep = new Lines(File.ReadAllLines(Path.Combine(dir, "pre", "report.txt"), enc));
        string graphFile = Path.Combine(dir, "pre", "graph.txt");
        Lines gr = File.Exists(graphFile) ? new Lines(File.ReadAllLines(graphFile, enc)) : new Lines(new string[0]);

        string sig = rep.Next();
        bool withGraphs = rep.Int() == 2;
        int tables = rep.Int();
        doc = DejaVuFontResolver.NewDocument("report");
        NewPage();
        Text(Left, 7, sig, XFontStyleEx.Regular);
        for (int t = 0; t < tables; t++)
        {
            y += 14;
            Table(rep);
            if (withGraphs && !gr.End && gr.Int() == 1) Chart(gr);
        }
        Directory.CreateDirectory(Path.Combine(dir, "post"));
        doc.Save(Path.Combine(dir, "post", "report.pdf"));
        return 0;
    }

    class Lines
    {
        readonly string[] l;
        int i;
        public Lines(string[] lines) { l = lines; }
        public bool End { get { return i >= l.Length; } }
        public string Next() { return i < l.Length ? l[i++] : ""; }
        public int Int() { return int.Parse(Next().Trim()); }
    }

    static void NewPage()
    {
        PdfPage p = doc.AddPage();
        p.Width = XUnit.FromPoint(612);
        p.Height = XUnit.FromPoint(792);
        g = XGraphics.FromPdfPage(p);
        y = 40;
    }

    static void Text(double x, double size, string s, XFontStyleEx st)
    {
        if (y + size * 1.4 > Bottom) NewPage();
        g.DrawString(s, DejaVuFontResolver.Font(size, st), XBrushes.Black, new XPoint(x, y + size));
        y += size * 1.4;
    }

    /// <summary>One Report.Tabular2PDF block.</summary>
    static void Table(Lines r)
    {
        Text(Left, 10, r.Next(), XFontStyleEx.Bold);        // corporation
        Text(Left, 14, r.Next(), XFontStyleEx.Bold);        // title
        y += 4;
        int n = r.Int();
        for (int i = 0; i < n; i++)
        {
            string name = r.Next(), val = r.Next();
            g.DrawString(name, DejaVuFontResolver.Font(9, XFontStyleEx.Bold), XBrushes.Black, new XPoint(Left, y + 9));
            Text(Left + 160, 9, val, XFontStyleEx.Regular);
        }
        y += 8;

        int cols = r.Int();
        double[] x = new double[cols + 1];
        x[0] = Left;
        for (int c = 1; c < cols; c++) x[c] = Left + r.Int();
        x[cols] = Right;
        int[] align = new int[cols];
        for (int c = 0; c < cols; c++) align[c] = r.Int();
        string[] head = new string[cols];
        for (int c = 0; c < cols; c++) head[c] = r.Next();
        Row(head, x, align, XFontStyleEx.Bold);
        g.DrawLine(XPens.Black, Left, y, Right, y);
        int rows = r.Int();
        for (int i = 0; i < rows; i++)
        {
            string[] vals = new string[cols];
            for (int c = 0; c < cols; c++) vals[c] = r.Next();
            Row(vals, x, align, XFontStyleEx.Regular);
        }
        y += 8;

        n = r.Int();
        for (int i = 0; i < n; i++) Text(Left, 9, r.Next().Trim() + " " + r.Next().Trim(), XFontStyleEx.Regular);
    }

    static void Row(string[] vals, double[] x, int[] align, XFontStyleEx st)
    {
        if (y + 14 > Bottom) NewPage();
        XFont font = DejaVuFontResolver.Font(9, st);
        for (int c = 0; c < vals.Length; c++)
        {
            double w = g.MeasureString(vals[c], font).Width, span = x[c + 1] - x[c] - 6;
            double at = align[c] == 2 ? x[c] + span - w : align[c] == 1 ? x[c] + (span - w) / 2 : x[c];
            g.DrawString(vals[c], font, XBrushes.Black, new XPoint(at, y + 10));
        }
        y += 14;
    }

    /// <summary>One Graph.Graph2PDF block after its leading "1": a bar per row (one bar per column
    /// in a group), scaled to 100 or the largest value.</summary>
    static void Chart(Lines r)
    {
        string title = r.Next();
        bool economic = r.Int() == 1, labelled = r.Int() == 1;
        int n = r.Int();
        string[] legend = new string[n];
        for (int i = 0; i < n; i++) legend[i] = r.Next();
        int rows = r.Int(), cols = r.Int();
        double[,] v = new double[rows, cols];
        double max = 100;
        for (int i = 0; i < rows; i++)
            for (int c = 0; c < cols; c++)
            {
                double.TryParse(r.Next(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i, c]);
                max = Math.Max(max, v[i, c]);
            }

        const double H = 200;
        if (y + H + 60 > Bottom) NewPage();
        y += 12;
        Text(Left, 11, title, XFontStyleEx.Bold);
        double baseY = y + H + 10, group = (Right - Left - 20) / Math.Max(1, rows), bar = group * 0.7 / cols;
        g.DrawLine(XPens.Black, Left + 10, baseY, Right, baseY);
        g.DrawLine(XPens.Black, Left + 10, baseY, Left + 10, baseY - H);
        XFont small = DejaVuFontResolver.Font(7, XFontStyleEx.Regular);
        for (int i = 0; i < rows; i++)
            for (int c = 0; c < cols; c++)
            {
                double bh = H * v[i, c] / max, bx = Left + 20 + i * group + c * bar;
                XBrush brush = economic ? (XBrush)new XSolidBrush(XColor.FromGrayScale(0.35 + 0.4 * c / Math.Max(1, cols - 1))) : new XSolidBrush(Colors[c % Colors.Length]);
                g.DrawRectangle(XPens.Black, brush, bx, baseY - bh, bar, bh);
                if (labelled) g.DrawString(v[i, c].ToString(CultureInfo.InvariantCulture), small, XBrushes.Black, new XPoint(bx, baseY - bh - 2));
            }
        y = baseY + 8;
        for (int c = 0; c < n; c++)
        {
            XBrush brush = economic ? (XBrush)new XSolidBrush(XColor.FromGrayScale(0.35 + 0.4 * c / Math.Max(1, cols - 1))) : new XSolidBrush(Colors[c % Colors.Length]);
            g.DrawRectangle(brush, Left + 20, y + 2, 8, 8);
            g.DrawString(legend[c], small, XBrushes.Black, new XPoint(Left + 32, y + 9));
            y += 11;
        }
    }
}
