/*
 * Two-value enum choosing between a set-point response and a disturbance response.
 */
using System.Windows.Forms;

namespace TunerCommBase
{
    public enum PIDResponseType { SetPointResponse, DisturbanceResponse }
}
