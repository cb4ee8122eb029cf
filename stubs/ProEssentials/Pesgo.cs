// Stand-in for the Gigasoft ProEssentials chart library (Pesgo scientific graph, Pego graph, Api, PEP),
// written from this repo's callers only. It is not a chart renderer: it keeps what the code sets, works out
// the axis scales and best-fit coefficients the code reads back, and draws the data series as plain lines,
// points or bars with GDI+ so that a trend, or a bitmap of it, is not empty.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;

namespace Gigasoft.ProEssentials
{
    /// <summary>Scale and placement of one y axis.</summary>
    internal class PeAxis
    {
        public double Min, Max;
        public ManualScaleControl Scale;
        public ScaleControl Log;
        public string Label = "";
        public Rectangle Rect;
        public bool IsLog { get { return Log == ScaleControl.Log; } }
    }

    /// <summary>What Pesgo and Pego share: the property groups, the scales and the drawing.</summary>
    public abstract class PeChart : UserControl
    {
        private static int _nextHandle;
        internal static readonly Dictionary<IntPtr, WeakReference> Objects = new Dictionary<IntPtr, WeakReference>();
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Magenta, Color.DarkOrange,
            Color.Teal, Color.Brown, Color.Purple, Color.Olive, Color.SteelBlue };

        private readonly List<PeAxis> _axes = new List<PeAxis>();
        private int[] _axisOfSubset = new int[0];
        private int _nAxes = 1;
        private double _xlo, _xhi = 1;
        private Rectangle _graph;
        private Point? _dragStart;

        protected PeChart()
        {
            IntPtr h;
            lock (Objects)
            {
                h = new IntPtr(++_nextHandle);
                Objects[h] = new WeakReference(this);
            }
            PeSpecial = new PeSpecialItems(h);
            PeString = new PeStringItems(this);
            PeGrid = new PeGridItems(this);
            PeFunction = new PeFunctionItems(this);
            DoubleBuffered = true;
        }

        public PeDataItems PeData { get; } = new PeDataItems();
        public PeStringItems PeString { get; }
        public PeColorItems PeColor { get; } = new PeColorItems();
        public PeConfigureItems PeConfigure { get; } = new PeConfigureItems();
        public PeFontItems PeFont { get; } = new PeFontItems();
        public PeFunctionItems PeFunction { get; }
        public PeGridItems PeGrid { get; }
        public PeLegendItems PeLegend { get; } = new PeLegendItems();
        public PeSpecialItems PeSpecial { get; }
        public PeUserInterfaceItems PeUserInterface { get; } = new PeUserInterfaceItems();
        public PeAnnotationItems PeAnnotation { get; } = new PeAnnotationItems();

        /// <summary>0 lines, 1 bars, 2 points, 3 points joined by lines.</summary>
        internal abstract int PlotKind { get; }
        /// <summary>Degree of the best-fit polynomial drawn over the points, 0 for none.</summary>
        internal abstract int FitDegree { get; }
        internal abstract PePlotOption PlotOption { get; }
        internal abstract PeList<LineType> LineTypes { get; }
        internal virtual void RaiseZoom(bool zoomIn) { }
        internal virtual string GridNumber(double value) { return null; }

        internal PeAxis Axis
        {
            get
            {
                int i = Math.Max(0, PeGrid.WorkingAxis);
                while (_axes.Count <= i) _axes.Add(new PeAxis());
                return _axes[i];
            }
        }

        #region Scales

        internal double XAt(int s, int p)
        {
            double x = PeData.X.Get(s, p);
            return double.IsNaN(x) ? p : x;
        }

        internal bool IsNull(double y)
        {
            return double.IsNaN(y) || Math.Abs(y - PeData.NullDataValue) <= 1e-6 * Math.Max(1.0, Math.Abs(PeData.NullDataValue));
        }

        internal IEnumerable<int> DrawnSubsets()
        {
            var chosen = PeData.RandomSubsetsToGraph.items.Values.Where(s => s >= 0 && s < PeData.Subsets).Distinct().ToList();
            return chosen.Count > 0 ? chosen : Enumerable.Range(0, Math.Max(0, PeData.Subsets));
        }

        /// <summary>Works out the axes, their scales and rectangles for the given area, and the best fits.</summary>
        internal void Layout(Rectangle bounds)
        {
            int nAxes = 0, s0 = 0;
            _axisOfSubset = new int[Math.Max(0, PeData.Subsets)];
            while (PeGrid.MultiAxesSubsets.items.ContainsKey(nAxes) && PeGrid.MultiAxesSubsets[nAxes] > 0)
            {
                for (int k = 0; k < PeGrid.MultiAxesSubsets[nAxes] && s0 < _axisOfSubset.Length; k++)
                    _axisOfSubset[s0++] = nAxes;
                nAxes++;
            }
            for (; s0 < _axisOfSubset.Length; s0++) _axisOfSubset[s0] = Math.Max(0, nAxes - 1);
            _nAxes = nAxes = Math.Max(1, nAxes);
            int saved = PeGrid.WorkingAxis;
            PeGrid.WorkingAxis = nAxes - 1;
            var unused = Axis;
            PeGrid.WorkingAxis = saved;

            var drawn = DrawnSubsets().ToList();
            double xmin = double.MaxValue, xmax = double.MinValue;
            var ymin = new double[nAxes]; var ymax = new double[nAxes];
            for (int a = 0; a < nAxes; a++) { ymin[a] = double.MaxValue; ymax[a] = double.MinValue; }
            foreach (int s in drawn)
                for (int p = 0; p < PeData.Points; p++)
                {
                    double y = PeData.Y.Get(s, p);
                    if (IsNull(y)) continue;
                    double x = XAt(s, p);
                    int a = _axisOfSubset[s];
                    xmin = Math.Min(xmin, x); xmax = Math.Max(xmax, x);
                    if (!_axes[a].IsLog || y > 0) { ymin[a] = Math.Min(ymin[a], y); ymax[a] = Math.Max(ymax[a], y); }
                }
            if (PlotKind == 1) { xmin = -0.5; xmax = PeData.Points - 0.5; }
            if (PeGrid.Zoom.Mode) { _xlo = PeGrid.Zoom.MinX; _xhi = PeGrid.Zoom.MaxX; }
            else if (PeGrid.Configure.ManualScaleControlX != ManualScaleControl.None) { _xlo = PeGrid.Configure.ManualMinX; _xhi = PeGrid.Configure.ManualMaxX; }
            else
            {
                if (xmin > xmax) { xmin = 0; xmax = 1; }
                if (xmin == xmax) { xmin -= 0.5; xmax += 0.5; }
                _xlo = PeGrid.Configure.ManualMinX = xmin;
                _xhi = PeGrid.Configure.ManualMaxX = xmax;
            }
            for (int a = 0; a < nAxes; a++)
            {
                PeAxis ax = _axes[a];
                if (ax.Scale != ManualScaleControl.None) continue;
                double lo = ymin[a], hi = ymax[a];
                if (lo > hi) { lo = 0; hi = 1; }
                if (PlotKind == 1) lo = Math.Min(lo, 0);
                if (ax.IsLog) { lo /= 1.2; hi *= 1.2; }
                else
                {
                    double pad = hi > lo ? (hi - lo) * 0.05 : Math.Max(1.0, Math.Abs(hi) * 0.05);
                    lo -= pad; hi += pad;
                }
                ax.Min = lo; ax.Max = hi;
            }

            Font font = LabelFont();
            int top = bounds.Top + 6 + (string.IsNullOrEmpty(PeString.MainTitle) ? 0 : font.Height + 6)
                + (string.IsNullOrEmpty(PeString.SubTitle) ? 0 : font.Height + 2);
            int bottom = bounds.Bottom - 2 * font.Height - 8 - (PeLegend.Show ? font.Height + 6 : 0);
            int left = bounds.Left + 2 * font.Height + 50, right = bounds.Right - 12;
            _graph = new Rectangle(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
            float total = 0;
            for (int a = 0; a < nAxes; a++) total += Proportion(a, nAxes);
            float y0 = _graph.Top;
            for (int a = 0; a < nAxes; a++)
            {
                float h = _graph.Height * Proportion(a, nAxes) / total;
                _axes[a].Rect = new Rectangle(_graph.Left, (int)y0, _graph.Width, Math.Max(1, (int)h - (a < nAxes - 1 ? 6 : 0)));
                y0 += h;
            }

            PlotOption.BestFitCoeffs.Clear();
            if (FitDegree > 0)
                for (int s = 0; s < PeData.Subsets; s++)
                {
                    double[] c = BestFit(s, FitDegree);
                    for (int k = 0; k < c.Length; k++) PlotOption.BestFitCoeffs[s, k] = c[k];
                }
        }

        private float Proportion(int a, int nAxes)
        {
            float p = PeGrid.MultiAxesProportions[a];
            return p > 0 ? p : 1f / nAxes;
        }

        /// <summary>Least-squares polynomial y = c0 + c1 x + c2 x² ... through the subset's points.</summary>
        internal double[] BestFit(int s, int degree)
        {
            int n = degree + 1;
            var m = new double[n, n + 1];
            for (int p = 0; p < PeData.Points; p++)
            {
                double y = PeData.Y.Get(s, p);
                if (IsNull(y)) continue;
                double x = XAt(s, p);
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++) m[i, j] += Math.Pow(x, i + j);
                    m[i, n] += y * Math.Pow(x, i);
                }
            }
            for (int i = 0; i < n; i++)
            {
                int pivot = i;
                for (int r = i + 1; r < n; r++) if (Math.Abs(m[r, i]) > Math.Abs(m[pivot, i])) pivot = r;
                for (int c = 0; c <= n; c++) { double t = m[i, c]; m[i, c] = m[pivot, c]; m[pivot, c] = t; }
                if (m[i, i] == 0) return new double[n];
                for (int r = 0; r < n; r++)
                {
                    if (r == i) continue;
                    double f = m[r, i] / m[i, i];
                    for (int c = i; c <= n; c++) m[r, c] -= f * m[i, c];
                }
            }
            var coeffs = new double[n];
            for (int i = 0; i < n; i++) coeffs[i] = m[i, n] / m[i, i];
            return coeffs;
        }

        internal float PixelX(double x) { return (float)(_graph.Left + (x - _xlo) / (_xhi - _xlo) * _graph.Width); }
        internal double GraphX(int px) { return _xlo + (px - _graph.Left) * (_xhi - _xlo) / _graph.Width; }

        internal float PixelY(PeAxis ax, double y)
        {
            double f = ax.IsLog ? (Math.Log10(Math.Max(y, 1e-300)) - Math.Log10(ax.Min)) / (Math.Log10(ax.Max) - Math.Log10(ax.Min))
                                : (y - ax.Min) / (ax.Max - ax.Min);
            return (float)(ax.Rect.Bottom - f * ax.Rect.Height);
        }

        internal double GraphY(PeAxis ax, int py)
        {
            double f = (ax.Rect.Bottom - py) / (double)ax.Rect.Height;
            return ax.IsLog ? Math.Pow(10, Math.Log10(ax.Min) + f * (Math.Log10(ax.Max) - Math.Log10(ax.Min))) : ax.Min + f * (ax.Max - ax.Min);
        }

        internal PeAxis AxisAt(int a)
        {
            return _axes.Count == 0 ? Axis : _axes[Math.Max(0, Math.Min(a, _axes.Count - 1))];
        }

        internal Rectangle GraphRect { get { return _graph; } }

        #endregion

        #region Drawing

        private Font LabelFont()
        {
            float size = PeFont.FontSize == FontSize.Large ? 10f : PeFont.FontSize == FontSize.Small ? 7f : 8.5f;
            return new Font(FontFamily.GenericSansSerif, size, PeFont.Label.Bold ? FontStyle.Bold : FontStyle.Regular);
        }

        private Color SubsetColor(int s)
        {
            Color c = PeColor.SubsetColors[s];
            return c.IsEmpty ? Palette[s % Palette.Length] : c;
        }

        private static Pen LinePen(Color c, LineType t)
        {
            float w = 1;
            switch (t)
            {
                case LineType.ExtraThinSolid: w = 0.5f; break;
                case LineType.MediumSolid: case LineType.Bevel2: case LineType.Pipe2: w = 2; break;
                case LineType.ThickSolid: case LineType.Bevel3: case LineType.Pipe3: w = 3; break;
                case LineType.ExtraThickSolid: w = 4; break;
                case LineType.ExtraExtraThickSolid: w = 6; break;
            }
            var pen = new Pen(c, w);
            switch (t)
            {
                case LineType.Dash: pen.DashStyle = DashStyle.Dash; break;
                case LineType.Dot: pen.DashStyle = DashStyle.Dot; break;
                case LineType.DashDot: case LineType.DashLineDot: pen.DashStyle = DashStyle.DashDot; break;
                case LineType.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
            }
            return pen;
        }

        private string XNumber(double x)
        {
            if (PeGrid.Option.CustomGridNumbersX)
            {
                string custom = GridNumber(x);
                if (custom != null) return custom;
            }
            if (PeData.DateTimeMode && x > -657435 && x < 2958466)
                return DateTime.FromOADate(x).ToString(_xhi - _xlo > 2 ? "MM/dd HH:mm" : "HH:mm:ss");
            return x.ToString("G4");
        }

        /// <summary>Draws the whole chart into the given area.</summary>
        internal void Render(Graphics g, Rectangle bounds)
        {
            Layout(bounds);
            g.SmoothingMode = PeConfigure.AntiAliasGraphics ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (var desk = new SolidBrush(PeColor.Desk)) g.FillRectangle(desk, bounds);
            using (Font font = LabelFont())
            using (var title = new Font(font.FontFamily, font.Size + 1.5f, PeFont.MainTitle.Bold ? FontStyle.Bold : FontStyle.Regular))
            using (var text = new SolidBrush(PeColor.Text))
            using (var fore = new Pen(PeColor.GraphForeground))
            using (var back = new SolidBrush(PeColor.GraphBackground))
            using (var grid = new Pen(Color.FromArgb(160, PeColor.GraphForeground)))
            {
                var center = new StringFormat { Alignment = StringAlignment.Center };
                int y = bounds.Top + 4;
                if (!string.IsNullOrEmpty(PeString.MainTitle)) { g.DrawString(PeString.MainTitle, title, text, bounds.Left + bounds.Width / 2f, y, center); y += title.Height + 2; }
                if (!string.IsNullOrEmpty(PeString.SubTitle)) g.DrawString(PeString.SubTitle, font, text, bounds.Left + bounds.Width / 2f, y, center);
                grid.DashStyle = PeGrid.Style == GridStyle.Dash ? DashStyle.Dash : PeGrid.Style == GridStyle.Dot ? DashStyle.Dot : DashStyle.Solid;
                bool yGrid = PeGrid.LineControl == GridLineControl.Both || PeGrid.LineControl == GridLineControl.YAxis;
                bool xGrid = PeGrid.LineControl == GridLineControl.Both || PeGrid.LineControl == GridLineControl.XAxis;
                var vertical = new StringFormat(StringFormatFlags.DirectionVertical) { Alignment = StringAlignment.Center };
                for (int a = 0; a < _nAxes; a++)
                {
                    PeAxis ax = _axes[a];
                    g.FillRectangle(back, ax.Rect);
                    g.DrawRectangle(fore, ax.Rect);
                    for (int k = 0; k <= 4; k++)
                    {
                        double v = ax.IsLog ? Math.Pow(10, Math.Log10(ax.Min) + k * (Math.Log10(ax.Max) - Math.Log10(ax.Min)) / 4) : ax.Min + k * (ax.Max - ax.Min) / 4;
                        float py = PixelY(ax, v);
                        if (yGrid && k > 0 && k < 4) g.DrawLine(grid, ax.Rect.Left, py, ax.Rect.Right, py);
                        g.DrawString(v.ToString("G4"), font, text, ax.Rect.Left - 4, py - font.Height / 2f, new StringFormat { Alignment = StringAlignment.Far });
                    }
                    if (!string.IsNullOrEmpty(ax.Label))
                        g.DrawString(ax.Label, font, text, new RectangleF(bounds.Left + 2, ax.Rect.Top, font.Height + 2, ax.Rect.Height), vertical);
                }
                for (int k = 0; k <= 4; k++)
                {
                    double v = _xlo + k * (_xhi - _xlo) / 4;
                    float px = PixelX(v);
                    if (xGrid && k > 0 && k < 4) g.DrawLine(grid, px, _graph.Top, px, _graph.Bottom);
                    if (PlotKind != 1) g.DrawString(XNumber(v), font, text, px, _graph.Bottom + 2, center);
                }
                if (PlotKind == 1)
                {
                    float widest = 1;
                    for (int p = 0; p < PeData.Points; p++)
                        widest = Math.Max(widest, g.MeasureString(PeData.PointLabels[p] ?? "", font).Width);
                    int every = Math.Max(1, (int)Math.Ceiling(widest * PeData.Points / _graph.Width));
                    for (int p = 0; p < PeData.Points; p += every)
                        g.DrawString(PeData.PointLabels[p] ?? "", font, text, PixelX(p), _graph.Bottom + 2, center);
                }
                if (!string.IsNullOrEmpty(PeString.XAxisLabel))
                    g.DrawString(PeString.XAxisLabel, font, text, _graph.Left + _graph.Width / 2f, _graph.Bottom + font.Height + 4, center);

                g.SetClip(_graph);
                DrawSeries(g);
                if (PeAnnotation.Show && PeAnnotation.Line.XAxisShow)
                    foreach (var line in PeAnnotation.Line.XAxis.items)
                        using (var pen = new Pen(PeAnnotation.Line.XAxisColor[line.Key], PeAnnotation.Line.XAxisType[line.Key] == LineAnnotationType.ThinSolid ? 1 : 2))
                            g.DrawLine(pen, PixelX(line.Value), _graph.Top, PixelX(line.Value), _graph.Bottom);
                if (PeAnnotation.Table.Show)
                    for (int r = 0; r < PeAnnotation.Table.Rows; r++)
                        for (int c = 0; c < PeAnnotation.Table.Columns; c++)
                            g.DrawString(PeAnnotation.Table.Text[r, c] ?? "", font, text, _graph.Left + 4 + c * _graph.Width / Math.Max(1, PeAnnotation.Table.Columns), _graph.Top + 2 + r * font.Height);
                g.ResetClip();

                if (PeLegend.Show)
                {
                    var shown = PeLegend.SubsetsToLegend.items.Count > 0 ? PeLegend.SubsetsToLegend.items.Values.Where(s => s >= 0 && s < PeData.Subsets) : DrawnSubsets();
                    float lx = _graph.Left, ly = bounds.Bottom - font.Height - 4;
                    foreach (int s in shown)
                    {
                        string label = PeString.SubsetLabels[s] ?? ("Subset " + (s + 1));
                        using (var b = new SolidBrush(SubsetColor(s))) g.FillRectangle(b, lx, ly + 3, 12, font.Height - 6);
                        g.DrawString(label, font, text, lx + 14, ly);
                        lx += 24 + g.MeasureString(label, font).Width;
                    }
                }
            }
        }

        private void DrawSeries(Graphics g)
        {
            var drawn = DrawnSubsets().ToList();
            int barIndex = 0;
            foreach (int s in drawn)
            {
                PeAxis ax = _axes[_axisOfSubset[s]];
                Color color = SubsetColor(s);
                using (Pen pen = LinePen(color, LineTypes[s]))
                using (var brush = new SolidBrush(color))
                {
                    if (PlotKind == 1)
                    {
                        float slot = _graph.Width / (float)Math.Max(1, PeData.Points) * 0.8f / Math.Max(1, drawn.Count);
                        for (int p = 0; p < PeData.Points; p++)
                        {
                            double v = PeData.Y.Get(s, p);
                            if (IsNull(v)) continue;
                            float x = PixelX(p) - slot * drawn.Count / 2 + slot * barIndex, y0 = PixelY(ax, Math.Max(ax.Min, 0)), y1 = PixelY(ax, v);
                            g.FillRectangle(brush, x, Math.Min(y0, y1), Math.Max(1, slot - 1), Math.Abs(y0 - y1));
                        }
                        barIndex++;
                        continue;
                    }
                    var run = new List<PointF>();
                    int size = PePlot_PointSize();
                    for (int p = 0; p <= PeData.Points; p++)
                    {
                        double v = p < PeData.Points ? PeData.Y.Get(s, p) : double.NaN;
                        if (!IsNull(v) && (!ax.IsLog || v > 0))
                        {
                            var pt = new PointF(PixelX(XAt(s, p)), PixelY(ax, v));
                            if (PlotKind >= 2) g.FillRectangle(brush, pt.X - size / 2f, pt.Y - size / 2f, size, size);
                            if (PlotKind != 2) run.Add(pt);
                            continue;
                        }
                        if (run.Count > 1 && LineTypes[s] != LineType.NoLine) g.DrawLines(pen, run.ToArray());
                        run.Clear();
                    }
                    if (FitDegree > 0 && PlotKind == 2)
                    {
                        var curve = new List<PointF>();
                        for (int k = 0; k <= 60; k++)
                        {
                            double x = _xlo + k * (_xhi - _xlo) / 60, y = 0;
                            for (int c = FitDegree; c >= 0; c--) y = y * x + PlotOption.BestFitCoeffs[s, c];
                            if (!ax.IsLog || y > 0) curve.Add(new PointF(PixelX(x), PixelY(ax, y)));
                        }
                        if (curve.Count > 1) g.DrawLines(pen, curve.ToArray());
                    }
                }
            }
        }

        internal abstract int PePlot_PointSize();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Mono's DrawToBitmap clips to Bounds, which is offset by Location; the whole client area is drawn.
            e.Graphics.ResetClip();
            Render(e.Graphics, ClientRectangle);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        #endregion

        #region Mouse

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PeUserInterface.Cursor.LastMouseMove = e.Location;
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && PeUserInterface.Allow.Zooming != AllowZooming.None && _graph.Contains(e.Location))
                _dragStart = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a horizontal drag zooms in this stub, and only the x range changes whatever
            // AllowZooming says, while the library also zooms vertically when AllowZooming allows
            // it.
            if (_dragStart.HasValue && Math.Abs(e.X - _dragStart.Value.X) > 4)
            {
                double a = GraphX(_dragStart.Value.X), b = GraphX(e.X);
                PeGrid.Zoom.MinX = Math.Min(a, b);
                PeGrid.Zoom.MaxX = Math.Max(a, b);
                PeGrid.Zoom.MinY = AxisAt(0).Min;
                PeGrid.Zoom.MaxY = AxisAt(0).Max;
                PeGrid.Zoom.Mode = true;
                RaiseZoom(true);
                Invalidate();
            }
            _dragStart = null;
            base.OnMouseUp(e);
        }

        #endregion
    }

    /// <summary>Scientific graph: x/y data, several y axes, best fits.</summary>
    public class Pesgo : PeChart
    {
        public delegate void ZoomInEventHandler(object sender, EventArgs e);
        public delegate void ZoomOutEventHandler(object sender, EventArgs e);
        public delegate void CustomGridNumberEventHandler(object sender, CustomGridNumberEventArgs e);

        public event ZoomInEventHandler PeZoomIn;
        public event ZoomOutEventHandler PeZoomOut;
        public event CustomGridNumberEventHandler PeCustomGridNumber;

        public PePlotItems<SGraphPlottingMethod> PePlot { get; } = new PePlotItems<SGraphPlottingMethod> { Method = SGraphPlottingMethod.Line };

        internal override int PlotKind
        {
            get
            {
                switch (PePlot.Method)
                {
                    case SGraphPlottingMethod.Line: return 0;
                    case SGraphPlottingMethod.Bar: return 1;
                    case SGraphPlottingMethod.PointsPlusBestFitLine: case SGraphPlottingMethod.PointsPlusBestFitCurve: return 3;
                    default: return 2;
                }
            }
        }

        internal override int FitDegree
        {
            get
            {
                switch (PePlot.Method)
                {
                    case SGraphPlottingMethod.LinearBestFit: case SGraphPlottingMethod.PointsPlusBestFitLine: return 1;
                    case SGraphPlottingMethod.ThirdOrderBestFit: case SGraphPlottingMethod.PointsPlusBestFitCurve: return 2;
                    default: return 0;
                }
            }
        }

        internal override PePlotOption PlotOption { get { return PePlot.Option; } }
        internal override PeList<LineType> LineTypes { get { return PePlot.SubsetLineTypes; } }
        internal override int PePlot_PointSize() { return PePlot.PointSize == PointSize.Micro ? 2 : PePlot.PointSize == PointSize.Pixels4 ? 4 : 3; }

        internal override void RaiseZoom(bool zoomIn)
        {
            if (zoomIn) PeZoomIn?.Invoke(this, EventArgs.Empty);
            else PeZoomOut?.Invoke(this, EventArgs.Empty);
        }

        internal override string GridNumber(double value)
        {
            if (PeCustomGridNumber == null) return null;
            var e = new CustomGridNumberEventArgs { NumberValue = value, NumberString = value.ToString("G4") };
            PeCustomGridNumber(this, e);
            return e.NumberString;
        }
    }

    /// <summary>Graph of points by index (bars, lines or points), used for histograms.</summary>
    public class Pego : PeChart
    {
        public PePlotItems<GraphPlottingMethod> PePlot { get; } = new PePlotItems<GraphPlottingMethod> { Method = GraphPlottingMethod.Line };
        internal override int PlotKind { get { return PePlot.Method == GraphPlottingMethod.Bar ? 1 : PePlot.Method == GraphPlottingMethod.Point ? 2 : 0; } }
        internal override int FitDegree { get { return 0; } }
        internal override PePlotOption PlotOption { get { return PePlot.Option; } }
        internal override PeList<LineType> LineTypes { get { return PePlot.SubsetLineTypes; } }
        /// <summary>
        /// Pego points are a fixed 3 pixels in this stub and PePlot.PointSize is ignored, whereas
        /// the library sizes points from that setting.
        /// </summary>
        internal override int PePlot_PointSize() { return 3; }
    }

    public class PeFunctionItems
    {
        private readonly PeChart _chart;
        internal PeFunctionItems(PeChart chart) { _chart = chart; Dialog = new PeDialog(chart); Image = new PeImage(chart); }
        public PeDialog Dialog { get; }
        public PeImage Image { get; }

        /// <summary>Takes in what was set: works out the scales (read back through PeGrid.Configure) and redraws.</summary>
        public void ReinitializeResetImage()
        {
            _chart.Layout(_chart.ClientRectangle);
            _chart.Invalidate();
        }

        public void UndoZoom()
        {
            _chart.PeGrid.Zoom.Mode = false;
            _chart.RaiseZoom(false);
            _chart.Invalidate();
        }

        /// <summary>The plot area, with Width and Height holding its right and bottom edges.</summary>
        public Rectangle GetRectGraph()
        {
            Rectangle r = _chart.GraphRect;
            return new Rectangle(r.Left, r.Top, r.Right, r.Bottom);
        }

        /// <summary>The working axis' area, with Width and Height holding its right and bottom edges.</summary>
        public Rectangle GetRectAxis()
        {
            Rectangle r = _chart.Axis.Rect;
            return new Rectangle(r.Left, r.Top, r.Right, r.Bottom);
        }

        public void DrawTable(int table) { _chart.Invalidate(); }

        /// <summary>Pixel to graph coordinates on the given axis, or graph to pixel when viceVersa is set.</summary>
        public void ConvPixelToGraph(ref int axis, ref int x, ref int y, ref double gx, ref double gy, bool rightAxis, bool topAxis, bool viceVersa)
        {
            // rightAxis and topAxis are ignored in this stub, so every conversion uses the bottom
            // x axis and the y axis picked by axis, whereas the library converts against the right
            // or top axis when they are set.
            PeAxis ax = _chart.AxisAt(axis);
            if (viceVersa)
            {
                x = (int)Math.Round(_chart.PixelX(gx));
                y = (int)Math.Round(_chart.PixelY(ax, gy));
            }
            else
            {
                gx = _chart.GraphX(x);
                gy = _chart.GraphY(ax, y);
            }
        }
    }

    public class PeDialog
    {
        private readonly PeChart _chart;
        internal PeDialog(PeChart chart) { _chart = chart; }

        /// <summary>Saves a picture of the chart to a file the user picks.</summary>
        public void Export()
        {
            // Only a save dialog for PNG or bitmap files is shown in this stub, unlike the
            // library's own export dialog with its wider choice of formats and destinations.
            using (var dlg = new SaveFileDialog { Filter = "PNG image|*.png|Bitmap|*.bmp", FileName = "chart.png" })
                if (dlg.ShowDialog() == DialogResult.OK)
                    using (var img = new PeImage(_chart).BitmapToImage(Math.Max(1, _chart.Width), Math.Max(1, _chart.Height)))
                        img.Save(dlg.FileName, dlg.FilterIndex == 2 ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
        }

        /// <summary>Prints the chart, asking for the printer first when dialog is set.</summary>
        public void Print(bool dialog, int width, int height)
        {
            using (var doc = new PrintDocument())
            {
                doc.PrintPage += (s, e) => _chart.Render(e.Graphics, e.MarginBounds);
                if (dialog)
                    using (var dlg = new PrintDialog { Document = doc })
                        if (dlg.ShowDialog() != DialogResult.OK) return;
                doc.Print();
            }
            _chart.Layout(_chart.ClientRectangle);
        }
    }

    public class PeImage
    {
        private readonly PeChart _chart;
        internal PeImage(PeChart chart) { _chart = chart; }

        public System.Drawing.Image BitmapToImage(int width, int height)
        {
            var bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp)) _chart.Render(g, new Rectangle(0, 0, width, height));
            _chart.Layout(_chart.ClientRectangle);
            return bmp;
        }
    }

    /// <summary>Bulk data transfer by property id (2140 Y, 2135 X, 3013 X as double OLE dates).</summary>
    public static class Api
    {
        /// <summary>
        /// Unlike the library, which hands the array to the native chart for any array property id,
        /// this stub takes only the three PEP ids; any other id, or a handle with no live chart
        /// behind it, gives -1.
        /// </summary>
        public static int PEvsetW(IntPtr hObject, int propertyId, float[] data, int count)
        {
            return Set(hObject, propertyId, i => data[i], Math.Min(count, data.Length));
        }

        public static int PEvsetW(IntPtr hObject, int propertyId, double[] data, int count)
        {
            return Set(hObject, propertyId, i => data[i], Math.Min(count, data.Length));
        }

        private static int Set(IntPtr hObject, int propertyId, Func<int, double> value, int count)
        {
            WeakReference r;
            PeChart chart;
            lock (PeChart.Objects)
                if (!PeChart.Objects.TryGetValue(hObject, out r) || (chart = r.Target as PeChart) == null) return -1;
            PeValues target;
            if (propertyId == PEP.faArrayYData) target = chart.PeData.Y;
            else if (propertyId == PEP.faArrayXData || propertyId == PEP.faArrayXDataII) target = chart.PeData.X;
            else return -1;
            target.Clear();
            for (int i = count - 1; i >= 0; i--) target.Set(i, value(i));
            return 0;
        }
    }

    /// <summary>Property ids for Api.PEvsetW.</summary>
    public static class PEP
    {
        public const int faArrayXData = 2135;
        public const int faArrayYData = 2140;
        public const int faArrayXDataII = 3013;
    }
}
