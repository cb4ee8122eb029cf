// Stand-in for the simple Telerik WinControls UI controls (RadForm, RadButton, RadLabel,
// RadTextBox, RadRadioButton, RadGroupBox, RadPropertyGrid, RadWaitingBar), written from the
// callers in this repository: thin subclasses of the Windows Forms controls that do the same work.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class RadForm : Form
    {
        /// <summary>
        /// ThemeName is only stored, here and on each control in this file, so no theme styles
        /// anything, unlike Telerik, which applies the named theme.
        /// </summary>
        public string ThemeName { get; set; }
    }

    public class RadButton : Button, ISupportInitialize
    {
        private RadElement rootElement;
        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        private RadElement rootElement;
        public RadLabel() { AutoSize = true; }
        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        private RadElement rootElement;
        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        /// <summary>
        /// The NullText below is only stored, so an empty box shows no hint, unlike Telerik, which
        /// draws NullText while the text is empty.
        /// </summary>
        public string ThemeName { get; set; }

        /// <summary>
        /// Hint shown while the box is empty.
        /// </summary>
        public string NullText { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        private RadElement rootElement;
        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        public string ThemeName { get; set; }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return Checked ? ToggleState.On : ToggleState.Off; }
            set { Checked = value == ToggleState.On; }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum HeaderPosition
    {
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// A container with a border and its header text at the top.
    /// </summary>
    public class RadGroupBox : RadControl
    {
        public RadGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Padding = new Padding(2, 18, 2, 2);
        }

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Only stored: OnPaint always draws the header along the top edge, unlike Telerik, which
        /// puts the header on the chosen side.
        /// </summary>
        public HeaderPosition HeaderPosition { get; set; } = HeaderPosition.Top;

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text ?? "", Font);
            int top = textSize.Height / 2;
            Rectangle border = new Rectangle(0, top, Width - 1, Height - top - 1);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawRectangle(pen, border);
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle header = new Rectangle(8, 0, textSize.Width, textSize.Height);
                using (Brush back = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(back, header);
                TextRenderer.DrawText(e.Graphics, Text, Font, header, Enabled ? ForeColor : SystemColors.GrayText);
            }
        }
    }

    /// <summary>
    /// Shows the properties of the selected object, honouring Browsable, Category and DisplayName.
    /// </summary>
    public class RadPropertyGrid : PropertyGrid, ISupportInitialize
    {
        private RadElement rootElement;
        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PropertyGridTableElement : RadElement
    {
        public int MinimumColumnWidth { get; set; }
    }

    /// <summary>
    /// A marquee bar that moves between StartWaiting and StopWaiting.
    /// </summary>
    public class RadWaitingBar : ProgressBar, ISupportInitialize
    {
        private RadElement rootElement;
        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        public string ThemeName { get; set; }

        /// <summary>
        /// ShowText and WaitingIndicatorSize are only stored and change nothing on the bar, unlike
        /// Telerik, where ShowText shows the bar's text.
        /// </summary>
        public bool ShowText { get; set; }
        public Size WaitingIndicatorSize { get; set; }

        public RadWaitingBar()
        {
            Style = ProgressBarStyle.Marquee;
            MarqueeAnimationSpeed = 0;
        }

        public void StartWaiting()
        {
            MarqueeAnimationSpeed = 30;
        }

        public void StopWaiting()
        {
            MarqueeAnimationSpeed = 0;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
