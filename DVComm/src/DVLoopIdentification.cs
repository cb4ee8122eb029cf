/*
 * Identifies a loop by its base name. LoopId returns realBase, which is set directly or read from
 * the LoopId attribute of a favourites XML node after the base class reads its own data.
 */
using System.Collections.Generic;
using System.Xml;
using TunerCommBase;


namespace DVComm
{
	public class DVLoopIdentification : LoopIdentificationBase
	{
		private string _realBase;

		public string realBase { get { return _realBase; } set { _realBase = value; } }

		public DVLoopIdentification(): base()
		{
		}


		public DVLoopIdentification(Dictionary<string, string> InputToResponse) : base(InputToResponse)
		{ }

		public override string LoopId
		{
			get
			{
				return realBase;
			}
		}


		public override void GetFavoritesInfo(XmlNode LoopNode, out PropertyStrings strings)
		{
			base.GetFavoritesInfo(LoopNode,out strings);

			realBase = LoopNode.Attributes["LoopId"].Value;
		}
	}
}
