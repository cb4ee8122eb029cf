/*
 * Identifies a loop by its ID string. Either constructor can set that ID, and GetFavoritesInfo
 * overwrites it from a saved favorites node after the base class has read that node.
 */
using System.Collections.Generic;
using System.Xml;

namespace NorteVik
{
    class OBBEVEXLoopIdentification : TunerCommBase.LoopIdentificationBase
    {
        private string Lid;

        public OBBEVEXLoopIdentification(string LoopId)
        {
            Lid = LoopId;
        }

        public OBBEVEXLoopIdentification() { }

        public OBBEVEXLoopIdentification(string LoopId, Dictionary<string, string> InputToResponse)
            : base(InputToResponse)
        {
            Lid = LoopId;
        }

        #region LoopIdentificationBase Members

        public override string LoopId
        {
            get { return Lid; }
        }

        public override void GetFavoritesInfo(XmlNode LoopNode, out TunerCommBase.LoopIdentificationBase.PropertyStrings strings)
        {
            base.GetFavoritesInfo(LoopNode, out strings);
            // The node must carry a LoopId attribute; if it is absent, the indexer returns null
            // and reading Value throws.
            Lid = LoopNode.Attributes["LoopId"].Value;
        }

        #endregion
    }
}
