/*
 * Contract for finding a LoopSignature by display name and listing every signature as a read-only
 * collection.
 */
using System.Collections.ObjectModel;
using TunerCommBase.Signature;

namespace LP_Tuner.TestingHelpers
{
    public interface ISigProvider
    {
        LoopSignature FindSig(string displayname);
        ReadOnlyCollection<LoopSignature> Signatures { get; }
    }
}
