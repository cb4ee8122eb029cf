using System;
using System.Windows.Forms;

namespace TunerCommBase
{
    /// <summary>
    /// Base control for the panel shown beside the main tuning panel. 
    /// </summary>
    public class TuningPlateBase : UserControl
    {
        /// <summary>
        /// Link the tuning plate with the various coordinators.
        /// </summary>
        /// <param name="Config">
        /// Object with various types of configuration data. 
        /// </param>
        /// <param name="Static">
        /// Object with various data pertaining to the currently loaded PID. 
        /// </param>
        public virtual void LinkWithCoordinators(ConfigData Config, StaticData Static) { }

    }
}
