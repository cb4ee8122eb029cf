/*
 * Provides the connection-settings panel for this server type. It pairs the shared OPC settings
 * view with a view model whose load and save both go through the base class's standard OPC field
 * handling.
 */
using System.Windows;
using System.Windows.Controls;
using TunerCommBase;
using TunerCommBase.Forms;
using TunerCommBase.Signature;

using TunerCommBase.Forms.OPC;

namespace DVComm.Admin
{
	internal class DVConnectionSettingsPanel : WPFOpcConnSettingsWrapper
	{
		public DVConnectionSettingsPanel()
			: base(new DVConnectionSettingsPanelVM(), new BaseOPCConnectionSettingsPanel())
		{

		}
	}
	public class DVConnectionSettingsPanelVM : BaseOPCConnectionSettingsPanelVM
	{
		public DVConnectionSettingsPanelVM()
		{ 

		}

		public override void LoadFromDefinition(ServerConfigurationDefinitionBase Definition)
		{
			base.StandardLoad((OPCServerConfigurationDefinition)Definition);

		}
		public override ServerConfigurationDefinitionBase SaveToDefinition()
		{
			// Saving always builds a fresh DVServerDefinition, whatever definition was loaded.
			DVServerDefinition def = new DVServerDefinition();
			base.StandardSave(def);
			return def;
		}
	}
}
