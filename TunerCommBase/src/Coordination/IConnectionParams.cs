/*
 * Declares a settable user name and settable lists of State and Mode values.
 */
using System.Collections.Generic;

namespace TunerCommBase.Coordination
{
    public interface IConnectionParams
    {
        string UserName { get; set; }
        List<State> States { get; set; }
        List<Mode> Modes { get; set; }
    }
}
