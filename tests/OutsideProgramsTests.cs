/*
 * Runs the outside programs through Functions.Execute against files under
 * GlobalParams.AppPath\data, then checks what they produce. Each test first writes input in the
 * layout its program reads: text lines, a fixed-width binary record stream, or bitmaps. It then
 * runs the program and reads the result back, PDFs through PdfText and scan results through
 * Functions' line readers. Data builds every path and calls TestDb.Use before doing so. The feeder
 * test drives Scan.ADFScan, with the feeder folder passed through an environment variable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BratelinStubs;
using bratelin.CR_Wizard;
using Xunit;

namespace bratelin.Tests
{
    /// <summary>The outside programs (stubs/) as the program starts them: Functions.Execute in AppPath.</summary>
    public class OutsideProgramsTests
    {
        /// <summary>
        /// Code page 1252 maps each byte to one char and back, so written inputs and the PDF bytes
        /// read by PdfText keep accented text and byte counts unchanged.
        /// </summary>
        private static readonly Encoding Cp1252 = Encoding.GetEncoding(1252);

        /// <summary>
        /// Joins the parts under AppPath\data and creates the parent folder only; the last part
        /// counts as a file name, which is why callers pass a dummy "x" to get a folder.
        /// </summary>
        private static string Data(params string[] parts)
        {
            TestDb.Use();
            string p = Path.Combine(GlobalParams.AppPath, "data", Path.Combine(parts));
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            return p;
        }

        /// <summary>The texts the PDF shows: its uncompressed "(...) Tj" strings, joined by spaces.</summary>
        internal static string PdfText(string path)
        {
            StringBuilder sb = new StringBuilder();
            // The pattern takes each parenthesized string followed by Tj, allowing backslash
            // escapes inside; the Replace then drops each escaping backslash, so "\(a\)" comes out
            // as "(a)".
            foreach (Match m in Regex.Matches(Cp1252.GetString(File.ReadAllBytes(path)), @"\(((?:\\.|[^\\)])*)\)\s*Tj"))
                sb.Append(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")).Append(' ');
            return sb.ToString();
        }

        /// <summary>
        /// Round trip: answer_sheet.exe prints the sheet, the test marks that layout, halves the
        /// image, and answer_scan.exe must read every mark back.
        /// </summary>
        [Fact]
        public void AnswerSheetPrintedFilledAndScannedIsReadBack()
        {
            // One field per line; the loop after the header values adds one option count per
            // closed question, twelve in all, with 5 for question 3 and 4 for the rest.
            string txt = Data("42", "pre", "answer_sheet.txt");
            List<string> lines = new List<string> { "1" };
            for (int i = 1; i <= 13; i++) lines.Add("Lab" + i + ":");
            lines.AddRange(new[] { "SIG-2025", "Datos", "Respuestas", "Codigo", "Colegio Norte", "", "Calle 1", "555",
                "Prueba de Historia", "Unidad 2", "profesor", "8A", "3 de marzo", "Forma A", "0000000042", "1", "8", "12", "1" });
            for (int k = 1; k <= 12; k++) lines.Add(k == 3 ? "5" : "4");
            File.WriteAllLines(txt, lines, Cp1252);

            // The argument "42" is the data folder Data used, so the program reads
            // 42\pre\answer_sheet.txt and the test looks for answer_sheet.pdf beside it.
            Functions.Execute("answer_sheet.exe", "42");
            string pdf = PdfText(Data("42", "pre", "answer_sheet.pdf"));
            Assert.Contains("Prueba de Historia", pdf);
            Assert.Contains("Colegio Norte", pdf);

            // Fill it in: id 20250731, question k gets option (k-1)%4, 11 is marked twice, 12 is
            // left blank, the open question scores 73.
            SheetData d = SheetData.Read(txt);
            List<PointF> marks = new List<PointF>();
            string id = "20250731";
            // id[c] - '0' turns each digit char into its row 0–9, one mark per id column.
            for (int c = 0; c < id.Length; c++) marks.Add(SheetLayout.IdMark(c, id[c] - '0'));
            // (k - 1) % 4 cycles options 0, 1, 2, 3, so question 5 goes back to option 0.
            for (int k = 1; k <= 10; k++) marks.Add(SheetLayout.ClosedMark(d, k, (k - 1) % 4));
            marks.Add(SheetLayout.ClosedMark(d, 11, 0));
            marks.Add(SheetLayout.ClosedMark(d, 11, 2));
            marks.AddRange(SheetLayout.OpenMarks(d, 1, 73));

            // The manual path's copy: half size through Scan.ResizeBitmap.
            Image page = SheetLayout.Render(d, 200, marks);
            Bitmap half = null;
            new Scan().ResizeBitmap(ref page, ref half, 50);
            half.Save(Data("ftmp", "pre", "sheet1.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            half.Dispose();
            // Removing the old result means the open below fails unless this run wrote the file.
            File.Delete(Data("ftmp", "post", "sheet1.txt"));

            // The leading space separates these arguments from whatever Execute puts before them;
            // the reader takes its input from ftmp\pre\sheet1.bmp and writes to ftmp\post.
            Functions.Execute("answer_scan.exe", 10000, " ftmp 1 sheet1");

            Assert.True(File.Exists(Data("ftmp", "post", "sheet1.bmp")));
            using (FileStream fs = new FileStream(Data("ftmp", "post", "sheet1.txt"), FileMode.Open, FileAccess.Read))
            {
                FileStream f = fs;
                Assert.True(Convert.ToInt64(Functions.GetFileLine(ref f, 1)) >= 0);
                Assert.Equal(20250731L, Functions.GetID(ref f, 1));
                for (int k = 1; k <= 10; k++)
                    Assert.Equal("00000".Remove((k - 1) % 4, 1).Insert((k - 1) % 4, "1"), Functions.GetSCLine(ref f, k, 12, 1));
                Assert.Equal("10100", Functions.GetSCLine(ref f, 11, 12, 1));
                Assert.Equal("00000", Functions.GetSCLine(ref f, 12, 12, 1));
                Assert.Equal(73, Functions.GetDesaValue(ref f, 1, 12, 1));
                // 42 is the form code written into answer_sheet.txt as "0000000042".
                Assert.Equal(42L, Functions.GetBraile(ref f));
                // one "x,y" line per mark found: 8 id + 10 + 2 answers + 2 score digits
                Assert.NotEqual("-10", Functions.GetFileLine(ref f, 34 + 21));
                Assert.Equal("-10", Functions.GetFileLine(ref f, 34 + 22));
            }
        }

        /// <summary>
        /// Three bad inputs, each of which must still produce a post\&lt;name&gt;.txt whose first
        /// line holds its own negative status.
        /// </summary>
        [Fact]
        public void AnswerScanGivesNegativeStatusForUnreadableImages()
        {
            File.WriteAllText(Data("ftmp", "pre", "junk.bmp"), "not an image");
            using (Bitmap square = new Bitmap(400, 400)) square.Save(Data("ftmp", "pre", "square.bmp"));
            // A white page of 612 by 792 is the size that gets past the size check, leaving the
            // missing markers as the only failure.
            using (Bitmap blank = new Bitmap(612, 792))
            {
                using (Graphics g = Graphics.FromImage(blank)) g.Clear(Color.White);
                blank.Save(Data("ftmp", "pre", "blank.bmp"));
            }

            string[] names = { "junk", "square", "blank" };
            string[] status = { "-10", "-1", "-2" };   // load failure, wrong size, no top markers
            for (int i = 0; i < names.Length; i++)
            {
                Functions.Execute("answer_scan.exe", 10000, " ftmp 1 " + names[i]);
                using (FileStream fs = new FileStream(Data("ftmp", "post", names[i] + ".txt"), FileMode.Open, FileAccess.Read))
                {
                    FileStream f = fs;
                    Assert.Equal(status[i], Functions.GetFileLine(ref f, 1));
                }
            }
        }

        [Fact]
        public void Test2PdfWritesTheBookletTexts()
        {
            // Input layout: thirteen fields of 200 space-padded bytes (labels and their values),
            // two single bytes, then one Chunk per record.
            using (BinaryWriter w = new BinaryWriter(new FileStream(Data("5", "pre", "test2pdf.txt"), FileMode.Create)))
            {
                string[] fields = { "SIG-2025", "Colegio Norte", "Prueba de Historia", "Autor:", "Descripcion:", "Fecha:", "Forma:",
                    "profesor", "Unidad 2", "3 de marzo", "Forma A", "Lea el texto para las preguntas", "a" };
                foreach (string f in fields) w.Write(Cp1252.GetBytes(f.PadRight(200)));
                w.Write((byte)2);
                w.Write((byte)1);
                // A type-0 chunk carries the common text; the type-1 chunk after it carries one
                // question's elements joined in order.
                Chunk(w, 0, 0, 1, QSTV1_Misc.pad_qst_element("Texto comun del rio", QSTV1_Misc.PDF_ELEM.SECCOM));
                string body = QSTV1_Misc.pad_qst_element("Cual es el rio \u00FEmas\u00FE largo", QSTV1_Misc.PDF_ELEM.ENUNC)
                    + QSTV1_Misc.pad_qst_element("Nace en los Andes", QSTV1_Misc.PDF_ELEM.ROM)
                    + QSTV1_Misc.pad_qst_element("Amazonas", QSTV1_Misc.PDF_ELEM.OPC)
                    + QSTV1_Misc.pad_qst_img(new string('\u00C8', 256 * 64), QSTV1_Misc.PDF_ELEM.OPC)
                    + '\x0f';
                Chunk(w, 1, 0, 0, body);
            }
            File.Delete(Data("5", "post", "test.pdf"));

            // Arguments are the data folder 5 and 0; output goes to 5\post\test.pdf, deleted above
            // so a stale file cannot pass.
            Functions.Execute("test2pdf.exe", "5 0");

            string pdf = PdfText(Data("5", "post", "test.pdf"));
            foreach (string s in new[] { "Colegio Norte", "Prueba de Historia", "Autor: profesor", "Forma: Forma A",
                "Texto comun del rio", "1. Cual es el rio mas largo", "I. Nace en los Andes", "a) Amazonas", "b)" })
                Assert.Contains(s, pdf);
            // Image data is not Tj text, so the raw file is searched for the image object instead.
            Assert.Contains("/Subtype/Image", Cp1252.GetString(File.ReadAllBytes(Data("5", "post", "test.pdf"))));
        }

        /// <summary>
        /// Record: a 1 byte, the type, the body length as a 4-byte int, pregType, series, eight
        /// fixed bytes, 200 spaces, then the body; with code page 1252 body.Length equals its byte
        /// count.
        /// </summary>
        private static void Chunk(BinaryWriter w, byte type, byte pregType, byte series, string body)
        {
            w.Write((byte)1);
            w.Write(type);
            w.Write(body.Length);
            w.Write(pregType);
            w.Write(series);
            w.Write(new byte[] { 1, 2, 0, 0, 0, 0, 0, 0 });
            w.Write(Cp1252.GetBytes(new string(' ', 200)));
            w.Write(Cp1252.GetBytes(body));
        }

        [Fact]
        public void ReportsWritesTablesAndChart()
        {
            Report report = new Report { InfoCorporativa = "Colegio Norte", Titulo = "Rendimiento por tema" };
            report.InfoGeneral.Add(new InfoData("Prueba:", "Historia 8A"));
            report.CabeceraTuplas.Add(new InfoCabecera("Tema", 50, Alineacion.Izquierda));
            report.CabeceraTuplas.Add(new InfoCabecera("Rendimiento", 450, Alineacion.Derecha));
            report.Tuplas.Add(new System.Collections.ArrayList { "Colonia", "62,5" });
            report.Tuplas.Add(new System.Collections.ArrayList { "Independencia", "80" });
            Graph graph = new Graph { Titulo = "Grafico por tema", Economico = ModoImpresion.Economico, Rotulado = ModoRotulo.Rotulado };
            graph.Tuplas.Add(new System.Collections.ArrayList { "62,5" });
            graph.Tuplas.Add(new System.Collections.ArrayList { "80" });
            string dest = Data("out", "report.pdf");
            File.Delete(dest);

            // The three header lines are prepended to the tabular text before SaveAsPDF gets it
            // with the chart's output.
            Report.SaveAsPDF("SIG-2025\r\n2\r\n1\r\n" + report.Tabular2PDF(), graph.Graph2PDF(), dest);

            string pdf = PdfText(dest);
            // The table keeps "62,5" as given, while the chart labels the same value "62.5".
            foreach (string s in new[] { "SIG-2025", "Colegio Norte", "Rendimiento por tema", "Prueba:", "Historia 8A", "Tema",
                "Rendimiento", "Colonia", "62,5", "Independencia", "Grafico por tema", "62.5" })
                Assert.Contains(s, pdf);

            // the text table cuts a long value inside its quotes
            report.Tuplas.Add(new System.Collections.ArrayList { new string('x', 90), "1" });
            // A 90-char value comes out as 78 x's inside its quotes, with ";" joining the fields.
            Assert.Contains("\"" + new string('x', 78) + "\";\"1\"", report.Tabular2TXT());
        }

        [Fact]
        public void ADFScanTakesEveryFeederPageAtHalfSize()
        {
            string feeder = Data("feeder", "x");
            feeder = Path.GetDirectoryName(feeder);
            string dest = Path.GetDirectoryName(Data("ftmp", "scan", "x"));
            // The destination is emptied so the page count below counts only this scan.
            foreach (string f in Directory.GetFiles(dest)) File.Delete(f);
            // Two 400 by 518 pages, one PNG and one BMP, so both formats are taken from the
            // feeder.
            using (Bitmap p = new Bitmap(400, 518)) p.Save(Path.Combine(feeder, "page1.png"), System.Drawing.Imaging.ImageFormat.Png);
            using (Bitmap p = new Bitmap(400, 518)) p.Save(Path.Combine(feeder, "page2.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            Environment.SetEnvironmentVariable(ScannerDevice.Feeder.Setting, feeder);

            Assert.True(new Scan().ADFScan(GlobalParams.AppPath + "\\data\\ftmp\\scan", 0, true));
            string[] pages = Directory.GetFiles(dest, "*.bmp");
            // Each page is saved as .bmp at half size: 400 by 518 becomes 200 by 259.
            Assert.Equal(2, pages.Length);
            foreach (string p in pages)
                using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(p))))
                    Assert.Equal(new Size(200, 259), img.Size);

            // the feeder is empty now
            Assert.Empty(Directory.GetFiles(feeder));
            // With the feeder emptied by the first call, ADFScan reports false.
            Assert.False(new Scan().ADFScan(GlobalParams.AppPath + "\\data\\ftmp\\scan", 0, true));
        }
    }
}
