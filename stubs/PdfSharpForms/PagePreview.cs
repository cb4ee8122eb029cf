// Stand-in for PdfSharp.Forms.PagePreview (the on-screen page viewer of the PDFsharp GDI build, not served).
// Written from the callers in LP_Tuner/Page5_Report: it keeps the page size, zoom and render callback and
// paints a blank page of that size at that zoom on the desktop colour. It does not rasterise the page: the
// PDF itself is written by PDFsharp, and the render callback is kept for that.
using System;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace PdfSharp.Forms
{
    public delegate void RenderEvent(XGraphics gfx);

    /// <summary>Fixed zoom modes; any other value is a percentage.</summary>
    public enum Zoom { FullPage = -3, OriginalSize = -4 }

    public class PagePreview : ScrollableControl
    {
        private XSize pageSize = new XSize(612, 792);
        private Zoom zoom = Zoom.FullPage;
        private int zoomPercent = 100;

        public PagePreview()
        {
            DoubleBuffered = true;
            DesktopColor = SystemColors.ControlDark;
            PageColor = Color.GhostWhite;
        }

        public Color DesktopColor { get; set; }
        public Color PageColor { get; set; }
        public RenderEvent Render { get; private set; }
        public AutoSizeMode AutoSizeMode { get; set; }

        public XSize PageSize { get { return pageSize; } set { pageSize = value; Invalidate(); } }
        public Zoom Zoom { get { return zoom; } set { zoom = value; if ((int)value > 0) zoomPercent = (int)value; Invalidate(); } }
        public int ZoomPercent { get { return zoomPercent; } set { zoomPercent = value; zoom = (Zoom)Math.Max(1, value); Invalidate(); } }

        public void SetRenderEvent(RenderEvent renderEvent) { Render = renderEvent; Invalidate(); }

        /// <summary>Pixels per point at the current zoom (a point is 1/72 inch, the screen taken at 96 dpi).</summary>
        private double Scale
        {
            get
            {
                if (zoom == Zoom.FullPage)
                    return Math.Max(0.01, Math.Min((ClientSize.Width - 20) / pageSize.Width, (ClientSize.Height - 20) / pageSize.Height));
                if (zoom == Zoom.OriginalSize) return 96.0 / 72;
                return zoomPercent / 100.0 * 96 / 72;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(DesktopColor);
            int w = (int)(pageSize.Width * Scale), h = (int)(pageSize.Height * Scale);
            AutoScrollMinSize = new Size(w + 20, h + 20);
            Rectangle page = new Rectangle(Math.Max(10, (ClientSize.Width - w) / 2) + AutoScrollPosition.X, 10 + AutoScrollPosition.Y, w, h);
            e.Graphics.FillRectangle(Brushes.Gray, page.X + 3, page.Y + 3, w, h);
            using (SolidBrush b = new SolidBrush(PageColor)) e.Graphics.FillRectangle(b, page);
            e.Graphics.DrawRectangle(Pens.Black, page);
        }
    }
}
