// Stand-in for the OPC DA client library's common part (namespaces OPC, OPC.Common, OPC.Data):
// result codes, their descriptions, the OPC exception, the host descriptor and the server browser.
// Written from its callers in this repository; it talks only to the in-process stand-in server (SimServer.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using OPC.Common;
using OPCDA.NET;

namespace OPC.Common
{
  /// <summary>Where a server runs. An empty or null HostName means this machine.</summary>
  public class Host
  {
    public string HostName { get; set; } = "";
    public string UserName { get; set; } = "";
    public string Password { get; set; } = "";
  }
}

namespace OPC.Data
{
  // Named by a using line only (NorteVik YCAOPCComm.cs); the namespace must exist.
  internal static class NamespaceHolder { }
}

namespace OPC
{
  /// <summary>HRESULT tests: negative values are failures, zero and positive ones successes.</summary>
  public static class HRESULTS
  {
    public const int S_OK = 0;
    public const int S_FALSE = 1;
    public const int E_FAIL = unchecked((int)0x80004005);
    public const int E_INVALIDARG = unchecked((int)0x80070057);
    public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
    public const int RPC_S_SERVER_UNAVAILABLE = unchecked((int)0x800706BA);
    public const int OPC_E_INVALIDHANDLE = unchecked((int)0xC0040001);
    public const int OPC_E_BADTYPE = unchecked((int)0xC0040004);
    public const int OPC_E_UNKNOWNITEMID = unchecked((int)0xC0040007);
    public const int OPC_E_INVALIDITEMID = unchecked((int)0xC0040008);
    public const int OPC_E_UNKNOWNPATH = unchecked((int)0xC004000A);
    public const int OPC_E_INVALID_PID = unchecked((int)0xC0040203);

    public static bool Succeeded(int hr) { return hr >= 0; }
    public static bool Failed(int hr) { return hr < 0; }
  }

  public static class ErrorDescriptions
  {
    private static readonly Dictionary<int, string> texts = new Dictionary<int, string>
    {
      { HRESULTS.S_OK, "The operation succeeded." },
      { HRESULTS.S_FALSE, "The operation succeeded with one or more errors." },
      { HRESULTS.E_FAIL, "Unspecified error." },
      { HRESULTS.E_INVALIDARG, "An argument is invalid." },
      { HRESULTS.REGDB_E_CLASSNOTREG, "The OPC server is not registered on this computer." },
      { HRESULTS.RPC_S_SERVER_UNAVAILABLE, "The RPC server is unavailable." },
      { HRESULTS.OPC_E_INVALIDHANDLE, "The value of the handle is invalid." },
      { HRESULTS.OPC_E_BADTYPE, "The server cannot convert the data between the requested data type and the canonical data type." },
      { HRESULTS.OPC_E_UNKNOWNITEMID, "The item ID is not defined in the server address space." },
      { HRESULTS.OPC_E_INVALIDITEMID, "The item ID does not conform to the server's syntax." },
      { HRESULTS.OPC_E_UNKNOWNPATH, "The item's access path is not known to the server." },
      { HRESULTS.OPC_E_INVALID_PID, "The property ID is not valid for the item." },
    };

    public static string GetErrorDescription(int hr)
    {
      string text;
      return texts.TryGetValue(hr, out text) ? text : "Unknown error 0x" + hr.ToString("X8");
    }
  }

  /// <summary>A failed OPC call; Result holds its HRESULT.</summary>
  public class OPCException : Exception
  {
    public int Result { get; private set; }

    public OPCException(int result, string message) : base(message)
    {
      Result = result;
    }

    internal OPCException(int result) : this(result, ErrorDescriptions.GetErrorDescription(result)) { }
  }

  /// <summary>Lists the OPC servers registered on a host.</summary>
  public class OpcServerBrowser
  {
    private readonly Host host;

    public OpcServerBrowser() : this(new Host()) { }

    public OpcServerBrowser(Host host)
    {
      this.host = host ?? new Host();
    }

    public void GetServerList(out string[] servers)
    {
      SimRegistry.CheckHost(host);
      servers = SimRegistry.Servers.Select(s => s.ProgID).ToArray();
    }

    public void CLSIDFromProgID(string progID, ref Guid clsid)
    {
      SimRegistry.CheckHost(host);
      SimServer server = SimRegistry.Servers.FirstOrDefault(s => string.Equals(s.ProgID, progID, StringComparison.OrdinalIgnoreCase));
      if (server == null)
        throw new OPCException(HRESULTS.REGDB_E_CLASSNOTREG);
      clsid = server.CLSID;
    }
  }
}
