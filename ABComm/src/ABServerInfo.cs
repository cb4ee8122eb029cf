/*
 * Holds the connection details of one AB OPC server, read from an XML settings node: the name used
 * to connect, a display name, and optional remote host and login data.
 */
using System;
using TunerCommBase;
using System.Xml;
using OPC.Common;

namespace ABComm
{
    public class ABServerInfo : ServerInfoBase
    {

        public ABServerInfo()
        {
        }

        public override string ToString()
        {
            return FriendlyName == null || FriendlyName == "" ? Name : FriendlyName;
        }

        private Host opcHostInfo;

        public Host OPCHostInfo
        {
            get { return opcHostInfo; }
            set { opcHostInfo = value; }
        }

        public override void LoadFromSettings(XmlNode XmlCommSettings)
        {
            try
            {
                // A missing attribute throws inside the try, and that exception is replaced by one
                // generic message; the settings node is stored only after every value has been
                // read.
                string commpName = XmlCommSettings.Attributes["computerName"].Value;
                FriendlyName = XmlCommSettings.Attributes["friendlyName"].Value;
                string clsid = XmlCommSettings.Attributes["CLSID"].Value;

                string pId = XmlCommSettings.Attributes["ProgID"].Value;

                bool bSecure = XmlCommSettings.Attributes["UseLogin"].Value.ToLower() == "true";
                string user = XmlCommSettings.Attributes["Username"].Value;
                string pwd = XmlCommSettings.Attributes["Password"].Value;

                // The CLSID is preferred, and the ProgID is used only when the CLSID attribute is
                // empty.
                Name = clsid == "" ? pId : clsid;

                // An empty computer name means a local server, and the scan then connects by name
                // only; credentials are kept only when UseLogin is true in any letter case.
                if (commpName == "")
                    OPCHostInfo = null;
                else
                {
                    OPCHostInfo = new Host();
                    OPCHostInfo.HostName = commpName;
                    OPCHostInfo.UserName = bSecure ? user : "";
                    OPCHostInfo.Password = bSecure ? pwd : "";
                }
                this.XmlCommSettings = XmlCommSettings;
            }
            catch
            {
                throw new Exception("Comm Settings improperly Specified");
            }
        }
    }
}
