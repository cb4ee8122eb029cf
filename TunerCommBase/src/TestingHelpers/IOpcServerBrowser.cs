/*
 * Returns the list of available server names through an out string array.
 */
using OPC.Common;
using System;
namespace TunerCommBase.TestingHelpers
{
    public interface IOpcServerBrowser
    {
        void GetServerList(out String[] Servers);
    }
}
