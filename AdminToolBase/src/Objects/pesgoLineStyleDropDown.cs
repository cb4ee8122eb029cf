using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AdminToolBase.Objects
{
    /// <summary>
    /// Owner-drawn list of chart line styles: each item shows a sample of its line beside its name.
    /// The items are, by index, thin, dash, dot, dash-dot, dash-dot-dot, 2-point and 3-point lines
    /// (TrendOptionsPanel fills them in that order).
    /// </summary>
    public class pesgoLineStyleDropDown : ComboBox
    {
        private static readonly DashStyle[] Dashes = { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot, DashStyle.Solid, DashStyle.Solid };
        private static readonly float[] Widths = { 1, 1, 1, 1, 1, 2, 3 };

        public pesgoLineStyleDropDown()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = 17;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                int i = e.Index < Dashes.Length ? e.Index : 0;
                PesgoDrawing.DrawSample(e, Dashes[i], Widths[i], Items[e.Index].ToString());
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// Owner-drawn list of chart grid line styles (the GridStyle names): each item shows a sample
    /// of its grid line beside its name.
    /// </summary>
    public class pesgoGridLineStyleDropDown : ComboBox
    {
        public pesgoGridLineStyleDropDown()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = 17;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string name = Items[e.Index].ToString();
                DashStyle dash = DashStyle.Solid;
                if (name.Contains("Dash") && name.Contains("Dot")) dash = DashStyle.DashDot;
                else if (name.Contains("Dash")) dash = DashStyle.Dash;
                else if (name.Contains("Dot")) dash = DashStyle.Dot;
                PesgoDrawing.DrawSample(e, dash, 1, name);
            }
            e.DrawFocusRectangle();
        }
    }

    internal static class PesgoDrawing
    {
        /// <summary>
        /// Draws a short line in the given style on the left of the item and its name on the right.
        /// </summary>
        public static void DrawSample(DrawItemEventArgs e, DashStyle Dash, float Width, string Text)
        {
            Rectangle r = e.Bounds;
            int lineWidth = r.Width / 2;
            using (Pen pen = new Pen(e.ForeColor, Width))
            {
                pen.DashStyle = Dash;
                int y = r.Top + r.Height / 2;
                e.Graphics.DrawLine(pen, r.Left + 3, y, r.Left + lineWidth - 3, y);
            }
            TextRenderer.DrawText(e.Graphics, Text, e.Font, new Rectangle(r.Left + lineWidth, r.Top, r.Width - lineWidth, r.Height), e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
