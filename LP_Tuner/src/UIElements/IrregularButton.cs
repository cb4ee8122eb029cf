using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.UIElements
{
    /// <summary>
    /// A picture button whose clickable area follows its image: the image list holds the normal
    /// (0), mouse-over (1) and pressed (2) pictures, and their transparent pixels are left out.
    /// </summary>
    public class IrregularButton : Button
    {
        public IrregularButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
        }

        private void ShowImage(int index)
        {
            if (ImageList != null && index < ImageList.Images.Count) ImageIndex = index;
        }

        protected override void OnMouseEnter(System.EventArgs e) { ShowImage(1); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { ShowImage(0); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { ShowImage(2); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { ShowImage(1); base.OnMouseUp(e); }

        protected override void OnSizeChanged(System.EventArgs e) { base.OnSizeChanged(e); UpdateRegion(); }

        /// <summary>Clips the button to the non-transparent pixels of the normal image.</summary>
        private void UpdateRegion()
        {
            if (ImageList == null || ImageList.Images.Count == 0 || Width <= 0 || Height <= 0) return;
            using (Bitmap b = new Bitmap(ImageList.Images[0], Size))
            {
                Region r = new Region(Rectangle.Empty);
                bool any = false;
                for (int y = 0; y < b.Height; y++)
                    for (int x = 0; x < b.Width; x++)
                        if (b.GetPixel(x, y).A > 0) { r.Union(new Rectangle(x, y, 1, 1)); any = true; }
                if (any) Region = r; else r.Dispose();
            }
        }
    }
}
