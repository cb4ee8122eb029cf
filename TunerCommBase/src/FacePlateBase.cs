//Windows dependancy
using System.Windows.Forms;



namespace TunerCommBase
{
    public class FacePlateBase : UserControl
    {
        /// <summary>
        /// Empty virtual hook; a subclass can override it to take the config, static data and
        /// manufacturer objects passed in.
        /// </summary>
        public virtual void LinkWithCoordinators(ConfigData Config, StaticData Static, MFGInfo MFG)
        {
        }
    }
}
