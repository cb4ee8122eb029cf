/*
 * A WinForms panel that draws a large header text and a smaller description side by side over a
 * vertical gradient, with a raised border on its right and bottom edges. The text setters store
 * the new value, recompute cached draw positions by measuring the text, and invalidate, so OnPaint
 * only reads the cached coordinates. Positions are first computed in OnHandleCreated and again on
 * each Refresh. UseAltText chooses whether the alt text or the description is measured and drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Design;

namespace LP_Tuner.Forms.Panels
{
    public class HeaderPanel : Panel 
    {
        private const int HeaderStartX = 3;
      
        private string _HeaderText = @"Header:";
        private string _DescriptionText = "description";
        private string _AltText = "alt-description";
        /// <summary>
        /// When true, both measuring and painting use _AltText in place of _DescriptionText.
        /// </summary>
        bool _useAltText = false;

        private Font HeaderFont = new Font("Microsoft Sans Serif", 16, FontStyle.Regular);
        private Font DescriptionFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);

        /// <summary>
        /// Cached draw coordinates, zero until the handle is created or a setter measures the text.
        /// </summary>
        private int DescriptionStartX = 0;
        private int HeaderStartY = 0;
        private int DescriptionStartY = 0;

        private System.ComponentModel.IContainer components = null;

        public HeaderPanel()
        {
            // Anchoring top, left and right lets the panel stretch horizontally with its container
            // while its height stays fixed.
            Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            
            Height = 45;
            InitializeComponent();
        }

        [DefaultValue("Header:"), Category("Header Stuff"), Browsable(true),
                Description("The Main Text of the Header")]
        public string HeaderText
        {
            get { return _HeaderText; }
            set 
            { 
                _HeaderText = value;
                // The header width decides where the description starts, so only this setter moves
                // DescriptionStartX; the description setters change only the vertical position.
                initHeaderLocations();
                Invalidate();
            }
        }

        [DefaultValue("description"), Category("Header Stuff"), Browsable(true),
                Description("The Descriptive Text of the Header")]
        public string DescriptionText
        {
            get { return _DescriptionText; }
            set 
            { 
                _DescriptionText = value;
                initDescriptionLocations();
                Invalidate();
            }
        }

        [
             DefaultValue("alt-description"), Category("Header Stuff"), Browsable(true),
             Description("Alt-Text of the Header")
        ]

        public string AltText
        {
            get { return _AltText; }
            set 
            { 
                _AltText = value;
                // The measured string follows UseAltText, so a new alt text changes the layout
                // only while alt text is shown.
                initDescriptionLocations();
                Invalidate();
            }
        }
        [Category("Header Stuff"), Browsable(true)]
        [DefaultValue(false)]
        [Description("Use Alt text?")]
        public bool UseAltText
        {
            get { return _useAltText; }
            set 
            { 
                _useAltText = value;
                initDescriptionLocations();
                Invalidate();
            }
        }


        private void initHeaderLocations()
        {
            // Each call measures with a fresh Graphics from the panel, at the 16 pt header font.
            SizeF strSize = CreateGraphics().MeasureString(_HeaderText, HeaderFont);

            // Centers the text vertically: with a client height of 45 and a measured height of 25,
            // the header is drawn at y = (45 - 25) * 0.5 = 10.
            HeaderStartY = (int)((ClientSize.Height - strSize.Height) * 0.5);
            // The description starts 6 px past the header's measured width, which leaves a 3 px
            // gap after the header drawn at x = 3. For example, a header 80 px wide puts the
            // description at x = 86. Only the header setter, handle creation and Refresh update this value.
            DescriptionStartX = (int)(6 + strSize.Width); 
        }
        private void initDescriptionLocations()
        {
            SizeF strSize = CreateGraphics().MeasureString((_useAltText? _AltText:_DescriptionText), DescriptionFont);
            // Centered on its own because the 12 pt font is shorter than the header font, so the
            // two texts usually get different y values.
            DescriptionStartY = (int)((ClientSize.Height - strSize.Height) * 0.5);
        }

        /// <summary>
        /// This re-measures both texts before repainting. Positions are first measured when the
        /// handle is created.
        /// </summary>
        public override void Refresh()
        {
            // Re-measuring here picks up a changed client height before base.Refresh repaints.
            initHeaderLocations();
            initDescriptionLocations();

            base.Refresh();
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            // The base call runs first so the handle exists before text is measured.
            base.OnHandleCreated(e);
            initHeaderLocations();
            initDescriptionLocations();
        }

        protected override void OnPaint(PaintEventArgs e)
        {            
            base.OnPaint(e);

            // The 90 degree angle makes the gradient run top to bottom, from white into the
            // parent's back color; this reads Parent, so the panel is painted inside a parent.
            e.Graphics.FillRectangle(
                new LinearGradientBrush(ClientRectangle,
                    Color.White, Parent.BackColor, 90f),
                    ClientRectangle
                    );

            // Both texts turn gray while the panel is disabled.
            e.Graphics.DrawString(_HeaderText, HeaderFont,
                Enabled? SystemBrushes.ControlText : SystemBrushes.GrayText, new PointF(HeaderStartX, HeaderStartY));
            e.Graphics.DrawString(_useAltText? _AltText: _DescriptionText, DescriptionFont, 
                Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new PointF(DescriptionStartX, DescriptionStartY));

            // Left and top get zero width and no style, so only a 1 px outset line shows on the
            // right and bottom.
            ControlPaint.DrawBorder(e.Graphics,
                ClientRectangle,
                SystemColors.ActiveBorder, 0, ButtonBorderStyle.None /* left */,
                SystemColors.ActiveBorder, 0, ButtonBorderStyle.None/* top */,
                SystemColors.ActiveBorder, 1, ButtonBorderStyle.Outset/* right */,
                SystemColors.ActiveBorder, 1, ButtonBorderStyle.Outset/* bottom */
                );


        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion


    }
}
