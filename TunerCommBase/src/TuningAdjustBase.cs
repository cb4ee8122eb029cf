using System;
using System.Windows.Forms;
using JalsaLia.ControllerSpecification;
using System.Xml;

namespace TunerCommBase
{
    /// <summary>
    /// Tuning adjust base class for tuning adjust panels.
    /// </summary>
    public class TuningAdjustBase : UserControl, IXMLSaveRestore
    {
        private EventHandler _PleaseRedrawTrends;
        /// <summary>
        /// Starts at 0 until a caller sets it.
        /// </summary>
        private int _SelectedPID = 0;
        /// <summary>
        /// Plain flag that starts false; nothing in this class reads it.
        /// </summary>
        private bool _UserSelected = false;

        /// <summary>
        /// This function gets called by the TunerPlugin object to link the TuningAdjustBase to the PID.
        /// </summary>
        /// <param name="pid">Reference to the pid controller this adjust knob is hooked to.</param>
        public virtual void Initialize(pid pid, object ConfigData) 
        {
        }

        /// <summary>
        /// Handlers are kept in a private field, so a derived class that needs to raise this event
        /// must override it with its own storage.
        /// </summary>
        public virtual event EventHandler PleaseRedrawTrends
        {
            add { _PleaseRedrawTrends += value; }
            remove { _PleaseRedrawTrends -= value; }
        }

        /// <summary>
        /// Adds the save data needed for this panel into an xml node.
        /// </summary>
        /// <param name="ToThisNode"></param>
        public virtual void AddSaveData(XmlNode ToThisNode)
        { }

        /// <summary>
        /// Implement to restore previous settings from an XmlNode.
        /// </summary>
        /// <param name="FromThisNode"></param>
        public virtual void RestoreFromXml(XmlNode FromThisNode) { }


        /// <summary>
        /// SelectedPID is the pid that the tuning adjust panel is currently configured to be interacting with.
        /// </summary>
        public virtual int SelectedPID
        {
            get { return _SelectedPID; }
            set { _SelectedPID = value; }
        }

        public virtual bool UserSelected
        {
            get { return _UserSelected; }
            set { _UserSelected = value; }
        }

        /// <summary>
        /// The name of the node under which the settings of this panel are saved.
        /// </summary>
        public string MyRestoreNodeName { get; set; }

    }
}
