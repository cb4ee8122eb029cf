/*
 * Reads one server's connection settings from XML attributes into a display name, a server name
 * and optional remote-host credentials, and keeps the XML node.
 */
using System;
using System.Xml;
using TunerCommBase;

namespace DVComm
{
	public class DVServerInfo: ServerInfoBase
	{
		private OPC.Common.Host _opcHostInfo;

		public DVServerInfo() : base(){}

		public OPC.Common.Host OPCHostInfo { get { return _opcHostInfo; } set { _opcHostInfo = value; } }

		public override void LoadFromSettings(XmlNode XmlCommSettings)
		{
			// Every listed attribute must be present; any failure is rethrown as one generic
			// settings error.
			try
			{
			string computerName = XmlCommSettings.Attributes["computerName"].Value;
				FriendlyName = XmlCommSettings.Attributes["friendlyName"].Value;
			string clsid = XmlCommSettings.Attributes["CLSID"].Value;
			string progid =  XmlCommSettings.Attributes["ProgID"].Value;
			bool useLogin =  (XmlCommSettings.Attributes["UseLogin"].Value.ToLower() == "true");
			string username = XmlCommSettings.Attributes["Username"].Value;
			string password =  XmlCommSettings.Attributes["Password"].Value;
				// A non-empty CLSID is used as the server name in preference to the ProgID.
				Name = clsid == "" ? progid : clsid;
			// An empty computer name leaves no host info, so DVServerScan connects by name alone.
			// Credentials are kept only when UseLogin is "true", ignoring case.
			if (computerName == "")
			{
				OPCHostInfo = null;
			}
			else
			{
				OPCHostInfo = new OPC.Common.Host();
				OPCHostInfo.HostName = computerName;
					OPCHostInfo.UserName = useLogin ? username : "";
					OPCHostInfo.Password = useLogin ? password : "";
			}
			this.XmlCommSettings = XmlCommSettings;
			}
			catch 
			{
				throw new Exception("Comm Settings improperly Specified");
			}
		}

		public override string ToString()
		{
			return (FriendlyName == null || FriendlyName == "") ? Name : FriendlyName;
		}
	}
}
