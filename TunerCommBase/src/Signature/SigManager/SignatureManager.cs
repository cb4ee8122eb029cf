using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.IO;
using TunerCommBase.Signature.SigManager;

namespace TunerCommBase.Signature.SigManager
{
	public partial class SignatureManager : ISignatureInfoProvider
	{
		public ReadOnlyCollection<LoopSignature> AvailableSignatures { get; private set; }

		/// <summary>
		/// True only when every lookup name of every PID type is online; a signature with no PID
		/// types is always allowed. OnlineControllers must not be null.
		/// </summary>
		public static bool LiveConnectAllowed(LoopSignature L, string[] OnlineControllers)
		{
			foreach(PIDInfo pidD in L.LoopTags.PIDTypes)
			{
				foreach(string controllerType in pidD.AvailableLookupNames)
				{
					if(!OnlineControllers.Contains(controllerType)) return false;
				}
			}

			return true;
		}

		/// <param name="Settings">the settings controlling what sigs can be displayed</param>
		/// <param name="SigSource">source for the signatures</param>
		/// <param name="OnlineControllerList">a list of currently online controllers. Used to determine if a sig is fullconnect or mapping.</param>
		public SignatureManager(SignatureManagerSettings Settings, ISigXMLSource SigSource, string[] OnlineControllerList = null)
		{
			// A signature that throws or imports as null is skipped without notice. The order
			// follows the source.
			var avail = new List<LoopSignature>();
			foreach (SigSource src in SigSource.GetSigSources())
			{
				try
				{
					var loop = SignatureTools.ImportSignature(src.SourceXml, OnlineControllerList, src.SigName, false);

					//if the loop is successfully imported, add it to the loops I know about.
					if (loop != null)
					{
                        avail.Add(loop);
					}

				}
				catch { /*fail silently*/ }

			}
			AvailableSignatures = avail.AsReadOnly();
		}

	}





	/// <summary>
	/// These settings affect which signatures will be loaded.
	/// </summary>
	public class SignatureManagerSettings
	{
		public Dictionary<string, bool> SelectedSignatures { get; set; }

        /// <summary>
        /// Ignored unless the node name is exactly "SignatureSettings". Existing entries are
        /// cleared. Children lacking attributes, with a non-boolean Selected, or repeating a
        /// DisplayName are skipped, so the first occurrence wins. SelectedSignatures must already
        /// exist.
        /// </summary>
        public void ReadFromXML(XmlNode Node)
        {
            if (Node.Name == "SignatureSettings")
            {
                SelectedSignatures.Clear();
                foreach (XmlNode sig in Node.ChildNodes)
                {
                    try //silently fail
                    {
                        String name = sig.Attributes["DisplayName"].Value;
                        bool selected = bool.Parse(sig.Attributes["Selected"].Value);
                        SelectedSignatures.Add(name, selected);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Writes the layout ReadFromXML reads. bool.ToString gives "True"/"False", which
        /// bool.Parse accepts.
        /// </summary>
        public XmlNode WriteToXml(IXMLNodeWorker w)
        {
            XmlNode sigNode = w.GetNewNode("SignatureSettings");
                foreach (var selectedSig in SelectedSignatures)
                {
                    var signode = w.GetNewNode("Signature");
                    signode.Attributes.Append(w.CreateAttribute("DisplayName", selectedSig.Key));
                    signode.Attributes.Append(w.CreateAttribute("Selected", selectedSig.Value.ToString()));
                    sigNode.AppendChild(signode);
                }

                return sigNode;
        }
	}

    public class SigSource
    {
        public string GroupName { get; set; }
		public string SigName { get; set; }
        public XmlDocument SourceXml { get; set; }

    }

    public class SigXMLFileSource : ISigXMLSource
    {
        List<SigSource> sources = new List<SigSource>();

        /// <summary>
        /// Represents a source of Sigs on the hard disk.
        /// </summary>
        /// <param name="IntrinsicSignaturesPath">the path that contains subfolders, representing collections of sigs.</param>
        /// <param name="CustomSignaturesPath">the path of the directory that contains all the custom sigs.</param>
        public SigXMLFileSource(string IntrinsicSignaturesPath, string CustomSignaturesPath = null)
        {
            if (CustomSignaturesPath != null)
                AddFiles(CustomSignaturesPath, "Custom", sources);

            if (IntrinsicSignaturesPath != null)
            {
                AddFiles(IntrinsicSignaturesPath, "General", sources);

                foreach (string dir in Directory.EnumerateDirectories(IntrinsicSignaturesPath))
                {
                    DirectoryInfo info = new DirectoryInfo(dir);
                    AddFiles(dir, info.Name, sources);
                }
            }

        }

        private void AddFiles(string dir, string GroupName, List<SigSource> sources)
        {
            var files = Directory.EnumerateFiles(dir, "*.xml");
            foreach (string file in files)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while loading.
                    doc.XmlResolver = null;

                    // Files that fail to load or parse are dropped without notice.
                    doc.Load(file);

                    FileInfo info = new FileInfo(file);

                    sources.Add(new SigSource() { GroupName = GroupName, SigName = info.Name, SourceXml = doc });
                }
                catch { }    
            }       
        }

        public IEnumerable<SigSource> GetSigSources()
        {
            // Returns the internal list itself, so callers see and can change it.
            return sources;
        }
    }
}
