using System;
using System.Windows.Forms;
using TunerCommBase.Coordination;
using System.Xml;
using C1.Win.C1Ribbon;

namespace TunerCommBase
{
    /// <summary>
    /// A base control from which all tuning panel extend
    /// </summary>
    public class TunerPanelBase : UserControl, ItunerPanel, IXMLSaveRestore
    {

        /// <summary>
        /// Returns null unless overridden, so a panel that adds no ribbon tab can leave this as is.
        /// </summary>
        public virtual RibbonTab RibbonTab
        {
            get { return null; }
        }

        #region Interface Implementations

        /// <summary>
        /// Defaults to false, so a step panel that does not override this never lets the user move
        /// on to the next step.
        /// </summary>
        public virtual bool OkToGoToNextStep
        {
            get { return false; }
        }

        private EventHandler _NextOk_Changed;

        private bool _FirstTimeInStep = false;

        public virtual bool FirstTimeInStep
        {
            get { return _FirstTimeInStep; }
            set { _FirstTimeInStep = value; }
        }

        /// <summary>
        /// This event gets called whenever NextOk changes, and it changes whenever the user needs to do something on the tuning panel itself before continuing.
        /// </summary>
        public virtual event EventHandler NextOk_Changed
        {
            add { _NextOk_Changed += value; }
            remove { _NextOk_Changed -= value; }
        }

        public virtual void SetNextOk(bool value) {}

        public virtual void CommandLineStart() { }

        public virtual void LinkWithCoordinator(StaticData Static, ConfigData Config, CommCoordinator Comm, MFGInfo MFG, object Flags) { }

        /// <summary>
        /// These explicit interface members forward to the inherited Control properties, so setting
        /// them through ItunerPanel moves, resizes or hides this control itself.
        /// </summary>
        bool ItunerPanel.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        int ItunerPanel.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        int ItunerPanel.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        int ItunerPanel.Left
        {
            get { return this.Left; }
            set { this.Left = value; }
        }

        int ItunerPanel.Top
        {
            get { return this.Top; }
            set { this.Top = value; }
        }

        #endregion

        #region Settings

        /// <summary>
        /// This function should add whatever it wants to have loaded right away into an XML node.
        /// </summary>
        /// <param name="ToThisNode"></param>
        public virtual void AddSaveData(XmlNode ToThisNode) {}

        /// <summary>
        /// This function should restore whatever it wants restored right away.
        /// </summary>
        /// <param name="FromThisNode">The node holding the saved settings of this panel.</param>
        public virtual void RestoreFromXml(XmlNode FromThisNode) { }

        /// <summary>
        /// The name under the device type for the restored settings to be found.
        /// </summary>
        public virtual string MyRestoreNodeName { get { return null; } }

        public virtual void Restore() { }

        #endregion

        /// <summary>
        /// Returns null unless overridden, so callers get no copy from a panel that does not
        /// override this.
        /// </summary>
        public virtual TunerPanelBase FreshCopy() { return null; }
    }
}
