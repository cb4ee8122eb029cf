/*
 * Supplies the OPC server search panel with a view model whose base is built without any server
 * definition.
 */
using TunerCommBase;
using TunerCommBase.Forms.OPC;

namespace NorteVik.Admin.OPC
{
    /// <summary>
    /// View model for FindOPCServerPanel.
    /// </summary>
    public class OBBEVEXFindOPCServerPanelVM : FindOPCServerPanelVM
    {
        public OBBEVEXFindOPCServerPanelVM() :
            base((OPCServerConfigurationDefinition)null)
        {
        }
    }
}
