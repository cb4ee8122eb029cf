/*
 * Exposes the available LoopSignature objects as a read-only collection.
 */
using System.Collections.ObjectModel;

namespace TunerCommBase.Signature.SigManager
{
    public interface ISignatureInfoProvider
    {
        ReadOnlyCollection<LoopSignature> AvailableSignatures { get; }
    }
}
