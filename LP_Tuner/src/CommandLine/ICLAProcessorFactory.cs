/*
 * Contract for any type that hands out an ICommandLineArgsProcessor when asked.
 */
namespace LP_Tuner.CommandLine
{
    public interface ICLAProcessorFactory
    {
        ICommandLineArgsProcessor GetCLAProcessor();
    }
}
