// Stand-in for the OPC DA client library's background part (namespace OPCDA.NET): BGServer,
// BGGroup, BGDataBind, their completion delegates and data classes. Each call does its work against
// the in-process stand-in server (SimServer.cs) and reports once, later, on the thread that created
// the BGServer's owner form (the caller's UI thread); only a subscribed item's change that the client
// writes itself on that thread is reported at once, with the write, as a real server's callback reaches
// a client waiting on its STA thread. Written from its callers in this repository.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OPC;
using OPC.Common;
using OPCDA;

namespace OPCDA.NET
{
  public delegate void OnBGSrvConnected(BGException ex, object tag);
  public delegate void OnBGSrvDisconnected(BGException ex, object tag);
  public delegate void OnBGSrvGetProperties(BGException ex, ItemProperties[] properties, object tag);
  public delegate void OnBGSrvAddGroup(BGException ex, BGGroup group, object tag);
  public delegate void OnBGSrvAddDataBind(BGException ex, BGDataBind dataBind, object tag);
  public delegate void OnBGGrpAddItems(BGException ex, OPCItemResult[] results, int[] serverHandles, object tag);
  public delegate void OnBGGrpRead(BGException ex, int[] serverHandles, OPCItemState[] states, object tag);
  public delegate void OnBGGrpWrite(BGException ex, int[] errors, OPCWriteResult[] results, object tag);
  public delegate void OnBGSubscribe(BGException ex, Subscription subscription, object tag);
  public delegate void DataChangeEventHandler(object sender, DataChangeEventArgs e);

  public class DataChangeEventArgs : EventArgs { }

  /// <summary>The failure of a background call.</summary>
  public class BGException : Exception
  {
    public BGException(string message) : base(message) { }
    internal BGException(Exception inner) : base(inner.Message, inner) { }
  }

  public class ItemIdentification
  {
    public string ItemID;
  }

  public class ItemDef
  {
    public OPCItemDef OpcIDef;
  }

  public class Subscription
  {
    public ItemDef ItemInfo;
  }

  public class DataBindEventData
  {
    public ItemDef itemInfo;
    public object val;
    public DateTime timestamp;
    public OPC_QUALITY_STATUS quality;
  }

  public class OPCWriteResult { }

  /// <summary>A server connection whose calls complete through callbacks on the owner's thread.</summary>
  public class BGServer
  {
    private readonly Control owner;
    private readonly OpcServer core = new OpcServer();
    private readonly List<BGDataBind> binds = new List<BGDataBind>();
    private volatile bool disposed;

    public BGServer(Form owner)
    {
      this.owner = owner;
      // The handle ties the owner to the creating thread, which every completion then runs on.
      if (owner != null && !owner.IsHandleCreated) owner.Handle.ToString();
    }

    public bool DeclareV2 { get; set; }
    public bool IsConnected { get { return core.sim != null; } }
    public string Name { get; private set; }
    public int ServerCheckInterval { get; set; }
    public int ServerResponseLimit { get; set; }

    /// <summary>Runs the completion later on the owner's thread; nothing runs once disposed.</summary>
    internal void Complete(Action completion)
    {
      if (disposed) return;
      Action run = () => { if (!disposed) completion(); };
      try
      {
        if (owner != null && !owner.IsDisposed) owner.BeginInvoke(run);
        else (SynchronizationContext.Current ?? new SynchronizationContext()).Post(_ => run(), null);
      }
      catch (InvalidOperationException) { }
    }

    /// <summary>Runs the completion at once on the owner's thread; from another thread as Complete does.</summary>
    internal void CompleteNow(Action completion)
    {
      if (owner == null || owner.IsDisposed || owner.InvokeRequired) Complete(completion);
      else if (!disposed) completion();
    }

    /// <summary>Reports the change of the items the client wrote to every subscription of them.</summary>
    internal void Written(IEnumerable<string> itemIDs)
    {
      int error;
      HashSet<SimNode> items = new HashSet<SimNode>(itemIDs.Select(id => Sim.FindItem(id, out error)));
      List<BGDataBind> now;
      lock (binds) now = binds.ToList();
      foreach (BGDataBind bind in now) bind.Poll(items);
    }

    /// <summary>Does the work now and reports its failure (or null) through the completion.</summary>
    internal static BGException Try(Action work)
    {
      try { work(); return null; }
      catch (Exception e) { return new BGException(e); }
    }

    internal SimServer Sim { get { return core.Sim; } }

    public void Connect(string progID, object tag, OnBGSrvConnected onCompleted)
    {
      Connect(new Host(), progID, tag, onCompleted);
    }

    public void Connect(Host host, string progID, object tag, OnBGSrvConnected onCompleted)
    {
      BGException ex = Try(() => { core.Connect(host ?? new Host(), progID); Name = progID; });
      if (onCompleted != null) Complete(() => onCompleted(ex, tag));
    }

    public void Disconnect(object tag, OnBGSrvDisconnected onCompleted)
    {
      StopBinds();
      core.Disconnect();
      if (onCompleted != null) Complete(() => onCompleted(null, tag));
    }

    public void Dispose()
    {
      StopBinds();
      core.Disconnect();
      disposed = true;
    }

    private void StopBinds()
    {
      lock (binds)
      {
        foreach (BGDataBind bind in binds) bind.Stop();
        binds.Clear();
      }
    }

    public void GetProperties(string[] itemIDs, bool returnValues, int[] propertyIDs, object tag, OnBGSrvGetProperties onCompleted)
    {
      ItemProperties[] result = null;
      BGException ex = Try(() => result = core.GetProperties(itemIDs, returnValues, propertyIDs));
      // A property read fails as a whole when one of its items is unknown.
      if (ex == null && result.Any(r => r.Properties == null))
        ex = new BGException(new OPCException(HRESULTS.OPC_E_UNKNOWNITEMID));
      if (onCompleted != null) Complete(() => onCompleted(ex, result, tag));
    }

    public void AddGroup(string groupName, bool active, int requestedUpdateRate, int clientHandle, DataChangeEventHandler dataChangedHandler, object tag, OnBGSrvAddGroup onCompleted)
    {
      BGGroup group = null;
      BGException ex = Try(() => group = new BGGroup(this, core.AddGroup(groupName, active, requestedUpdateRate, clientHandle)));
      if (onCompleted != null) Complete(() => onCompleted(ex, group, tag));
    }

    public void AddDataBind(string name, int requestedUpdateRate, object tag, OnBGSrvAddDataBind onCompleted)
    {
      BGDataBind bind = null;
      BGException ex = Try(() => bind = new BGDataBind(this, Sim, requestedUpdateRate));
      if (bind != null) lock (binds) binds.Add(bind);
      if (onCompleted != null) Complete(() => onCompleted(ex, bind, tag));
    }
  }

  /// <summary>A group of items: add, read and write in the background.</summary>
  public class BGGroup
  {
    private readonly BGServer server;
    private readonly OpcGroup core;

    internal BGGroup(BGServer server, OpcGroup core)
    {
      this.server = server;
      this.core = core;
    }

    /// <summary>Reports one result and one server handle per definition, in their order.</summary>
    public void AddItems(OPCItemDef[] itemDefs, object tag, OnBGGrpAddItems onCompleted)
    {
      OPCItemResult[] results = null;
      BGException ex = BGServer.Try(() => core.AddItems(itemDefs, out results));
      int[] handles = results == null ? null : results.Select(r => r.HandleServer).ToArray();
      if (onCompleted != null) server.Complete(() => onCompleted(ex, results, handles, tag));
    }

    public void Read(ItemIdentification[] itemDefs, object tag, OnBGGrpRead onCompleted)
    {
      OPCItemState[] states = null;
      BGException ex = BGServer.Try(() =>
      {
        SimServer sim = server.Sim;
        int error;
        states = itemDefs.Select(d => sim.Read(sim.FindItem(d.ItemID, out error))).ToArray();
      });
      int[] handles = itemDefs.Select(d => 0).ToArray();
      if (onCompleted != null) server.Complete(() => onCompleted(ex, handles, states, tag));
    }

    /// <summary>Reports the states in the order of the handles.</summary>
    public void Read(int[] serverHandles, object tag, OnBGGrpRead onCompleted)
    {
      OPCItemState[] states = null;
      BGException ex = BGServer.Try(() => core.Read(OPCDATASOURCE.OPC_DS_CACHE, serverHandles, out states));
      if (onCompleted != null) server.Complete(() => onCompleted(ex, serverHandles, states, tag));
    }

    /// <summary>Writes each value to its item; an unknown item or a value of the wrong kind gets an error of its own.</summary>
    public void Write(ItemValue[] values, object tag, OnBGGrpWrite onCompleted)
    {
      int[] errors = null;
      BGException ex = BGServer.Try(() =>
      {
        SimServer sim = server.Sim;
        errors = values.Select(v => sim.Write(v.ItemID, v.Value)).ToArray();
      });
      OPCWriteResult[] results = values.Select(v => new OPCWriteResult()).ToArray();
      if (ex == null) server.Written(values.Select(v => v.ItemID));
      if (onCompleted != null) server.Complete(() => onCompleted(ex, errors, results, tag));
    }
  }

  /// <summary>Subscriptions that report every change of their items at the bind's update rate.</summary>
  public class BGDataBind
  {
    private readonly BGServer server;
    private readonly SimServer sim;
    private readonly List<Subscribed> subscribed = new List<Subscribed>();
    private readonly System.Threading.Timer timer;

    private class Subscribed
    {
      public SimNode Item;
      public ItemDef Def;
      public Delegate Update;
      public long Version = -1;
      public long Reported = -1;
    }

    internal BGDataBind(BGServer server, SimServer sim, int updateRate)
    {
      this.server = server;
      this.sim = sim;
      int rate = Math.Max(50, updateRate);
      timer = new System.Threading.Timer(_ => Poll(), null, rate, rate);
    }

    internal void Stop()
    {
      timer.Dispose();
      lock (subscribed) subscribed.Clear();
    }

    /// <summary>updControl is a delegate taking (object sender, DataBindEventData data); the item
    /// ID it receives is the one subscribed, as written.</summary>
    public void Subscribe(string itemID, object updControl, object tag, OnBGSubscribe onCompleted)
    {
      int error;
      SimNode item = sim.FindItem(itemID, out error);
      BGException ex = item == null ? new BGException(new OPCException(error, itemID + ": " + ErrorDescriptions.GetErrorDescription(error))) : null;
      Subscription subscription = null;
      if (item != null)
      {
        Subscribed s = new Subscribed { Item = item, Def = new ItemDef { OpcIDef = new OPCItemDef(itemID, true, 0, null) }, Update = updControl as Delegate };
        subscription = new Subscription { ItemInfo = s.Def };
        lock (subscribed) subscribed.Add(s);
      }
      if (onCompleted != null) server.Complete(() => onCompleted(ex, subscription, tag));
    }

    /// <summary>Reports the changed items later; the written ones (when given) at once. A report
    /// older than one already made (a write's overtakes those queued before it) is dropped.</summary>
    internal void Poll(HashSet<SimNode> written = null)
    {
      List<Subscribed> now;
      lock (subscribed) now = subscribed.ToList();
      foreach (Subscribed s in now)
      {
        if (written != null && !written.Contains(s.Item)) continue;
        long version;
        OPCItemState state = sim.Read(s.Item, out version);
        if ((version == s.Version && written == null) || s.Update == null) continue;
        s.Version = version;
        DataBindEventData data = new DataBindEventData { itemInfo = s.Def, val = state.DataValue, timestamp = state.TimeStampNet, quality = (OPC_QUALITY_STATUS)state.Quality };
        Action update = () => { if (version > s.Reported) { s.Reported = version; s.Update.DynamicInvoke(this, data); } };
        if (written != null) server.CompleteNow(update); else server.Complete(update);
      }
    }
  }
}
