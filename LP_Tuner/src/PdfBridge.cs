// Bridges the report's calls to PDFsharp 6.2.4: the PDFsharp GDI build that the report was written for
// converted System.Drawing images, points, pens and brushes by itself; the served (core) build does not,
// and it needs a font resolver that finds its fonts on this machine.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace LP_Tuner
{
    internal static class PdfBridge
    {
        /// <summary>A System.Drawing image as a PDFsharp image (through PNG, so transparency stays).</summary>
        public static XImage ToXImage(this Image img)
        {
            MemoryStream ms = new MemoryStream();
            img.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            return XImage.FromStream(ms);
        }

        public static void DrawString(this XGraphics gfx, string s, XFont font, XBrush brush, Point p)
        {
            gfx.DrawString(s, font, brush, p.X, p.Y);
        }

        public static void DrawImage(this XGraphics gfx, Image img, double x, double y)
        {
            gfx.DrawImage(img.ToXImage(), x, y);
        }

        public static void DrawImage(this XGraphics gfx, Image img, double x, double y, double width, double height)
        {
            gfx.DrawImage(img.ToXImage(), x, y, width, height);
        }

        public static void DrawImage(this XGraphics gfx, Image img, Point p)
        {
            gfx.DrawImage(img.ToXImage(), p.X, p.Y);
        }

        public static void DrawImage(this XGraphics gfx, XImage img, Point p)
        {
            gfx.DrawImage(img, p.X, p.Y);
        }

        public static void DrawLine(this XGraphics gfx, Pen pen, Point a, Point b)
        {
            gfx.DrawLine(new XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width), a.X, a.Y, b.X, b.Y);
        }

        /// <summary>Installs the report's font resolver once, before the first XFont is made.</summary>
        public static void InstallFontResolver()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new ReportFontResolver();
        }

        /// <summary>
        /// Every family the report names ("Veranda", "Verdana", ...) is drawn with DejaVu Sans from the
        /// Debian package fonts-dejavu-core (bold and oblique faces where asked).
        /// </summary>
        private class ReportFontResolver : IFontResolver
        {
            private static readonly string[] Folders = { "/usr/share/fonts/truetype/dejavu", "/usr/share/fonts/dejavu",
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts) };

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo("DejaVuSans" + (isBold ? "-Bold" : "") + (isItalic ? (isBold ? "Oblique" : "-Oblique") : ""));
            }

            public byte[] GetFont(string faceName)
            {
                foreach (string folder in Folders)
                {
                    if (string.IsNullOrEmpty(folder)) continue;
                    string file = Path.Combine(folder, faceName + ".ttf");
                    if (File.Exists(file)) return File.ReadAllBytes(file);
                }
                foreach (string folder in Folders)
                {
                    string file = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, "DejaVuSans.ttf");
                    if (file != null && File.Exists(file)) return File.ReadAllBytes(file);
                }
                throw new FileNotFoundException("Font " + faceName + " not found; install the package fonts-dejavu-core.");
            }
        }
    }
}
