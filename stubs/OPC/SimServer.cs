// Stand-in for the OPC server (a control system, not rebuilt here): a plain in-process server on
// this machine. Its servers (ProgID, CLSID, delimiter), item tree, item values and properties come
// from StandInOPCServers.xml beside this library. Items keep what is written to them; the PV item of
// each <Loop> follows the loop's CO item through a first-order lag, so live data moves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using OPC;
using OPC.Common;
using OPCDA;

namespace OPCDA.NET
{
  /// <summary>The servers registered on this machine, loaded once from StandInOPCServers.xml.</summary>
  internal static class SimRegistry
  {
    public const string FileName = "StandInOPCServers.xml";
    private static List<SimServer> servers;
    private static System.Threading.Timer processTimer;
    private const int TickMs = 250;

    public static List<SimServer> Servers
    {
      get
      {
        lock (typeof(SimRegistry))
        {
          if (servers == null)
          {
            servers = Load();
            DateTime last = DateTime.UtcNow;
            processTimer = new System.Threading.Timer(_ =>
            {
              DateTime now = DateTime.UtcNow;
              foreach (SimServer s in servers) s.Step((now - last).TotalSeconds);
              last = now;
            }, null, TickMs, TickMs);
          }
          return servers;
        }
      }
    }

    private static List<SimServer> Load()
    {
      string dir = Path.GetDirectoryName(typeof(SimRegistry).Assembly.Location);
      string path = Path.Combine(dir, FileName);
      if (!File.Exists(path)) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
      if (!File.Exists(path)) return new List<SimServer>();
      XmlDocument doc = new XmlDocument();
      doc.Load(path);
      return doc.DocumentElement.SelectNodes("Server").Cast<XmlElement>().Select(e => new SimServer(e)).ToList();
    }

    /// <summary>Only this machine serves: an empty name, localhost, 127.0.0.1 or its own name.</summary>
    public static void CheckHost(Host host)
    {
      string name = host == null ? "" : (host.HostName ?? "").Trim();
      string[] local = { "", ".", "localhost", "127.0.0.1", "::1", Environment.MachineName, Dns.GetHostName() };
      if (!local.Any(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase)))
        throw new OPCException(HRESULTS.RPC_S_SERVER_UNAVAILABLE, "The RPC server is unavailable on host " + name + ".");
    }

    /// <summary>The server registered under a ProgID or a CLSID ("{...}").</summary>
    public static SimServer Find(Host host, string serverName)
    {
      CheckHost(host);
      Guid clsid;
      bool isGuid = Guid.TryParse(serverName ?? "", out clsid);
      SimServer found = Servers.FirstOrDefault(s => isGuid ? s.CLSID == clsid : string.Equals(s.ProgID, serverName, StringComparison.OrdinalIgnoreCase));
      if (found == null)
        throw new OPCException(HRESULTS.REGDB_E_CLASSNOTREG, "OPC server " + serverName + " is not registered on this computer.");
      return found;
    }
  }

  /// <summary>A branch or leaf (item) of a server's address space.</summary>
  internal class SimNode
  {
    public string Name, ItemID, Separator;
    public SimNode Parent;
    public List<SimNode> Children = new List<SimNode>();
    public bool IsLeaf;
    public object Value;
    public DateTime TimeStamp = DateTime.Now;
    public short Quality = (short)OPC_QUALITY_STATUS.OPC_QUALITY_GOOD;
    public long Version;
    public Dictionary<int, string> Properties = new Dictionary<int, string>();

    public SimNode Child(string name)
    {
      return Children.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public IEnumerable<SimNode> Descendants()
    {
      return Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));
    }
  }

  /// <summary>One OPC server: its address space and its simulated loops.</summary>
  internal class SimServer
  {
    public string ProgID;
    public Guid CLSID;
    public SimNode Root;
    private readonly Dictionary<string, SimNode> byID = new Dictionary<string, SimNode>(StringComparer.OrdinalIgnoreCase);
    private readonly List<Lag> loops = new List<Lag>();

    /// <summary>PV moves toward Bias + Gain * CO with time constant Tau (seconds).</summary>
    private class Lag
    {
      public SimNode PV, CO;
      public double Gain, Bias, Tau;
    }

    public SimServer(XmlElement e)
    {
      ProgID = e.GetAttribute("ProgID");
      CLSID = new Guid(e.GetAttribute("CLSID"));
      Root = new SimNode { Name = "", ItemID = "", Separator = "" };
      Build(Root, e, e.GetAttribute("Delimiter"));
    }

    private void Build(SimNode parent, XmlElement e, string delimiter)
    {
      foreach (XmlElement p in e.SelectNodes("Property"))
        parent.Properties[int.Parse(p.GetAttribute("ID"))] = p.GetAttribute("Value");
      foreach (XmlElement c in e.ChildNodes.OfType<XmlElement>().Where(c => c.Name != "Property"))
      {
        string name = c.GetAttribute("Name");
        SimNode node = new SimNode
        {
          Name = name,
          Parent = parent,
          ItemID = parent.ItemID == "" ? name : parent.ItemID + parent.Separator + name,
          Separator = c.HasAttribute("Separator") ? c.GetAttribute("Separator") : delimiter,
          IsLeaf = c.Name == "Item",
        };
        if (node.IsLeaf)
          node.Value = Convert.ChangeType(c.GetAttribute("Value"), Type.GetType("System." + (c.HasAttribute("Type") ? c.GetAttribute("Type") : "Single")), CultureInfo.InvariantCulture);
        parent.Children.Add(node);
        byID[node.ItemID] = node;
        Build(node, c, delimiter);
        if (c.Name == "Loop")
          loops.Add(new Lag
          {
            PV = node.Child(c.GetAttribute("PV")),
            CO = node.Child(c.GetAttribute("CO")),
            Gain = double.Parse(c.GetAttribute("Gain"), CultureInfo.InvariantCulture),
            Bias = double.Parse(c.GetAttribute("Bias"), CultureInfo.InvariantCulture),
            Tau = double.Parse(c.GetAttribute("Tau"), CultureInfo.InvariantCulture),
          });
      }
    }

    public SimNode FindNode(string itemID)
    {
      SimNode node;
      return itemID != null && byID.TryGetValue(itemID, out node) ? node : null;
    }

    /// <summary>The leaf with this ID; otherwise null and the error a server gives.</summary>
    public SimNode FindItem(string itemID, out int error)
    {
      error = HRESULTS.S_OK;
      if (string.IsNullOrWhiteSpace(itemID)) { error = HRESULTS.OPC_E_INVALIDITEMID; return null; }
      SimNode node = FindNode(itemID);
      if (node == null || !node.IsLeaf) { error = HRESULTS.OPC_E_UNKNOWNITEMID; return null; }
      return node;
    }

    public OPCItemState Read(SimNode item)
    {
      long version;
      return Read(item, out version);
    }

    public OPCItemState Read(SimNode item, out long version)
    {
      version = -1;
      if (item == null) return new OPCItemState { DataValue = null, TimeStampNet = DateTime.Now, Quality = (short)OPC_QUALITY_STATUS.OPC_QUALITY_BAD };
      lock (this)
      {
        version = item.Version;
        return new OPCItemState { DataValue = item.Value, TimeStampNet = item.TimeStamp, Quality = item.Quality };
      }
    }

    /// <summary>Stores a value in the item's own type; returns the item's error code.</summary>
    public int Write(string itemID, object value)
    {
      int error;
      SimNode item = FindItem(itemID, out error);
      if (item == null) return error;
      try
      {
        object converted = Convert.ChangeType(value, item.Value.GetType(), CultureInfo.InvariantCulture);
        Set(item, converted);
        return HRESULTS.S_OK;
      }
      catch (Exception)
      {
        return HRESULTS.OPC_E_BADTYPE;
      }
    }

    private void Set(SimNode item, object value)
    {
      lock (this)
      {
        if (!value.Equals(item.Value)) item.Version++;
        item.Value = value;
        item.TimeStamp = DateTime.Now;
      }
    }

    /// <summary>Properties of a branch or item in the order asked; 2, 3 and 4 are an item's value,
    /// quality and time stamp, the others come from the file (null when absent).</summary>
    public ItemProperties GetProperties(string itemID, int[] propertyIDs)
    {
      SimNode node = FindNode(itemID);
      if (node == null) return new ItemProperties();
      OPCItemState state = node.IsLeaf ? Read(node) : null;
      return new ItemProperties
      {
        Properties = propertyIDs.Select(id =>
        {
          string text;
          object value = node.Properties.TryGetValue(id, out text) ? text : null;
          if (state != null && id == 2) value = state.DataValue;
          if (state != null && id == 3) value = state.Quality;
          if (state != null && id == 4) value = state.TimeStampNet;
          return new ItemPropertyData { ID = id, Value = value };
        }).ToArray()
      };
    }

    /// <summary>Moves each loop's PV one step of its first-order lag toward the CO's steady state.</summary>
    public void Step(double seconds)
    {
      foreach (Lag l in loops)
      {
        double pv, co;
        lock (this)
        {
          pv = Convert.ToDouble(l.PV.Value);
          co = Convert.ToDouble(l.CO.Value);
        }
        double target = l.Bias + l.Gain * co;
        double next = pv + (target - pv) * (1 - Math.Exp(-seconds / Math.Max(l.Tau, 0.001)));
        if (Math.Abs(next - target) < 1e-6 * Math.Max(1, Math.Abs(target))) next = target;
        if (next != pv) Set(l.PV, Convert.ChangeType(next, l.PV.Value.GetType(), CultureInfo.InvariantCulture));
      }
    }
  }
}
