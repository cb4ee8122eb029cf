/*
 * Holds one tuning session's loop snapshot: PV, SP and CO data tags, the selected controller with
 * its limits, user and recommended PID terms, the identified model and notes. Data comes either
 * from a CommCoordinator's live data or from file columns chosen by pvCol, spCol and coCol.
 * UpdateAllFromLive fetches property info, then tags, then tunings; UpdateDataTagsFromFile takes
 * the file path instead. Both paths set the average sample time that AverageSampleTime reports.
 * The constructors subscribe to the coordinator's controller change events, which pull tunings and
 * switch myPID's current controller. AddSaveData writes everything into one "Static" element, and
 * RestoreFromXml reads that element back, rebuilding tags from their delimited text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using JalsaLia;
using static JalsaLia.Response;
using JalsaLia.ControllerSpecification;
using TunerCommBase.Coordination;
using JalsaLia.Enums;
using static JalsaLia.TestResponse;
using JalsaLia.Enums.Modeling;

namespace TunerCommBase
{
    //Statistics configuration
    public class StaticData : IXMLSaveRestore
    {
        /// <summary>
        /// Carries display strings, a statistics table and chart images. This class only creates it
        /// and never saves or restores it, so its contents do not survive AddSaveData and
        /// RestoreFromXml.
        /// </summary>
        public class statConfig
        { 
            public string lp_PVRange;
            public string lp_CORange;
            public string lp_LineType;

            public string lp_LineEquation;
            public string lp_DisplayType;

            public System.Data.DataTable generalStatValues;
            public System.Drawing.Image BMP_generalTrend;
            public System.Drawing.Image[] BMP_Histograms;
            public System.Drawing.Image BMP_PowerSpectrum;
            public System.Drawing.Image BMP_Stiction;
            public System.Drawing.Image BMP_LinearityPlot;
            public System.Drawing.Image BMP_Correlation;
        }

        /// <summary>
        /// May be null, and the constructors then skip event subscription. The Update methods,
        /// NewDataAvailable, LivePID_Changed and the tuning switch all dereference it, so they need
        /// a non-null link with a current comm.
        /// </summary>
        CommCoordinator CommLink; // pointer to the LiveDataDisplay object if any.
        public statConfig StatisticsConfiguration = new statConfig();

        #region Some Calculated Configuration Items
        /// <summary>
        /// Starts at one second. UpdateDataTagsFromLive replaces it with the live sample time, or
        /// computeTSample replaces it from file data.
        /// </summary>
        private TimeSpan AvgSampleTime = TimeSpan.FromSeconds(1);
        
        public TimeSpan AverageSampleTime
        {
            get
            {
                return AvgSampleTime;
            }

        }
        #endregion


        public pidResponseOptions pidResponse = new pidResponseOptions();    //some predefined trim responses

        public pid myPID;	                    //collection of controller description

        public DataTag PV;                      //data tags
        public DataTag SP;
        public DataTag CO;
        public DataTag[] AllTags;
        /// <summary>
        /// A value of -1 means the tag has no column, and UpdateDataTagsFromFile then sets that tag
        /// to null. These indexes are saved only when AllTags is not null.
        /// </summary>
        public int pvCol = -1;                  // column in AllTags array
        public int coCol = -1;
        public int spCol = -1;

        /// <summary>
        /// When true, computeTSample converts time stamps with ToOADate and reads their difference
        /// as a count in DataTimeUnits. When false, it takes the TimeSpan between the stamps in
        /// seconds.
        /// </summary>
        public bool FloatTime;
        private int dUnits = (int)TimeUnits.Sec;
        /// <summary>
        /// Setting the units recomputes the average sample time at once, so FloatTime and AllTags
        /// at that moment decide the result.
        /// </summary>
        public int DataTimeUnits { get { return dUnits; } set { dUnits = value; computeTSample(); } }          // float time distinguishes double floating point representation of time
                                                //in date\time format


        public int PIDStyle_SelectedIndex = 1;    //compatibility PIDs (Serial, Ideal, Parallel)

        public string pidLookupName = "";          // Lookup name for the PID
        public string pidDisplayName = "";          // Display name for the PID

        public bool pidPonE = false;            //if contoller enables proportional
        public bool pidDonE = false;            // or derivative

        //important lab stuff to report
        public float recAction;
        /// <summary>
        /// Within this class these are only written out by AddSaveData and read back by
        /// RestoreFromXml.
        /// </summary>
        public float recPTerm, recITerm, recDTerm, recFTerm;

        //user operating values
        public float uActionTerm;
        /// <summary>
        /// Filled from live data only while uPTerm is 0, so a nonzero proportional term keeps the
        /// user's values across later live updates. uActionTerm is refreshed on every update
        /// instead.
        /// </summary>
        public float uPTerm, uITerm, uDTerm, uFTerm;


        public ArrayList windowData = new ArrayList();  //some group data
        public ModelTypes ModelOrder = ModelTypes.FOPDT;               //type of the model model
        public double tauC = 1;                 //closed loop time constanct

        public bool[] ShowCurve;                //dynamic display options

//Identified Model
        public pid.TuningMap Tunings;           // tuning factors given our chosen process model
        public pid.TuningMap RawTunings;           // tuning factors given our chosen process model, RAW (not multiplied by -1);

        public pid.ITuningInfo TuningInfo;           // All the RG types of tunings



        public JalsaLia.Response.performaceStats[] PerformanceStats;   // results of simulating the closed loop
        public performanceStats[] PerformanceStatsTest;   // for testing the detrending statistics

//model parameters read from the dot Id format
        public double AggregateRSquared = 0;    //the overall R Squared for the chosen model (usually the RSquared on the step data, but can be different. 
        /// <summary>
        /// When the Params attribute is absent, RestoreFromXml fills this as [Kp, Taup, ThetaP] for
        /// FOPDT or [Kp, COss, ThetaP] for FOPDTint.
        /// </summary>
        public double[] Params;                 //identified model parameters


        public string Notes = "";





//constructors
        public StaticData(CommCoordinator CommLink, string QuickListName)
        {
            this.myPID = new pid(QuickListName);
            ConstructorCommon(CommLink);
        }
        public StaticData(CommCoordinator CommLink, System.Xml.XmlNodeList ControllerNodes)
        {
            this.myPID = new pid(ControllerNodes);
            ConstructorCommon(CommLink);
        }

        /// <summary>
        /// Runs after myPID exists and is shared by both constructors. It wires both coordinator
        /// events to LivePID_Changed and derives pidPonE and pidDonE from the controller's propOn
        /// and derivOn, each true only for On_ERROR.
        /// </summary>
        private void ConstructorCommon(CommCoordinator CommLink)
        {
            this.CommLink = CommLink;
            if (CommLink != null)
            {
                CommLink.PIDLookupName_Changed += new EventHandler(LivePID_Changed);
                CommLink.PIDLimits_Changed += new EventHandler(LivePID_Changed);
            }
            pidPonE = myPID.CurrentController.propOn == JalsaLia.Enums.PIDSpec.ON_EM.On_ERROR;
            pidDonE = myPID.CurrentController.derivOn == JalsaLia.Enums.PIDSpec.ON_EM.On_ERROR;
        }

        /// <summary>
        /// The sender carries the preserve-tuning choice as a boxed bool. Any other sender, null
        /// included, switches without preserving. Tunings are pulled before the switch, so the
        /// TuningInfo that UpdateTuningsFromLive assigns is handed on to the new controller
        /// afterwards.
        /// </summary>
        void LivePID_Changed(object sender, EventArgs e)
        {
            // Stays false unless the sender is a boxed bool, which is then unboxed as the choice.
            bool PreserveTuning = false;
            if (sender != null && sender is bool)
            {
                PreserveTuning = (bool)sender;
            }

            UpdateTuningsFromLive();
            if (PreserveTuning)
            {
                myPID.SetCurrentController(CommLink.CurrentComm.LiveData.pidLookupName, PreserveTuning);
            }
            else
            {
                myPID.SetCurrentController(CommLink.CurrentComm.LiveData.pidLookupName);
            }
            if (CommLink.CurrentComm.LiveData.TuningInfo != null)
            {
                myPID.CurrentController.ExistingTuningInfo = TuningInfo;
                myPID.CurrentController.RecommendedTuningInfo = CommLink.CurrentComm.LiveData.TuningInfo.Clone();
            }
        }

//public functions
        #region LoopMetaData Stuff

        private LoopPropertyInfo propertyInfo;
        public LoopPropertyInfo PropertyInfo
        {
            get { return propertyInfo; }
            private set { propertyInfo = value; }
        }
        #endregion

        #region Update and Copy Data
        /// <summary>
        /// Takes all possible values from a CommCoordinator (LiveDataObject) if present
        /// </summary>
        public void UpdateAllFromLive()
        {
            // Each of the three steps reads CommLink.CurrentComm.LiveData directly, so the link
            // must be set before calling.
            PropertyInfo = CommLink.CurrentComm.LiveData.PropertyInfo;
            UpdateDataTagsFromLive();
            UpdateTuningsFromLive();
        }

        /// <summary>
        /// Checks for new data.
        /// </summary>
        /// <returns></returns>
        public bool NewDataAvailable()
        {
            // True when the live CO or PV tag holds more points than the local copies. For
            // example, a live PV with 120 points against a local 100 returns true. CO and PV must
            // already be non-null, as after UpdateDataTagsFromLive.
            return CommLink.CurrentComm.LiveData.CO.nPoints > CO.nPoints || CommLink.CurrentComm.LiveData.PV.nPoints > PV.nPoints;
        }
        /// <summary>
        /// Polls the CommCoordinator for the data tags
        /// </summary>
        public void UpdateDataTagsFromLive()
        {
            // Replaces the three tags with ShallowClone results of the live tags. The sample time
            // comes straight from live data rather than from computeTSample.
            PV = CommLink.CurrentComm.LiveData.PV.ShallowClone();
            SP = CommLink.CurrentComm.LiveData.SP.ShallowClone();
            CO = CommLink.CurrentComm.LiveData.CO.ShallowClone();
            AvgSampleTime = CommLink.CurrentComm.LiveData.SampleTime;
        }

        public void UpdateDataTagsFromFile()
        {
            // AllTags must be set whenever any column index is non-negative, since the index is
            // used without a bounds check.
            PV = (pvCol < 0) ? null : AllTags[pvCol];
            SP = (spCol < 0) ? null : AllTags[spCol];
            CO = (coCol < 0) ? null : AllTags[coCol];
            computeTSample();
        }

        /// <summary>
        /// Derives the average sample time from the first tag in AllTags, which need not be the PV
        /// column. It divides the span between the first and last stamps by the point count, and
        /// does nothing when AllTags or its first entry is null.
        /// </summary>
        private void computeTSample()
        {
            if (AllTags != null && AllTags[0] != null)
            {
                double d;
                DataTag PVData = AllTags[0];
                int p = PVData.nPoints;
                if (FloatTime)
                {
                    // Scales the float-time span to seconds by DataTimeUnits. Milliseconds divide
                    // by 1000, minutes multiply by 60 and hours by 3600; any other unit leaves the
                    // span as is. For example, a span of 5 in minutes becomes 300 seconds.
                    d = PVData.TimeStamp[p - 1].ToOADate() - PVData.TimeStamp[0].ToOADate();
                    if (dUnits == (int)TimeUnits.mSec)
                        d /= 1000;
                    else if (dUnits == (int)TimeUnits.Min)
                        d *= 60;
                    else if (dUnits == (int)TimeUnits.Hr)
                        d *= 3600;
                }
                else
                {
                    d = (PVData.TimeStamp[p - 1] - PVData.TimeStamp[0]).TotalSeconds;
                }
                // Divides by the point count rather than the interval count. For example, 11
                // stamps spanning 10 seconds give about 0.909 seconds.
                AvgSampleTime = TimeSpan.FromSeconds(d / p);
            }
        }

        /// <summary>
        /// Updates the static tunings when a new controller is selected
        /// </summary>
        public void UpdateTuningsFromLive()
        {
            // The action term always tracks live data, while the other four user terms are copied
            // only when uPTerm is 0.
            uActionTerm = CommLink.CurrentComm.LiveData.ActionTerm;
            if (uPTerm == 0)
            {
                uPTerm = CommLink.CurrentComm.LiveData.PTerm;
                uITerm = CommLink.CurrentComm.LiveData.ITerm;
                uDTerm = CommLink.CurrentComm.LiveData.DTerm;
                uFTerm = CommLink.CurrentComm.LiveData.FTerm;
            }

            // Created on first use so the User fields below can be set.
            if (Tunings == null)
                Tunings = new pid.TuningMap();

            if (CommLink.CurrentComm.LiveData.TuningInfo != null)
                TuningInfo = CommLink.CurrentComm.LiveData.TuningInfo.Clone();


            Tunings.UserKc = uPTerm;
            Tunings.UserTauI = uITerm;
            Tunings.UserTauD = uDTerm;
            Tunings.UserAlpha = uFTerm;

            // Gives the current controller the cloned TuningInfo as its existing info, and a
            // second Clone call as its recommended info.
            if (CommLink.CurrentComm.LiveData.TuningInfo != null)
            {
                TuningInfo = CommLink.CurrentComm.LiveData.TuningInfo.Clone();
                myPID.CurrentController.ExistingTuningInfo = TuningInfo;
                myPID.CurrentController.RecommendedTuningInfo = CommLink.CurrentComm.LiveData.TuningInfo.Clone();
            }

            pidLookupName = CommLink.CurrentComm.LiveData.CurrentPIDType.pidLookupName;
            pidDisplayName = CommLink.CurrentComm.LiveData.CurrentPIDType.pidDisplayName;


            // Each flag is true only when the live current value equals that PID type's enabled
            // value.
            pidDonE = CommLink.CurrentComm.LiveData.CurrentPIDType.CurrentDonEValue == CommLink.CurrentComm.LiveData.CurrentPIDType.DonE_EnabledValue;
            pidPonE = CommLink.CurrentComm.LiveData.CurrentPIDType.CurrentPonEValue == CommLink.CurrentComm.LiveData.CurrentPIDType.PonE_EnabledValue;


            // The controller limits follow live data on every call.
            myPID.PVMax = CommLink.CurrentComm.LiveData.PVMax;
            myPID.PVMin = CommLink.CurrentComm.LiveData.PVMin;

            myPID.COMax = CommLink.CurrentComm.LiveData.COMax;
            myPID.COMin = CommLink.CurrentComm.LiveData.COMin;

            //get a copy of the existing tunings
            myPID.displaytunings.UserAction = CommLink.CurrentComm.LiveData.ActionTerm;
            // Round-trips through "G4" to keep four significant digits, so a live PTerm of 1.23456
            // is stored as 1.235. Both the formatting and the parsing use the current culture.
            myPID.displaytunings.UserKc = double.Parse(CommLink.CurrentComm.LiveData.PTerm.ToString("G4"));
            myPID.displaytunings.UserTauI = double.Parse(CommLink.CurrentComm.LiveData.ITerm.ToString("G4"));
            myPID.displaytunings.UserTauD = double.Parse(CommLink.CurrentComm.LiveData.DTerm.ToString("G4"));
            myPID.displaytunings.UserAlpha = double.Parse(CommLink.CurrentComm.LiveData.FTerm.ToString("G4"));
        }
        #endregion

        /// <summary>
        /// Any exception along the CommLink chain, including a null link, yields null instead of a
        /// list.
        /// </summary>
        public string[] AvailableLookupNames
        {
            get
            {
                try
                {
                    return CommLink.CurrentComm.LiveData.CurrentPIDType.AvailableLookupNames;
                }
                catch
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Uses the same fallback as AvailableLookupNames and returns null on any exception.
        /// </summary>
        public string[] AvailableDisplayNames
        {
            get
            {
                try
                {
                    return CommLink.CurrentComm.LiveData.CurrentPIDType.AvailableDisplayNames;
                }
                catch
                {
                    return null;
                }
            }
        }

        //for CR DOE
        public event System.EventHandler IMCCludgeModelChanged;
        /// <summary>
        /// Raises IMCCludgeModelChanged with a null sender and null arguments, and only when a
        /// handler is attached.
        /// </summary>
        public void firethecludge()
        {
            if (IMCCludgeModelChanged != null)
                IMCCludgeModelChanged(null, null);
        }





        


        #region Save
        /// <summary>
        /// creates a node that can restore this object in a very round about way.
        /// Does not protect against overwriting but nobody else will be using this node name.
        /// </summary>
        /// <param name="ToThisNode">the node to attach to, OwnerDocument useful</param>
        public void AddSaveData(System.Xml.XmlNode ToThisNode)
        {
            // Appends a new element named by MyRestoreNodeName to the given node. Elements from
            // earlier calls are left in place beside it.
            System.Xml.XmlDocument MyDoc = ToThisNode.OwnerDocument;
            System.Xml.XmlNode MyNode = ToThisNode.AppendChild(MyDoc.CreateNode(System.Xml.XmlNodeType.Element, MyRestoreNodeName, ""));
            System.Xml.XmlNode dataNode;
            int cnt;
            // The PVData, COData and SPData elements are always written. A null tag leaves its
            // element empty and without attributes, and RestoreFromXml skips such an element.
            dataNode = MyNode.AppendChild(MyDoc.CreateNode(System.Xml.XmlNodeType.Element, "PVData", null));
            if (PV != null)
            {
                System.IO.StringWriter SW = new System.IO.StringWriter();
                for (cnt = 0; cnt < PV.nPoints; cnt++)
                {
                    if (cnt != 0)
                        SW.Write("; ");
                    // Each point is written as the OADate stamp, a tab, then the value, and points
                    // are joined by "; ". Both numbers use the current culture's ToString.
                    SW.Write(PV.TimeStamp[cnt].ToOADate().ToString() + "\t" + PV.data[cnt].ToString());
                }

                dataNode.Attributes.Append(MyDoc.CreateAttribute("TagName")).Value = PV.tagName;
                dataNode.Attributes.Append(MyDoc.CreateAttribute("GroupID")).Value = PV.GroupID.ToString();
                dataNode.InnerText = SW.ToString();
                SW.Dispose();
            }

            dataNode = MyNode.AppendChild(MyDoc.CreateNode(System.Xml.XmlNodeType.Element, "COData", null));

            if (CO != null)
            {
                System.IO.StringWriter SW = new System.IO.StringWriter();
                for (cnt = 0; cnt < CO.nPoints; cnt++)
                {
                    if (cnt != 0)
                        SW.Write("; ");
                    SW.Write(CO.TimeStamp[cnt].ToOADate().ToString() + "\t" + CO.data[cnt].ToString());
                }
                dataNode.InnerText = SW.ToString();


                dataNode.Attributes.Append(MyDoc.CreateAttribute("TagName")).Value = CO.tagName;
                dataNode.Attributes.Append(MyDoc.CreateAttribute("GroupID")).Value = CO.GroupID.ToString();

                SW.Dispose();
            }

            dataNode = MyNode.AppendChild(MyDoc.CreateNode(System.Xml.XmlNodeType.Element, "SPData", null));

            if (SP != null)
            {
                System.IO.StringWriter SW = new System.IO.StringWriter();
                for (cnt = 0; cnt < SP.nPoints; cnt++)
                {
                    if (cnt != 0)
                        SW.Write("; ");
                    SW.Write(SP.TimeStamp[cnt].ToOADate().ToString() + "\t" + SP.data[cnt].ToString());
                }
                dataNode.InnerText = SW.ToString();

                dataNode.Attributes.Append(MyDoc.CreateAttribute("TagName")).Value = SP.tagName;
                dataNode.Attributes.Append(MyDoc.CreateAttribute("GroupID")).Value = SP.GroupID.ToString();

                SW.Dispose();
            }

            // The AllTags element is always written. Column attributes and one child per tag
            // (AData0, AData1 and so on) appear only when AllTags is not null, and restore uses
            // each child's suffix as its array index.
            System.Xml.XmlNode AllDataNode = MyNode.AppendChild(MyDoc.CreateNode(System.Xml.XmlNodeType.Element, "AllTags", null));

            if (AllTags != null)
            {
                AllDataNode.Attributes.Append(MyDoc.CreateAttribute("pvCol", "")).Value = pvCol.ToString();
                AllDataNode.Attributes.Append(MyDoc.CreateAttribute("coCol", "")).Value = coCol.ToString();
                AllDataNode.Attributes.Append(MyDoc.CreateAttribute("spCol", "")).Value = spCol.ToString();

                for (int i = 0; i < AllTags.Length; i++)
                {
                    using (System.IO.StringWriter SW = new System.IO.StringWriter())
                    {
                        for (cnt = 0; cnt < AllTags[i].nPoints; cnt++)
                        {
                            if (cnt != 0)
                                SW.Write("; ");
                            SW.Write(AllTags[i].TimeStamp[cnt].ToOADate().ToString() + "\t" + AllTags[i].data[cnt].ToString());
                        }
                        dataNode = AllDataNode.AppendChild(MyDoc.CreateNode(System.Xml.XmlNodeType.Element, "AData" + i.ToString(), null));
                        dataNode.InnerText = SW.ToString();
                        dataNode.Attributes.Append(MyDoc.CreateAttribute("TagName")).Value = AllTags[i].tagName;
                        dataNode.Attributes.Append(MyDoc.CreateAttribute("GroupID")).Value = AllTags[i].GroupID.ToString();
                    }
                }
            }


            //since there's no better way to attach a new node, just shove all data in mode attributes
            MyNode.Attributes.Append(MyDoc.CreateAttribute("FloatTime", "")).Value = FloatTime.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("PIDStyle_SelectedIndex", "")).Value = PIDStyle_SelectedIndex.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("pidLookupName", "")).Value = pidLookupName.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("pidDisplayName", "")).Value = pidDisplayName.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("pidPonE", "")).Value = pidPonE.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("pidDonE", "")).Value = pidDonE.ToString();

            // The PV limits are stored as InMin and InMax, and the CO limits as OutMin and OutMax.
            // RestoreFromXml reads these names back into myPID.
            MyNode.Attributes.Append(MyDoc.CreateAttribute("InMin", "")).Value = myPID.PVMin.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("InMax", "")).Value = myPID.PVMax.ToString();

            MyNode.Attributes.Append(MyDoc.CreateAttribute("OutMin", "")).Value = myPID.COMin.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("OutMax", "")).Value = myPID.COMax.ToString();

            MyNode.Attributes.Append(MyDoc.CreateAttribute("recAction", "")).Value = recAction.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("recPTerm", "")).Value = recPTerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("recITerm", "")).Value = recITerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("recDTerm", "")).Value = recDTerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("recFTerm", "")).Value = recFTerm.ToString();

            MyNode.Attributes.Append(MyDoc.CreateAttribute("uActionTerm", "")).Value = uActionTerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("uPTerm", "")).Value = uPTerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("uITerm", "")).Value = uITerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("uDTerm", "")).Value = uDTerm.ToString();
            MyNode.Attributes.Append(MyDoc.CreateAttribute("uFTerm", "")).Value = uFTerm.ToString();

            MyNode.Attributes.Append(MyDoc.CreateAttribute("DataTimeUnits", "")).Value = DataTimeUnits.ToString();      // 0,1,2,3 time unit order
            MyNode.Attributes.Append(MyDoc.CreateAttribute("ModelOrder", "")).Value = ((int)ModelOrder).ToString();        //type of the model model
            MyNode.Attributes.Append(MyDoc.CreateAttribute("tauC", "")).Value = tauC.ToString();                 //closed loop time constanct

            //model parameters read from the dot Id format
            string paramlist = "";
            // Params are joined with "; ". A null array writes an empty string, which restore
            // turns into a zero-length array because the attribute is still present.
            if (Params != null)
            {
                for (cnt = 0; cnt < Params.Length; cnt++)
                {
                    paramlist += Params[cnt].ToString();
                    if (cnt != Params.Length - 1)
                        paramlist += "; ";
                }
            }
            MyNode.Attributes.Append(MyDoc.CreateAttribute("Params")).Value = paramlist;
            MyNode.Attributes.Append(MyDoc.CreateAttribute("AggregateRSquared", "")).Value = AggregateRSquared.ToString();

            MyNode.Attributes.Append(MyDoc.CreateAttribute("Notes", "")).Value = Notes;

            // The property info node is appended only when PropertyInfo is set. Restore rebuilds
            // PropertyInfo only from a child named LoopPropertyInfo.
            if (PropertyInfo != null)
            {
                System.Xml.XmlNode PropertyInfoNode = (System.Xml.XmlNode)PropertyInfo.GetSaveNode(new XmlDocWorker(ToThisNode.OwnerDocument));
                MyNode.AppendChild(PropertyInfoNode);
            }
        }
        #endregion
        #region Restore
        /// <summary>
        /// Looks in the given node for this information
        /// </summary>
        /// <param name="fromThisNode"></param>
        public void RestoreFromXml(System.Xml.XmlNode fromThisNode)
        {
            // Every attribute read here without a null check must exist. A missing one makes
            // .Value throw a NullReferenceException, and any fields not yet assigned keep their
            // old values.
            FloatTime = bool.Parse(fromThisNode.Attributes["FloatTime"].Value);
            PIDStyle_SelectedIndex = int.Parse(fromThisNode.Attributes["PIDStyle_SelectedIndex"].Value);
            pidLookupName = fromThisNode.Attributes["pidLookupName"].Value;
            pidDisplayName = fromThisNode.Attributes["pidDisplayName"].Value;
            pidPonE = bool.Parse(fromThisNode.Attributes["pidPonE"].Value);
            pidDonE = bool.Parse(fromThisNode.Attributes["pidDonE"].Value);

            // The controller, its on-error settings and the PV and CO limits are applied only when
            // ControllerList contains the saved lookup name. Otherwise the saved limits are
            // ignored, though pidPonE and pidDonE still hold the saved values.
            if (myPID.ControllerList.Contains(pidLookupName))
            {
                myPID.SetCurrentController(pidLookupName);
                myPID.CurrentController.derivOn = pidDonE ? JalsaLia.Enums.PIDSpec.ON_EM.On_ERROR : JalsaLia.Enums.PIDSpec.ON_EM.On_Meas;
                myPID.CurrentController.propOn = pidPonE ? JalsaLia.Enums.PIDSpec.ON_EM.On_ERROR : JalsaLia.Enums.PIDSpec.ON_EM.On_Meas;

                myPID.PVMin = float.Parse(fromThisNode.Attributes["InMin"].Value);
                myPID.PVMax = float.Parse(fromThisNode.Attributes["InMax"].Value);
                myPID.COMax = float.Parse(fromThisNode.Attributes["OutMax"].Value);
                myPID.COMin = float.Parse(fromThisNode.Attributes["OutMin"].Value);
            }

            recAction = float.Parse(fromThisNode.Attributes["recAction"].Value);
            recPTerm = float.Parse(fromThisNode.Attributes["recPTerm"].Value);
            recITerm = float.Parse(fromThisNode.Attributes["recITerm"].Value);
            recDTerm = float.Parse(fromThisNode.Attributes["recDTerm"].Value);
            recFTerm = float.Parse(fromThisNode.Attributes["recFTerm"].Value);

            uActionTerm = float.Parse(fromThisNode.Attributes["uActionTerm"].Value);
            uPTerm = float.Parse(fromThisNode.Attributes["uPTerm"].Value);
            uITerm = float.Parse(fromThisNode.Attributes["uITerm"].Value);
            uDTerm = float.Parse(fromThisNode.Attributes["uDTerm"].Value);
            uFTerm = float.Parse(fromThisNode.Attributes["uFTerm"].Value);

            // Assigning the property recomputes the sample time from whatever AllTags holds now,
            // before the AllTags child below replaces it.
            DataTimeUnits = int.Parse(fromThisNode.Attributes["DataTimeUnits"].Value);      // 0,1,2,3 time unit order
            myPID.DataTimeUnits = (TimeUnits)DataTimeUnits;
            // The display tunings take the restored user terms as parsed, without the G4 rounding
            // that UpdateTuningsFromLive applies.
            myPID.displaytunings.UserAction = uActionTerm;
            myPID.displaytunings.UserKc = uPTerm;
            myPID.displaytunings.UserTauI = uITerm;
            myPID.displaytunings.UserTauD = uDTerm;
            myPID.displaytunings.UserAlpha = uFTerm;

            ModelOrder = (ModelTypes)int.Parse(fromThisNode.Attributes["ModelOrder"].Value);        //type of the model model
            tauC = float.Parse(fromThisNode.Attributes["tauC"].Value);                 //closed loop time constanct

            //model parameters read from the dot Id format
            if (fromThisNode.Attributes["Params"] != null)
            {

                // Empty entries are dropped, so an empty attribute gives a zero-length array.
                // float.Parse's default style accepts the leading space left by the "; "
                // separator.
                string[] parlist = fromThisNode.Attributes["Params"].Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                Params = new double[parlist.Length];
                for (int cnt = 0; cnt < Params.Length; cnt++)
                {
                    Params[cnt] = float.Parse(parlist[cnt]);
                }
            }
            else
            {
                // Without a Params attribute, the array is rebuilt from named attributes for FOPDT
                // and FOPDTint. Any other model order leaves Params as it was.
                switch (ModelOrder)
                {
                    case ModelTypes.FOPDT:
                        Params = new double[3];
                        Params[0] = float.Parse(fromThisNode.Attributes["Kp"].Value);
                        Params[1] = float.Parse(fromThisNode.Attributes["Taup"].Value);
                        Params[2] = float.Parse(fromThisNode.Attributes["ThetaP"].Value);
                        break;
                    case ModelTypes.FOPDTint:
                        Params = new double[3];
                        Params[0] = float.Parse(fromThisNode.Attributes["Kp"].Value);
                        Params[1] = float.Parse(fromThisNode.Attributes["COss"].Value);
                        Params[2] = float.Parse(fromThisNode.Attributes["ThetaP"].Value);
                        break;
                    default:
                        break;
                }
            }
            AggregateRSquared = float.Parse(fromThisNode.Attributes["AggregateRSquared"].Value);

            Notes = fromThisNode.Attributes["Notes"].Value;
            // Cleared so that only a LoopPropertyInfo child of this node can set it.
            PropertyInfo = null;

            foreach (System.Xml.XmlNode node in fromThisNode.ChildNodes)
            {
                if (node.Name == "PVData")
                {
                    System.Xml.XmlNode dataNode = node;
                    // An empty element leaves the existing tag, or its null, unchanged.
                    if (dataNode.InnerText != "")
                    {
                        String[] datalist = dataNode.InnerText.Split(new char[] { ';' });
                        // An existing tag is reused: it is cleared, renamed and given MaxPoints
                        // equal to the entry count. Otherwise a new tag is created with the same
                        // capacity.
                        if (PV == null)
                        {
                            PV = new DataTag(0, dataNode.Attributes["TagName"].Value,
                                int.Parse(dataNode.Attributes["GroupID"].Value), datalist.Length);
                        }
                        else
                        {
                            PV.ClearData();
                            PV.tagName = dataNode.Attributes["TagName"].Value;
                            PV.GroupID = int.Parse(dataNode.Attributes["GroupID"].Value);
                            PV.MaxPoints = datalist.Length;
                        }

                        for (int cnt = 0; cnt < datalist.Length; cnt++)
                        {
                            var pd = datalist[cnt].Split(new char[] { '\t' });
                            // Each entry splits on the tab into the stamp at index 0 and the value
                            // at index 1. The stamp is restored with DateTime.FromOADate.
                            PV.AddPoint(double.Parse(pd[1]), DateTime.FromOADate(double.Parse(pd[0])));
                        }
                    }
                }
                else if (node.Name == "COData")
                {
                    System.Xml.XmlNode dataNode = node;
                    if (dataNode.InnerText != "")
                    {
                        // Uses the same layout and the same reuse-or-create rule as PVData.
                        string[] datalist = dataNode.InnerText.Split(new char[] { ';' });
                        if (CO == null)
                        {
                            CO = new DataTag(0, dataNode.Attributes["TagName"].Value,
                                int.Parse(dataNode.Attributes["GroupID"].Value), datalist.Length);
                        }
                        else
                        {
                            CO.ClearData();
                            CO.tagName = dataNode.Attributes["TagName"].Value;
                            CO.GroupID = int.Parse(dataNode.Attributes["GroupID"].Value);
                            CO.MaxPoints = datalist.Length;
                        }

                        for (int cnt = 0; cnt < datalist.Length; cnt++)
                        {
                            var pd = datalist[cnt].Split(new char[] { '\t' });
                            CO.AddPoint(double.Parse(pd[1]), DateTime.FromOADate(double.Parse(pd[0])));
                        }
                    }
                }
                else if (node.Name == "SPData")
                {
                    System.Xml.XmlNode dataNode = node;
                    if (dataNode.InnerText != "")
                    {
                        // Uses the same layout and the same reuse-or-create rule as PVData.
                        string[] datalist = dataNode.InnerText.Split(new char[] { ';' });
                        if (SP == null)
                        {
                            SP = new DataTag(0, dataNode.Attributes["TagName"].Value,
                                int.Parse(dataNode.Attributes["GroupID"].Value), datalist.Length);
                        }
                        else
                        {
                            SP.ClearData();
                            SP.tagName = dataNode.Attributes["TagName"].Value;
                            SP.GroupID = int.Parse(dataNode.Attributes["GroupID"].Value);
                            SP.MaxPoints = datalist.Length;
                        }

                        for (int cnt = 0; cnt < datalist.Length; cnt++)
                        {
                            var pd = datalist[cnt].Split(new char[] { '\t' });
                            SP.AddPoint(double.Parse(pd[1]), DateTime.FromOADate(double.Parse(pd[0])));
                        }
                    }
                }
                else if (node.Name == "AllTags")
                {
                    // A childless AllTags element, as written when AllTags was null, sets AllTags
                    // to null and leaves the column indexes unchanged.
                    if (node.ChildNodes.Count == 0)
                    {
                        AllTags = null;
                    }
                    else
                    {
                        pvCol = int.Parse(node.Attributes["pvCol"].Value);
                        coCol = int.Parse(node.Attributes["coCol"].Value);
                        spCol = int.Parse(node.Attributes["spCol"].Value);
                        // The array is sized by the child count, and each tag is placed by its
                        // name suffix rather than by its position in the XML.
                        AllTags = new DataTag[node.ChildNodes.Count];

                        for (int i = 0; i < node.ChildNodes.Count; i++)
                        {
                            System.Xml.XmlNode dataNode = node.ChildNodes[i];
                            string[] datalist = dataNode.InnerText.Split(new char[] { ';' });
                            // get the desired ordering by node name AData1 where the 1 is the ordering
                            int arrayOrder = int.Parse(dataNode.Name.Substring(5));   
                            AllTags[arrayOrder] = new DataTag(0, dataNode.Attributes["TagName"].Value,
                                int.Parse(dataNode.Attributes["GroupID"].Value), datalist.Length);

                            for (int cnt = 0; cnt < datalist.Length; cnt++)
                            {
                                var pd = datalist[cnt].Split(new char[] { '\t' });
                                AllTags[arrayOrder].AddPoint(double.Parse(pd[1]), DateTime.FromOADate(double.Parse(pd[0])));
                            }
                        }
                    }
                }//if tag collection exists
                else if (node.Name == "LoopPropertyInfo")
                {
                    // A new LoopPropertyInfo is built and then filled by RestoreXmlNode from this
                    // child.
                    PropertyInfo = new LoopPropertyInfo();
                    PropertyInfo.RestoreXmlNode(node);
                }
            }



        }
        #endregion

        #region IXMLSaveRestore Members

        public string MyRestoreNodeName
        {
            get
            {
                // AddSaveData names its element with this value. RestoreFromXml does not check the
                // name of the node it is given.
                return "Static";
            }
        }

        #endregion //IXMLSaveRestore Members
    }
}
