/*
 * Contract for processing the argument list against a CommCoordinator and then exposing a
 * LoopIdentificationBase through LoopIdent.
 */
using System.Collections.ObjectModel;
using TunerCommBase.Coordination;
using TunerCommBase;

namespace LP_Tuner.CommandLine
{
    public interface ICommandLineArgsProcessor
    {
        void Process(ReadOnlyCollection<string> args, CommCoordinator Coord);
        LoopIdentificationBase LoopIdent { get; }
    }
}
