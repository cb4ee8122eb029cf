/*
 * Produces an IOpcServer instance through a single factory method.
 */
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
    public interface IOpcServerFactory
    {
        IOpcServer GetIOpcServer();
    }
}
