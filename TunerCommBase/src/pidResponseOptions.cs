/*
 * Holds a PID response style and multiplier; new instances default to SetPointResponse with
 * multiplier 1.
 */
namespace TunerCommBase {
    public class pidResponseOptions {
        public PIDResponseType PIDResponseStyle;
        public float Multiplier;

        public pidResponseOptions() {
            Multiplier = 1;
            PIDResponseStyle = PIDResponseType.SetPointResponse;
        }
    }
}
