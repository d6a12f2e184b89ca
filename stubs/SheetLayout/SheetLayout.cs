// Stand-in part shared by answer_sheet.exe and answer_scan.exe (the outside answer-sheet printer and
// OMR reader that the program starts; they are not in the repository). It holds the one sheet
// geometry both use: answer_sheet prints it, answer_scan reads the marks back at the same places,
// and Render draws the same sheet as a bitmap with chosen bubbles filled (a filled-in sheet for
// tests and for scanner feeder pages).
//
// The sheet is made of fixed grids that match the reader's text output line for line
// (Functions.GetID, GetSCLine, GetDesaValue, GetBraile):
//   Id      10 rows x 12 columns      -> lines 2-11  (row h is digit (h+1)%10, column = id digit)
//   Answer  2 bands x 10 rows x 25    -> lines 12-21 (band 0) and 22-31 (band 1), 5 blocks of 5
//   Code    2 rows x 20 dots          -> lines 32-33 (10 cells of 2x2 dots, the fm_id)
// The reader dumps every grid position, so it needs no counts; the printer only draws the
// positions the form uses (ClosedPos/OpenPos follow the decoders' folding rules).
// Units are PDF points on a Letter page (612 x 792).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace BratelinStubs
{
    /// <summary>The content of data\&lt;id&gt;\pre\answer_sheet.txt (GF_VistaPrevia.create_form_*_pdf).</summary>
    public class SheetData
    {
        public string[] Lab = new string[13];   // GF_EXE_* labels, file order
        public string Signature = "";
        public string[] Head = new string[3];   // form, answer, braille-id headers
        public string[] Corp = new string[4];   // name, description, address, phone
        public string[] Form = new string[6];   // name, description, author, course, date, version
        public string Code = "0000000000";      // fm_id, 10 digits
        public bool InclCorp;
        public int IdLen, Closed, Open;
        public int[] Opc = new int[0];          // option count of the leading closed questions

        public static SheetData Read(string path)
        {
            string[] l = File.ReadAllLines(path, Encoding.GetEncoding(1252));
            SheetData d = new SheetData();
            Array.Copy(l, 1, d.Lab, 0, 13);
            d.Signature = l[14];
            Array.Copy(l, 15, d.Head, 0, 3);
            Array.Copy(l, 18, d.Corp, 0, 4);
            Array.Copy(l, 22, d.Form, 0, 6);
            d.Code = l[28].Trim().PadLeft(10, '0');
            d.InclCorp = l[29].Trim() == "1";
            d.IdLen = Math.Min(12, int.Parse(l[30].Trim()));
            d.Closed = int.Parse(l[31].Trim());
            d.Open = int.Parse(l[32].Trim());
            List<int> opc = new List<int>();
            for (int i = 33; i < l.Length && l[i].Trim() != ""; i++) opc.Add(int.Parse(l[i].Trim()));
            d.Opc = opc.ToArray();
            return d;
        }

        /// <summary>Options printed for closed question k (1-based); 5 when the file gives none.</summary>
        public int Options(int k)
        {
            return Math.Min(5, k <= Opc.Length ? Opc[k - 1] : 5);
        }
    }

    public enum ShapeKind { Text, Bubble, Dot, Marker }

    public class Shape
    {
        public ShapeKind Kind;
        public float X, Y, R;      // Text: top-left and font size; Bubble/Dot: centre and radius; Marker: centre and side
        public string Text;
        public bool Bold;
    }

    public static class SheetLayout
    {
        public const float PageW = 612, PageH = 792;
        public const float Pitch = 14, Radius = 5, DotRadius = 3, MarkerSide = 14, MarkerSearch = 18;
        public static readonly PointF[] Markers = { new PointF(24, 24), new PointF(588, 24), new PointF(24, 768), new PointF(588, 768) };
        // Braille-like dot patterns (top-left, top-right, bottom-left, bottom-right) that
        // Functions.TextBraile2Number reads back; index = digit.
        public static readonly string[] CodePatterns = { "0111", "1000", "1010", "1100", "1101", "1001", "1110", "1111", "1011", "0110" };

        public static PointF Id(int row, int col) { return new PointF(416 + col * Pitch, 78 + row * Pitch); }
        public static PointF Answer(int band, int row, int col) { return new PointF(78 + (col / 5) * 96 + (col % 5) * Pitch, 250 + band * 170 + row * Pitch); }
        public static PointF CodeDot(int row, int col) { return new PointF(78 + (col / 2) * 34 + (col % 2) * 10, 600 + row * 10); }

        /// <summary>Band, row and first column of closed question k (GetSCLine's folding: with no open
        /// questions the even tens go to band 1).</summary>
        public static void ClosedPos(int k, bool hasOpen, out int band, out int row, out int col)
        {
            int colQ = (k - 1) / 10 + 1;
            row = (k - 1) % 10;
            band = (!hasOpen && colQ % 2 == 0) ? 1 : 0;
            col = ((hasOpen ? colQ : (colQ + 1) / 2) - 1) * 5;
        }

        /// <summary>Band and tens column of open question j (GetDesaValue: band 1 when closed questions
        /// exist; odd j at block columns 0-1, even j at 3-4).</summary>
        public static void OpenPos(int j, bool hasClosed, out int band, out int col)
        {
            band = (hasClosed || j > 10) ? 1 : 0;
            int jj = (j - 1) % 10 + 1;
            col = ((jj - 1) / 2) * 5 + (jj % 2 == 0 ? 3 : 0);
        }

        public static PointF IdMark(int col, int digit) { return Id((digit + 9) % 10, col); }

        public static PointF ClosedMark(SheetData d, int k, int option)
        {
            int band, row, col;
            ClosedPos(k, d.Open > 0, out band, out row, out col);
            return Answer(band, row, col + option);
        }

        public static PointF[] OpenMarks(SheetData d, int j, int score)
        {
            int band, col;
            OpenPos(j, d.Closed > 0, out band, out col);
            if (score >= 100)
                return new[] { Answer(band, 8, col), Answer(band, 9, col), Answer(band, 8, col + 1), Answer(band, 9, col + 1) };
            return new[] { Answer(band, score / 10, col), Answer(band, score % 10, col + 1) };
        }

        static void Text(List<Shape> s, float x, float y, float size, string t, bool bold = false)
        {
            if (!string.IsNullOrEmpty(t)) s.Add(new Shape { Kind = ShapeKind.Text, X = x, Y = y, R = size, Text = t, Bold = bold });
        }

        static void Bubble(List<Shape> s, PointF p) { s.Add(new Shape { Kind = ShapeKind.Bubble, X = p.X, Y = p.Y, R = Radius }); }

        /// <summary>Everything printed on the sheet.</summary>
        public static List<Shape> Build(SheetData d)
        {
            List<Shape> s = new List<Shape>();
            foreach (PointF m in Markers) s.Add(new Shape { Kind = ShapeKind.Marker, X = m.X, Y = m.Y, R = MarkerSide });

            float y = 50;
            Text(s, 48, y, 10, d.Head[0], true); y += 15;
            if (d.InclCorp)
                for (int i = 0; i < 4; i++)
                    if (d.Corp[i] != "") { Text(s, 48, y, 8, d.Lab[i] + " " + d.Corp[i]); y += 11; }
            for (int i = 0; i < 6; i++) { Text(s, 48, y, 8, d.Lab[4 + i] + " " + d.Form[i]); y += 11; }
            Text(s, 48, 650, 9, d.Lab[10] + " ________________________________________");
            Text(s, 48, 675, 9, d.Lab[11] + " ________________________________________");
            Text(s, 48, 740, 6, d.Signature);

            // student id
            Text(s, 408, 52, 8, d.Lab[12], true);
            for (int r = 0; r < 10; r++)
            {
                Text(s, 398, Id(r, 0).Y - 4, 7, ((r + 1) % 10).ToString());
                for (int c = 0; c < d.IdLen; c++) Bubble(s, Id(r, c));
            }

            // answers
            Text(s, 48, 218, 10, d.Head[1], true);
            bool[] labelled = new bool[20];
            for (int k = 1; k <= d.Closed && k <= (d.Open > 0 ? 50 : 100); k++)
            {
                int band, row, col;
                ClosedPos(k, d.Open > 0, out band, out row, out col);
                PointF p = Answer(band, row, col);
                Text(s, p.X - 22, p.Y - 4, 7, k.ToString());
                if (!labelled[band * 10 + col / 5])
                {
                    labelled[band * 10 + col / 5] = true;
                    for (int o = 0; o < 5; o++) Text(s, Answer(band, 0, col + o).X - 2.5f, p.Y - row * Pitch - 17, 7, ((char)('A' + o)).ToString());
                }
                for (int o = 0; o < d.Options(k); o++) Bubble(s, Answer(band, row, col + o));
            }
            for (int j = 1; j <= d.Open && j <= (d.Closed > 0 ? 10 : 20); j++)
            {
                int band, col;
                OpenPos(j, d.Closed > 0, out band, out col);
                Text(s, Answer(band, 0, col).X - 4, Answer(band, 0, col).Y - 17, 7, "#" + (d.Closed + j));
                for (int r = 0; r < 10; r++)
                {
                    if (col % 5 == 0) Text(s, Answer(band, r, col).X - 18, Answer(band, r, col).Y - 4, 7, r.ToString());
                    Bubble(s, Answer(band, r, col));
                    Bubble(s, Answer(band, r, col + 1));
                }
            }

            // form code
            Text(s, 48, 580, 8, d.Head[2], true);
            for (int c = 0; c < 10; c++)
            {
                string pat = CodePatterns[d.Code[c] - '0'];
                for (int b = 0; b < 4; b++)
                    if (pat[b] == '1')
                    {
                        PointF p = CodeDot(b / 2, c * 2 + b % 2);
                        s.Add(new Shape { Kind = ShapeKind.Dot, X = p.X, Y = p.Y, R = DotRadius });
                    }
            }
            return s;
        }

        /// <summary>The sheet as a white RGB bitmap at the given resolution, with the bubbles at
        /// <paramref name="marks"/> filled in (what a student's pencil leaves).</summary>
        public static Bitmap Render(SheetData d, float dpi, IEnumerable<PointF> marks)
        {
            float k = dpi / 72f;
            Bitmap bmp = new Bitmap((int)(PageW * k), (int)(PageH * k), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmp.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(Color.Black, 0.8f * k))
            {
                g.Clear(Color.White);
                foreach (Shape sh in Build(d))
                {
                    switch (sh.Kind)
                    {
                        case ShapeKind.Marker: g.FillRectangle(Brushes.Black, (sh.X - sh.R / 2) * k, (sh.Y - sh.R / 2) * k, sh.R * k, sh.R * k); break;
                        case ShapeKind.Dot: g.FillEllipse(Brushes.Black, (sh.X - sh.R) * k, (sh.Y - sh.R) * k, 2 * sh.R * k, 2 * sh.R * k); break;
                        case ShapeKind.Bubble: g.DrawEllipse(pen, (sh.X - sh.R) * k, (sh.Y - sh.R) * k, 2 * sh.R * k, 2 * sh.R * k); break;
                        case ShapeKind.Text:
                            using (Font f = new Font("DejaVu Sans", sh.R * k, sh.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
                                g.DrawString(sh.Text, f, Brushes.Black, sh.X * k, sh.Y * k);
                            break;
                    }
                }
                foreach (PointF m in marks)
                    g.FillEllipse(Brushes.Black, (m.X - Radius + 0.5f) * k, (m.Y - Radius + 0.5f) * k, 2 * (Radius - 0.5f) * k, 2 * (Radius - 0.5f) * k);
            }
            return bmp;
        }
    }
}
