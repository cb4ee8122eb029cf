using System;
using System.Windows.Forms;
using System.Drawing;

namespace TunerCommBase.UIElements
{
    using Forms;

    /// <summary>
    /// touchTextBox is a control which shows a label by default and will switch to a textbox on click when the textbox is enabled.
    /// This implementation is intended to allow the use of tuner panels on systems without a physical keyboard attached.
    /// </summary>
    public partial class touchTextBox : UserControl
    {
        private bool touch = false;
        private string header = "";
        private bool enabled = true;
        private bool readOnly = false;

        /// <summary>
        /// Base constructor. Just sets up forms.
        /// </summary>
        public touchTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Headerstring is the string that shows up on the number input dialog.
        /// </summary>
        public string Header { get => header; set => header = value; }

        /// <summary>
        /// Swaps which child is shown. The designer starts label1 hidden, so the textbox shows
        /// until this is set true. Text and BackColor written before a switch stay on the control
        /// that is then hidden.
        /// </summary>
        public bool Touch
        {
            get => touch;
            set
            {
                touch = value;
                label1.Visible = touch;
                textBox1.Visible = !touch;
            }
        }

        /// <summary>
        /// This hides Control.Enabled, so the UserControl itself stays enabled. Only textBox1 is
        /// disabled and the label is greyed. The flag stops label clicks in label1_Click. Code that
        /// holds this control as a Control reaches the base property instead.
        /// </summary>
        public new bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                textBox1.Enabled = value;
                label1.ForeColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
                label1.BackColor = enabled ? SystemColors.Window : SystemColors.ControlLight;
            }
        }

        public override Color BackColor
        {
            get { return touch ? label1.BackColor : textBox1.BackColor; }

            set { if (touch) label1.BackColor = value; else textBox1.BackColor = value; }
        }

        public override bool Focused
        {
            // Returns false from a non-UI thread instead of touching the child controls.
            get { if (InvokeRequired) return false; else return touch ? label1.Focused : textBox1.Focused; }
        }

        /// <summary>
        /// Text is the text currently on either the textbox or label, whichever is currently active.
        /// </summary>
        public override string Text
        {
            set { if (touch) label1.Text = value; else textBox1.Text = value; }
            get { return touch ? label1.Text : textBox1.Text; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                textBox1.ReadOnly = value;
                // The label colours are set whatever the value is. Whichever of ReadOnly or
                // Enabled was set last decides them.
                label1.ForeColor = SystemColors.ControlText;
                label1.BackColor = SystemColors.ControlLight;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            if (!enabled || ReadOnly) return;

            dlgEnterNumber numberDialog = new dlgEnterNumber();
            numberDialog.Text = header;
            // ShowDialog blocks until the dialog closes. Only an entry that is not cancelled
            // replaces the text.
            numberDialog.ShowDialog();
            if (!numberDialog.Cancelled)
            {
                label1.Text = numberDialog.textVal;
                // Raises KeyPress with Enter, so listeners handle a dialog entry the same way as
                // Enter typed in the textbox.
                this.OnKeyPress(new KeyPressEventArgs((char)Keys.Enter));
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
        }
    }
    /// <summary>
    /// flashyTouchTextBox adds the ability to override the background colors for a while.
    /// </summary>
    public class flashyTouchTextBox : touchTextBox
    {
        /// <summary>
        /// This is a Windows Forms timer, so ticks run on the UI thread and may set BackColor
        /// directly.
        /// </summary>
        private Timer flashTimer = new Timer();
        private float upStep;
        private float downStep;
        private float currentfade = 0;
        private float curStep;
        private Color StartColor;
        private Color EndColor;

        public flashyTouchTextBox()
        {
            flashTimer.Enabled = false;
            flashTimer.Interval = 50;
            flashTimer.Tick += new EventHandler(flashTimer_Tick);

        }

        /// <summary>
        /// This function will cause the tunertextbox to display the color passed for the specified interval then revert to the starting color.
        /// </summary>
        /// <param name="toThisColor">Color to display.</param>
        /// <param name="uptime">ms from default to full color.</param>
        /// <param name="downtime">ms from full color back to the starting color.</param>
        public void Flash(Color toThisColor, int uptime, int downtime)
        {
            // StartColor is captured only when no flash is in progress. A flash started mid-fade
            // therefore returns to the original colour, not to the blended one.
            if (currentfade == 0) StartColor = this.BackColor;
            EndColor = toThisColor;
            // With a 50 ms interval, uptime 200 gives 0.25 per tick (4 ticks up) and downtime 500
            // gives -0.1 (10 ticks back). A zero time gives an infinite step, so that phase ends
            // after one tick.
            upStep = (float)flashTimer.Interval / (float)uptime;
            downStep = -(float)flashTimer.Interval / (float)downtime;
            curStep = upStep;
            flashTimer.Enabled = true;
        }

        private void flashTimer_Tick(object sender, EventArgs e)
        {
            currentfade += curStep;
            // Clamped at 1 so the fall starts from full colour.
            if (currentfade >= 1)
            {
                curStep = downStep;
                currentfade = 1;
            }
            else if (currentfade <= 0)
            {
                // The timer stops at 0, but this tick still paints, so the final colour is exactly
                // StartColor.
                flashTimer.Enabled = false;
                currentfade = 0;
            }
            // Linear blend per channel. At fade 0.25 from 0 to 255, red is 63, because the cast
            // truncates 63.75.
            int red = (int)(EndColor.R * currentfade + (StartColor.R * (1 - currentfade)));
            int green = (int)(EndColor.G * currentfade + (StartColor.G * (1 - currentfade)));
            int blue = (int)(EndColor.B * currentfade + (StartColor.B * (1 - currentfade)));
            // FromArgb with three values gives full alpha.
            Color thiscolor = Color.FromArgb(red, green, blue);
            this.BackColor = thiscolor;
            // Repaints at once instead of waiting for the next paint message.
            this.Refresh();
        }




    }
}
