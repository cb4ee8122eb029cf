// Stand-in for the Gigasoft ProEssentials chart library: the property groups (PeData, PeGrid, ...) that
// this repo's charts set and read, written from its callers only. They keep what is set and give it back;
// PeChart (Pesgo.cs) draws from them.
using System;
using System.Collections.Generic;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;

namespace Gigasoft.ProEssentials
{
    /// <summary>An indexed property (SubsetColors[i], ...): unset slots give the default.</summary>
    public class PeList<T>
    {
        internal readonly Dictionary<int, T> items = new Dictionary<int, T>();
        private readonly T _default;
        private readonly bool _negativeClears;
        public PeList(T dflt = default(T), bool negativeClears = false) { _default = dflt; _negativeClears = negativeClears; }
        public T this[int i]
        {
            get { T v; return items.TryGetValue(i, out v) ? v : _default; }
            set { if (i < 0 && _negativeClears) items.Clear(); else items[i] = value; }
        }
        public void Clear() { items.Clear(); }
    }

    /// <summary>A two-index property (Text[r,c], BestFitCoeffs[s,k]).</summary>
    public class PeTable<T>
    {
        internal readonly Dictionary<long, T> items = new Dictionary<long, T>();
        public T this[int a, int b]
        {
            get { T v; return items.TryGetValue(((long)a << 32) | (uint)b, out v) ? v : default(T); }
            set { items[((long)a << 32) | (uint)b] = value; }
        }
        public void Clear() { items.Clear(); }
    }

    /// <summary>X or Y values as [subset, point], laid out subset-major like the flat arrays of Api.PEvsetW.</summary>
    public class PeValues
    {
        private readonly PeDataItems _data;
        internal double[] values = new double[0];
        internal PeValues(PeDataItems data) { _data = data; }
        internal void Set(int index, double v)
        {
            if (index >= values.Length)
            {
                int old = values.Length;
                Array.Resize(ref values, Math.Max(index + 1, old * 2));
                for (int i = old; i < values.Length; i++) values[i] = double.NaN;
            }
            values[index] = v;
        }
        internal double Get(int s, int p)
        {
            int i = s * _data.Points + p;
            return i >= 0 && i < values.Length ? values[i] : double.NaN;
        }
        public float this[int s, int p]
        {
            get { return (float)Get(s, p); }
            set { Set(s * _data.Points + p, value); }
        }
        public void Clear() { values = new double[0]; }
    }

    public class BaseGraphDataItems
    {
        public double NullDataValue { get; set; }
    }

    public class PeDataItems : BaseGraphDataItems
    {
        public PeDataItems() { X = new PeValues(this); Y = new PeValues(this); }
        public int Subsets { get; set; } = 1;
        public int Points { get; set; }
        public PeValues X { get; }
        public PeValues Y { get; }
        public double NullDataValueX { get; set; }
        public bool DateTimeMode { get; set; }
        public bool AutoScaleData { get; set; } = true;
        public bool UsingXDataii { get; set; }
        public bool UsingYDataii { get; set; }
        /// <summary>The subsets drawn; writing index -1 empties the list, an empty list draws all.</summary>
        public PeList<int> RandomSubsetsToGraph { get; } = new PeList<int>(0, true);
        public PeList<string> PointLabels { get; } = new PeList<string>();
    }

    public class PeStringItems
    {
        private readonly PeChart _chart;
        internal PeStringItems(PeChart chart) { _chart = chart; }
        public string MainTitle { get; set; } = "";
        public string SubTitle { get; set; } = "";
        public string XAxisLabel { get; set; } = "";
        /// <summary>Label of the working axis.</summary>
        public string YAxisLabel
        {
            get { return _chart.Axis.Label; }
            set { _chart.Axis.Label = value; }
        }
        public PeList<string> SubsetLabels { get; } = new PeList<string>();
    }

    public class PeColorItems
    {
        public Color Desk { get; set; } = Color.White;
        public Color GraphBackground { get; set; } = Color.White;
        public Color GraphForeground { get; set; } = Color.Black;
        public Color Shadow { get; set; } = Color.Gray;
        public Color Text { get; set; } = Color.Black;
        public PeList<Color> SubsetColors { get; } = new PeList<Color>(Color.Empty);
        public bool BitmapGradientMode { get; set; }
    }

    public class PeConfigureItems
    {
        public bool AntiAliasGraphics { get; set; }
        public bool AntiAliasText { get; set; }
        public bool CacheBmp { get; set; }
        public bool PrepareImages { get; set; }
        /// <summary>
        /// Only stored in this stub, which always draws with GDI+, whereas the library renders with
        /// the engine chosen here.
        /// </summary>
        public RenderEngine RenderEngine { get; set; }
        public TextShadows TextShadows { get; set; }
    }

    public class PeFontStyle
    {
        public bool Bold { get; set; }
    }

    public class PeFontItems
    {
        public bool Fixed { get; set; }
        public FontSize FontSize { get; set; } = FontSize.Medium;
        public PeFontStyle Label { get; } = new PeFontStyle();
        public PeFontStyle MainTitle { get; } = new PeFontStyle { Bold = true };
        public PeFontStyle SubTitle { get; } = new PeFontStyle();
    }

    public class PeGridConfigure
    {
        private readonly PeChart _chart;
        internal PeGridConfigure(PeChart chart) { _chart = chart; }
        public double ManualMinX { get; set; }
        public double ManualMaxX { get; set; }
        public ManualScaleControl ManualScaleControlX { get; set; }
        /// <summary>Y settings belong to the working axis; after ReinitializeResetImage they hold its scale.</summary>
        public double ManualMinY { get { return _chart.Axis.Min; } set { _chart.Axis.Min = value; } }
        public double ManualMaxY { get { return _chart.Axis.Max; } set { _chart.Axis.Max = value; } }
        public ManualScaleControl ManualScaleControlY { get { return _chart.Axis.Scale; } set { _chart.Axis.Scale = value; } }
        public ScaleControl YAxisScaleControl { get { return _chart.Axis.Log; } set { _chart.Axis.Log = value; } }
        public ScaleControl RYAxisScaleControl { get; set; }
        public double ManualXAxisLine { get; set; }
        public double ManualXAxisTick { get; set; }
        public double ManualYAxisLine { get; set; }
        public double ManualYAxisTick { get; set; }
        public double AutoMinMaxPadding { get; set; }
        public bool ManualXAxisTicknLine { get; set; }
        public bool ManualYAxisTicknLine { get; set; }
        public bool GridLineMultiples { get; set; }
    }

    public class PeGridOption
    {
        public bool CustomGridNumbersX { get; set; }
        public ShowAxis ShowXAxis { get; set; }
        public ShowAxis ShowYAxis { get; set; }
        public MultiAxesSeparators MultiAxesSeparators { get; set; }
        public MultiAxisStyle MultiAxisStyle { get; set; }
    }

    public class PeZoom
    {
        public bool Mode { get; set; }
        public double MinX { get; set; }
        public double MaxX { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
    }

    public class PeGridItems
    {
        internal PeGridItems(PeChart chart) { Configure = new PeGridConfigure(chart); }
        public PeGridConfigure Configure { get; }
        public GridLineControl LineControl { get; set; } = GridLineControl.Both;
        public GridStyle Style { get; set; } = GridStyle.Dot;
        public ForceVerticalPoints ForceVerticalPoints { get; set; }
        public int WorkingAxis { get; set; }
        public PeList<int> MultiAxesSubsets { get; } = new PeList<int>();
        public PeList<float> MultiAxesProportions { get; } = new PeList<float>();
        public PeGridOption Option { get; } = new PeGridOption();
        public PeZoom Zoom { get; } = new PeZoom();
    }

    public class PeLegendItems
    {
        public bool Show { get; set; } = true;
        public bool SimpleLine { get; set; }
        public bool SimplePoint { get; set; }
        public LegendStyle Style { get; set; }
        public PeList<int> SubsetsToLegend { get; } = new PeList<int>();
        public PeList<LineType> SubsetLineTypes { get; } = new PeList<LineType>();
    }

    public class PePlotOption
    {
        /// <summary>Best-fit polynomial of each subset, [subset, power], computed by ReinitializeResetImage.</summary>
        public PeTable<double> BestFitCoeffs { get; } = new PeTable<double>();
        public BestFitDegree BestFitDegree { get; set; }
        public int GradientBars { get; set; }
        public bool LineShadows { get; set; }
        public bool NullDataGaps { get; set; } = true;
    }

    public class PePlotItems<TMethod>
    {
        public TMethod Method { get; set; }
        public DataShadows DataShadows { get; set; }
        public PointSize PointSize { get; set; } = PointSize.Small;
        public PeList<LineType> SubsetLineTypes { get; } = new PeList<LineType>(LineType.ThinSolid);
        public int ComparisonSubsets { get; set; }
        public PePlotOption Option { get; } = new PePlotOption();
    }

    public class PeSpecialItems
    {
        internal PeSpecialItems(IntPtr h) { HObject = h; }
        /// <summary>
        /// Here HObject is a counter handed out by PeChart and serves only as a key into
        /// PeChart.Objects for this stub's Api.PEvsetW; in the library it is the native chart
        /// object's handle.
        /// </summary>
        public IntPtr HObject { get; }
    }

    public class PeAllow
    {
        public bool Customization { get; set; } = true;
        public bool Exporting { get; set; } = true;
        public bool FocalRect { get; set; } = true;
        public bool Maximization { get; set; } = true;
        public bool Popup { get; set; } = true;
        public AllowZooming Zooming { get; set; }
        public ZoomStyle ZoomStyle { get; set; } = ZoomStyle.Rectangle;
    }

    public class PeCursor
    {
        public CursorMode Mode { get; set; }
        public bool MouseCursorControl { get; set; }
        public Point LastMouseMove { get; set; }
    }

    public class PeDialogItems
    {
        public bool Axis { get; set; } = true;
        public bool PlotCustomization { get; set; } = true;
        public bool ScrollingSubsets { get; set; } = true;
        public bool Subsets { get; set; } = true;
    }

    public class PeMenu
    {
        public MenuControl CustomizeDialog { get; set; }
        public MenuControl DataPrecision { get; set; }
        public MenuControl GraphPlusTable { get; set; }
        public MenuControl GridLine { get; set; }
        public MenuControl Help { get; set; }
        public MenuControl IncludeDataLabels { get; set; }
        public MenuControl MarkDataPoints { get; set; }
        public MenuControl Maximize { get; set; }
        public MenuControl MultiAxisStyle { get; set; }
        public MenuControl PlotMethod { get; set; }
        public MenuControl ShowLegend { get; set; }
        public MenuControl ShowTableAnnotations { get; set; }
        public MenuControl ViewingStyle { get; set; }
    }

    public class PeScrollbar
    {
        public bool ScrollingHorzZoom { get; set; }
        public bool ScrollingVertZoom { get; set; }
    }

    public class PeUserInterfaceItems
    {
        public PeAllow Allow { get; } = new PeAllow();
        public PeCursor Cursor { get; } = new PeCursor();
        public PeDialogItems Dialog { get; } = new PeDialogItems();
        /// <summary>
        /// Menu, popup and customization settings are only kept in this stub, which shows no
        /// right-click menu or customization dialog, unlike the library, where these settings
        /// control them.
        /// </summary>
        public PeMenu Menu { get; } = new PeMenu();
        public PeScrollbar Scrollbar { get; } = new PeScrollbar();
    }

    public class PeLineAnnotation
    {
        public PeList<double> XAxis { get; } = new PeList<double>();
        public PeList<Color> XAxisColor { get; } = new PeList<Color>(Color.Black);
        public PeList<LineAnnotationType> XAxisType { get; } = new PeList<LineAnnotationType>();
        public bool XAxisShow { get; set; } = true;
    }

    public class PeTableAnnotation
    {
        public int Rows { get; set; }
        public int Columns { get; set; }
        public SGraphTALocation Location { get; set; }
        public TABorder Border { get; set; }
        public bool Show { get; set; }
        public PeTable<string> Text { get; } = new PeTable<string>();
    }

    public class PeAnnotationItems
    {
        public bool Show { get; set; }
        public PeLineAnnotation Line { get; } = new PeLineAnnotation();
        public PeTableAnnotation Table { get; } = new PeTableAnnotation();
    }
}
