// Stand-in for the ComponentOne report engine's printing and export (C1Report.Document and
// RenderToFile in C1.C1Report): draws the laid out pages on a Graphics (print, preview) and
// writes them as PDF (with PDFsharp), HTML and RTF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace C1.C1Report
{

    class ReportDocument : PrintDocument
    {
        readonly C1Report report;
        List<List<Item>> pages;
        int next;

        internal ReportDocument(C1Report report) => this.report = report;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            pages = report.Pages();
            next = 0;
            DefaultPageSettings.Landscape = report.Layout.PageWidth > report.Layout.PageHeight;
        }

        // Mono's preview makes each page's picture as the paper stands, whatever Landscape says.
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            PaperSize paper = e.PageSettings.PaperSize;
            if (PrintController.IsPreview && e.PageSettings.Landscape)
                e.PageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // libgdiplus prints points right, but drops the text drawn in a rectangle on a printer
            // page set to pixels; a preview draws as on screen.
            if (PrintController.IsPreview)
                Output.Points(e.Graphics);
            else
                e.Graphics.PageUnit = GraphicsUnit.Point;
            Output.Draw(e.Graphics, pages[next++]);
            e.HasMorePages = next < pages.Count;
        }
    }

    // Serves every family from DejaVu Sans (regular, bold, oblique, bold oblique), which has Greek.
    class DejaVuFonts : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) =>
            new FontResolverInfo("DejaVuSans" + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? "Oblique" : ""));

        public byte[] GetFont(string faceName) => File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
    }

    static class Output
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static Output() => GlobalFontSettings.FontResolver = new DejaVuFonts();

        // Makes g draw in points (libgdiplus places text wrongly with PageUnit = Point, so this
        // scales pixels instead); fonts for it come from World.
        internal static Graphics Points(Graphics g)
        {
            g.PageUnit = GraphicsUnit.Pixel;
            g.ScaleTransform(g.DpiX / 72f, g.DpiY / 72f);
            return g;
        }

        internal static Font World(Font f) => new Font(f.FontFamily, f.SizeInPoints, f.Style, GraphicsUnit.World);

        // Draws a page's items on g, which draws in points.
        internal static void Draw(Graphics g, List<Item> items)
        {
            foreach (Item i in items)
            {
                RectangleF r = new RectangleF((float)i.X / 20, (float)i.Y / 20, (float)i.W / 20, (float)i.H / 20);
                if (i.Png != null)
                {
                    using (Image image = Image.FromStream(new MemoryStream(i.Png)))
                        g.DrawImage(image, r);
                }
                else
                {
                    using (StringFormat format = new StringFormat { Alignment = (StringAlignment)i.Align, FormatFlags = i.Wrap ? 0 : StringFormatFlags.NoWrap })
                    using (Font font = World(i.Font))
                        g.DrawString(i.Text, font, Brushes.Black, r, format);
                }
            }
        }

        internal static void Pdf(List<List<Item>> pages, Layout l, string fileName)
        {
            PdfDocument document = new PdfDocument();
            foreach (List<Item> items in pages)
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(l.PageWidth / 20);
                page.Height = XUnit.FromPoint(l.PageHeight / 20);
                using (XGraphics g = XGraphics.FromPdfPage(page))
                {
                    foreach (Item i in items)
                    {
                        XRect r = new XRect(i.X / 20, i.Y / 20, i.W / 20, i.H / 20);
                        if (i.Png != null)
                            g.DrawImage(XImage.FromStream(new MemoryStream(i.Png)), r);
                        else if (i.Text != "")
                        {
                            XGraphicsState state = g.Save();
                            g.IntersectClip(r);
                            // Whole font files: PDFsharp's subsets lose glyphs made of composite glyphs
                            // (DejaVu's accented Greek letters).
                            XFont font = new XFont(i.Font.Name, i.Font.SizeInPoints, (XFontStyleEx)(int)i.Font.Style, new XPdfFontOptions(PdfFontEmbedding.EmbedCompleteFontFile));
                            if (i.Wrap)
                                new XTextFormatter(g) { Alignment = (XParagraphAlignment)(i.Align + 1) }.DrawString(i.Text, font, XBrushes.Black, r);
                            else
                                g.DrawString(i.Text, font, XBrushes.Black, r, new[] { XStringFormats.TopLeft, XStringFormats.TopCenter, XStringFormats.TopRight }[i.Align]);
                            g.Restore(state);
                        }
                    }
                }
            }
            document.Save(fileName);
        }

        // The family asked for (Mono reports the one fontconfig put in its place as Name).
        static string Family(Font f) => f.OriginalFontName ?? f.Name;

        static string Text(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

        internal static void Html(List<List<Item>> pages, Layout l, string title, string fileName)
        {
            StringBuilder html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + Text(title) + "</title></head>\n<body style=\"background:#ccc\">\n");
            foreach (List<Item> items in pages)
            {
                html.AppendFormat(inv, "<div style=\"position:relative;width:{0:0.##}pt;height:{1:0.##}pt;margin:8pt auto;background:#fff;overflow:hidden\">\n", l.PageWidth / 20, l.PageHeight / 20);
                foreach (Item i in items)
                {
                    string box = string.Format(inv, "position:absolute;left:{0:0.##}pt;top:{1:0.##}pt;width:{2:0.##}pt;height:{3:0.##}pt;overflow:hidden", i.X / 20, i.Y / 20, i.W / 20, i.H / 20);
                    if (i.Png != null)
                        html.Append("<img style=\"" + box + "\" src=\"data:image/png;base64," + Convert.ToBase64String(i.Png) + "\">\n");
                    else
                        html.AppendFormat(inv, "<div style=\"{0};font:{1}{2}{3}pt '{4}',sans-serif;text-align:{5};white-space:{6}\">{7}</div>\n", box, i.Font.Italic ? "italic " : "", i.Font.Bold ? "bold " : "",
                            i.Font.SizeInPoints, Family(i.Font), new[] { "left", "center", "right" }[i.Align], i.Wrap ? "pre-wrap" : "pre", Text(i.Text));
                }
                html.Append("</div>\n");
            }
            File.WriteAllText(fileName, html.Append("</body></html>\n").ToString(), new UTF8Encoding(false));
        }

        // Each item is a frame at its place on its page (\pvpg\phpg); pages end with \page.
        internal static void Rtf(List<List<Item>> pages, Layout l, string fileName)
        {
            List<string> fonts = pages.SelectMany(p => p).Where(i => i.Font != null).Select(i => Family(i.Font)).Distinct().ToList();
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
            for (int f = 0; f < fonts.Count; f++)
                rtf.Append(@"{\f" + f + " " + fonts[f] + ";}");
            rtf.AppendFormat(inv, @"}}\paperw{0:0}\paperh{1:0}\margl0\margr0\margt0\margb0" + "\n", l.PageWidth, l.PageHeight);
            for (int p = 0; p < pages.Count; p++)
            {
                if (p > 0)
                    rtf.Append(@"\pard\plain\page" + "\n");
                foreach (Item i in pages[p])
                {
                    rtf.AppendFormat(inv, @"\pard\plain\pvpg\phpg\posx{0:0}\posy{1:0}\absw{2:0}\absh-{3:0}", i.X, i.Y, i.W, i.H);
                    if (i.Png != null)
                        rtf.AppendFormat(inv, @"{{\pict\pngblip\picwgoal{0:0}\pichgoal{1:0} {2}}}", i.W, i.H, BitConverter.ToString(i.Png).Replace("-", ""));
                    else
                    {
                        rtf.AppendFormat(inv, @"\{0}\f{1}\fs{2:0}{3}{4} ", new[] { "ql", "qc", "qr" }[i.Align], fonts.IndexOf(Family(i.Font)), i.Font.SizeInPoints * 2, i.Font.Bold ? @"\b" : "", i.Font.Italic ? @"\i" : "");
                        foreach (char c in i.Text)
                            rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c == '\n' ? @"\line " : c > 127 ? @"\u" + (short)c + "?" : c.ToString());
                    }
                    rtf.Append("\\par\n");
                }
            }
            File.WriteAllText(fileName, rtf.Append("}\n").ToString(), Encoding.ASCII);
        }
    }
}
