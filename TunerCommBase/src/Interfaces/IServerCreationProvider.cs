/*
 * Extends IFileLocationsPanelProvider with two ways to get an empty
 * ServerConfigurationDefinitionBase: from a comm XML node or from a provider id.
 */
using System.Windows.Forms;
using System.Xml;

namespace TunerCommBase.Interfaces
{
    public interface IServerCreationProvider : IFileLocationsPanelProvider
    {
        ServerConfigurationDefinitionBase GetEmptyServerDefinition(XmlNode CommNode);

        ServerConfigurationDefinitionBase GetEmptyServerDefinition(string ProviderId);

    }
}
