// Stand-in for the Gigasoft ProEssentials chart library: the enums and event arguments this repo uses,
// written from its callers only. LineType, GridLineControl and GridStyle are stored as ints in settings,
// so their values are fixed.
namespace Gigasoft.ProEssentials.Enums
{
    public enum AllowZooming { None = 0, Horizontal = 1, Vertical = 2, HorzAndVert = 3 }
    public enum BestFitDegree { Constant = 0, Linear = 1, Quadratic = 2 }
    public enum CursorMode { NoCursor = 0, None = 0, FloatingXY = 1, CrosshairHorzVert = 2 }
    public enum DataShadows { None = 0, Shadows = 1 }
    public enum FontSize { Large = 0, Medium = 1, Small = 2 }
    public enum ForceVerticalPoints { Vertical = 0, Horizontal = 1 }
    public enum GraphPlottingMethod { Line = 0, Bar = 1, Point = 2 }
    public enum GridLineControl { Both = 0, YAxis = 1, XAxis = 2, None = 3, DataPoints = 4 }
    public enum GridStyle { Thin = 0, Thick = 1, Dot = 2, Dash = 3 }
    public enum LegendStyle { Color = 0, Line = 1 }
    public enum LineAnnotationType { ThinSolid = 0, MediumSolid = 1, Rectangle = 2 }
    public enum LineType
    {
        ThinSolid = 0, Dash = 1, Dot = 2, DashDot = 3, DashDotDot = 4, MediumSolid = 5, ThickSolid = 6,
        ExtraThinSolid = 7, ExtraThickSolid = 8, ExtraExtraThickSolid = 9, DashLineDot = 10, Bevel2 = 11,
        Bevel3 = 12, Pipe2 = 13, Pipe3 = 14, Solid = 15, NoLine = 16
    }
    public enum ManualScaleControl { None = 0, Min = 1, Max = 2, MinMax = 3, MinAndMax = 3 }
    public enum MenuControl { Hide = 0, Show = 1 }
    public enum MultiAxesSeparators { None = 0, Thin = 1 }
    public enum MultiAxisStyle { SeparateAxes = 0, Inside = 1 }
    public enum PointSize { Micro = 0, Small = 1, Medium = 2, Pixels4 = 3 }
    public enum RenderEngine { Gdi = 0, Direct2D = 1 }
    public enum SGraphPlottingMethod
    {
        None = 0, Line = 1, Point = 2, Bar = 3, LinearBestFit = 4, ThirdOrderBestFit = 5,
        PointsPlusBestFitLine = 6, PointsPlusBestFitCurve = 7
    }
    /// <summary>
    /// Only TopInside is defined in this stub, while the library's table-annotation location enum
    /// offers further positions.
    /// </summary>
    public enum SGraphTALocation { TopInside = 0 }
    public enum ScaleControl { Normal = 0, Log = 1 }
    public enum ShowAxis { All = 0, AxisLabels = 1 }
    public enum TABorder { Square = 0 }
    public enum TextShadows { None = 0 }
    public enum ZoomStyle { None = 0, Rectangle = 1 }
}

namespace Gigasoft.ProEssentials.EventArg
{
    /// <summary>Asks the owner for the text of one grid number.</summary>
    public class CustomGridNumberEventArgs : System.EventArgs
    {
        public double NumberValue { get; set; }
        public string NumberString { get; set; }
    }
}
