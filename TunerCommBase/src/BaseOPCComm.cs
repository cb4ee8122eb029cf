using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using TunerCommBase.Signature;

using OPC;
using OPCDA;
using OPCDA.NET;
using System.Drawing;

using System.Timers;
using TunerCommBase;
using System.ComponentModel;
using static JalsaLia.ControllerSpecification.pid;
using TunerCommBase.TestingHelpers;

namespace TunerCommBase
{
  /// <summary>
  /// An abstract class that is an OPC Connection implementation.  This class handles the basic comminication to an
  /// OPC server.  Knowledge of controller specific tags is not implemented here, but is handeled by the inheriting
  /// class.  As a result, the same OPC logic can be applied to multiple types of controllers simply by inheriting from
  /// this class, supplying the additional controller specific tag names, and implementing the controller specificed logic
  /// in methods which override the virtual methods provided in this abstract class.
  /// </summary>
  /// <remarks>
  /// There are three entities which use the Comm class to gain access to an OPC Server.
  /// Server Class: Provides the basic methods to access Server objects
  /// Group Class: Provides the methods to access individual Item objects
  /// Item Class: Provides the methods to access/update the item value
  /// With these three objects the person who is accessing the items requires no knowledge of OPC interface or
  /// how to write an OPC client, which can be quite complex.  Within the Comm class, methods in the Server,
  /// Group, and Item Classes are accessed to read, write, subscribe, or synchronously update the
  /// configurable tags and items.
  /// </remarks>
  public abstract class BaseOPCComm : Form, IComm, IDisposable, TunerCommBase.Interfaces.ITuningPanelOwner, TunerCommBase.Interfaces.IFacePlateOwner
  {
    /// <summary>
    /// Our method of loggin activities that happen on OPC thread(s)
    /// </summary>
    private static readonly CalroDor_Logging.ILogger log = new CalroDor_Logging.Logger(typeof (BaseOPCComm));

    private LiveData _live;

    public List<PIDInfo> PIDTypes;

    /// <summary>
    /// Itemizes the direduencies that may exist in a given controller.  For example, some controllers may
    /// use CIP, or FieldBus or other technology to communicate with the loop.
    /// </summary>
    private StdLoopTags _Tags;

    public System.Timers.Timer synchTimer { get; private set; }

    private float defaultSampleTime;
    private float tSampleMultiplier;
    private bool forceDefaultTSample;

    protected IBGServer server;
    private Form someForm;
    private int[] itemIDs;
    private float[] writtenValues;
    private SaveRestore.WriteToTuningLogParams logParams;

    public abstract IEnumerable<string> AllowedMfgCodes { get; }

    /// <summary>
    /// Builds the startup form, sets up the timers and maps each startup status to the label that shows it.
    /// </summary>
    public BaseOPCComm()
    {
      InitializeComponent();

      synchTimer = new System.Timers.Timer();
      synchTimer.Enabled = false;
      synchTimer.Elapsed += new System.Timers.ElapsedEventHandler(synchTimer_Elapsed);
      tuningEventFireDelay.Enabled = false;
      tuningEventFireDelay.AutoReset = false;
      tuningEventFireDelay.Elapsed += new ElapsedEventHandler(tuningEventFireDelay_Elapsed);

      this.FormClosing += new FormClosingEventHandler(ABOPCComm_FormClosing);

      statusTable.Add(StartupStatus.AddItemsFailed, label1);
      statusTable.Add(StartupStatus.AddItemsSucceeded, label1);
      statusTable.Add(StartupStatus.DataBindFailed, label2);
      statusTable.Add(StartupStatus.DataBindSucceeded, label2);
      statusTable.Add(StartupStatus.ServerConnectFailed, label3);
      statusTable.Add(StartupStatus.ServerConnectSucceeded, label3);
      statusTable.Add(StartupStatus.SubscribedToTag, label4);
      statusTable.Add(StartupStatus.ErrorMsg, errorMsg);
      checks.Add(StartupStatus.AddItemsSucceeded, false);
      checks.Add(StartupStatus.DataBindSucceeded, false);
      checks.Add(StartupStatus.SubscribedToTag, false);
      checks.Add(StartupStatus.ServerConnectSucceeded, false);
      checks.Add(StartupStatus.GotInitialParams, false);

      // bitMasks[i] = 2^i for bits 0 to 15, giving the masks 1, 2, 4 … 32768.
      bitMasks = new int[16];
      for (int i = 0; i < 16; i++)
        bitMasks[i] = (int)Math.Pow(2, i);
    }

    public void LinkWithCoordinators(MFGInfo MFG)
    {
      _live = new LiveData(100000, MFG);
      _live.ScalingChange += new EventHandler(PercentOrAbsolute);
    }

    void ABOPCComm_FormClosing(object sender, FormClosingEventArgs e)
    {
      Status = ConnectionStatus.Disconnected;
    }

    #region Old Additional Overloads for Connect
    //For tuner
    public void Connect(bool ShowStartupForm, string FullLoopID, string SignaturePath, SaveRestore.WriteToTuningLogParams LogParams, string[] ControllerList, out LoopSignature MatchedSignature)
    {
      logParams = LogParams;

      //ControllerList should always be called "control device list"
      //This list is for when we are connectiong to a PLC
      //and we have both PLC5 and SLC's in the group.  This list
      //let's us connect to a specific one
      LoopSignature[] signatures;

      signatures = SignatureTools.ImportSignatures(SignaturePath, ControllerList, false);

      string error;
      // Throws when the loop ID matches no imported signature.
      if (!SignatureTools.IsValidLoop(FullLoopID, signatures, null, out MatchedSignature, out error))
      {
        throw new Exception(FullLoopID + " does not appear to be a valid loop!");
      }

      Connect(true, null, LogParams);
    }

    //DemoTool!
    //From the RTMCommUtility    
    public void Connect(bool ShowStartupForm, string FullLoopID, string SignaturePath, string[] ControllerList, string SignatureToUse, SaveRestore.WriteToTuningLogParams LogParams)
    {
      LoopSignature[] signatures;
      signatures = SignatureTools.ImportSignatures(SignaturePath, ControllerList, false);
      LoopSignature signature = null;

      for (int i = 0; i < signatures.Length && signature == null; i++)
      {
        if (signatures[i].DisplayName == SignatureToUse)
        {
          signature = signatures[i];
        }
      }

      // Throws when no imported signature has this display name.
      if (signature == null) throw new Exception("Signature \"" + SignatureToUse + "\" not found");

      Connect(true, null, LogParams);
    }

    #endregion

    #region Main Connection Methods
    public void Connect(bool ShowStartupForm, object param, SaveRestore.WriteToTuningLogParams LogParams)
    {
      Connect(ShowStartupForm, param, null, LogParams);
    }

    /// <summary>
    /// This method connects to the OPC server, and sets up communications with the PID.  In the .NET version, when a tag is
    /// added to an OPC Group, a new managed thread is started.
    /// </summary>
    /// <param name="ShowStartupForm">Determines if we should show the small form with a list of "what is going on" behind the scenes to get
    /// connected to the controller.</param>
    /// <param name="param">This is a base comm param, in most cases it's sent from the coordinator so we can get the timeout variables.</param>
    /// <param name="testingServer">This is only seen from the CommOPCTestingStub, it allows us to create our testing implementations of the IBGROUP and IGGDATABIND.
    /// Otherwise, this is always <i>null</i>.</param>
    public void Connect(bool ShowStartupForm, object param, IBGServer testingServer, SaveRestore.WriteToTuningLogParams LogParams)
    {
      logParams = LogParams;
      LimitSP = false;
      Status = ConnectionStatus.Connecting;
      connecting = true;

      // LinkWithCoordinators must run before Connect, because _live is created there. The tuning
      // info is reset so that each connection starts without IMC parameters.
      _live.TuningInfo = null;

      server = testingServer;
      if (server == null)
      {
        someForm = new Form();
        server = new BGServerWrapper(someForm);
      }

      InitializeConnectionChecks(checks);
      InitializeTagsAndHandlers();

      //Just a single place to store all our options so things are explicit
      //and we can just pass around a pallet of params.
      p = param as BaseOPCCommConnectionParams;
      // The server is disposed here before throwing, including a testing server that was passed
      // in.
      if (p == null || p.LoopParamIDs == null)
      {
        //usually a testing Server has been passed thought as a parameter,
        //in which case we'd like to dispose of this server.
        server.Dispose();
        throw new Exception("No Comm Parameters Specified");
      }


      //This is used so many times we might as well just place it in a local part of memory
      //made much more readable.
      string LoopID = p.LoopId;
      _Tags = p.LoopParamIDs;

      ExtractTagIDsFormStdLoopInfo(LoopID, _Tags);
      InitializeSampleTimeAndTimer(LoopID, _Tags);

      string test;

      //set up modes and the states
      test = InitializeStates(LoopID, p);
      InitializeModes(LoopID, test);


      //PIDTypes is not listed by a controller group.  It is controller dependent.


      InitializePIDTypes(LoopID, test);


      //SetpointScaling was generalized to use a bit offset as well as a basic tag.
      //Backwards compatibility is enforced by this implementation, the same scheme
      //is used on all of our multi-delimited-property-array tags.  
      //basic tag: PCA200_Loop1.Exe:Scaling    (returns a float value such as "1000")
      //Bit offset: PCA200_Loop1.Exe:Scaling#1    (returns an most likely an int value such as 256(assuming bit offset 1))
      if (_Tags.SetpointScaling.Min != null && _Tags.SetpointScaling.Max != null)
      {
        if (_Tags.SetpointScaling.BitOffset.HasValue)
        {
          p.SPScalingTag = addTagToList(p.SPScalingTag, null, SetpointScalingHandler);
        }
        else
        {
          addTagToList(p.SPScalingTag, SetpointScalingHandler, null);
        }
        _live.hardwareSPMin = Single.Parse(_Tags.SetpointScaling.Min.ToString());
        _live.hardwareSPMax = Single.Parse(_Tags.SetpointScaling.Max.ToString());

        // Setpoint limiting is on only when the scaling entry lists values.
        if (_Tags.SetpointScaling.Values != null) LimitSP = true;
        else LimitSP = false;
      }

      _live.LimitCO = false;
      //Same thing as SPScaling...
      if (_Tags.COLimiting.Max != null && _Tags.COLimiting.Min != null)
      {
        if (_Tags.COLimiting.BitOffset.HasValue)
        {
          p.COLimitingTag = addTagToList(p.COLimitingTag, null, COScalingHandler);
        }
        else if (_Tags.COLimiting.Tag != "")
        {
          addTagToList(p.COLimitingTag, COScalingHandler, null);
        }
        else
        {
          _live.useHardwareCOLimits = _Tags.COLimiting == null || _Tags.COLimiting.Values == null || _Tags.COLimiting.Values.Length <= 0 || _Tags.COLimiting.Values[0] != "UsePercent";
          _Tags.CO.Multiplyer = 1;
        }

        _live.hardwareCOMin = Single.Parse(_Tags.COLimiting.Min.ToString());
        _live.hardwareCOMax = Single.Parse(_Tags.COLimiting.Max.ToString());
        if (_Tags.COLimiting.Values != null) _live.LimitCO = true;
        else _live.LimitCO = false;

      }



      //these are tag lines that have more then one index, such as PCA200_Loop1.Exe:Scaling[0] = 1, PCA200_Loop1.Exe:Scaling[1] = 2 are a good example of two lines
      //on the same tag.  You would give a delimiter of '['.
      foreach (StdLoopTagInfo multi in _Tags.Multiplyers)
      {
        test = LoopID + _Tags.Delimiter + multi.Tag;
        addTagToList(test, MultiplyerHandler, MultiplyerHandler);
      }




      _live.COTagID = p.COTag;
      _live.PVTagID = p.PVTag;
      _live.SPTagID = p.SPTag;

      TagList.Sort();

      //remove duplicate tags from the list of subscribed tags
      for (int i = TagList.Count - 2; i >= 0; i--)
      {
        if (TagList[i + 1] == TagList[i])
          TagList.RemoveAt(i + 1);
        // An empty tag is not subscribed, so it is not waited for either.
        if (TagList[i] == "")
        {
          TagsSubscribed.Remove("");
          TagList.RemoveAt(i);
        }
      }

      //This is a no-op usually, for usage see the RTMCommUtility's CommOPCSLC5
      //which overrides this methods and implements code specifc for that spec.
      AdditionalPreConnectionStuff();

      if (ShowStartupForm)
      {
        this.Show();
        this.Refresh();
      }

      // New .NFX method to connect using our OPC Connection Settings

      // This is really just a conveinence method for us so that we can avoid
      // having to create another overload for Connect which accepts an OpcHost
      // as a parameter.  Users dont want to specify the path to the OPCSpecification
      // object through the Server.exe.config so we do like this so that we can specify 
      // Remote OPC Connection settings using our new json configuration tool. 

      if (p.OPCHostInfo == null)
        server.Connect(p.ServerName, null, ConnectComplete);
      else
        server.Connect(p.OPCHostInfo, p.ServerName, null, ConnectComplete);
      // Connect blocks here. Pumping the message queue lets the BeginInvoke label updates and the
      // server callbacks run. Status leaves Connecting only from ConnectStatusInfo, either when
      // every startup check has passed or when a status outside the checks table arrives.
      while (Status == ConnectionStatus.Connecting)
      {
        System.Threading.Thread.Sleep(100);
        System.Windows.Forms.Application.DoEvents();
      }
      if (Status == ConnectionStatus.Disconnected)
      {
        Disconnect();
        if (ShowStartupForm) this.Hide();
        throw new UnableToConnectException(errorMsg);
      }
      if (ShowStartupForm) this.Hide();

    }
    #endregion

    #region Initialization Methods for Connect

    private void InitializePIDTypes(string LoopID, string test)
    {
      PIDTypes = _Tags.PIDTypes;
      foreach (PIDInfo temp in PIDTypes)
      {
        if (!temp.EnabledTag.EndsWith(test))
          temp.EnabledTag = addTagToList(temp.EnabledTag, PIDValueHandler, PIDBitValueHandler);
        // A static PonE or DonE uses the configured value instead of a subscribed tag.
        if (temp.PonEStatic)
          temp.CurrentPonEValue = temp.PonEStaticVal;
        else if (!temp.PonE_EnabledTag.EndsWith(test))
          temp.PonE_EnabledTag = addTagToList(temp.PonE_EnabledTag, PIDValueHandler);
        if (temp.DonEStatic)
          temp.CurrentDonEValue = temp.DonEStaticVal;
        else if (!temp.DonE_EnabledTag.EndsWith(test))
          temp.DonE_EnabledTag = addTagToList(temp.DonE_EnabledTag, PIDValueHandler, DonEBitHandler);

      }
      _live.CurrentPIDType = PIDTypes[0];
    }

    private void InitializeModes(string LoopID, string test)
    {
      //This could actually be added to the signature - still need to add all of these.
      //the manual sends the person into Operator not Operato.  
      //Name="Auto & Operator PID Selectable" --- manual or they can pick "Monitor over link"

      //e.g. <Mode Name="Auto & Operato PID Selectable" Text="RTU in Auto and Operato PID Click">
      //e.g. <Parameter Name="Auto & Operato PID Selectable" Tips="RTU in Auto and Operato PID Click">

      foreach (Mode mode in p.Modes)
      {
        if (!mode.EnabledTag.EndsWith(test))
          mode.EnabledTag = addTagToList(mode.EnabledTag, ModeValueHandler);
      }

      curMode = p.Modes[0];
    }



    private string InitializeStates(string LoopID, BaseOPCCommConnectionParams p)
    {

      string test = "";
      // Tags whose names end in the delimiter, or in "]" when the delimiter is empty, are not
      // subscribed. The same suffix test is applied to modes and PID types.
      if (p.LoopParamIDs.Delimiter == "")
        test = "]";
      else
        test = p.LoopParamIDs.Delimiter;
      foreach (State state in p.States)
      {
        if (!state.EnabledTag.EndsWith(test))
          state.EnabledTag = addTagToList(state.EnabledTag, StateValueHandler, StateBitValueHandler);
      }
      // States, Modes and PIDTypes must each be non-empty. Their first entries are the starting
      // state, mode and PID type.
      curState = p.States[0];
      // States listed in StateInfoList are switched by toggling a bit in the state word. All
      // others are switched by writing cancel and request values.
      myRequestState = p.LoopParamIDs.StateInfoList.ContainsKey(curState.Name) ? RequestStateBit : (TunerCommBase.Interfaces.RequestState)RequestStateDefault;
      return test;
    }

    private void InitializeSampleTimeAndTimer(string LoopID, StdLoopTags _tags)
    {

      String lbl = _tags.SampleTimeUnits.Tag;
      if (lbl != null)
        switch (lbl)
        {
          case "ms":
            tSampleMultiplier = 1;
            break;
          case "min":
            tSampleMultiplier = 60000;
            break;
          case "sec":
            tSampleMultiplier = 1000;
            break;
          default://doesn't have value.  True fact, not having the tag there isn't a singature error.
            tSampleMultiplier = 1;
            break;
        }
      firstSampleRead = true;
      defaultSampleTime = ScaleValue(Single.Parse(_tags.defaultSampleTime.Tag), 1, _tags.SampleTimeTag);
      forceDefaultTSample = Boolean.Parse(_tags.forceDefault.Tag);
      synchTimer.Interval = defaultSampleTime * tSampleMultiplier;
      // With forceDefault set, the sample-time tag is not subscribed and the interval stays at the
      // configured default.
      if (!forceDefaultTSample)
        p.sampleTimeTag = addTagToList(p.sampleTimeTag, SampleTimeValueHandler);
      _live.SampleTime = TimeSpan.FromMilliseconds(synchTimer.Interval);


    }
    private void ExtractTagIDsFormStdLoopInfo(string LoopID, StdLoopTags _tags)
    {

      string test;
      if (_tags.IMCTest)
      {
        test = LoopID + _tags.Delimiter + "RespTC";
        addTagToList(test, IMCTuningValueHandler);

        test = LoopID + _tags.Delimiter + "ProcessType";
        addTagToList(test, IMCTuningValueHandler);

        test = LoopID + _tags.Delimiter + "GainEUSpan";
        addTagToList(test, IMCTuningValueHandler);

        test = LoopID + _tags.Delimiter + "Factor";
        addTagToList(test, IMCTuningValueHandler);

        test = LoopID + _tags.Delimiter + _tags.P.Tag;
        addTagToList(test, IMCTuningValueHandler);

        test = LoopID + _tags.Delimiter + _tags.I.Tag;
        addTagToList(test, IMCTuningValueHandler);

        test = LoopID + _tags.Delimiter + _tags.D.Tag;
        addTagToList(test, IMCTuningValueHandler);
      }
      else
      {
        p.PTag = addTagToList(p.PTag, TuningValueHandler);
        p.ITag = addTagToList(p.ITag, TuningValueHandler);
        p.DTag = addTagToList(p.DTag, TuningValueHandler);
        p.ATag = addTagToList(p.ATag, TuningValueHandler, BitActionHandler);
      }

      p.PVMaxTag = addTagToList(p.PVMaxTag, TuningValueHandler);
      p.PVMinTag = addTagToList(p.PVMinTag, TuningValueHandler);
      p.COMaxTag = addTagToList(p.COMaxTag, TuningValueHandler);
      p.COMinTag = addTagToList(p.COMinTag, TuningValueHandler);

      p.PVTag = addTagToList(p.PVTag, DataTagValueHandler);
      p.SPTag = addTagToList(p.SPTag, DataTagValueHandler);
      p.COTag = addTagToList(p.COTag, DataTagValueHandler);
    }

    private void InitializeTagsAndHandlers()
    {
      if (TagList == null) TagList = new List<string>(); else TagList.Clear();
      if (ValueHandlers == null) ValueHandlers = new Dictionary<string, List<Handler>>(); else ValueHandlers.Clear();
      if (TagsSubscribed == null) TagsSubscribed = new Dictionary<string, bool>(); else TagsSubscribed.Clear();
    }

    private void InitializeConnectionChecks(Dictionary<StartupStatus, bool> checks)
    {
      checks.Clear();
      checks.Add(StartupStatus.AddItemsSucceeded, false);
      checks.Add(StartupStatus.DataBindSucceeded, false);
      checks.Add(StartupStatus.SubscribedToTag, false);
      checks.Add(StartupStatus.ServerConnectSucceeded, false);
      checks.Add(StartupStatus.GotInitialParams, false);
    }

    private Dictionary<StartupStatus, bool> checks = new Dictionary<StartupStatus, bool>();

    #endregion

    /// <summary>
    /// Matching ignores case, and a leading dot is optional. SP and PV limits share the PV min and
    /// max entries. An unknown name returns null.
    /// </summary>
    public StdLoopTagInfo tagFromName(string name)
    {
      switch (name.ToUpper())
      {
        case "CO":
        case ".CO":
          return _Tags.CO;
        case "SP":
        case ".SP":
          return _Tags.SP;
        case ".PV":
          return _Tags.PV;
        case "SPMAX":
        case "PVMAX":
        case ".SPMAX":
        case ".PVMAX":
          return _Tags.PVMax;
        case "SPMIN":
        case "PVMIN":
        case ".SPMIN":
        case ".PVMIN":
          return _Tags.PVMin;
        case "COMAX":
        case ".COMAX":
          return _Tags.COMax;
        case "COMIN":
        case ".COMIN":
          return _Tags.COMin;
        default:
          return null;
      }
    }




    protected virtual void AdditionalPreConnectionStuff()
    {
      //like the name says, find stuff that you need to do before you connect
      //this requires that you override this method in a controller-specific implementation
    }

    /// <summary>
    /// in the case where no handlers are available, just let all the handlers go to li'l old "addTagToList"
    /// When updates come in it will find a function for parsing the update
    /// which will, in turn, look in the tage names for offsets.
    /// </summary>
    /// <param name="TagName">The tag name; an offset suffix is folded into the returned name.</param>
    /// <param name="bit">The bit offset found in the tag name, if any.</param>
    public void parseOffset(ref string TagName, out int? bit)
    {
      int Offset = -1;
      int offsetCorrect = 0;
      bit = null;//If we dont use offsets for something, we want our value to not be there properly.
      // Only a name containing '#' is rewritten. For "Loop1.Exe:Scaling#1" with delimiter ".", the
      // last segment splits into Exe, Scaling, 1. Scaling is not a number, so the result is the
      // tag "Loop1.Exe:Scaling" with bit 1.
      if (TagName.Contains("#"))
      {
        if (TagName.StartsWith("#"))
          offsetCorrect = -1;

        String temp = TagName.Split(new string[] { _Tags.Delimiter }, StringSplitOptions.RemoveEmptyEntries).Last();
        log.LogDebugMessage("tag portion: " + temp);

        String[] tempStr = temp.Split(new char[] { '#', ':' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (String slice in tempStr)
          log.LogDebugMessage(slice);

        int bitoffset;
        // The text after the last '#' or ':' must be an integer, or an exception is thrown.
        if (!int.TryParse(tempStr.Last(), out bitoffset))
          throw new Exception();
        if (tempStr.Length == 1)
        {//#1
          log.LogDebugMessage("arr length==1: " + tempStr[0]);
          Offset = bitoffset;
          bit = null;
        }
        else if (tempStr.Length == 4)
        {//#1:12#1
          Offset = int.Parse(tempStr[2]);
          bit = bitoffset;
        }
        else
        {//:1#1
          log.LogDebugMessage("arr length==" + tempStr.Length);
          int parsedOffset;
          if (int.TryParse(tempStr[tempStr.Length - 2], out parsedOffset))
            Offset = parsedOffset;
          else
            Offset = -1;
          bit = bitoffset;
        }

        if (Offset != -1)
        {
          String[] comp = TagName.Split(new char[] { ':' });
          if (comp.Length > 1)
          {
            if (tempStr.Length < 3)
              throw new Exception();
            TagName = comp[0] + ":" + (int.Parse(tempStr[1]) + int.Parse(tempStr[2]));

            if (tempStr.Length != 4) bit = null;
            log.LogDebugMessage("parsed tag:" + TagName + ", bit: " + bit);
          }
        }
        else
        {//#1
          // With no word offset, only the trailing "#n" is cut off and n stays as the bit.
          TagName = TagName.Substring(0, TagName.Length - tempStr.Last().Length - 1);
          log.LogDebugMessage("parsed tag:" + TagName + ", bit: " + bit);
        }

      }
      return;
    }

    /// <summary>
    /// Returns the name after offset folding. Callers store it back into p, because the handlers
    /// compare incoming item IDs against those stored names. A handler already on the tag is not
    /// added a second time.
    /// </summary>
    protected string addTagToList(string InTagName, ValueHandler Handler, ValueHandler BitHandler)
    {
      int? bit;
      string TagName = InTagName;

      parseOffset(ref TagName, out bit);

      if (!ValueHandlers.ContainsKey(TagName))
      {
        TagList.Add(TagName);
        List<Handler> Functions = new List<Handler>();
        // The bit handler is used only when the name carried a bit offset. The value handler
        // always receives the whole tag value.
        if (bit.HasValue)
          Functions.Add(new Handler(BitHandler, bit));
        else
          Functions.Add(new Handler(Handler));
        ValueHandlers.Add(TagName, Functions);
        TagsSubscribed.Add(TagName, false);
      }
      else
      {
        Handler temp;
        if (bit == null)
          temp = new Handler(Handler, bit);
        else
          temp = new Handler(BitHandler, bit);
        bool contains = false;
        foreach (Handler hand in ValueHandlers[TagName])
        {
          if (hand.Equals(temp) && hand.bit != null && temp.bit != null && hand.bit == temp.bit)
          {
            contains = true;
            break;
          }
        }
        if (!contains)
          ValueHandlers[TagName].Add(temp);
      }
      return TagName;
    }

    protected string addTagToList(string InTagName, ValueHandler Handler)
    {
      int? bit;
      string TagName = InTagName;

      parseOffset(ref TagName, out bit);

      if (!ValueHandlers.ContainsKey(TagName))
      {
        TagList.Add(TagName);
        List<Handler> Functions = new List<Handler>();
        Functions.Add(new Handler(Handler));
        ValueHandlers.Add(TagName, Functions);
        TagsSubscribed.Add(TagName, false);
      }
      else
      {
        Handler temp = new Handler(Handler);
        bool contains = false;
        foreach (Handler hand in ValueHandlers[TagName])
          if (hand.Equals(temp)) { contains = true; break; }
        if (!contains)
          ValueHandlers[TagName].Add(temp);
      }
      return TagName;
    }

    #region Tag/Bind/Server Handlers
    private void ConnectComplete(BGException ex, object tag)
    {
      if (ex != null)
      {
        log.LogError("ConnectComplete Error: " + ex.Message);
        ConnectStatusInfo(StartupStatus.ServerConnectFailed, "Connection Error: " + ex.Message);
      }
      else
      {
        ConnectStatusInfo(StartupStatus.ServerConnectSucceeded, "");
        // The group is active with a 1000 ms update rate. Items are added in AddGroupComplete.
        server.AddGroup("Tuner Synchronous DataGroup", true, 1000, 0, null, null, AddGroupComplete);
      }
    }

    public virtual void Disconnect()
    {
      // The trend timer is stopped first so that no further samples are recorded while the server
      // and panels are released.
      synchTimer.Enabled = false;
      if (server != null)
      {
        server.Dispose();
        server = null;
        dGroup = null;
        dBind = null;
      }
      if (_facePlate != null)
      {
        _facePlate.Dispose();
        _facePlate = null;
      }
      if (_tuningPanel != null)
      {
        _tuningPanel.Dispose();
        _tuningPanel = null;
      }
      if (someForm != null)
      {
        someForm.Dispose();
        someForm = null;
      }
      Status = ConnectionStatus.Disconnected;
    }

    private void ErrorMsgChanger(object o, EventArgs e)
    {
      // BeginInvoke does not wait, so callers on OPC threads do not block on the UI thread.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventHandler(ErrorMsgChanger), o, e);
      }
      else
        errorMsg = (String)o;
    }
    private void LabelChanger(object o, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventHandler(LabelChanger), o, e);
      }
      else
      {
        StartupStatus status = (StartupStatus)o;
        if ((Label)statusTable[status] != null)
        {
          ((Label)statusTable[status]).Text = status.ToString();
          ((Label)statusTable[status]).Refresh();
          this.Refresh();
        }

        int countSubscribed = 0;
        foreach (string tagsub in TagsSubscribed.Keys)
        {
          if (TagsSubscribed[tagsub]) countSubscribed++;
        }
        label4.Text = "Subscribing to Data Items (" + countSubscribed.ToString() + " / " + TagsSubscribed.Count.ToString() + ")";
        label4.Refresh();
        this.Refresh();
      }
    }

    /// <summary>
    /// Creates the face plate and the tuning panel on the UI thread.
    /// </summary>
    /// <param name="o"></param>
    /// <param name="e"></param>
    protected virtual void initializePlates(object o, EventArgs e)
    {
      // Called from ConnectStatusInfo on an OPC callback thread. The plates are created on the UI
      // thread through a blocking Invoke.
      if (this.InvokeRequired)
      {
        this.Invoke(new EventHandler(initializePlates));
        return;
      }


      _facePlate = new GenericFacePlate(this);
      _tuningPanel = new GenericTuningPanel(this);
    }

    private delegate void cStatusInfoDelegate(StartupStatus status, string errorMsg);
    protected void ConnectStatusInfo(StartupStatus status, string errorMsg)
    {
      ErrorMsgChanger(errorMsg, null);
      LabelChanger(status, null);

      // Failure statuses are not keys in checks. Any of them sets Disconnected, which ends the
      // wait loop in Connect with UnableToConnectException.
      if (checks.ContainsKey(status))
      {
        // SubscribedToTag counts as passed only when every entry in TagsSubscribed is true. It
        // becomes true on the last SubscribeComplete.
        if (status == StartupStatus.SubscribedToTag)
        {
          foreach (string key in TagsSubscribed.Keys)
          {
            checks[status] = TagsSubscribed[key];
            if (!checks[status])
            {
              break;
            }
          }
        }
        else
          checks[status] = true; //It better be here - this was successful however far along it has gone.
        bool TOKCHECK = true;
        foreach (Boolean value in checks.Values)
          if (!value)
          {
            TOKCHECK = false;
            break;
          }
        // Startup completes in this chain: server connect, group added, items added, initial read,
        // data bind, and then one subscription per tag.
        if (TOKCHECK == true)
        {
          //Make sure the values are ok - and let Child classes put more tests in here.  If they fail, bail out.
          if (ValuesOK())
          {
            // Trend buffers hold two days of samples. For example, a 1000 ms interval gives 172800
            // points per trend.
            int maxStorage = (int)(TimeSpan.FromDays(2).TotalMilliseconds / synchTimer.Interval);
            _live.PV.MaxPoints = maxStorage;
            _live.SP.MaxPoints = maxStorage;
            _live.CO.MaxPoints = maxStorage;
            synchTimer.Enabled = true;
            initializePlates(null, null);
            synchTimer.Enabled = true;
            Status = ConnectionStatus.Connected;
          }
          else
          {
            Status = ConnectionStatus.Disconnected;
          }
          return;
        }
      }
      else
      {
        Status = ConnectionStatus.Disconnected;
        return;
      }
      if (ConnectionProgress != null)
        ConnectionProgress(status, null);
    }

    /// <summary>
    /// Generic check to see if the values in the TagDictionary are ok to build plates.
    /// Can be overridden to add more checks - all need to pass in order to build plates.
    /// </summary>
    /// <returns></returns>
    protected virtual Boolean ValuesOK() { return true; }

    private void BindComplete(BGException ex, IBGDataBind DataBind, object tag)
    {
      if (ex != null)
      {
        ConnectStatusInfo(StartupStatus.DataBindFailed, ex.Message);
      }
      else
      {
        ConnectStatusInfo(StartupStatus.DataBindSucceeded, "");
        dBind = DataBind;
        foreach (string tagname in TagList)
        {
          dBind.Subscribe(tagname, AsynchMain, tagname, SubscribeComplete);
        }

      }
    }

    private void SubscribeComplete(BGException ex, Subscription s, object tag)
    {
      if (ex != null)
      {
        ConnectStatusInfo(StartupStatus.SubscriptionFailed, ex.Message);
      }
      else
      {

        TagsSubscribed[s.ItemInfo.OpcIDef.ItemID] = true;
        ConnectStatusInfo(StartupStatus.SubscribedToTag, "");

      }
    }

    private void AddGroupComplete(BGException ex, IBGGroup group, object tag)
    {
      if (ex != null)
      {
        log.LogError("AddGroup Error: " + ex.Message);
        ConnectStatusInfo(StartupStatus.AddItemsFailed, "AddGroup Error: " + ex.Message);
      }
      else
      {
        dGroup = group;
        // The item handle i is the tag's position in TagList.
        OPCItemDef[] defs = new OPCItemDef[TagList.Count];
        for (int i = 0; i < TagList.Count; i++)
        {
          defs[i] = new OPCItemDef(TagList[i], true, i, typeof(void));
        }
        dGroup.AddItems(defs, null, AddItemsComplete);
      }
    }

    protected virtual void PostAddItems()
    {
      SynchReadTuningsFromOPC();
    }

    private void AddItemsComplete(BGException ex, OPCItemResult[] results, int[] ItemIds, object tag)
    {
      if (ex != null)
      {
        log.LogError("AddItemsComplete Error: " + ex.Message);
        ConnectStatusInfo(StartupStatus.AddItemsFailed, "AddItemsComplete Error: " + ex.Message);
      }
      else
      {
        long sum = 0;
        string tagName = "";

        // Any nonzero item error fails the whole step. The message lists every failing tag, with
        // its description when one can be found.
        for (int i = 0; i < ItemIds.Length; i++)
        {
          sum += results[i].Error;
          if (results[i].Error != 0)
          {
            string errorDescription = "";
            try
            {
              errorDescription = " (" + ErrorDescriptions.GetErrorDescription(results[i].Error) + ")";
            }
            catch
            {
              //I have found that the ErrorDesct.GetErrorDescript throws all kinds of crazy 
              //red herring exceptions.
            }

            tagName += Environment.NewLine + TagList[i] + errorDescription;
          }
        }

        if (sum != 0)
        {
          ConnectStatusInfo(StartupStatus.AddItemsFailed, tagName);
        }
        else
        {
          ConnectStatusInfo(StartupStatus.AddItemsSucceeded, "");
          // itemIDs is set only after every item was added, so SynchReadTuningsFromOPC does
          // nothing until then.
          itemIDs = ItemIds;
          PostAddItems();
        }
      }
    }


    #endregion

    /// <summary>
    /// This method is called when the OPC Server informs the client that tag values have changed.  
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="itemData"></param>
    private void AsynchMain(Object sender, DataBindEventData itemData)
    {
      // Handlers are found by item ID, which must equal the folded tag name stored by
      // addTagToList. Updates with a null value are skipped.
      String id = itemData.itemInfo.OpcIDef.ItemID;
      List<Handler> temps = ValueHandlers[id];
      foreach (Handler tempS in temps)
      {

        if (itemData.val != null)
        {
          tempS.ValueHandler(id, tempS.bit, itemData.val, itemData.timestamp, itemData.quality);
        }
      }
    }

    /// <summary>
    /// This method reads the current values of all items in the group; the values are handed to the
    /// tag value handlers when the read completes.
    /// </summary>
    public void SynchReadTuningsFromOPC()
    {
      if (itemIDs == null) return;
      dGroup.Read(
        itemIDs,
        null,
        SynchReadComplete);
    }

    private void SynchReadComplete(BGException ex, int[] something, OPCItemState[] output, object tag)
    {
      // A failed read gives no values; while connecting it ends the connect.
      if (ex != null) { if (Status == ConnectionStatus.Connecting) ConnectStatusInfo(StartupStatus.NoTags, ex.Message); return; }
      //This appears to be a startup condition, and reading these values twice works around the "WTF Rockwell bug"
      for (int j = 0; j < 2; j++)
      {
        for (int i = 0; i < TagList.Count; i++)
        {
          List<Handler> temps = ValueHandlers[TagList[i]];
          foreach (Handler tempS in temps)
          {
            if (output[i].DataValue != null)
              tempS.ValueHandler(TagList[i],
                 tempS.bit,
                 output[i].DataValue,
                 output[i].TimeStampNet,
                 (OPCDA.OPC_QUALITY_STATUS)output[i].Quality);
          }
        }
      }
      // The data bind is created only on the first read while connecting. Later reads, such as
      // those started by MultiplyerHandler, only refresh values.
      if (Status == ConnectionStatus.Connecting)
      {
        ConnectStatusInfo(StartupStatus.GotInitialParams, "");
        server.AddDataBind(
            "Tuner Asynchronous DataBind",
            p.minOpcSamplemSec,
            null,
            BindComplete);
      }
    }

    /// <summary>
    /// This method is called when the database update timer expires.  Updated values from OPC are sent to
    /// the PVData, SPData, and COData databases.  A determination is made of the time that has elapsed
    /// since the last synchronous read completed.  This value can then be added to OPC TimeStamps (from the Async
    /// Data Bind) in order to give a more accurate timestamp that coincides with when the value was read from the PID.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void synchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      DateTime Value = DateTime.Now;

      // Each trend receives the latest held value at local time. A point is added only when its
      // time is later than the last stored one, so the timestamps of each trend keep increasing.
      if (_live.CO.nPoints == 0)
        _live.CO.AddPoint(coVal, Value, OPCtoTagStatus(coStatus));
      else
      {
        DateTime lastCOTimeStamp = _live.CO.TimeStamp[_live.CO.nPoints - 1];
        if (Value > lastCOTimeStamp)
          _live.CO.AddPoint(coVal, Value, OPCtoTagStatus(coStatus));
      }

      if (_live.PV.nPoints == 0)
        _live.PV.AddPoint(pvVal, Value, OPCtoTagStatus(pvStatus));
      else
      {
        DateTime lastPVTimeStamp = _live.PV.TimeStamp[_live.PV.nPoints - 1];
        if (Value > lastPVTimeStamp)
          _live.PV.AddPoint(pvVal, Value, OPCtoTagStatus(pvStatus));
      }

      if (_live.SP.nPoints == 0)
        _live.SP.AddPoint(spVal, Value, OPCtoTagStatus(spStatus));
      else
      {
        DateTime lastSPTimeStamp = _live.SP.TimeStamp[_live.SP.nPoints - 1];
        if (Value > lastSPTimeStamp)
          _live.SP.AddPoint(spVal, Value, OPCtoTagStatus(spStatus));
      }

      // Value changes seen by DataTagValueHandler are reported at most once per timer tick.
      if (valchangedEvent)
      {
        if (TuningsChanged != null)
          TuningsChanged(null, null);
        valchangedEvent = false;
      }


      // DataTagValueHandler resets this to 0, so it counts the ticks since the last data update.
      serverCount++;
    }

    #region value Handlers for asynch update

    private void DonEBitHandler(string TagName, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      int result = Convert.ToInt32(value);
      // The offset indexes bitMasks, so it must be between 0 and 15. Bit handlers are registered
      // only for names that carried an offset, so bit is set.
      result = ((result & bitMasks[bit.Value])) > 0 ? 1 : 0;
      StdLoopTagInfo temp = _Tags.PIDInfoList[_live.CurrentPIDType.pidDisplayName + ":DonE"];
      if (temp.OnAndOff.GetValue(result) + "" == "OnMeas")
      {
        // last suppresses repeat notifications, so firePIDChange runs only when the bit differs
        // from the last value seen.
        if (result != last)
        {
          last = result;
          _live.CurrentPIDType.CurrentDonEValue = _live.CurrentPIDType.DonE_EnabledValue + "NOT_ON";
          _live.firePIDChange();
        }
      }
      else
      {
        if (result != last)
        {
          last = result;
          _live.CurrentPIDType.CurrentDonEValue = _live.CurrentPIDType.DonE_EnabledValue;
          _live.firePIDChange();
        }
      }
    }

    private void MultiplyerHandler(String TagName, int? bit, Object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      Boolean doTuningRead = false;
      int result = Convert.ToInt32(value);
      foreach (StdLoopTagInfo tagInfoToCheck in _Tags.Multiplyers)
      {
        var fullTagName = p.LoopId + _Tags.Delimiter + tagInfoToCheck.Tag;
        int? tagBit = null;
        parseOffset(ref fullTagName, out tagBit);
        if (!string.IsNullOrEmpty(tagInfoToCheck.Tag) && TagName.EndsWith(fullTagName))
        {
          int tempResult;
          if (tagInfoToCheck.BitOffset.HasValue)
            tempResult = ((result & bitMasks[tagInfoToCheck.BitOffset.Value])) > 0 ? 1 : 0;
          else
            tempResult = (int)Single.Parse(value.ToString());
          // While connecting, every multiplier value is applied, but no reread is requested,
          // because the startup read is already in progress. Once connected, a reread is requested
          // only when a multiplier index changes, so the tunings are rescaled with the new factor.
          if (tempResult != tagInfoToCheck.checkMultiplyerIndex() || this.Status == ConnectionStatus.Connecting)
          {
            tagInfoToCheck.updateMultiplyers(tempResult);

            doTuningRead = doTuningRead || this.Status != ConnectionStatus.Connecting;

          }
        }
      }
      if (doTuningRead)
        this.SynchReadTuningsFromOPC();

    }

    private void BitActionHandler(String TagName, int? bit, Object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      int result = Convert.ToInt32(value);
      result = ((result & bitMasks[bit.Value]));
      result = result > 0 ? 1 : 0;

      log.LogDebugMessage("BitActionHandler: result=" + result + " bit value:" + bit.Value + "whole value: " + value.ToString() + " Tag Name:" + TagName);
      if (result + "" == this.p.AReverseVal)
      {
        _live.ActionTerm = 1.0f;
        if (_live.PTerm < 0.0f) _live.PTerm *= -1.0f;
      }
      else
      {
        _live.ActionTerm = 0.0f;
        if (_live.PTerm > 0.0f) _live.PTerm *= -1.0f;
      }
      log.LogDebugMessage("Action term: " + _live.ActionTerm);
      log.LogDebugMessage("PTerm term: " + _live.PTerm);
    }

    private void StateBitValueHandler(string TagName, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      int result = Convert.ToInt32(value);
      if (result != stateBlock)
        stateBlock = result;
      result = ((result & bitMasks[bit.Value]));
      result = result > 0 ? 1 : 0;
      foreach (State s in p.States)
      {
        // Exactly the states whose enabled value matches the bit are enabled. All others get a
        // "NOT ON" suffix, so their current value never equals their enabled value.
        if (result + "" == s.EnabledValue)
        {
          s.CurrentValue = s.EnabledValue;
          s.Enabled = true;
          CurrentState = s;
        }
        else
        {
          s.CurrentValue = s.EnabledValue + "NOT ON";
          s.Enabled = false;
        }
      }
    }

    private void OutputLimitingHandler(string TagName, Object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {

    }

    private void SetpointScalingHandler(string TagName, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      //True="Hardware", False = "Percentage"
      int result = Convert.ToInt32(value);
      // Hardware setpoint limits are used when the word, or the chosen bit, differs from the
      // configured off value at index 0.
      if (bit.HasValue)
        _live.useHardwareSetpointLimits = (result & bitMasks[bit.Value]) != (int)_Tags.SetpointScaling.OnAndOff.GetValue(0);
      else
        _live.useHardwareSetpointLimits = result != (int)_Tags.SetpointScaling.OnAndOff.GetValue(0);
      // The PV factor is the configured PV span over the hardware setpoint span.
      _Tags.PV.Multiplyer = (_live.PVMax - _live.PVMin) / (_live.hardwareSPMax - _live.hardwareSPMin);
    }

    private void COScalingHandler(string TagName, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      //True="Hardware", False = "Percentage"
    }

    private void SampleTimeValueHandler(String TagName, int? bit, Object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      int temp;
      if (firstSampleRead)
      {
        temp = Convert.ToInt32(ScaleValue(Convert.ToSingle(value), 1, _Tags.SampleTimeTag) * tSampleMultiplier);
        try
        {
          _live.ControllerSampleTime = temp / 1000f;
        }
        catch
        {
          _live.ControllerSampleTime = 0.1f;
        }
        // The first reading replaces the default interval outright. It is clamped below at
        // minOpcSamplemSec, which defaults to 10 ms.
        synchTimer.Interval = temp < p.minOpcSamplemSec ? p.minOpcSamplemSec : temp;

        //This prevents building up more data than we'll ever need during a very
        //long tuning session.
        int maxStorage = (int)(TimeSpan.FromDays(2).TotalMilliseconds / synchTimer.Interval);
        _live.PV.MaxPoints = maxStorage;
        _live.SP.MaxPoints = maxStorage;
        _live.CO.MaxPoints = maxStorage;

        firstSampleRead = false;
      }
      else
      {
        // Later sample-time readings are smoothed 9:1 into the current interval. For example, an
        // interval of 1000 ms and a reading of 2000 ms give (9000 + 2000) / 10 = 1100 ms.
        temp = Convert.ToInt32((9 * (float)synchTimer.Interval + ScaleValue(Convert.ToSingle(value), 1, _Tags.SampleTimeTag) * tSampleMultiplier) / 10);
        synchTimer.Interval = temp < p.minOpcSamplemSec ? p.minOpcSamplemSec : temp;
      }

      _live.SampleTime = TimeSpan.FromMilliseconds(synchTimer.Interval);

    }
    private void StateValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPCDA.OPC_QUALITY_STATUS status)
    {
      foreach (State tempState in p.States)
      {
        // Updates of bad quality leave the states unchanged.
        if (TagID == tempState.EnabledTag && status != OPCDA.OPC_QUALITY_STATUS.OPC_QUALITY_BAD)
        {
          //This is a secret file for Factory Talk and older *PIDE's.  It's misleading to
          //name the function this way.
          tempState.CurrentValue = FactoryTalkMassager(value.ToString());
          tempState.Enabled = tempState.CurrentValue == tempState.EnabledValue;
          if (tempState.Enabled)
            CurrentState = tempState;
        }
      }
    }

    /// <summary>
    /// Maps "true" and "false" to "1" and "0" so that boolean tags compare equal to the configured
    /// enabled values.
    /// </summary>
    private string FactoryTalkMassager(string input)
    {
      try
      {
        string output;
        string inputp = input.ToLower();
        if (inputp == "true") output = "1";
        else if (inputp == "false") output = "0";
        else output = input;
        return output;
      }
      catch
      {
        return null;
      }
    }

    private void ModeValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPCDA.OPC_QUALITY_STATUS status)
    {
      try
      {
        foreach (Mode tempMode in p.Modes)
        {
          if (TagID == tempMode.EnabledTag)
          {
            tempMode.CurrentEnabledValue = FactoryTalkMassager(value.ToString());
            tempMode.Enabled = tempMode.CurrentEnabledValue == tempMode.EnabledValue;
            if (tempMode.Enabled)
              curMode = tempMode;
          }
        }
      }
      catch
      {
      }
    }

    private void PIDBitValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      int result = Convert.ToInt32(value);
      result = ((result & bitMasks[bit.Value]));
      result = result > 0 ? 1 : 0;
      foreach (PIDInfo tempPIDInfo in PIDTypes)
      {
        if (TagID == tempPIDInfo.EnabledTag)
        {
          tempPIDInfo.CurrentEnabledValue = FactoryTalkMassager(result.ToString());
          if (tempPIDInfo.CurrentEnabledValue == tempPIDInfo.EnabledValue)
            _live.CurrentPIDType = tempPIDInfo;
        }
      }
    }

    private void PIDValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      foreach (PIDInfo tempPIDInfo in PIDTypes)
      {
        if (TagID == tempPIDInfo.EnabledTag)
        {
          tempPIDInfo.CurrentEnabledValue = FactoryTalkMassager(value.ToString());
          if (tempPIDInfo.CurrentEnabledValue == tempPIDInfo.EnabledValue)
            _live.CurrentPIDType = tempPIDInfo;
        }
        else if (TagID == tempPIDInfo.PonE_EnabledTag)
        {
          tempPIDInfo.CurrentPonEValue = FactoryTalkMassager(value.ToString());
        }
        else if (TagID == tempPIDInfo.DonE_EnabledTag)
        {
          tempPIDInfo.CurrentDonEValue = FactoryTalkMassager(value.ToString());
        }
      }
    }

    protected void IMCTuningValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      try
      {
        // Created on first use, since Connect clears TuningInfo.
        if (_live.TuningInfo == null) _live.TuningInfo = new IMCParams();
        IMCParams imc = (IMCParams)_live.TuningInfo;
        string temp = FactoryTalkMassager(value.ToString());

        imc.UpdateValue(TagID, value);
      }
      catch
      {
      }
    }
    protected virtual void TuningValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {

      if (TagID == p.ATag)
      {
        string temp = FactoryTalkMassager(value.ToString());
        if (temp == p.ADirectVal)
          _live.ActionTerm = 0f;
        else if (temp == p.AReverseVal)
          _live.ActionTerm = 1f; //Reverse this is the meaning of 1f.  Dont try to change this, it's standard.
        else
          throw new Exception("Unrecognized Controller Action Value Returned from Connection (" + temp.ToString() + ").  Expecting " + p.ADirectVal + " or " + p.AReverseVal + ".");
        // The sign of PTerm carries the action: negative for direct and positive for reverse.
        // Action and gain can arrive in either order, so both branches correct the sign.
        if (_live.ActionTerm == 0)
        {
          if (_live.PTerm > 0) _live.PTerm *= -1.0f;
        }
        else
        {
          if (_live.PTerm < 0) _live.PTerm *= -1.0f;
        }
      }
      else if (TagID == p.PTag)
      {
        _live.PTerm = ScaleValue(Convert.ToSingle(value), 1, _Tags.P);
        if (_live.ActionTerm == 0) _live.PTerm *= -1.0f;
      }
      else if (TagID == p.ITag)
      {
        _live.ITerm = ScaleValue(Convert.ToSingle(value), 1, _Tags.I);
      }
      else if (TagID == p.DTag)
      {
        _live.DTerm = ScaleValue(Convert.ToSingle(value), 1, _Tags.D);
      }
      else if (TagID == p.FTag)
      {
        _live.FTerm = ScaleValue(Convert.ToSingle(value), 1, _Tags.F);
      }
      else if (TagID == p.PVMaxTag)
      {
        _live.PVMax = Convert.ToSingle(value);
        // Recomputed only when setpoint scaling has max greater than min, which keeps the hardware
        // span from being zero.
        if (hasPVScalings)
          _Tags.PV.Multiplyer = (_live.PVMax - _live.PVMin) / (_live.hardwareSPMax - _live.hardwareSPMin);
      }
      else if (TagID == p.PVMinTag)
      {
        _live.PVMin = Convert.ToSingle(value);
        if (hasPVScalings)
          _Tags.PV.Multiplyer = (_live.PVMax - _live.PVMin) / (_live.hardwareSPMax - _live.hardwareSPMin);
      }
      else if (TagID == p.COMaxTag)
      {
        _live.COMax = Convert.ToSingle(value);
        if (_live.LimitCO)
        {
          // The CO factor is hardware span over configured span. Hardware 0..4095 over 0..100
          // gives 40.95. In percent mode the reciprocal, about 0.0244, is used.
          _Tags.CO.Multiplyer = (_live.hardwareCOMax - _live.hardwareCOMin) / (_live.COMax - _live.COMin);
          if (!_live.useHardwareCOLimits) _Tags.CO.Multiplyer = 1f / _Tags.CO.Multiplyer;
        }
      }
      else if (TagID == p.COMinTag)
      {
        _live.COMin = Convert.ToSingle(value);
        if (_live.LimitCO)
        {
          _Tags.CO.Multiplyer = (_live.hardwareCOMax - _live.hardwareCOMin) / (_live.COMax - _live.COMin);
          if (!_live.useHardwareCOLimits) _Tags.CO.Multiplyer = 1f / _Tags.CO.Multiplyer;
        }
      }
      // TuningsChanged is raised from the one-shot 100 ms timer instead of from inside this
      // handler, which runs on the OPC thread.
      if (TuningsChanged != null)
        tuningEventFireDelay.Enabled = true;

    }

    public float ScaleValue(float input, int getset, StdLoopTagInfo Tag)
    {
      // getset 1 is a read from the controller and multiplies; any other value is a write and
      // divides. With a multiplier of 0.01, a raw 250 reads as 2.5, and writing 2.5 sends 250. A
      // null or zero multiplier passes the value through unchanged.
      if (Tag.Multiplyer != null && Tag.Multiplyer != 0) return getset == 1 ? input * Tag.Multiplyer.Value : input / Tag.Multiplyer.Value;
      return input;
    }

    private void DataTagValueHandler(string TagID, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status)
    {
      try
      {
        DateTime dtNow = DateTime.Now;
        this.serverClientTimeOffset = TimeStamp - dtNow;
        float temp = 0;
        if (TagID == p.COTag)
        {
          temp = ScaleValue(Convert.ToSingle(value), 1, _Tags.CO);
          if (temp != coVal)
            valchangedEvent = true;
          coVal = temp;
          coTime = TimeStamp;
          coStatus = status;
        }
        else if (TagID == p.PVTag)
        {
          // When PV is scaled, the configured minimum is added back. With PV 50..550 and hardware
          // 0..1000, the factor is 0.5, so a raw 400 becomes 200 + 50 = 250.
          temp = ScaleValue(Convert.ToSingle(value), 1, _Tags.PV) + (_Tags.PV.Multiplyer != null ? _live.PVMin : 0f);
          if (temp != pvVal)
            valchangedEvent = true;
          pvVal = temp;
          pvTime = TimeStamp;
          pvStatus = status;
        }
        else if (TagID == p.SPTag)
        {
          // The setpoint is stored as read, without scaling.
          temp = Convert.ToSingle(value);
          if (temp != spVal)
            valchangedEvent = true;
          spVal = temp;
          spTime = TimeStamp;
          spStatus = status;
        }

        // Any data update resets the tick count kept by synchTimer_Elapsed.
        serverCount = 0;

      }
      catch
      {
      }
    }

    private void tuningEventFireDelay_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      if (TuningsChanged != null)
        TuningsChanged(null, null);
    }

    #endregion
    #region OPC Tag to Tag stuff
    private JalsaLia.DataTag.TagStatus OPCtoTagStatus(OPCDA.OPC_QUALITY_STATUS input)
    {
      return new JalsaLia.DataTag.TagStatus();
    }
    #endregion

    /// <summary>
    /// This method is called when the mode display button or menu item is clicked on the face plate.  It synchronously writes
    /// the AUTO bit of the Mode word.
    /// </summary>
    public void RequestMode(Mode ThisMode)
    {
      // The 500 ms one-shot delay starts after each request, and requests made while it runs are
      // dropped.
      if (rModeDelay.Enabled)
        //Do it asynch.  OPC processes have been known to have major issues
        return;


      try
      {
        // Every other mode gets its cancel value. The requested mode is written last, into the
        // final slot, so the controller sees the cancels before the request.
        ItemValue[] tempValues = new ItemValue[p.Modes.Count];
        int i = 0;
        foreach (Mode mode in p.Modes)
        {
          if (mode != ThisMode)
          {
            tempValues[i] = new ItemValue();
            tempValues[i].ItemID = mode.RequestTag;
            tempValues[i].Value = mode.CancelValue;
            i++;
          }
        }
        tempValues[i] = new ItemValue();
        tempValues[i].ItemID = ThisMode.RequestTag;
        tempValues[i].Value = ThisMode.RequestValue;
        dGroup.Write(tempValues, null, writeComplete);
        //Do it asynch.  OPC processes have been known to have major issues
        rModeDelay.AutoReset = false;
        rModeDelay.Start();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    public TunerCommBase.Interfaces.RequestState myRequestState { get; private set; }

    /// <summary>
    /// This method is called when the IMode display button or menu item is clicked on the face plate.  It synchronously writes
    /// the IMode bit of the Mode word.
    /// </summary>
    public void RequestStateDefault(State ThisState)
    {
      if (rStateDelay.Enabled)
        //Do it asynch. OPC processes have been known to have major issues
        return;

      try
      {
        // The first enabled mode after index 0 selects the request tags. Mode 0 is the fallback.
        // Request tags, cancel values and request values are all keyed by mode name.
        string curMode = "";
        if (p.Modes.Count > 1)
          for (int m = 1; m < p.Modes.Count; m++)
            if (p.Modes[m].Enabled) { curMode = p.Modes[m].Name; break; }
        if (curMode == "") curMode = p.Modes[0].Name;

        ItemValue[] tempValues = new ItemValue[p.States.Count];
        int i = 0;
        foreach (State state in p.States)
        {
          if (state != ThisState)
          {
            tempValues[i] = new ItemValue();
            tempValues[i].ItemID = state.RequestTags[curMode];
            tempValues[i].Value = state.CancelValues[curMode];
            i++;
          }
        }
        tempValues[i] = new ItemValue();
        tempValues[i].ItemID = ThisState.RequestTags[curMode];
        tempValues[i].Value = ThisState.RequestValues[curMode];
        dGroup.Write(tempValues, null, null);
        //Do it asynch. OPC processes have been known to have major issues
        rStateDelay.AutoReset = false;
        rStateDelay.Start();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    public void RequestStateBit(State ThisState)
    {
      if (rStateDelay.Enabled)
        //Do it asynch. OPC processes have been known to have major issues
        return;

      try
      {
        string curMode = "";
        if (p.Modes.Count > 1)
          for (int m = 1; m < p.Modes.Count; m++)
            if (p.Modes[m].Enabled) { curMode = p.Modes[m].Name; break; }
        if (curMode == "") curMode = p.Modes[0].Name;


        //Flip the bit of the current state in the state register value.
        stateBlock ^= bitMasks[_Tags.StateInfoList[curState.Name].BitOffset.Value];
        ItemValue[] tempValues = new ItemValue[1];
        tempValues[0] = new ItemValue();
        tempValues[0].Value = stateBlock;

        //Behind the scenes, the RTMCommLogical is looking at the state dictionary and finding out what
        //tag is associaciated with ANALOG...  We now access this in the current-default mode... 
        //obviously, we should only be allowed to swap states from MANUAL or REMOTE.  We don't want
        //them trying to swap states from Operator to ANALOG (which might be equalivant in _SOME_ PIDE's to Failsafe).
        tempValues[0].ItemID = ThisState.RequestTags[curMode];
        dGroup.Write(tempValues, null, null);
        //Do it asynch. OPC processes have been known to have major issues
        rStateDelay.AutoReset = false;
        rStateDelay.Start();

      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }

    }

    /// <summary>
    /// This method is called when I need to write a value to an OPC Tag from Other files / methods.
    /// </summary>
    public void WriteValue(string Tag, object value, string ID)
    {
      WriteValue(Tag, value, ID, null);
    }

    protected delegate void WriteValueDelegate(string Tag, object Value, string ID, OnBGGrpWrite WriteCompleteCallback);
    protected void WriteValue(string Tag, object value, string ID, OnBGGrpWrite WriteCompleteCallback)
    {
      // Runs the write on the UI thread with a blocking Invoke.
      if (this.InvokeRequired)
      {
        this.Invoke(new WriteValueDelegate(WriteValue), Tag, value, ID, WriteCompleteCallback);
        return;
      }
      try
      {
        ItemValue[] tempValues = new ItemValue[1];
        tempValues[0] = new ItemValue();
        tempValues[0].ItemID = Tag;

        // A non-empty ID selects the scaling entry, so the value must then be a boxed float. An
        // empty ID writes the value unscaled.
        if (ID != "")
        {
          StdLoopTagInfo theTag = tagFromName(ID);
          tempValues[0].Value = ScaleValue((float)value, 2, theTag);
        }
        else tempValues[0].Value = value;
        dGroup.Write(tempValues, null, WriteCompleteCallback);
        //Do it asynch.  OPC processes have been known to have major issues

        writeDelay.AutoReset = false;
      }
      catch { } //Background writes to non-existent tags are ignored.
    }

    public virtual void SendTuningsToSystem(float PValue, float IValue, float DValue, Boolean recordInTuningLog)
    {
      //This method is creating the array of tags and their requested values, but is not inherently aware if
      //the tag is not equal to the empty string.  So we just put in empty arrays in there if it is empty.
      //Again, the list is sorted a few lines down, which is why it still works.  Sue me.
      ItemValue[] tempValues = new ItemValue[3];
      //Lets allocatate all THREE of our arrays
      int ii = 0;
      for (; ii < 3; ii++) tempValues[ii] = new ItemValue();

      if (p.PTag != "")
      {
        tempValues[0].ItemID = p.PTag;
        // The gain is written as a magnitude because its sign only encodes the controller action
        // internally.
        tempValues[0].Value = Math.Abs(ScaleValue(PValue, 2, _Tags.P));
      }
      if (p.ITag != "")
      {
        tempValues[1].ItemID = p.ITag;
        tempValues[1].Value = ScaleValue(IValue, 2, _Tags.I);
      }
      if (p.DTag != "")
      {
        tempValues[2].ItemID = p.DTag;
        tempValues[2].Value = ScaleValue(DValue, 2, _Tags.D);
      }


      if (recordInTuningLog) //recordInTuningLog flag is always on when writing tunings from linked blocks
      {
        writtenValues = new float[3];
        // An empty tag's slot holds no value and is logged as 0.
        for (ii = 0; ii < 3; ii++) writtenValues[ii] = Convert.ToSingle(tempValues[ii].Value);
      }
      //This async write processes a callback, writeComplete, which saves tunings restore point, tunings log, and trends data
      //if for any reason this callback cannot execute those actions, there is no problem with the function overall.
      dGroup.Write(tempValues, recordInTuningLog, writeComplete);
    }
    public virtual void SendTuningsToSystem(float[] values, string[] TagIDs, string TuningLogFormat)
    {
      ItemValue[] tempValues = new ItemValue[values.Length];
      for (int i = 0; i < tempValues.Length; i++)
      {
        tempValues[i] = new ItemValue() { ItemID = TagIDs[i], Value = values[i] };
      }
      // Copies the first four values for the log, so at least four values are required. The format
      // string is passed as the write tag and selects the string branch in writeComplete.
      writtenValues = new float[4];
      for (int i = 0; i < 4; i++) writtenValues[i] = (float)tempValues[i].Value;

      //This async write processes a callback, writeComplete, which saves tunings restore point, tunings log, and trends data
      //if for any reason this callback cannot execute those actions, there is no problem with the function overall.
      dGroup.Write(tempValues, TuningLogFormat, writeComplete);
    }

    public virtual void SendTuningsToSystem(float PValue, float IValue, float DValue, float FValue, Boolean recordInTuningLog)
    {
      //This method is creating the array of tags and their requested values, but is not inherently aware if
      //the tag is not equal to the empty string.  So we just put in empty arrays in there if it is empty.
      //Again, the list is sorted a few lines down, which is why it still works.  Sue me.
      ItemValue[] tempValues = new ItemValue[4];
      int ii = 0;
      for (; ii < 4; ii++) tempValues[ii] = new ItemValue();

      if (p.PTag != "")
      {
        tempValues[0].ItemID = p.PTag;
        tempValues[0].Value = Math.Abs(ScaleValue(PValue, 2, _Tags.P));
      }
      if (p.ITag != "")
      {
        tempValues[1].ItemID = p.ITag;
        tempValues[1].Value = ScaleValue(IValue, 2, _Tags.I);
      }
      if (p.DTag != "")
      {
        tempValues[2].ItemID = p.DTag;
        tempValues[2].Value = ScaleValue(DValue, 2, _Tags.D);
      }
      if (p.FTag != "")
      {
        tempValues[3].ItemID = p.FTag;
        tempValues[3].Value = ScaleValue(FValue, 2, _Tags.F);
      }

      if (recordInTuningLog)
      {
        writtenValues = new float[4];
        // An empty tag's slot holds no value and is logged as 0.
        for (ii = 0; ii < 4; ii++) writtenValues[ii] = Convert.ToSingle(tempValues[ii].Value);
      }
      //This async write processes a callback, writeComplete, which saves tunings restore point, tunings log, and trends data
      //if for any reason this callback cannot execute those actions, there is no problem with the function overall.
      dGroup.Write(tempValues, recordInTuningLog, writeComplete);
    }
    private void writeComplete(BGException ex, int[] something, OPCWriteResult[] output, object tag)
    {
      try
      {
        if (ex != null)
          MessageBox.Show("Error Writing Parameters");
        else if (tag != null && tag.GetType() == typeof(Boolean))
        {
          if ((tag.GetType() == typeof(Boolean)) && ((Boolean)tag))
          {
            if (writtenValues.Length == 3)
            {
              SaveRestore.WriteToTuningLog(logParams, writtenValues[0], writtenValues[1], writtenValues[2]);
            }
            else if (writtenValues.Length == 4)
            {
              SaveRestore.WriteToTuningLog(logParams, writtenValues[0], writtenValues[1], writtenValues[2], writtenValues[3]);
            }
          }

        }
        else if (tag.GetType() == typeof(string) && tag != null)
        {
          if (tag.ToString().Contains("ModelGain"))
          {
            //THIS IS FOR TESTING MODEL GAIN, THIS IS FOR MODEL GAIN ONLY
            string FUNCTION_NAME = "";
            SaveRestore.WriteToTuningLog(logParams, FUNCTION_NAME, writtenValues[0], writtenValues[1], writtenValues[2], writtenValues[3]);
          }
          else
          {
            SaveRestore.WriteToTuningLog(output, (string)tag);
          }
        }
      }
      catch {/* backgroundworking :C */}
    }

    #region Dynamic Variables

    private TimeSpan serverClientTimeOffset = TimeSpan.FromMilliseconds(0);
    public Boolean connected = false;

    private float pvVal = 0;
    private float coVal = 0;
    private float spVal = 0;
    private DateTime pvTime = DateTime.FromOADate(0);
    private DateTime coTime = DateTime.FromOADate(0);
    private DateTime spTime = DateTime.FromOADate(0);
    private OPC_QUALITY_STATUS pvStatus = OPC_QUALITY_STATUS.OPC_QUALITY_GOOD;
    private OPC_QUALITY_STATUS coStatus = OPC_QUALITY_STATUS.OPC_QUALITY_GOOD;
    private OPC_QUALITY_STATUS spStatus = OPC_QUALITY_STATUS.OPC_QUALITY_GOOD;


    private State curState = null;
    private Mode curMode = null;

    private int serverCount = 0;

    private System.Timers.Timer rModeDelay = new System.Timers.Timer(500);
    private System.Timers.Timer rStateDelay = new System.Timers.Timer(500);
    private System.Timers.Timer writeDelay = new System.Timers.Timer(500);
    private System.Timers.Timer tuningEventFireDelay = new System.Timers.Timer(100);

    #endregion

    #region Database Stuff
    private IBGDataBind dBind = null;
    private IBGGroup dGroup = null;

    #endregion

    #region Connection Stuff

    private System.Collections.Hashtable statusTable = new System.Collections.Hashtable();
    private ConnectionStatus _status = ConnectionStatus.Disconnected;

    public ConnectionStatus Status
    {
      get
      {
        return _status;
      }
      private set
      {
        //I think this event should only be subscribed to AFTER connect.
        //not in connect.  Once we create a watchdog this will make more sense.
        Boolean prev = (value != this._status);
        _status = value;
        if (prev && ConnectionStatusChanged != null)
          ConnectionStatusChanged(null, null);
      }
    }

    public FacePlateBase FacePlate { get { return _facePlate; } }
    public TuningPlateBase TuningPlate { get { return _tuningPanel; } }

    private StateType inType = StateType.NONE;
    public StateType CurrentInputType
    {//I don't think there is any reason for anyone else to change this.
      //If there is, the setting should be put inside the class.
      get
      {
        return inType;
      }
      private set
      {
        inType = value;
      }
    }
    #endregion

    /// <summary>
    /// sender carries the scaling factor as a boxed float. Null or NaN leaves everything unchanged.
    /// The held CO value is converted into the other unit before the factor is recomputed.
    /// </summary>
    public void PercentOrAbsolute(object sender, EventArgs e)
    {
      if (sender == null) return;
      float input = (float)sender;
      if (float.IsNaN(input)) return;

      if (!_live.useHardwareCOLimits)
        coVal *= input;
      else
        coVal /= input;

      _Tags.CO.Multiplyer = (_live.COMax - _live.COMin) / (_live.hardwareCOMax - _live.hardwareCOMin);
    }
    public bool LimitSP = false;
    private bool connecting = false;
    private string errorMsg = "";

    public LiveData LiveData { get { return _live; } }
    public List<State> States { get { return p.States; } }
    public List<Mode> Modes { get { return p.Modes; } }
    /// <summary>
    /// When it is necessary to change the currentstate of the controller, use this method.  This method
    /// fires a delegate in the RTMCommLogical class which checks the state of many others so that it can
    /// update it's specific mode word as a result of the change.
    /// </summary>
    public State CurrentState
    {
      get { return curState; }
      set
      {
        if (value != curState)
        {
          curState = value;
          CurrentInputType = curState.DisplayType;
        }
      }

    }
    public Mode CurrentMode
    {
      get { return curMode; }
    }

    public float PVValue
    {
      get { return pvVal; }
    }

    public float SPValue
    {
      get { return spVal; }
    }

    public float CVValue
    {
      get { return coVal; }
    }

    protected BaseOPCCommConnectionParams p;
    private bool firstSampleRead;

    #region Disposables

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      Disconnect();
      if (server != null) server.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    protected System.Windows.Forms.Label label1;
    protected System.Windows.Forms.Label label2;
    protected System.Windows.Forms.Label label3;
    protected System.Windows.Forms.Label label4;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Boolean valchangedEvent = false;


    /// <summary>
    /// /// Required method for Designer support - do not modify /// the contents of this method with the code editor.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Form Vestige")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "System.Drawing.Image.FromFile(System.String)", Justification = "Form Vestige")]
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Location = new System.Drawing.Point(102, 71);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(154, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Attempting to Add Items...";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
      this.label2.ForeColor = System.Drawing.Color.White;
      this.label2.Location = new System.Drawing.Point(102, 98);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(188, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Attempting to Bind Data Items...";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
      this.label3.ForeColor = System.Drawing.Color.White;
      this.label3.Location = new System.Drawing.Point(102, 123);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(185, 13);
      this.label3.TabIndex = 2;
      this.label3.Text = "Checking for OPC Connection...";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.BackColor = System.Drawing.Color.Transparent;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
      this.label4.ForeColor = System.Drawing.Color.White;
      this.label4.Location = new System.Drawing.Point(102, 149);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(164, 13);
      this.label4.TabIndex = 5;
      this.label4.Text = "Subscribing to Data Items...";
      // 
      // BaseOPCComm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = global::TunerCommBase.Properties.Resources.CommOPC_Splash;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.ClientSize = new System.Drawing.Size(302, 173);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "BaseOPCComm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Verifying OPC Data Connectivity...";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #endregion

    /// <summary>
    /// This rather large class is used to store what are called general connection parameters.  There is not a BaseComm
    /// for every connection type supported by tuner.  Rather, this class stores all of the info necessary to connect to
    /// a given loop through a general type of connection.  The reason this was created was to avoid passing if statements
    /// whenever we put something in a function that overloaded every possible connect situation over the approaching
    /// 5 years of this company's history.  We are now focused on only supporting one kind of connection.  We may
    /// revisit this stuff to refactor out connection parameter specific to certain types of connections sorting
    /// by what tags are included.
    /// </summary>
    public class BaseOPCCommConnectionParams : TunerCommBase.Coordination.IConnectionParams
    {
      /// <summary>
      /// Lower bound in milliseconds for the trend timer interval and the data bind update rate.
      /// </summary>
      public int minOpcSamplemSec = 10;

      public BaseOPCCommConnectionParams()
      {
        UserName = "";
      }

      private List<State> States_backer; public List<State> States { get => States_backer; set => States_backer = value; }    //This allows us to specify how many states / modes we have
      private List<Mode> Modes_backer; public List<Mode> Modes { get => Modes_backer; set => Modes_backer = value; }

      //This is the most important param
      public string ServerName = "";

      //Some other parameters we might need if we are connecting to
      //a CLSID, UserName, Etc (although normal users may never have to use this)
      public string opc_CLSID;
      public string opc_PROGID;
      public bool UseAltLogin = false;
      public string OPC_User;
      public string OPC_PW;


      /// <summary>
      /// For e_Stubs.  These are the controller IDs for checkBox and combosBox items when we are doing e_events.
      /// We need to make these available in our connection parameters so that multiple instances of the tuner can
      /// be run at the same time for a given controller ID without crashing the Tuner program (this happens
      /// because Gigasoft will write individual tuner specific keys into the tuners local app.config file  
      /// This will cause a startup exception like the folling:
      ///
      /// Error Important symbols are missing: Please check application.exe.config file, it has to contain these:
      /// Something else is running too (Tuner A for example).  This means you cannot run two instances, or simulataneous
      /// instances, of Tuner A and Tuner B at the same time, or any number of those simuateously.
      ///
      /// Solution:
      /// Have the E_Server program also pass down the ID of the checkbox or combo box that is being used to adjust the
      /// controller output status.  This is not the hardware address or controller name, rather it is the ID
      /// of the checkbox and combobox.  IMPORTANTLY, these are always the item numbers starting from 1
      /// e.g. checkBox1 - checkbox used for loop start up on an RTU
      /// e.g. comboBox1 - combobox used for state swapping on an RTU
      /// </summary>
      public string writeEventBlockID;
      public string writeEventScriptPath;
      public string writeEventScriptArguments;
      public OPC.Common.Host OPCHostInfo;

      /// <summary>
      /// False here means the tuner is no different than what it was in Version 3.1
      /// </summary>
      public Boolean CanChangeTunings = false;

      //We need this information for the TuningLogMsg
      public String computerName = "";
      public String friendlyName = "";

      public string LoopId { get => LoopId_backer; set => LoopId_backer = value; } private string LoopId_backer;

      public StdLoopTags LoopParamIDs { get => LoopParamIDs_backer; set => LoopParamIDs_backer = value; } private StdLoopTags LoopParamIDs_backer;

      #region lotaStdLoopParams
      public string PVTag { get => PVTag_backer; set => PVTag_backer = value; } private string PVTag_backer;

      public string SPTag { get => SPTag_backer; set => SPTag_backer = value; } private string SPTag_backer;

      public string COTag { get => COTag_backer; set => COTag_backer = value; } private string COTag_backer;

      public string PTag { get => PTag_backer; set => PTag_backer = value; } private string PTag_backer;

      public string ITag { get => ITag_backer; set => ITag_backer = value; } private string ITag_backer;

      public string DTag { get => DTag_backer; set => DTag_backer = value; } private string DTag_backer;

      public string FTag { get => FTag_backer; set => FTag_backer = value; } private string FTag_backer;

      public string ATag { get => ATag_backer; set => ATag_backer = value; } private string ATag_backer;

      public string PVMaxTag { get => PVMaxTag_backer; set => PVMaxTag_backer = value; } private string PVMaxTag_backer;

      public string PVMinTag { get => PVMinTag_backer; set => PVMinTag_backer = value; } private string PVMinTag_backer;

      public string COMinTag { get => COMinTag_backer; set => COMinTag_backer = value; } private string COMinTag_backer;

      public string COMaxTag { get => COMaxTag_backer; set => COMaxTag_backer = value; } private string COMaxTag_backer;

      public string RGTag { get => RGTag_backer; set => RGTag_backer = value; } private string RGTag_backer;

      public string SPScalingTag { get => SPScalingTag_backer; set => SPScalingTag_backer = value; } private string SPScalingTag_backer;

      public string COLimitingTag { get => COLimitingTag_backer; set => COLimitingTag_backer = value; } private string COLimitingTag_backer;

      public string COUpperLimitTag { get => COUpperLimitTag_backer; set => COUpperLimitTag_backer = value; } private string COUpperLimitTag_backer;

      public string COLowerLimitTag { get => COLowerLimitTag_backer; set => COLowerLimitTag_backer = value; } private string COLowerLimitTag_backer;

      public string ADirectVal { get => ADirectVal_backer; set => ADirectVal_backer = value; } private string ADirectVal_backer;

      public string AReverseVal { get => AReverseVal_backer; set => AReverseVal_backer = value; } private string AReverseVal_backer;

      public string sampleTimeTag { get => sampleTimeTag_backer; set => sampleTimeTag_backer = value; } private string sampleTimeTag_backer;

      public string UserName { get => UserName_backer; set => UserName_backer = value; } private string UserName_backer;
      #endregion
    }

    public class UnableToConnectException : Exception
    {
      public UnableToConnectException(String _exMessage)
          : base(_exMessage)
      {

      }
    }

    public enum StartupStatus
    {
      ServerConnectSucceeded = 0,
      ServerConnectFailed = 1,
      DataBindSucceeded = 2,
      DataBindFailed = 3,
      SubscribedToTag = 4,
      SubscriptionFailed = 7,
      AddItemsSucceeded = 8,
      AddItemsFailed = 9,
      NotAPIDBlock = 10,
      GotInitialParams = 11,
      ErrorMsg = 12,
      /// <summary>
      /// The loop's tags could not be read. Not one of the connect checks, so it ends the connect
      /// as a failure.
      /// </summary>
      NoTags = 13,
    }

    public Boolean hasScalings
    {
      get
      {
        // True only when both CO limits are set and max is greater than min.
        return _Tags.COLimiting.Max != null && _Tags.COLimiting.Min != null && float.Parse(_Tags.COLimiting.Max.ToString()) > float.Parse(_Tags.COLimiting.Min.ToString());
      }
    }

    private Boolean hasPVScalings
    {
      get
      {
        return _Tags.SetpointScaling.Max != null && _Tags.SetpointScaling.Min != null && float.Parse(_Tags.SetpointScaling.Max.ToString()) > float.Parse(_Tags.SetpointScaling.Min.ToString());
      }
    }




    private struct Handler
    {
      public ValueHandler ValueHandler;
      public int? bit;
      public Handler(ValueHandler handle)
      {
        this.ValueHandler = handle;
        this.bit = null;
      }
      public Handler(ValueHandler handle, int? bit)
      {
        this.ValueHandler = handle;
        this.bit = bit;
      }
      public override bool Equals(object obj)
      {
        if (obj is Handler)
        {
          Handler temp = (Handler)obj;

          // Two handlers are equal when both the delegate and the bit offset match.
          return temp.bit == this.bit && temp.ValueHandler == this.ValueHandler;
        }
        return false;
      }
    }

    protected delegate void ValueHandler(string TagName, int? bit, object value, DateTime TimeStamp, OPC_QUALITY_STATUS status);

    /// <summary>
    /// We store ValueHandlers keyed by their tag names.  A tag may have several handlers, each optionally
    /// bound to a bit offset within the tag value.
    /// </summary>
    private Dictionary<string, List<Handler>> ValueHandlers;

    /// <summary>
    /// This class currently stores state information about whether we subscribed to tags our not.
    /// But for reasons beyond it's current usage, I think we should keep the name this was before the refactor
    /// so we can trace it's usage easier.
    /// </summary>
    private Dictionary<string, bool> TagsSubscribed;

    /// <summary>
    /// We also store our tags that we are subscribing to in a list, we give it the
    /// same name as above because I feel it fits right in with the ValueHandlers.
    /// </summary>
    private List<string> TagList;

    #region MetaData Used to Logically Network Tags

    /// <summary>
    /// Holds the value that is written to the PID state register when a state is requested by bit.
    /// </summary>
    private int stateBlock = 0;

    /// <summary>
    /// The last bit that was flipped externally from the Tuners internal XIO registers but in the state.
    /// </summary>
    private int last = -1;

    /// <summary>
    /// Each state on an RTM is assigned a bit.  Internally the loop perform bit-checks on this block and assigns
    /// the state bit array 0, 1, 2, 4, 8, 16.  This is a field that we use to perform bit-twidling comparisons so
    /// that we know what state our controller is in at any given time.  Bit logic is concerned with clearing,
    /// setting, and modifying the manual bit, PFailsafe bit (?), and Failsafe bit(?).
    /// </summary>
    private int[] bitMasks;

    #endregion

    public abstract IComm FreshCopy();

    protected TuningPlateBase _tuningPanel;

    protected FacePlateBase _facePlate;

    private string TunerOpMarkValue;

    public bool TestGetCheck(StartupStatus status)
    {
      return checks[status];
    }

    #region Interface Definitions
    /// <summary>
    /// The BaseOPCComm fires an event each time the ConnectionStatus of the OPCComm object changes.  This
    /// allows the block executive to respond to each connection status change.
    /// </summary>
    public event EventHandler ConnectionStatusChanged;

    public event EventHandler TuningsChanged;

    public event EventHandler ConnectionProgress;

    public string friendlyName { get { return p == null ? "" : p.friendlyName; } }

    #endregion
  }
}
