/*
 * Hands out a new OpcServerWrapper on each request for an IOpcServer.
 */
namespace TunerCommBase.TestingHelpers
{
    public class OpcServerWrapperFactory : IOpcServerFactory
    {
        public IOpcServer GetIOpcServer()
        {
            return new OpcServerWrapper();
        }
    }
}
