/*
 * Returns the SigSource objects an implementation provides, as an enumerable.
 */
using System.Collections.Generic;

namespace TunerCommBase.Signature.SigManager
{
    public interface ISigXMLSource
    {
        IEnumerable<SigSource> GetSigSources();
    }
}
