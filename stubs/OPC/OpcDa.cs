// Stand-in for the OPC DA client library's synchronous part (namespaces OPCDA and OPCDA.NET):
// enums, item data classes, OpcServer (connect, browse, properties, groups) and OpcGroup (add,
// validate, remove, read items). Written from its callers in this repository; it works against the
// in-process stand-in server (SimServer.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OPC;
using OPC.Common;
using OPCDA;

namespace OPCDA
{
  public enum OPCBROWSETYPE { OPC_BRANCH = 1, OPC_LEAF = 2, OPC_FLAT = 3 }

  public enum OPCBROWSEDIRECTION { OPC_BROWSE_UP = 1, OPC_BROWSE_DOWN = 2, OPC_BROWSE_TO = 3 }

  [Flags]
  public enum OPCACCESSRIGHTS { OPC_READABLE = 1, OPC_WRITEABLE = 2 }

  public enum OPCDATASOURCE { OPC_DS_CACHE = 1, OPC_DS_DEVICE = 2 }

  /// <summary>Item quality; below 64 is bad.</summary>
  public enum OPC_QUALITY_STATUS : short { OPC_QUALITY_BAD = 0, OPC_QUALITY_GOOD = 0xC0 }

  /// <summary>Server status; the callers only pass it through.</summary>
  public struct SERVERSTATUS { }
}

namespace OPCDA.NET
{
  public class OPCItemDef
  {
    public string ItemID;
    public bool Active = true;
    public int HandleClient;
    public Type RequestedDataType;

    public OPCItemDef() { }

    public OPCItemDef(string itemID, bool active, int clientHandle, Type requestedType)
    {
      ItemID = itemID;
      Active = active;
      HandleClient = clientHandle;
      RequestedDataType = requestedType;
    }
  }

  public class OPCItemResult
  {
    public int Error;
    public int HandleServer;
  }

  public class OPCItemState
  {
    public object DataValue;
    public DateTime TimeStampNet;
    public short Quality;
  }

  public class ItemValue
  {
    public string ItemID;
    public object Value;
  }

  /// <summary>One property of an item: its ID and value (null when the item lacks it).</summary>
  public class ItemPropertyData
  {
    public int ID;
    public object Value;
  }

  /// <summary>The properties asked for one item, in the order of the property IDs asked;
  /// Properties is null when the item is unknown.</summary>
  public class ItemProperties
  {
    public ItemPropertyData[] Properties;
  }

  /// <summary>Returned by OpcServer.ShowBrowseTree once the tree view holds the address space.</summary>
  public class ShowBrowseTree
  {
    internal ShowBrowseTree() { }
  }

  /// <summary>A synchronous connection to an OPC server.</summary>
  public class OpcServer
  {
    internal SimServer sim;
    private SimNode position;

    public OpcServer() { }

    public int Connect(string serverName)
    {
      return Connect(new Host(), serverName);
    }

    /// <summary>Throws OPCException when the host is not this machine or the server is not registered there.</summary>
    public int Connect(Host host, string serverName)
    {
      sim = SimRegistry.Find(host, serverName);
      position = sim.Root;
      return HRESULTS.S_OK;
    }

    public void Disconnect()
    {
      sim = null;
      position = null;
    }

    /// <summary>The connected server; throws when not connected.</summary>
    internal SimServer Sim
    {
      get
      {
        CheckConnected();
        return sim;
      }
    }

    private void CheckConnected()
    {
      if (sim == null) throw new OPCException(HRESULTS.E_FAIL, "Not connected to an OPC server.");
    }

    public OpcGroup AddGroup(string groupName, bool active, int requestedUpdateRate, int clientHandle)
    {
      return new OpcGroup(Sim);
    }

    public OpcGroup AddGroup(string groupName, bool active, int requestedUpdateRate, ref float percentDeadband, int timeBias, int lcid)
    {
      return new OpcGroup(Sim);
    }

    public int ChangeBrowsePosition(OPCBROWSEDIRECTION direction, string name)
    {
      SimServer s = Sim;
      SimNode target;
      switch (direction)
      {
        case OPCBROWSEDIRECTION.OPC_BROWSE_UP:
          target = position.Parent;
          break;
        case OPCBROWSEDIRECTION.OPC_BROWSE_DOWN:
          target = position.Child(name);
          break;
        default:
          target = string.IsNullOrEmpty(name) ? s.Root : s.FindNode(name);
          break;
      }
      if (target == null || target.IsLeaf) return HRESULTS.E_INVALIDARG;
      position = target;
      return HRESULTS.S_OK;
    }

    public int BrowseOPCItemIDs(OPCBROWSETYPE filterType, string filterCriteria, Type dataTypeFilter, OPCACCESSRIGHTS accessRightsFilter, out IEnumString stringEnumerator)
    {
      CheckConnected();
      IEnumerable<SimNode> found;
      if (filterType == OPCBROWSETYPE.OPC_FLAT)
        found = position.Descendants().Where(n => n.IsLeaf);
      else
        found = position.Children.Where(n => n.IsLeaf == (filterType == OPCBROWSETYPE.OPC_LEAF));
      if (!string.IsNullOrEmpty(filterCriteria))
      {
        Regex match = new Regex("^" + Regex.Escape(filterCriteria).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
        found = found.Where(n => match.IsMatch(n.Name));
      }
      string[] names = found.Select(n => filterType == OPCBROWSETYPE.OPC_FLAT ? n.ItemID : n.Name).ToArray();
      stringEnumerator = new StringEnumerator(names, 0);
      return names.Length > 0 ? HRESULTS.S_OK : HRESULTS.S_FALSE;
    }

    /// <summary>The full item ID of a branch or leaf below the current browse position.</summary>
    public string GetItemID(string itemDataID)
    {
      CheckConnected();
      SimNode node = position.Child(itemDataID);
      if (node == null) throw new OPCException(HRESULTS.E_INVALIDARG);
      return node.ItemID;
    }

    public int GetStatus(out SERVERSTATUS serverStatus)
    {
      serverStatus = default(SERVERSTATUS);
      return sim == null ? HRESULTS.E_FAIL : HRESULTS.S_OK;
    }

    public ItemProperties[] GetProperties(string[] itemIDs, bool returnValues, int[] propertyIDs)
    {
      SimServer s = Sim;
      return itemIDs.Select(id => s.GetProperties(id, propertyIDs)).ToArray();
    }

    /// <summary>Fills the tree view with the server's whole address space.</summary>
    public ShowBrowseTree ShowBrowseTree(TreeView tree)
    {
      SimServer s = Sim;
      tree.BeginUpdate();
      tree.Nodes.Clear();
      foreach (SimNode child in s.Root.Children)
        tree.Nodes.Add(BuildNode(child));
      tree.EndUpdate();
      return new ShowBrowseTree();
    }

    private static TreeNode BuildNode(SimNode node)
    {
      TreeNode tn = new TreeNode(node.Name) { Name = node.Name, Tag = node.ItemID };
      foreach (SimNode child in node.Children)
        tn.Nodes.Add(BuildNode(child));
      return tn;
    }

    /// <summary>A COM-style string enumerator over browse results.</summary>
    private class StringEnumerator : IEnumString
    {
      private readonly string[] items;
      private int next;

      public StringEnumerator(string[] items, int next) { this.items = items; this.next = next; }

      public int Next(int celt, string[] rgelt, IntPtr pceltFetched)
      {
        int fetched = 0;
        while (fetched < celt && next < items.Length)
          rgelt[fetched++] = items[next++];
        if (pceltFetched != IntPtr.Zero) Marshal.WriteInt32(pceltFetched, fetched);
        return fetched == celt ? HRESULTS.S_OK : HRESULTS.S_FALSE;
      }

      public int Skip(int celt)
      {
        next = Math.Min(items.Length, next + celt);
        return next < items.Length ? HRESULTS.S_OK : HRESULTS.S_FALSE;
      }

      public void Reset() { next = 0; }

      public void Clone(out IEnumString ppenum) { ppenum = new StringEnumerator(items, next); }
    }
  }

  /// <summary>A synchronous group of items on a connected server.</summary>
  public class OpcGroup
  {
    private readonly SimServer sim;
    private readonly Dictionary<int, SimNode> items = new Dictionary<int, SimNode>();
    private int nextHandle = 1;

    internal OpcGroup(SimServer sim) { this.sim = sim; }

    public int AddItems(OPCItemDef[] itemDefs, out OPCItemResult[] results)
    {
      results = Check(itemDefs, true);
      return results.Any(r => r.Error != 0) ? HRESULTS.S_FALSE : HRESULTS.S_OK;
    }

    public int ValidateItems(OPCItemDef[] itemDefs, ref OPCItemResult[] results)
    {
      results = Check(itemDefs, false);
      return results.Any(r => r.Error != 0) ? HRESULTS.S_FALSE : HRESULTS.S_OK;
    }

    private OPCItemResult[] Check(OPCItemDef[] itemDefs, bool add)
    {
      OPCItemResult[] results = new OPCItemResult[itemDefs.Length];
      lock (items)
        for (int i = 0; i < itemDefs.Length; i++)
        {
          int error;
          SimNode item = sim.FindItem(itemDefs[i].ItemID, out error);
          results[i] = new OPCItemResult { Error = error };
          if (item != null && add)
          {
            results[i].HandleServer = nextHandle++;
            items.Add(results[i].HandleServer, item);
          }
        }
      return results;
    }

    public int RemoveItems(int[] serverHandles, out int[] errors)
    {
      lock (items)
        errors = serverHandles.Select(h => items.Remove(h) ? HRESULTS.S_OK : HRESULTS.OPC_E_INVALIDHANDLE).ToArray();
      return errors.Any(e => e != 0) ? HRESULTS.S_FALSE : HRESULTS.S_OK;
    }

    /// <summary>Removes the group's items from the server.</summary>
    public void Remove(bool force)
    {
      lock (items)
        items.Clear();
    }

    public int Read(OPCDATASOURCE source, int[] serverHandles, out OPCItemState[] itemStates)
    {
      itemStates = serverHandles.Select(h => sim.Read(Item(h))).ToArray();
      return itemStates.Any(s => s.Quality == 0) ? HRESULTS.S_FALSE : HRESULTS.S_OK;
    }

    private SimNode Item(int serverHandle)
    {
      SimNode item;
      lock (items)
        return items.TryGetValue(serverHandle, out item) ? item : null;
    }
  }
}
