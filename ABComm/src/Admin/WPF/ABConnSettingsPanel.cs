using System.Linq;
using TunerCommBase.Forms.OPC;
using TunerCommBase;

namespace ABComm.Admin.WPF
{
    /// <summary>
    /// Pairs the AB view model with the shared OPC settings panel view, so the panel shows the
    /// common OPC connection fields.
    /// </summary>
    public class ABConnectionSettingsPanel : WPFOpcConnSettingsWrapper
    {
        public ABConnectionSettingsPanel()
            :
            base(new ABConnectionSettingsPanelVM(), new BaseOPCConnectionSettingsPanel())
        {

        }   // ABConnectionSettingsPanel() constructor
    }   // ABConnectionSettingsPanel managed wrapper class

    class ABConnectionSettingsPanelVM : BaseOPCConnectionSettingsPanelVM
    {
        /// <summary>
        /// This is defined as a callback from the custom 
        /// job window in case the calling program has already
        /// defined a server configuration.  Otherwise, the
        /// default should just be loaded.
        /// </summary>
        /// <param name="definition">the latest server configuration</param>
        public override void LoadFromDefinition(ServerConfigurationDefinitionBase Definition)
        {
            // The cast throws InvalidCastException when the definition is not an
            // OPCServerConfigurationDefinition. A null passes through the cast unchanged.
            base.StandardLoad((OPCServerConfigurationDefinition)Definition);
        }   // LoadFromDefinition() (from BaseCommSettingsPanel interface)

        /// <summary>
        /// The user has completed the entry and dialog is to be closed
        /// with the selected configuration.  It should be returned to
        /// the caller.
        /// </summary>
        /// <returns>the current configuration</returns>
        public override ServerConfigurationDefinitionBase SaveToDefinition()
        {
            // A fresh ABServerDefinition is built on each save, so the caller gets an AB-typed
            // definition rather than the base OPC type.
            ABServerDefinition myDef = new ABServerDefinition();

            // StandardSave fills in the common OPC fields on the new definition.
            base.StandardSave((OPCServerConfigurationDefinition)myDef);

            return myDef;
        }   // SaveToDefinition() implementation from base class
    }   // ABConnectionSettingsPanelVM class
}   // ABComm.Admin.WPF namespace
