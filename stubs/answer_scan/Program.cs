// Stand-in for answer_scan.exe, the outside OMR reader started by RM_FormProc.ImgProcess and
// CR_PopImport.ImgProcess with " <folder> <n> <name>" (working directory = AppPath). It reads
// data\<folder>\pre\<name>.bmp (a sheet printed by answer_sheet.exe, scanned at half size) and
// writes data\<folder>\post\<name>.txt in the layout Functions.GetID/GetSCLine/GetDesaValue/
// GetBraile, RM_Results and ImgViewer2.Showmarks decode, plus post\<name>.bmp with the marks found.
// Bubbles are read by darkness at the positions of the shared SheetLayout.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using BratelinStubs;

/// <summary>
/// Loads pre\&lt;name&gt;.bmp and answers an unreadable image, a width under 300 pixels or a
/// height-to-width ratio off the page's by more than 0.04 with a negative code as the only line of
/// the text file. It then finds the four corner squares and maps each sheet position to pixels
/// bilinearly between their centres. It writes a 0 status line, one 0/1 line per grid row with a
/// bubble counted as filled above 45% average darkness, and the pixel coordinates of the filled id
/// and answer bubbles. Last, it saves a copy of the image with those bubbles circled.
/// </summary>
static class AnswerScan
{
    static float[] lum;   // 0 = black, 1 = white
    static int w, h;

    static int Main(string[] args)
    {
        string dir = Path.Combine("data", args[0]);
        string name = args[2];
        string txt = Path.Combine(dir, "post", name + ".txt");
        Directory.CreateDirectory(Path.Combine(dir, "post"));

        Bitmap img;
        try
        {
            img = new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(dir, "pre", name + ".bmp"))));
            w = img.Width; h = img.Height;
        }
        catch
        {
            File.WriteAllText(txt, "-10\r\n");   // ERR_IMG_LOAD_FAIL
            return 0;
        }
        if (w < 300 || Math.Abs((double)h / w - SheetLayout.PageH / SheetLayout.PageW) > 0.04)
        {
            File.WriteAllText(txt, "-1\r\n");    // ERR_IMG_SIZE_WRONG
            return 0;
        }
        ReadLuminance(img);

        float s = w / SheetLayout.PageW;
        PointF[] corner = new PointF[4];
        for (int i = 0; i < 4; i++)
            if (!FindMarker(SheetLayout.Markers[i], s, out corner[i]))
            {
                File.WriteAllText(txt, i < 2 ? "-2\r\n" : "-4\r\n");   // ERR_IMG_OMR_NO_SUP / NO_INF
                return 0;
            }

        // page point -> pixel, bilinear between the four marker centres
        PointF m0 = SheetLayout.Markers[0], m3 = SheetLayout.Markers[3];
        Func<PointF, PointF> map = p =>
        {
            float u = (p.X - m0.X) / (m3.X - m0.X), v = (p.Y - m0.Y) / (m3.Y - m0.Y);
            float top = 1 - v;
            return new PointF(
                top * ((1 - u) * corner[0].X + u * corner[1].X) + v * ((1 - u) * corner[2].X + u * corner[3].X),
                top * ((1 - u) * corner[0].Y + u * corner[1].Y) + v * ((1 - u) * corner[2].Y + u * corner[3].Y));
        };

        List<PointF> marks = new List<PointF>();
        StringBuilder o = new StringBuilder("0\r\n");
        for (int r = 0; r < 10; r++) o.Append(Row(12, c => SheetLayout.Id(r, c), map, s, SheetLayout.Radius, marks));
        for (int b = 0; b < 2; b++)
            for (int r = 0; r < 10; r++) o.Append(Row(25, c => SheetLayout.Answer(b, r, c), map, s, SheetLayout.Radius, marks));
        for (int r = 0; r < 2; r++) o.Append(Row(20, c => SheetLayout.CodeDot(r, c), map, s, SheetLayout.DotRadius, null));
        foreach (PointF p in marks) o.Append((int)p.X + "," + (int)p.Y + "\r\n");
        File.WriteAllText(txt, o.ToString());

        using (Bitmap outb = new Bitmap(img))
        using (Graphics g = Graphics.FromImage(outb))
        using (Pen pen = new Pen(Color.LimeGreen, 2))
        {
            foreach (PointF p in marks) g.DrawEllipse(pen, p.X - 8 * s, p.Y - 8 * s, 16 * s, 16 * s);
            using (FileStream fs = new FileStream(Path.Combine(dir, "post", name + ".bmp"), FileMode.Create))
                outb.Save(fs, ImageFormat.Bmp);
        }
        return 0;
    }

    static string Row(int n, Func<int, PointF> pos, Func<PointF, PointF> map, float s, float radius, List<PointF> marks)
    {
        StringBuilder sb = new StringBuilder();
        for (int c = 0; c < n; c++)
        {
            PointF p = map(pos(c));
            bool on = Darkness(p, 0.55f * radius * s) > 0.45f;
            sb.Append(on ? '1' : '0');
            if (on && marks != null) marks.Add(p);
        }
        return sb.Append("\r\n").ToString();
    }

    static void ReadLuminance(Bitmap img)
    {
        lum = new float[w * h];
        using (Bitmap rgb = new Bitmap(w, h, PixelFormat.Format24bppRgb))
        {
            using (Graphics g = Graphics.FromImage(rgb)) g.DrawImage(img, 0, 0, w, h);
            BitmapData bd = rgb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] raw = new byte[bd.Stride * h];
            System.Runtime.InteropServices.Marshal.Copy(bd.Scan0, raw, 0, raw.Length);
            rgb.UnlockBits(bd);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = y * bd.Stride + x * 3;
                    lum[y * w + x] = (raw[i] + raw[i + 1] + raw[i + 2]) / 765f;
                }
        }
    }

    static float Darkness(PointF c, float r)
    {
        int n = 0; float sum = 0;
        for (int y = (int)(c.Y - r); y <= (int)(c.Y + r); y++)
            for (int x = (int)(c.X - r); x <= (int)(c.X + r); x++)
                if (x >= 0 && y >= 0 && x < w && y < h && (x + 0.5f - c.X) * (x + 0.5f - c.X) + (y + 0.5f - c.Y) * (y + 0.5f - c.Y) <= r * r)
                {
                    sum += 1 - lum[y * w + x]; n++;
                }
        return n == 0 ? 0 : sum / n;
    }

    /// <summary>Centre of the dark pixels around a corner marker's expected place.</summary>
    static bool FindMarker(PointF m, float s, out PointF centre)
    {
        float sx = 0, sy = 0; int n = 0;
        float half = SheetLayout.MarkerSearch * s;
        for (int y = Math.Max(0, (int)(m.Y * s - half)); y < Math.Min(h, (int)(m.Y * s + half)); y++)
            for (int x = Math.Max(0, (int)(m.X * s - half)); x < Math.Min(w, (int)(m.X * s + half)); x++)
                if (lum[y * w + x] < 0.5f) { sx += x; sy += y; n++; }
        centre = n == 0 ? PointF.Empty : new PointF(sx / n + 0.5f, sy / n + 0.5f);
        return n >= 0.5f * SheetLayout.MarkerSide * s * SheetLayout.MarkerSide * s;
    }
}
