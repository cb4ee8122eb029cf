using System.Collections.Generic;
using System.Xml;
using TunerCommBase.Signature;

namespace TunerCommBase
{
    /// <summary>
    /// Identifies one loop on one server: its tag, signature, the worker that matched it and the
    /// comm that connects to it. Each plug-in derives its own kind and supplies LoopId. Two
    /// identifications are equal when they are of one kind and name the same tag on the same
    /// server, so a loop found again by another scan or signature is the same loop.
    /// </summary>
    public abstract class LoopIdentificationBase
    {
        /// <summary>
        /// The names a favourite stores to find its signature, server and worker again.
        /// </summary>
        public class PropertyStrings
        {
            public string SigName;
            public string ServerTypeName;
            public string ServerFriendlyName;
            public string WorkerUniqueId;
        }

        protected LoopIdentificationBase()
        {
            InputToResponse = new Dictionary<string, string>();
        }

        protected LoopIdentificationBase(Dictionary<string, string> InputToResponse)
        {
            this.InputToResponse = InputToResponse ?? new Dictionary<string, string>();
        }

        public abstract string LoopId { get; }

        public string TagDesignator { get; set; }
        public string CommId { get; set; }
        public string Description { get; set; }
        public LoopSignature Signature { get; set; }
        public ServerInfoBase Server { get; set; }
        public SignatureWorkerBase SigWorker { get; set; }
        public Dictionary<string, string> InputToResponse { get; set; }

        /// <summary>
        /// Writes this loop into a favourites element (attributes read back by GetFavoritesInfo).
        /// </summary>
        public virtual void AddFavoritesInfo(XmlElement LoopNode)
        {
            LoopNode.SetAttribute("TagDesignator", TagDesignator ?? "");
            LoopNode.SetAttribute("LoopId", LoopId ?? "");
            LoopNode.SetAttribute("Signature", Signature == null ? "" : Signature.DisplayName);
            LoopNode.SetAttribute("Description", Description ?? "");
            LoopNode.SetAttribute("WorkerId", SigWorker == null ? "" : SigWorker.UniqueId);
            LoopNode.SetAttribute("ServerType", Server == null ? "" : Server.GetType().Name);
            LoopNode.SetAttribute("ServerFriendlyName", Server == null ? "" : Server.FriendlyName);
            LoopNode.SetAttribute("CommId", CommId ?? "");
            foreach (var pair in InputToResponse)
            {
                XmlElement map = LoopNode.OwnerDocument.CreateElement("InputToResponse");
                map.SetAttribute("Input", pair.Key);
                map.SetAttribute("Response", pair.Value);
                LoopNode.AppendChild(map);
            }
        }

        /// <summary>
        /// Restores what AddFavoritesInfo wrote; the names of the signature, server and worker are
        /// handed back for the caller to look up.
        /// </summary>
        public virtual void GetFavoritesInfo(XmlNode LoopNode, out PropertyStrings strings)
        {
            strings = new PropertyStrings()
            {
                SigName = LoopNode.Attributes["Signature"].Value,
                ServerTypeName = LoopNode.Attributes["ServerType"]?.Value,
                ServerFriendlyName = LoopNode.Attributes["ServerFriendlyName"]?.Value,
                WorkerUniqueId = LoopNode.Attributes["WorkerId"].Value,
            };
            TagDesignator = LoopNode.Attributes["TagDesignator"]?.Value;
            Description = LoopNode.Attributes["Description"].Value;
            CommId = LoopNode.Attributes["CommId"]?.Value;
            InputToResponse = new Dictionary<string, string>();
            foreach (XmlNode map in LoopNode.SelectNodes("InputToResponse"))
                InputToResponse[map.Attributes["Input"].Value] = map.Attributes["Response"].Value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as LoopIdentificationBase;
            return other != null && other.GetType() == GetType() && other.TagDesignator == TagDesignator && other.Server == Server;
        }

        public override int GetHashCode()
        {
            return (TagDesignator ?? "").GetHashCode();
        }
    }
}
