// Stand-in for the Telerik WinControls base types (RadElement, RadControl, ToggleState), written
// from the callers in this repository: a plain property holder for the element tree and a
// Windows Forms container as the control base.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// The visual element behind a Rad control. Padding set here pads the owning control.
    /// </summary>
    public class RadElement
    {
        private readonly Control owner;
        private readonly List<RadElement> children = new List<RadElement>();

        public RadElement() { }
        public RadElement(Control owner) { this.owner = owner; }

        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public Rectangle ControlBounds { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
        public bool Enabled { get; set; } = true;
        public Color BackColor { get; set; }

        public Padding Padding
        {
            get { return owner != null ? owner.Padding : padding; }
            set { padding = value; if (owner != null) owner.Padding = value; }
        }
        private Padding padding;

        public IList<RadElement> Children { get { return children; } }

        public RadElement GetChildAt(int index)
        {
            return children[index];
        }
    }

    /// <summary>
    /// Base of the Rad container controls.
    /// </summary>
    public class RadControl : UserControl, ISupportInitialize
    {
        private RadElement rootElement;

        [Browsable(false)]
        public RadElement RootElement
        {
            get { return rootElement ?? (rootElement = new RadElement(this)); }
        }

        public string ThemeName { get; set; }

        public RadElement GetChildAt(int index)
        {
            return RootElement.GetChildAt(index);
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }
}
