using System.Xml;
using TunerCommBase;

namespace AdminToolBase
{
    /// <summary>
    /// A settings panel of the configuration tool. The host sets SharedInfo, myMFGInfo and
    /// Settings, then calls ReadFromSettings; WriteToSettings puts the panel's part back into
    /// Settings before the host saves it.
    /// </summary>
    public interface IXML
    {
        XmlDocument Settings { get; set; }
        GlobalInfo SharedInfo { get; set; }
        MFGInfo myMFGInfo { get; set; }
        void ReadFromSettings();
        void WriteToSettings();
    }
}
