// Stand-in for answer_sheet.exe, the outside answer-sheet printer started by
// GF_VistaPrevia.create_form_mamut_pdf / create_form_ixlabex_pdf with "<id>" (working directory =
// AppPath). It reads data\<id>\pre\answer_sheet.txt and writes data\<id>\pre\answer_sheet.pdf: the
// header texts, the student-id bubble grid, the option bubbles of the closed questions, the score
// cells of the open ones and the form code as dot cells, all placed by the shared SheetLayout that
// answer_scan.exe reads back.
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using BratelinStubs;

static class AnswerSheet
{
    static int Main(string[] args)
    {
        string pre = Path.Combine("data", args[0].Trim(), "pre");
        SheetData d = SheetData.Read(Path.Combine(pre, "answer_sheet.txt"));

        PdfDocument doc = DejaVuFontResolver.NewDocument(d.Form[0]);
        PdfPage page = doc.AddPage();
        page.Width = XUnit.FromPoint(SheetLayout.PageW);
        page.Height = XUnit.FromPoint(SheetLayout.PageH);
        XGraphics g = XGraphics.FromPdfPage(page);
        XPen pen = new XPen(XColors.Black, 0.8);
        foreach (Shape s in SheetLayout.Build(d))
        {
            switch (s.Kind)
            {
                case ShapeKind.Marker: g.DrawRectangle(XBrushes.Black, s.X - s.R / 2, s.Y - s.R / 2, s.R, s.R); break;
                case ShapeKind.Dot: g.DrawEllipse(XBrushes.Black, s.X - s.R, s.Y - s.R, 2 * s.R, 2 * s.R); break;
                case ShapeKind.Bubble: g.DrawEllipse(pen, s.X - s.R, s.Y - s.R, 2 * s.R, 2 * s.R); break;
                case ShapeKind.Text:
                    g.DrawString(s.Text, DejaVuFontResolver.Font(s.R, s.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular), XBrushes.Black, new XPoint(s.X, s.Y + s.R));
                    break;
            }
        }
        doc.Save(Path.Combine(pre, "answer_sheet.pdf"));
        return 0;
    }
}
