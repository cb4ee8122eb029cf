/*
 * Identifies an AB loop by the tag base held in realBase, which LoopId returns; loading a favorite
 * lets the base class read the shared properties and then takes realBase from the loop node's
 * LoopId attribute.
 */
using System.Collections.Generic;
using TunerCommBase;
using System.Xml;

namespace ABComm
{
    public class ABLoopIdentification : LoopIdentificationBase
    {
        public ABLoopIdentification() { }
        //used to create favorite loop
        public ABLoopIdentification(Dictionary<string, string> InputToResponse) : base(InputToResponse)
        {
        }

        public string realBase { get; set; }

        public override string LoopId
        {
            get
            {
                return realBase;
            }
        }

        public override void GetFavoritesInfo(XmlNode LoopNode, out LoopIdentificationBase.PropertyStrings strings)
        {
            base.GetFavoritesInfo(LoopNode, out strings);
            realBase = LoopNode.Attributes["LoopId"].Value;
        }
    }
}
