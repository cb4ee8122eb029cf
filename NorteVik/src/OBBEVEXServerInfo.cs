/*
 * Holds connection details for one OPC server, read from a comm-settings XML node.
 * LoadFromSettings requires all seven attributes. It sets Name and FriendlyName and builds a host
 * record only when a remote computer is named.
 */
using System;
using System.Xml;
using TunerCommBase.Coordination;

namespace NorteVik
{
    public class OBBEVEXServerInfo : TunerCommBase.ServerInfoBase
    {
        OPC.Common.Host n;

        public OBBEVEXServerInfo()
        {
        }

        public OPC.Common.Host OPCHostInfo
        {
            get { return this.n; }
            set { this.n = value; }
        }

        public override string ToString()
        {
            // If FriendlyName is null or empty, the display text falls back to Name.
            return (FriendlyName == null || FriendlyName == "") ? Name : FriendlyName;
        }

        public override void LoadFromSettings(XmlNode XmlCommSettings) 
        {
            try
            {
                string ComputerName = XmlCommSettings.Attributes["computerName"].Value;
                FriendlyName = XmlCommSettings.Attributes["friendlyName"].Value;
                string cslid = XmlCommSettings.Attributes["CLSID"].Value;
                string progid = XmlCommSettings.Attributes["ProgID"].Value;
                bool useLogin = (XmlCommSettings.Attributes["UseLogin"].Value).ToLower() == "true";
                string username = XmlCommSettings.Attributes["Username"].Value;
                string password = XmlCommSettings.Attributes["Password"].Value;

                // An empty CLSID makes the ProgID the server name. For example, CLSID "" and
                // ProgID "A.B" give Name "A.B".
                Name = cslid == "" ? progid : cslid;

                // A null host makes the scanner connect by server name alone; credentials are
                // blanked unless UseLogin reads "true" in any letter case.
                if (ComputerName == "") OPCHostInfo = null;
                else
                {
                    OPCHostInfo = new OPC.Common.Host();
                    OPCHostInfo.HostName = ComputerName;
                    OPCHostInfo.UserName = useLogin ? username : "";
                    OPCHostInfo.Password = useLogin ? password : "";
                }

                this.XmlCommSettings = XmlCommSettings;
            }
            catch 
            {
                // Any failure, including a missing attribute, is replaced by this single generic
                // exception, so the original cause is not passed on.
                throw new Exception("Comm Settings improperly Specified");
            }
        }
    }
}
