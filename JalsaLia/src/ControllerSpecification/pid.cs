/*
 * Computes PID tuning constants from a process model (gain, time constant and dead time) and a
 * closed-loop time constant tauC, then converts them into the form and units of a controller
 * chosen from a quick list. LoadQuickList reads Controller XML elements into PIDStruct entries
 * keyed by pidName and selects a current controller. Model values arrive through the Parameters
 * indexer, whose change event updates the model fields and the aggressive and conservative tauC
 * bounds. The SliderPos and tauC setters place tauC on a logarithmic scale between those bounds
 * and call GetTunings, which runs the FOPDT or integrating formulas once in raw units and once in
 * controller units before applying span, time unit, reset, band, inversion and block scaling.
 * GetDiscreteTunings and RawTuningsFromUser use the same state to give difference-equation
 * coefficients or to map user entries back to raw values, and events tell clients when the
 * controller, limits, slider or displayed tunings change.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using JalsaLia;
using JalsaLia.Enums.PIDSpec;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using JalsaLia.Enums.Modeling;

namespace JalsaLia.ControllerSpecification
{
    //OVERVIEW:
    //
    //The pid class provides expertise in pid controllers, providing tuning constants
    //for any of the supported controller variations in various forms for various models
    //based on varying tuning parameters.
    //
    //The controllers themselves are specified in the quicklist.xml file which specifies
    //what type of PID, parallel or serial, with or without beta, with or without filter, etc.
    //
    //Each PID controller also specifies what the series pid (PIS treating the beta factor as
    //part of the tI tuning) or parallel pid (PID where the beta factor appears in all 3 terms
    //of an INDE controller or in only the proportional term of an std controller, would be
    //based on the components that they are composed of, and the tunings list that the pid
    //generates has this info, but does not specifically state it, since the PID component
    //type specifications could be used as an extension of this program, and thus should be
    //able to be used as the expert input into this class.
    //
    public class pid
    {
        /// <summary>
        /// Seconds per time unit, and dTimeUnits always holds one of them. For example TUNITS_HOURS
        /// is 60*60*1.0 = 3600; FillImcTuningInfo multiplies model times by it, and GetTunings
        /// scales integral and derivative times by it.
        /// </summary>
        public const double TUNITS_MILLISECS = .001;
        public const double TUNITS_SECONDS   = 1.0;
        public const double TUNITS_MINUTES   = (60.0 * TUNITS_SECONDS);
        public const double TUNITS_HOURS     = (60.0 * TUNITS_MINUTES);
        
        // Event used to notify client (user of this dll) that the underlying controller has changed.
        // This is useful for letting clients know to re-initialize their
        // GUI and update the Tuning view to acknowledge the PID Specifications
        // for the new controller were updated.
        public event System.EventHandler ControllerTypeChanged;

        /// <summary>
        /// Raised with null sender and args by the PVMin, PVMax, COMin and COMax setters, and only
        /// when the new value differs from the old one.
        /// </summary>
        public event System.EventHandler LimitsChanged;

        /// <summary>
        /// Plain tuning holder whose WriteTuningsInfo reports nothing: it returns empty Tags and
        /// Values arrays and a null Format, so a caller formatting them has no entries to write.
        /// </summary>
        public class StdParams : JalsaLia.ControllerSpecification.pid.ITuningInfo
        {

            /// <summary>
            /// Backing stores for Action, PTerm, ITerm and DTerm; nothing in this class derives or
            /// checks them.
            /// </summary>
            float act;
            float pt;
            float it;
            float dt;

            public ITuningInfo Clone()
            {
                // MemberwiseClone gives a shallow copy; with only float fields here the copy
                // shares no state with the original.
                return (ITuningInfo)this.MemberwiseClone();
            }

            public float Action
            {
                get { return act; }
                set { act = value; }
            }

            public float PTerm
            {
                get { return pt; }
                set { pt = value; }
            }

            public float ITerm
            {
                get { return it; }
                set { it = value; }
            }

            public float DTerm
            {
                get { return dt; }
                set { dt = value; }
            }


            public void WriteTuningsInfo(out string[] Tags, out float[] Values, out string Format)
            {
                Tags = new string[0];
                Values = new float[0];
                Format = null;
            }
        }



        
        /// <summary>
        /// Collects IMC model values fed in one tag at a time through UpdateValue, keeping each
        /// full tag name so WriteTuningsInfo can return the values beside the tags they came from.
        /// FillImcTuningInfo also writes its properties directly.
        /// </summary>
        public class IMCParams : pid.ITuningInfo
        {
            // Event fired when parameters that affect recommended tuning constants have changed
            public event System.EventHandler ParamsChanged;
            /// <summary>
            /// Full tag names last seen for each value. They stay null until UpdateValue receives a
            /// tag with the matching suffix, and WriteTuningsInfo returns them as they are.
            /// </summary>
            string GainTag;
            string TimeConstTag;
            string DeadTimeTag;
            string RespTCTag;
            string ProcessTypeTag;
            string FactorTag;

            /// <summary>
            /// Current model values, exposed by the properties below without validation.
            /// </summary>
            float gain;
            float tc;
            float dt;
            float rtc;
            bool gainInPercentSpan;
            float factor;
            bool integ;

            /// <summary>
            /// Raw value of every tag ever passed to UpdateValue, keyed by full tag name; it is
            /// left out of XML serialization.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Dictionary<string, object> TagValues = new Dictionary<string, object>();

            public ITuningInfo Clone()
            {
                // Shallow copy: the clone shares this TagValues dictionary and the ParamsChanged
                // subscribers with the original. UpdateValue on either object therefore writes
                // into the same dictionary.
                return (JalsaLia.ControllerSpecification.pid.IMCParams) this.MemberwiseClone();
            }
            /// <summary>
            /// Stores the raw value, routes it by tag suffix to one property, and raises
            /// ParamsChanged if the value is new or different. A tag seen for the first time always
            /// counts as a change. A repeat counts only when object.Equals finds the values
            /// unequal, so the string "5" and the int 5 differ. Numbers are parsed from ToString
            /// with float.Parse, so non-numeric text throws FormatException after TagValues is
            /// updated and before the event fires. A tag matching no suffix is only stored.
            /// </summary>
            public void UpdateValue(string Tag, object value)
            {
                bool change = true;
                if (TagValues.ContainsKey(Tag))
                {
                    change = !object.Equals(value, TagValues[Tag]);
                    TagValues[Tag] = value;
                }
                else
                    TagValues.Add(Tag, value);

                // "Pidsvr.PIDSVR/617.ModelGain", 0
                // "Pidsvr.PIDSVR/617.ModelTC", 0
                // "Pidsvr.PIDSVR/617.ModelDT", 0
                // "Pidsvr.PIDSVR/617.RespTC", 0
                // "PIDSVR/617.GainEUSpan", 1
                // "PIDSVR/617.Factor", 100
                // "PIDSVR/617.ProcessType", 0

                if (Tag.EndsWith("ModelGain"))
                {
                    Gain = float.Parse(value.ToString());
                    GainTag = Tag;
                }
                else if (Tag.EndsWith("ModelTC"))
                {
                    TimeConst = float.Parse(value.ToString());
                    TimeConstTag = Tag;
                }
                else if (Tag.EndsWith("ModelDT"))
                {
                    DeadTime = float.Parse(value.ToString());
                    DeadTimeTag = Tag;
                }
                else if (Tag.EndsWith("RespTC"))
                {
                    RespTC = float.Parse(value.ToString());
                    RespTCTag = Tag;
                }
                else if (Tag.EndsWith("GainEUSpan"))
                {
                    // "0" means the gain is in percent of span, and any other text, such as "1",
                    // sets it false. No tag name is kept for this value, so WriteTuningsInfo does
                    // not report it.
                    GainInPercentSpan = value.ToString() == "0";
                }
                else if (Tag.EndsWith("Factor"))
                {
                    Factor = float.Parse(value.ToString());
                    FactorTag = Tag;
                }
                else if (Tag.EndsWith("ProcessType"))
                {
                    // Only "1" marks an integrating process; WriteTuningsInfo turns the flag back
                    // into 1 or 0.
                    IntegratingProcess = value.ToString() == "1";
                    ProcessTypeTag = Tag;
                }

                // The event fires after the property is set, so handlers read the new value;
                // sender is this instance and args are null.
                if (change && ParamsChanged != null)
                    ParamsChanged(this, null);
            }

            /// <summary>
            /// Plain accessors. Setting them directly, as FillImcTuningInfo does, neither updates
            /// TagValues nor raises ParamsChanged.
            /// </summary>
            public float Gain
            {
                get { return gain; }
                set { gain = value; }
            }
            public float TimeConst
            {
                get { return tc; }
                set { tc = value; }
            }
            public float DeadTime
            {
                get { return dt; }
                set { dt = value; }
            }
            public float RespTC
            {
                get { return rtc; }
                set { rtc = value; }
            }
            public bool GainInPercentSpan
            {
                get { return gainInPercentSpan; }
                set { gainInPercentSpan = value; }
            }
            public float Factor
            {
                get { return factor; }
                set { factor = value; }
            }
            public bool IntegratingProcess
            {
                get { return integ; }
                set { integ = value; }
            }

            /// <summary>
            /// Returns six parallel entries in a fixed order: gain, time constant, dead time,
            /// response time constant, process type and factor. They match placeholders {0} to {5}
            /// of Format, with ProcessType written as 1 for integrating and 0 otherwise. A tag
            /// never supplied through UpdateValue appears as null beside its value.
            /// </summary>
            public void WriteTuningsInfo( out string[] Tags, out float[] Values, out string Format)
            {
                Tags = new string[] { GainTag, TimeConstTag, DeadTimeTag, RespTCTag, ProcessTypeTag, FactorTag };
                Values = new float[] { Gain, TimeConst, DeadTime, RespTC, IntegratingProcess ? 1 :0, Factor };
                Format = "ModelGain={0}, ModelTimeConst={1}, ModelDeadTime={2}, RespTC={3}, ProcessType={4}, Factor={5}";

            }

        }

        /// <summary>
        /// Chosen per controller from the quick-list AdjustPanel attribute; only the exact text IMC
        /// selects IMC.
        /// </summary>
        public enum TuningAdjustTypes {Standard,IMC};

        //This class defines the PID parameters that move about the system and also make up the PIDStruct
        [ComVisible(true)]
        public class PIDStruct
        {
            /// <summary>
            /// Each field starts at the default below and is overwritten only by a matching
            /// quick-list attribute in LoadQuickList. DiscreteController is created with these
            /// defaults.
            /// </summary>
            public string          pidName = "";
            public PidForms        PIDForm = PidForms.IDEAL;
            public FilterForms     FilterForm = FilterForms.STANDARD;
            /// <summary>
            /// When not 1, GetTunings multiplies each gain by this and truncates to int;
            /// RawTuningsFromUser divides by it.
            /// </summary>
            public double          KcIBlockMultiplier = 1;  //highly specialized case
            /// <summary>
            /// Same scaling as KcIBlockMultiplier, applied to integral and derivative entries,
            /// except that a result truncated to zero stays zero.
            /// </summary>
            public double          TiIBlockMultiplier = 1;
            public double          TdIBlockMultiplier = 1;

            /// <summary>
            /// PBand makes GetTunings report 100/Kc instead of Kc.
            /// </summary>
            public GainOrPB        GainOrPBand = GainOrPB.Gain;
            /// <summary>
            /// propOn and derivOn choose the coefficient set in GetDiscreteTunings.
            /// </summary>
            public ON_EM           propOn = ON_EM.On_ERROR;
            /// <summary>
            /// Reset.Rate makes GetTunings invert integral times for every form except INDEPENDENT.
            /// </summary>
            public Reset           resetForm = Reset.Time;
            public ON_EM           derivOn = ON_EM.On_Meas;

            /// <summary>
            /// The raw tuning functions divide integral and derivative times by these. GetTunings
            /// sets both to 1 while computing the raw map and then restores them.
            /// </summary>
            public double          TiUnits = 1;    //units of ref time to units of controller to_time
            public double          TdUnits = 1;

            //only the above are necessary to make a tuner, the rest are merely aesthetic
            public bool            InverseFilterConst = false;
            /// <summary>
            /// Makes GetTunings report 1/TauI for each integral entry, as InverseFilterConst above
            /// does for alpha; RawTuningsFromUser inverts both back.
            /// </summary>
            public bool            InvertIntegralGain = false;
            /// <summary>
            /// One special case copies the unfiltered PID constants into the filtered set with
            /// alpha 0.125. The other keeps the filtered set but forces alpha to 1.
            /// </summary>
            public SpecialCase     Special = SpecialCase.None;
            /// <summary>
            /// Decoded from base64 attribute text in LoadQuickList, with one pixel colour made
            /// transparent.
            /// </summary>
            public Bitmap          KcPic = null;      //images to go with pid parameters
            public Bitmap          TauIPic = null;
            public Bitmap          TauDPic = null;
            public Bitmap          alphaPic = null;
            public bool            pidOnly = false;
            public bool            showPID = true;

            public string          DirectName = "Direct";
            public string          ReverseName = "Reverse";

            public TuningAdjustTypes AdjustType = TuningAdjustTypes.Standard;

            /// <summary>
            /// Filled lazily by FillImcTuningInfo: Existing becomes a new IMCParams when null, and
            /// Recommended becomes a clone of it when null.
            /// </summary>
            public ITuningInfo     RecommendedTuningInfo = null;
            public ITuningInfo     ExistingTuningInfo = null;
        }

        /// <summary>
        /// One set of candidate tunings for each controller variant: P only, PI, PID and filtered
        /// PID. GetTunings and the raw tuning functions fill the controller-form fields.
        /// </summary>
        public class TuningMap
        {
            public double    pOnlyKc;         //Constants
            public double    PIKc;            //in controller
            public double    PITauI;          //form of PIDStruct
            public double    PIDKc;
            public double    PIDTauI;
            public double    PIDTauD;
            public double    PIDfKc;
            public double    PIDfTauI;
            public double    PIDfTauD;
            public double    PIDfAlpha;

            //The Adjust Panel is now 'user controlled' the panel can
            //be customized to meet desired appearance as per request
            public double UserKc;

            public double UserTauI;

            public double UserTauD;

            public double UserAlpha;

            public double UserAction
            {
                get { return userAction; }
                set { userAction = value; }
            }

            double userAction;


            public TuningMap() { ;}

            public TuningMap(pid owner)
            {

            }
        };

        /// <summary>
        /// Common shape of StdParams and IMCParams. Clone copies a tuning set, and WriteTuningsInfo
        /// lists it as parallel tag and value arrays plus a format string.
        /// </summary>
        public interface ITuningInfo
        {
            ITuningInfo Clone();
            void WriteTuningsInfo(out string[] Tags, out float[] Values, out string Format);
        }

        /// <summary>
        /// Raised with this as sender after the SliderPos or tauC setter has refreshed the tuning
        /// maps.
        /// </summary>
        public event System.EventHandler DisplayTuningsChanged;
        /// <summary>
        /// Controller-unit tunings, refreshed by GetTunings from SetCurrentController and the
        /// SliderPos and tauC setters. dRawtunings gets the same formulas with TiUnits and TdUnits
        /// forced to 1 and no span, unit or form conversion.
        /// </summary>
        public TuningMap displaytunings = new TuningMap();

        public TuningMap dRawtunings = new TuningMap();

        /// <summary>
        /// Raised by the SliderPos setter only when the stored position actually changes; the tauC
        /// setter moves the position without raising it.
        /// </summary>
        public event System.EventHandler SliderPosChanged;


        /// <summary>
        /// Set in every constructor to the same TuningMap object as displaytunings, so while
        /// neither field is reassigned, updates show through both.
        /// </summary>
        public object DisplayTunings;

        /// <summary>
        /// Maps pidName to PIDStruct. It is cleared and refilled on each successful LoadQuickList,
        /// and SetCurrentController and GetDiscreteTunings resolve names through it.
        /// </summary>
        Hashtable ControllerTable = null;

        /// <summary>
        /// The selected PIDStruct is the same object as the table entry. The temporary TiUnits and
        /// TdUnits change in GetTunings is therefore made on that entry itself.
        /// </summary>
        PIDStruct curController = null;
        string curControllerName = "";

        /// <summary>
        /// Names in quick-list order, or sorted when LoadQuickList is asked to sort; ControllerList
        /// returns this array itself.
        /// </summary>
        string[] ControllerNames;

        /// <summary>
        /// Model values by index: 0 gain, 1 time constant, 2 dead time, and 3 the dead time read
        /// for SOPDTintCO. Every indexer write reaches Params_ParamsChanged.
        /// </summary>
        public Parameters Params;
        /// <summary>
        /// tauC bounds set by calculateAggressiveConservativeTauC. They stay 0 until the first
        /// calculation, and the SliderPos and tauC setters treat 0 as the signal to calculate them
        /// first. myTauC is the tauC the tuning formulas use.
        /// </summary>
        private double AggressiveTauC;
        private double ConservativeTauC;
        private double myModerateTauC;
        private double myTauC;

        /// <summary>
        /// Default-valued controller swapped in by GetDiscreteTunings. Discrete coefficients
        /// therefore come from the IDEAL, STANDARD-filter defaults whichever controller is
        /// selected.
        /// </summary>
        private PIDStruct DiscreteController = null;  //discrete controller class will save
        /// <summary>
        /// Model type that steers every formula choice. It starts as FOPDT, and the ModelOrder
        /// setter admits only four types.
        /// </summary>
        private ModelTypes kMod = ModelTypes.FOPDT;
        /// <summary>
        /// Seconds per data time unit. Only the DataTimeUnits setter assigns it, so it always holds
        /// one of the TUNITS constants.
        /// </summary>
        private double dTimeUnits = TUNITS_SECONDS;

        /// <summary>
        /// LoadQuickList runs first and already selects a controller and computes tunings from the
        /// default model values (gain 1, time constant 10, dead time 1, tauC 0). Params is created
        /// and subscribed only afterwards, so a quick-list failure throws before Params exists.
        /// </summary>
        public pid()
        {
            //when default constructor called, construct entire list that knows all knowable controllers
            LoadQuickList(false, "quicklist.xml");
            Params = new Parameters();
            Params.ParamsChanged += new EventHandler(this.Params_ParamsChanged);
            DisplayTunings = displaytunings;
        }

        /// <summary>
        /// Same as the default constructor but with the quick-list file name given; the name is
        /// still resolved against the application start-up directory.
        /// </summary>
        public pid(string QuickListName)
        {
            //when default constructor called, construct entire list that knows all knowable controllers
            LoadQuickList(false, QuickListName);
            Params = new Parameters();
            Params.ParamsChanged += new EventHandler(this.Params_ParamsChanged);
            DisplayTunings = displaytunings;
        }

        /// <summary>
        /// Builds the list from Controller XML nodes already in memory, so no file is read.
        /// </summary>
        public pid(XmlNodeList ControllerXMLNodes)
        {
            //when default constructor called, construct entire list that knows all knowable controllers
            LoadQuickList(false, ControllerXMLNodes);
            Params = new Parameters();
            Params.ParamsChanged += new EventHandler(this.Params_ParamsChanged);
            DisplayTunings = displaytunings;
        }
        

        /// <summary>
        /// Loads the named file from Application.StartupPath and passes every Controller element,
        /// at any depth, to the node-list overload. XmlResolver is null, so external resources
        /// referenced by the document are not fetched. A missing file or malformed XML throws from
        /// Load before any state changes.
        /// </summary>
        public void LoadQuickList(bool sort, string QuickListName)
        {
            XmlDocument quickListDoc = new XmlDocument();
            quickListDoc.XmlResolver = null;
            
            //when provided a string, the string should designate the quicklist xml file 
            quickListDoc.Load(Application.StartupPath + "\\" + QuickListName);

            XmlNodeList XMLControllerList = quickListDoc.GetElementsByTagName("Controller");
            LoadQuickList(sort, XMLControllerList);
        }

        /// <summary>
        /// Builds a fresh PIDStruct for every node from its attributes, replaces ControllerTable
        /// and ControllerNames with the result, and selects a starting controller. Attributes are
        /// matched by exact, case-sensitive name; unknown ones are ignored and missing ones keep
        /// the PIDStruct defaults.
        /// </summary>
        public void LoadQuickList(bool sort, XmlNodeList xList)
        {
            //when provided an XmlNodeList, the nodelist should designate the quicklist xml node 

            //with whichever technique is used, re-initialize the existing pidstructs
            PIDStruct[] pidArray = new PIDStruct[xList.Count];

            //Read in the Xml File, create an array of pidstructs
            for(int i=0; i < xList.Count; i++)
            {
                pidArray[i] = new PIDStruct();
                
                foreach( XmlNode XAttribute in xList[i].Attributes)
                {
                    //try to get a good xml value for this attribute
                    try
                    {
                        //switch on the attribute name
                        //no exceptions yet, but I'm sure some will be caught
                        //   when value in quicklist is improper and
                        //   try to 'assign' that to an hashtable item
                        switch( XAttribute.Name )
                        {
                            case "DirectName":
                                pidArray[i].DirectName = XAttribute.Value;
                                break;
                            case "ReverseName":
                                pidArray[i].ReverseName = XAttribute.Value;
                                break;
                            case "pidName":
                                pidArray[i].pidName = XAttribute.Value;
                                break;
                            case "pidForm":
                                // Enum attributes are numbers cast with Convert.ToInt32, so a
                                // number outside the enum is stored without complaint. Non-numeric
                                // text throws and is rewrapped below.
                                pidArray[i].PIDForm = (PidForms) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "filterForm":
                                pidArray[i].FilterForm = (FilterForms) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "KcIBlockMultiplier":
                                pidArray[i].KcIBlockMultiplier = Convert.ToDouble(XAttribute.Value);
                                break;
                            case "TiIBlockMultiplier":
                                pidArray[i].TiIBlockMultiplier = Convert.ToDouble(XAttribute.Value);
                                break;
                            case "TdIBlockMultiplier":
                                pidArray[i].TdIBlockMultiplier = Convert.ToDouble(XAttribute.Value);
                                break;
                            case "GainOrPBand":
                                pidArray[i].GainOrPBand = (GainOrPB) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "propOn":
                                pidArray[i].propOn = (ON_EM) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "resetForm":
                                pidArray[i].resetForm = (Reset) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "derivOn":
                                pidArray[i].derivOn = (ON_EM) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "TiUnits":
                                pidArray[i].TiUnits = Convert.ToDouble(XAttribute.Value);
                                break;
                            case "TdUnits":
                                pidArray[i].TdUnits = Convert.ToDouble(XAttribute.Value);
                                break;
                            case "InverseFilterConst":
                                // Convert.ToBoolean accepts only true or false text, in any case,
                                // so "1" here throws and is rewrapped. showPIDInfo, by contrast,
                                // compares with "1".
                                pidArray[i].InverseFilterConst = Convert.ToBoolean(XAttribute.Value);
                                break;
                            case "InvertIntegralGain":
                                pidArray[i].InvertIntegralGain = Convert.ToBoolean(XAttribute.Value);
                                break;
                            case "Special":
                                pidArray[i].Special = (SpecialCase) Convert.ToInt32(XAttribute.Value);
                                break;
                            case "KcPic":   //here's where we convert the image
                                // The attribute text is base64 image data. The decoded image is
                                // cast to Bitmap, and the colour of the pixel at (1,1) becomes
                                // transparent everywhere in it. An image smaller than 2x2 pixels
                                // makes GetPixel throw, which is rewrapped below.
                                pidArray[i].KcPic = (Bitmap) Image.FromStream(
                                                        new System.IO.MemoryStream(
                                                            Convert.FromBase64String(
                                                                XAttribute.InnerText
                                                            )
                                                        )
                                                    );
                                pidArray[i].KcPic.MakeTransparent(pidArray[i].KcPic.GetPixel(1,1));
                                break;
                            case "TauIPic":
                                pidArray[i].TauIPic = (Bitmap) Image.FromStream(
                                                        new System.IO.MemoryStream(
                                                            Convert.FromBase64String(
                                                                XAttribute.InnerText
                                                            )
                                                        )
                                                    );
                                pidArray[i].TauIPic.MakeTransparent(pidArray[i].TauIPic.GetPixel(1,1));
                                break;
                            case "TauDPic":
                                pidArray[i].TauDPic = (Bitmap) Image.FromStream(
                                                        new System.IO.MemoryStream(
                                                            Convert.FromBase64String(
                                                                XAttribute.InnerText
                                                            )
                                                        )
                                                    );
                                pidArray[i].TauDPic.MakeTransparent(pidArray[i].TauDPic.GetPixel(1,1));
                                break;
                            case "alphaPic":
                                pidArray[i].alphaPic = (Bitmap) Image.FromStream(
                                                        new System.IO.MemoryStream(
                                                            Convert.FromBase64String(
                                                                XAttribute.InnerText
                                                            )
                                                        )
                                                    );
                                pidArray[i].alphaPic.MakeTransparent(pidArray[i].alphaPic.GetPixel(1,1));
                                break;
                            case "pidOnly":
                                pidArray[i].pidOnly = Convert.ToBoolean(XAttribute.Value);
                                break;
                            case "showPIDInfo":
                                // Only "1" is true. An entry without this attribute keeps the
                                // default true, and false routes slider and tauC changes through
                                // FillImcTuningInfo.
                                pidArray[i].showPID = (XAttribute.Value == "1");
                                break;
                            case "AdjustPanel":
                                // Only the exact text IMC gives TuningAdjustTypes.IMC; anything
                                // else, including a different case, gives Standard.
                                pidArray[i].AdjustType = (XAttribute.Value == "IMC") ? TuningAdjustTypes.IMC : TuningAdjustTypes.Standard;
                                break;
                            
                            // Attributes with unlisted names are ignored.
                            default:
                                break;
                        }
                    }
                    catch
                    {
                        // Any failure in a case is replaced by this message naming the attribute
                        // and its value, without the original exception attached. Loading stops
                        // here, and ControllerTable and ControllerNames keep their previous
                        // contents.
                        throw new Exception("Error Reading Attribute value:  \"" + XAttribute.Value.ToString() + "\"  from attribute: " + XAttribute.Name);
                    }
                    
                }
            }

            //here's another important step in the controller
            //the hashtable is used by the outside world, and also
            //the array is sorted if it is required, before being
            //returned to the user in the ControllerList function.
                
            //to create the hashtable, lookup each value of the pidStruct
            if (ControllerTable == null) ControllerTable = new Hashtable();
            // Clearing happens only after every node has parsed, so a parse error leaves the
            // previous list in place. A duplicate pidName, including two nodes that both lack one
            // and are keyed "", makes Hashtable.Add throw part way through, leaving the table
            // partly filled.
            ControllerTable.Clear();

            // Names in node order; sorted in place when sort is true and then copied into
            // ControllerNames.
            ArrayList tlist = new ArrayList();

            for(int i=0; i < pidArray.Length; i++)
            {
                ControllerTable.Add(pidArray[i].pidName, pidArray[i]);
                tlist.Add(pidArray[i].pidName);
            }

            //This part is odd, and really important to the 
            //proper functioning of this class.  If sort specified
            //and the controller list is sorted, the initial name
            //should be "Loop-Pro Generic Controller Algorithms"
            //this will be overridden by the Quick List's specified
            //value in some cases, but generally speaking, a GUI should 
            //pay attention to the IPC says

            if( sort ) tlist.Sort();
                        
            //Create a new controllers list, this is up here
            //in case we are trying to load correctly for the
            //'DefaultController'
            ControllerNames = new string[pidArray.Length];

            //Now get the sorted hash keys, and put them into an array
            for(int i=0; i < tlist.Count; i++)
                ControllerNames[i] = tlist[i] as string;

            //According to requirements, the initial controller upon 
            //loading the quicklist should be the default one from Loop-Pro
            //System23 used to have this cntroller, this controller should
            //be embedded in the quicklist at compile time and then removed
            //at a later time.  But for now, it should be set only in the 
            //quicklist is missing or corrupted (more or less the standard
            //formulation of this controller)
            //Try, and then if not then it must not exist (the tlist.IndexOf function was not used
            //because this is cleaner).
            try
            {
                // Tries a preferred entry whose key includes the surrounding quote characters, so
                // a quick-list pidName must contain those quotes to match. Any exception,
                // including one thrown by GetTunings after the switch, falls through to the first
                // name in ControllerNames.
                SetCurrentController("\"Loop-Pro Generic Controller Algorithm\"");
            }
            catch
            {
                // With an empty quick list ControllerNames has no element 0, and this throws
                // IndexOutOfRangeException.
                SetCurrentController(ControllerNames[0]);
            }
      
        }
        
        //client merely wants a string array of the 'pidNames' of the controllers in the quick list
        public string[] ControllerList
        {
            get
            {
                // This is the internal array itself, so a caller writing into it changes the names
                // this instance reports.
                return ControllerNames;
            }
        }


        
        /// <summary>
        /// Selects the named controller, recomputes displaytunings and dRawtunings for it, and
        /// raises ControllerTypeChanged with a null sender only when the name differs from the
        /// current one. An unknown or empty name throws before any state changes, and a null name
        /// makes the Hashtable lookup throw ArgumentNullException.
        /// </summary>
        public void SetCurrentController(string ControllerName) //server wants to know parameters of a speciffic pid
        {
            if( !ControllerTable.ContainsKey(ControllerName) || ControllerName == "" )
            {
                throw new System.Exception("Controller Name \"" + ControllerName + "\" not Found");
            }

            bool changed = (ControllerName != curControllerName);
            curController = ControllerTable[ControllerName] as PIDStruct;
            curControllerName = ControllerName;
            // Tunings are refreshed before the event so handlers see values for the new
            // controller. If GetTunings throws, the controller is already switched but the event
            // is not raised.
            GetTunings( ref displaytunings, ref dRawtunings );
            if (changed && ControllerTypeChanged != null)
                ControllerTypeChanged(null, null);
        }

        /// <summary>
        /// Variant that skips the tunings refresh and can force the event. It fires when the name
        /// changes or send is true, with the boxed send value as sender, whereas the other overload
        /// sends null.
        /// </summary>
        public void SetCurrentController(string ControllerName, bool send) //server wants to know parameters of a speciffic pid
        {
            if( !ControllerTable.ContainsKey(ControllerName) || ControllerName == "" )
            {
                throw new System.Exception("Controller Name \"" + ControllerName + "\" not Found");
            }

            bool changed = (ControllerName != curControllerName);
            curController = ControllerTable[ControllerName] as PIDStruct;
            curControllerName = ControllerName;
            if ((changed || send) && ControllerTypeChanged != null)
                ControllerTypeChanged(send, null);
        }
        
        public PIDStruct CurrentController
        {
            get
            {
                return curController;
            }
        }

        public string CurrentControllerName
        {
            get
            {
                return curControllerName;
            }
        }

        /// <summary>
        /// The setter only stores the type. Bounds for the new type are recalculated on the next
        /// write to Params[1] or Params[2], or by the SliderPos or tauC setter while a bound is
        /// still 0. Any type other than the four listed throws and keeps the old type.
        /// </summary>
        public ModelTypes ModelOrder{
            set
            { 
                switch ( value ) {
                    case ModelTypes.FOPDT:
                    case ModelTypes.FOPDTint:
                    case ModelTypes.FOPDTintCO:
                    case ModelTypes.SOPDTintCO:
                        kMod = value;
                        break;
                
                    default:
                        throw new System.Exception("Tunings can not be Obtained for this model type");
                }

                return;
            }
            get
            {
                return kMod;
            }
        }


        /// <summary>
        /// The getter compares exact doubles, which works because dTimeUnits only ever holds one of
        /// the TUNITS constants. The setter stores any unlisted TimeUnits value as seconds.
        /// </summary>
        public TimeUnits DataTimeUnits
        {
            get
            {
                if( dTimeUnits == TUNITS_MILLISECS ) return TimeUnits.mSec; else
                 if( dTimeUnits == TUNITS_MINUTES )  return TimeUnits.Min;  else
                 if( dTimeUnits == TUNITS_HOURS )  return TimeUnits.Hr;  else
                  return TimeUnits.Sec;  //TUNITS_SECONDS, TUNITS_OTHER
            }

            set
            {
                switch( value )
                {
                    case TimeUnits.mSec: dTimeUnits = TUNITS_MILLISECS; break;
                    case TimeUnits.Min:  dTimeUnits = TUNITS_MINUTES;   break;
                    case TimeUnits.Hr:   dTimeUnits = TUNITS_HOURS;     break;
                    default:             dTimeUnits = TUNITS_SECONDS;   break;
                }

            }

        }

        /// <summary>
        /// Ranges of the measured and output signals. GetTunings and RawTuningsFromUser scale gains
        /// by (PVMax - PVMin) / (COMax - COMin), which is 1 with these defaults; equal COMin and
        /// COMax make that ratio infinite or NaN.
        /// </summary>
        double myPVMin = 0;
        double myPVMax = 100;
        double myCOMin = 0;
        double myCOMax = 100;
        public double PVMin
        {
            get { return myPVMin; }
            set
            {
                bool changed = myPVMin != value;
                myPVMin = value;
                if ( changed && LimitsChanged != null ) LimitsChanged( null, null );
            }
        }
        public double PVMax
        {
            get { return myPVMax; }
            set
            {
                bool changed = myPVMax != value;
                myPVMax = value;
                if ( changed && LimitsChanged != null ) LimitsChanged( null, null );
            }
        }
        public double COMin
        {
            get { return myCOMin; }
            set
            {
                bool changed = myCOMin != value;
                myCOMin = value;
                if ( changed && LimitsChanged != null ) LimitsChanged( null, null );
            }
        }
        public double COMax
        {
            get { return myCOMax; }
            set
            {
                bool changed = myCOMax != value;
                myCOMax = value;
                if ( changed && LimitsChanged != null ) LimitsChanged( null, null );
            }
        }

        /// <summary>
        /// Lower bound that Params_ParamsChanged enforces on the dead time.
        /// </summary>
        public double minAllowedDT = .1;

        /// <summary>
        /// Model gain, time constant and dead time used by every formula, set only through
        /// Params_ParamsChanged. The defaults let the constructors compute tunings before any
        /// parameter arrives.
        /// </summary>
        private double myKp = 1.0;
        private double myTauP = 10.0;
        private double myThetaP = 1.0;
        /// <summary>
        /// Position of tauC on the log scale where 0 gives AggressiveTauC and 1 gives
        /// ConservativeTauC, because the SliderPos setter computes myTauC = Aggressive *
        /// (Conservative/Aggressive)^position.
        /// </summary>
        private double tauCSliderPos = -0.5;
        /// <summary>
        /// The Parameters indexer passes the boxed index as sender, and the value is copied into
        /// the matching model field. Index 0 only updates the gain, since the tauC bounds do not
        /// use it; indexes 1 and 2 also recalculate the bounds. Other indexes change nothing here,
        /// so for SOPDTintCO Params[3] must be written before Params[2] for the new dead time to be
        /// read.
        /// </summary>
        private void Params_ParamsChanged(object sender, EventArgs e)
        {
            int indx = (int)sender;
            if (indx == 0)
                myKp = Params[0];
            else if (indx == 1)
            {
                // FOPDTintCO fixes the time constant at 1 whatever Params[1] holds.
                if (ModelOrder == ModelTypes.FOPDTintCO)
                    myTauP = 1;
                else
                    myTauP = Params[1];

                calculateAggressiveConservativeTauC();
            }
            else if (indx == 2)
            {
                if (ModelOrder == ModelTypes.SOPDTintCO)
                    myThetaP = Params[3];
                else
                    myThetaP = Params[2];

                // The raised value is written into param directly rather than through the indexer,
                // so no nested ParamsChanged event fires.
                if (myThetaP < minAllowedDT) //do not allow deltaT to become too small//we should never get here because the slider will not allow this
                {
                    myThetaP = minAllowedDT;
                    Params.param[2] = myThetaP;
                }

                calculateAggressiveConservativeTauC();
            }
        }

        /// <summary>
        /// Sets the aggressive and conservative tauC bounds from the dead time, and for
        /// non-integrating models also the time constant. It then sets the moderate tauC to the
        /// point a fraction p of the way from aggressive to conservative on a logarithmic scale.
        /// SOPDTintCO and every other unlisted type take the default branch.
        /// </summary>
        private void calculateAggressiveConservativeTauC()
        {
            double p;
            switch (kMod)
            {
                case ModelTypes.FOPDTint:
                case ModelTypes.FOPDTintCO:
                    {
                        // Integrating models depend only on dead time, with p = 1/3. For example
                        // dead time 1 gives an aggressive tauC of about 2.44, a conservative one
                        // about 21.65 times larger (about 52.9), and a moderate one of about 2.44
                        // * 2.79 = 6.8.
                        AggressiveTauC = Math.Pow(10, .5) * Math.Pow(5.0, -0.16) * myThetaP;
                        ConservativeTauC = Math.Pow(5.0, .48) * AggressiveTauC * 10;
                        p = 1.0 / 3;
                    }
                    break;
                case ModelTypes.FOintCO:
                default:
                    {
                        // The aggressive bound is the larger of the two products. For example time
                        // constant 10 and dead time 1 give about 3.0 against 2.4, so aggressive is
                        // about 3.0 and conservative about 33.3; with p = 1/2 the moderate tauC is
                        // their geometric mean, 10.
                        double LoopPro = 0.30000000000000004 * myTauP;
                        double rho = 2.4000000000000004 * myThetaP;
                        if (LoopPro >= rho)
                            AggressiveTauC = LoopPro;
                        else
                            AggressiveTauC = rho;

                        ConservativeTauC = 11.111111111111112 * AggressiveTauC;
                        p = 1.0 / 2;
                    }
                    break;
            }

            myModerateTauC = AggressiveTauC * (Math.Pow(ConservativeTauC / AggressiveTauC, p));
        }
        /// <summary>
        /// Integer view of tauCSliderPos, clamped to a slider range of -20 to 40.
        /// </summary>
        public int SliderPos
        {
            get
            {
                double x;
                if (this.kMod == ModelTypes.FOPDTint || this.kMod == ModelTypes.FOPDTintCO || this.kMod == ModelTypes.SOPDTintCO)
                {
                    if (tauCSliderPos < (1.0 / 3.0))
                    {
                        x = TUNITS_MINUTES * tauCSliderPos - 10.0;
                    }
                    else
                    {
                        // From 1/3 upward the position maps back by the setter's v/30 rule in
                        // reverse, so for example 4/3 reads as 40.
                        x = 10 * 3.0 * tauCSliderPos;  //do all conversion to pos side (10!!!!!!!!!!!  not (-10))
                    }
                }
                else
                {
                    // Non-integrating models map the position linearly at 20 per unit, so 0.5
                    // reads as 10 and the setter's value/20 gives 0.5 back.
                    x = 10 * 2.0 * tauCSliderPos;
                }
                // Clamps to the slider range, after which the int cast truncates toward zero, so
                // for example 12.9 becomes 12.
                if (x > 40) x = 40;
                else if (x < -20) x = -20;

                return (int)x;
            }
            // Converts the slider value to a position, computes myTauC from it and the bounds,
            // refreshes the tunings and raises the events. It needs a current controller, because
            // showPID is read from it.
            set
            {
                double savedPos = tauCSliderPos;
                switch ( kMod )
                {
                    case ModelTypes.FOPDTint:
                    case ModelTypes.FOPDTintCO:
                        // Integrating models split the slider into two linear pieces. Values -10
                        // to 9 map to positions 0 up to about 0.317 (slope 1/60), and 10 to 40 map
                        // to 1/3 up to 4/3 (slope 1/30); values below -10 give negative positions.
                        if (value < 10) tauCSliderPos = ((double)(value + 10) / 10.0) * (1.0 / 6.0);   //<----- range for aggressive 1E1.67 to 1E5
                        else tauCSliderPos = ((double)value / 10.0) * (1.0 / 3.0);	  //range for conservative 1E5 to 1E50
                        break;
                    
                    // SOPDTintCO uses the same mapping, but GetTunings returns early for this
                    // model and leaves the tuning maps as they were.
                    case ModelTypes.SOPDTintCO:
                        if (value < 10) tauCSliderPos = ((double)(value + 10) / 10.0) * (1.0 / 6.0);
                        else tauCSliderPos = ((double)value / 10.0) * (1.0 / 3.0);
                        break;

                    default:
                        // Linear mapping: -20 gives -1, 10 gives 0.5 and 40 gives 2.
                        tauCSliderPos = (double) value / 20.0;
                        break;

                }


                // Bounds are computed lazily on first use. The fallbacks below keep the log base
                // positive when a bound is not.
                if (AggressiveTauC == 0 || ConservativeTauC == 0)
                    calculateAggressiveConservativeTauC();

                double limit;
                // With two positive bounds the ratio Conservative/Aggressive is the log base.
                // Otherwise a ratio of 5 is used, and a missing aggressive bound is rebuilt from
                // it, down to the pair 1 and 5.
                if (AggressiveTauC > 0)
                {
                    if (ConservativeTauC > 0)
                        limit = ConservativeTauC / AggressiveTauC;
                    else
                        limit = 5.0; //there is no easy limit
                }
                else
                {
                    limit = 5.0; //there is no easy limit
                    if (ConservativeTauC > 0)
                        AggressiveTauC = ConservativeTauC / limit;
                    else
                    {
                        AggressiveTauC = 1.0;
                        ConservativeTauC = AggressiveTauC * limit;
                    }
                }

                // For example aggressive 3, conservative 33.3 and position 0.5 give 3 * 11.1^0.5 =
                // 10.
                myTauC = AggressiveTauC * Math.Pow(limit, tauCSliderPos);

                GetTunings(ref displaytunings, ref dRawtunings);
                if( !curController.showPID ) {
                    FillImcTuningInfo();
                }

                if (DisplayTuningsChanged != null) DisplayTuningsChanged(this, null);
                // Only a real change of position raises SliderPosChanged, and it is raised after
                // DisplayTuningsChanged.
                if (savedPos != tauCSliderPos)
                    if (SliderPosChanged != null) SliderPosChanged(this, null);
            }
        }

        /// <summary>
        /// Writes the current model and tauC into the recommended IMCParams. It first creates
        /// ExistingTuningInfo if it is absent and clones it into RecommendedTuningInfo if that is
        /// absent; because the clone is shallow, both then share one TagValues dictionary. A
        /// RecommendedTuningInfo that is not an IMCParams makes the cast throw.
        /// </summary>
        private void FillImcTuningInfo()
        {
            if (curController.ExistingTuningInfo == null)
                curController.ExistingTuningInfo = new JalsaLia.ControllerSpecification.pid.IMCParams();
            if (curController.RecommendedTuningInfo == null)
                curController.RecommendedTuningInfo = curController.ExistingTuningInfo.Clone();

            IMCParams imc = (IMCParams)curController.RecommendedTuningInfo;
            // A percent-of-span gain is rescaled by the CO span over the PV span, so for example
            // gain 2 with CO 0..100 and PV 0..200 gives 1.
            if (imc.GainInPercentSpan)
            {
                imc.Gain = (float)(Params[0]  * (COMax - COMin) / (PVMax - PVMin));
            }
            else
            {
                imc.Gain = (float)Params[0];
            }
            // Times are converted to seconds, so for example a time constant of 2 with minute data
            // becomes 120.
            imc.TimeConst = (float)(Params[1] * dTimeUnits);
            imc.RespTC = (float)(myTauC * dTimeUnits);
            imc.IntegratingProcess = (ModelOrder == ModelTypes.SOPDTintCO);
            // Only SOPDTintCO counts as integrating: its gain is divided by the seconds per unit,
            // its dead time comes from Params[3], and Factor is set to 100. Other models keep
            // whatever Factor was already there.
            if (imc.IntegratingProcess)
            {
                imc.Gain = imc.Gain / (float)dTimeUnits;
                imc.DeadTime = (float)(Params[3] * dTimeUnits);
                imc.Factor = 100;
            }
            else
                imc.DeadTime = (float)(Params[2] * dTimeUnits);

        }

        /// <summary>
        /// The getter returns the tauC the formulas currently use.
        /// </summary>
        public double tauC
        {
            get 
            {
                return myTauC;
            }
            // Stores tauC as given and works the slider position back from it as
            // log(tauC/Aggressive) / log(Conservative/Aggressive), clamped to -1..2; aggressive 3,
            // conservative 33.3 and tauC 10 give 0.5. Non-positive ratios fall back to position
            // 0.5, and myTauC keeps the given value even when the position is clamped. Tunings are
            // refreshed and DisplayTuningsChanged is raised, but SliderPosChanged is not.
            set 
            {
                myTauC = value;
 
                //calculate best position given new tauc value
                if (AggressiveTauC == 0 || ConservativeTauC == 0)
                    calculateAggressiveConservativeTauC();
                double pos;
                if (AggressiveTauC > 0)
                {
                    double tau_CByAggressive = myTauC / AggressiveTauC;
                    double conservativeToAggressive = ConservativeTauC / AggressiveTauC;

                    if (tau_CByAggressive > 0 && conservativeToAggressive > 0)
                    {
                        double ln1 = Math.Log(tau_CByAggressive);
                        double ln2 = Math.Log(conservativeToAggressive);
                        if (ln2 == 1.0)
                            pos = 0;
                        else
                            pos = ln1 / ln2;
                    }
                    else
                    {
                        pos = .5;
                    }
                }
                else
                {
                    pos = .5;
                }

                if (pos > 2) pos = 2;
                if (pos < (-1)) pos = -1;
                tauCSliderPos = pos;

                GetTunings(ref displaytunings, ref dRawtunings);
                if (!curController.showPID)
                {
                    FillImcTuningInfo();
                }

                if (DisplayTuningsChanged != null) DisplayTuningsChanged(this, null);
            } 
        }

        /// <summary>
        /// Moderate tauC from the last bounds calculation; it is 0 until
        /// calculateAggressiveConservativeTauC first runs.
        /// </summary>
        public double ModerateTauC
        {
            get { return myModerateTauC; }
        }


        /// <summary>
        /// Writes first-order-plus-dead-time tunings into tunings in controller form, with TiUnits
        /// and TdUnits applied; GetTunings adds span and unit conversion afterwards.
        /// </summary>
        private void rawFOPDTTunings(ref TuningMap tunings)
        {
            double ic, local_tauC;
            // The P-only gain uses the slider position clamped to -1..2 rather than myTauC. Its
            // last factor is 1 at position 0.5, 4 at -1 and 0.25 at 2.
            if (tauCSliderPos < -1) local_tauC = -1;
            else if (tauCSliderPos > 2) local_tauC = 2;
            else local_tauC = tauCSliderPos;
            tunings.pOnlyKc = 0.202 / myKp * Math.Pow(myThetaP / myTauP, -1.219) * Math.Pow(2, (local_tauC - 0.5) * (-4.0 / 3.0));


            // The PI gain is time constant / (Kp * (dead time + tauC)), with reset equal to the
            // time constant. For example Kp 1, time constant 10, dead time 1 and tauC 10 give Kc
            // about 0.909 and TauI 10.
            tunings.PIKc = 1.0 / myKp * (myTauP / (myThetaP + myTauC));
            tunings.PITauI = myTauP;

            // For INDEPENDENT the reset becomes the integral gain |Kc|/TauI, about 0.0909 in that
            // example with TiUnits 1.
            if (curController.PIDForm == PidForms.INDEPENDENT)
            {
                tunings.PITauI /= curController.TiUnits;
                tunings.PITauI = Math.Abs(tunings.PIKc) / tunings.PITauI;
            }
            else
            {
                tunings.PITauI /= curController.TiUnits;
            }


            //Conversion, choosing PID_A form:
            switch (curController.PIDForm)
            {

                case PidForms.IDEAL: 
                case PidForms.INDEPENDENT: //they are equal, but independent factors in the units
                    // The ideal and independent forms share these values before conversion. With
                    // the same example Kc = 10.5/10.5 = 1, TauI = 10.5 and TauD = 10/21, about
                    // 0.476.
                    tunings.PIDKc = 1.0 / myKp * ((myTauP + 0.5 * myThetaP) / (myTauC + 0.5 * myThetaP));
                    tunings.PIDTauI = myTauP + 0.5 * myThetaP;
                    tunings.PIDTauD = myTauP * myThetaP / (2 * myTauP + myThetaP);

                    switch (curController.FilterForm)
                    {
                        // Standard filter form: TauI and TauD match the unfiltered set, tauC +
                        // dead time replaces tauC + dead time/2 in the gain denominator, and alpha
                        // is derived from tauC.
                        case FilterForms.STANDARD:

                            tunings.PIDfKc = 1.0 / myKp * (myTauP + 0.5 * myThetaP) / (myTauC + myThetaP);
                            tunings.PIDfTauI = myTauP + 0.5 * myThetaP;
                            tunings.PIDfTauD = myTauP * myThetaP / (2 * myTauP + myThetaP);
                            tunings.PIDfAlpha = myTauC * (myTauP + 0.5 * myThetaP) / (myTauP * (myTauC + myThetaP));

                            break;

                        case FilterForms.PARALLEL: //PARALLEL FORM WITH THE ACTUAL CONSTANTS

                            // ic is subtracted from both TauI and TauD and then becomes alpha as a
                            // fraction of the filtered TauD, which must be nonzero for that
                            // division.
                            ic = (myThetaP * myTauC) / (2.0 * (myTauC + myThetaP));
                            tunings.PIDfTauI = myTauP + 0.5 * myThetaP - ic;
                            tunings.PIDfKc = tunings.PIDfTauI / (myKp * (myTauC + myThetaP));
                            tunings.PIDfTauD = myTauP * myThetaP / (2 * tunings.PIDfTauI) - ic;
                            tunings.PIDfAlpha = ic / tunings.PIDfTauD;

                            break;

                        // Any other filter form throws, leaving tunings partly written.
                        default:
                            throw new Exception("Improperly specified controller");
                    }

                    // Derivative times take TdUnits for both forms before the INDEPENDENT branch
                    // turns them into gains.
                    tunings.PIDTauD /= curController.TdUnits;
                    tunings.PIDfTauD /= curController.TdUnits;

                    if (curController.PIDForm == PidForms.INDEPENDENT)
                    {
                        tunings.PIDTauI /= curController.TiUnits;
                        tunings.PIDfTauI /= curController.TiUnits;

                        //now we just have to convert
                        tunings.PIDTauI = Math.Abs(tunings.PIDKc) / tunings.PIDTauI;
                        // INDEPENDENT turns TauI into the integral gain |Kc|/TauI and TauD into
                        // |Kc|*TauD. Alpha is multiplied by the filtered TauD before that TauD is
                        // itself converted.
                        tunings.PIDTauD = Math.Abs(tunings.PIDKc) * tunings.PIDTauD;

                        tunings.PIDfTauI = Math.Abs(tunings.PIDfKc) / tunings.PIDfTauI;
                        tunings.PIDfAlpha = tunings.PIDfAlpha * tunings.PIDfTauD;
                        tunings.PIDfTauD = Math.Abs(tunings.PIDfKc) * tunings.PIDfTauD;

                    }
                    else
                    {
                        //this is the standard controller, so the time units apply.
                        tunings.PIDTauI /= curController.TiUnits;
                        tunings.PIDfTauI /= curController.TiUnits;
                    }

                    break;

                // Interacting form: reset equals the time constant and derivative time is half the
                // dead time. Its filter switch has no default case, so any other filter form
                // leaves the filtered fields with their previous values.
                case PidForms.INTERACTING:

                    tunings.PIDKc = 1.0 / myKp * (myTauP / (myTauC + 0.5 * myThetaP));
                    tunings.PIDTauI = myTauP;
                    tunings.PIDTauD = 0.5 * myThetaP;

                    switch (curController.FilterForm)
                    {
                        case FilterForms.STANDARD:

                            tunings.PIDfKc = 1.0 / myKp * myTauP / (myTauC + myThetaP);
                            tunings.PIDfTauI = myTauP;
                            tunings.PIDfTauD = 0.5 * myThetaP;
                            tunings.PIDfAlpha = myTauC / (myTauC + myThetaP);

                            break;

                        case FilterForms.PARALLEL: //PARALLEL FORM WITH THE ACTUAL CONSTANTS

                            ic = (myThetaP * myTauC) / (2.0 * (myTauC + myThetaP));
                            tunings.PIDfTauI = myTauP;
                            tunings.PIDfKc = tunings.PIDfTauI / (myKp * (myTauC + myThetaP));
                            tunings.PIDfTauD = myTauP * myThetaP / (2.0 * tunings.PIDfTauI) - ic;
                            tunings.PIDfAlpha = ic / tunings.PIDfTauD;

                            break;
                    }

                    tunings.PIDTauI /= curController.TiUnits;
                    tunings.PIDTauD /= curController.TdUnits;
                    tunings.PIDfTauI /= curController.TiUnits;
                    tunings.PIDfTauD /= curController.TdUnits;
                    //note since tauperp and tauderi are in units of "gap", they're "constant", no adjustment

                    //and WE'RE DONE!!!!!
                    break;

                default:
                    throw new Exception("improperly specified controller");
            }

            //here's where we do the special cases
            //metso says tauP = 4 * tauI, so then tauD can be replaced with tauP in calculation

            if( curController.Special == SpecialCase.Metso )
            {
                // Special cases act on values already converted to controller form. One copies the
                // unfiltered PID set into the filtered set with alpha 0.125; the other keeps the
                // filtered set and forces alpha to 1.
                tunings.PIDfKc  = tunings.PIDKc;
                tunings.PIDfTauI = tunings.PIDTauI;
                tunings.PIDfTauD = tunings.PIDTauD;
                tunings.PIDfAlpha = 0.125;
            }
            else
            if( curController.Special == SpecialCase.Quavito )
            {
                tunings.PIDfAlpha = 1.0;
            }
        }
        /// <summary>
        /// Integrating-model counterpart of rawFOPDTTunings; it uses gain, dead time and tauC but
        /// not the time constant.
        /// </summary>
        private void rawFOPDT_IntTunings(ref TuningMap tunings)
        {
            double ic, TCprime, beta, //used twice
                   kp = myKp, thetap = myThetaP;

            // Base P-only gain 1/(Kp * dead time), scaled below by the slider position.
            ic = 1.0 / (kp * thetap);

            double constsPerInitials;
            if (tauCSliderPos < (-1.0 / 6.0)) constsPerInitials = (-1.0 / 6.0);
            else if (tauCSliderPos > (4.0 / 3.0)) constsPerInitials = 4.0 / 3.0;
            else constsPerInitials = tauCSliderPos;
            // The position is clamped to -1/6..4/3 and mapped to a power-of-2 exponent that is 0
            // at 1/3. The factor is therefore 2 at -1/6, 1 at 1/3 and 0.25 at 4/3.
            constsPerInitials = (constsPerInitials - (1.0 / 3.0)) * (-2);


            double conversion = Math.Pow(2.0, constsPerInitials);
            tunings.pOnlyKc = (ic) * conversion;

            //now for PI tunings, as is  'constant' are interacting

            tunings.PIKc = (1.0 / kp) * (2.0 * myTauC + myThetaP) / Math.Pow(myTauC + myThetaP, 2.0);
            // PI: Kc = (2 tauC + dead time) / (Kp * (tauC + dead time)^2) and TauI = 2 tauC + dead
            // time. For example Kp 1, dead time 1 and tauC 2 give Kc 5/9, about 0.556, and TauI 5.
            tunings.PITauI = 2.0 * myTauC + myThetaP;

            // INDEPENDENT converts TauI into |Kc|/TauI as in the FOPDT case.
            if( curController.PIDForm == PidForms.INDEPENDENT )
            {
                tunings.PITauI /= curController.TiUnits;
                tunings.PITauI = Math.Abs(tunings.PIKc) / tunings.PITauI;
            }
            else
            {
                tunings.PITauI /= curController.TiUnits;
            }

            switch (curController.PIDForm)
            {
                case PidForms.IDEAL:
                case PidForms.INDEPENDENT:

                    // Ideal and independent forms: with Kp 1, dead time 1 and tauC 2 this gives Kc
                    // = 5/6.25 = 0.8, TauI = 5 and TauD = (0.25 + 2)/5 = 0.45.
                    tunings.PIDKc = (1.0 / kp) * (2.0 * myTauC + myThetaP) / Math.Pow(myTauC + 0.5 * myThetaP, 2.0);
                    tunings.PIDTauI = 2.0 * myTauC + myThetaP;
                    tunings.PIDTauD = (0.25 * (myThetaP * myThetaP) + myTauC * myThetaP) / (2.0 * myTauC + myThetaP);

                    switch (curController.FilterForm)
                    {
                        case FilterForms.STANDARD:
                            tunings.PIDfKc = (1.0 / kp) * (2.0 * myTauC + 1.5 * myThetaP) / (myTauC * myTauC + 2.0 * myTauC * myThetaP + 0.5 * (myThetaP * myThetaP));
                            tunings.PIDfTauI = 2.0 * myTauC + 1.5 * myThetaP;
                            tunings.PIDfTauD = (0.5 * (myThetaP * myThetaP) + myTauC * myThetaP) / (2.0 * myTauC + 1.5 * myThetaP);
                            tunings.PIDfAlpha = (0.5 * (myTauC * myTauC) * (2.0 * myTauC + 1.5 * myThetaP)) / ((myTauC * myTauC + 2.0 * myTauC * myThetaP + 0.5 * (myThetaP * myThetaP)) * (0.5 * myThetaP + myTauC));
                            break; // Standard PIDform for 2nd Order with Integrating Process
                        case FilterForms.PARALLEL:
                            // beta plays the role of ic in the FOPDT parallel filter: it is taken
                            // off TauI and TauD, then divided by the filtered TauD to give alpha.
                            beta = (myThetaP * myTauC * myTauC) / (2.0 * myTauC * myTauC + 4.0 * myThetaP * myTauC + myThetaP * myThetaP);
                            tunings.PIDfTauI = 2.0 * myTauC + 1.5 * myThetaP - beta;
                            tunings.PIDfKc = 2.0 * tunings.PIDfTauI / (kp * (2.0 * myTauC * myTauC + 4.0 * myThetaP * myTauC + myThetaP * myThetaP));
                            tunings.PIDfTauD = (myThetaP * (myTauC + 0.5 * myThetaP)) * 1.0 / tunings.PIDfTauI - beta;
                            tunings.PIDfAlpha = beta / tunings.PIDfTauD; 
                            break;
                        default:
                            throw new Exception("improperly specified controller");
                    }

                    tunings.PIDTauD /= curController.TdUnits;
                    tunings.PIDfTauD /= curController.TdUnits;

                    if (curController.PIDForm == PidForms.INDEPENDENT)
                    {
                        tunings.PIDTauI /= curController.TiUnits;
                        tunings.PIDfTauI /= curController.TiUnits;

                        //now we just have to convert
                        tunings.PIDTauI = Math.Abs(tunings.PIDKc) / tunings.PIDTauI;
                        tunings.PIDTauD = Math.Abs(tunings.PIDKc) * tunings.PIDTauD;

                        tunings.PIDfTauI = Math.Abs(tunings.PIDfKc) / tunings.PIDfTauI;
                        tunings.PIDfAlpha = tunings.PIDfAlpha * tunings.PIDfTauD;
                        tunings.PIDfTauD = Math.Abs(tunings.PIDfKc) * tunings.PIDfTauD;
                    }
                    else
                    {
                        tunings.PIDTauI /= curController.TiUnits;
                        tunings.PIDfTauI /= curController.TiUnits;
                    }
                    break;
                case PidForms.INTERACTING:
                    // Interacting form: Kc = (2 tauC + dead time/2) / (Kp * (tauC + dead
                    // time/2)^2), reset 2 tauC + dead time/2, and derivative time half the dead
                    // time.
                    tunings.PIDKc = (1.0 / kp) * (2.0 * myTauC + 0.5 * myThetaP) / Math.Pow(myTauC + 0.5 * myThetaP, 2.0);
                    tunings.PIDTauI = 2.0 * myTauC + 0.5 * myThetaP;
                    tunings.PIDTauD = (0.5 * myThetaP);

                    switch (curController.FilterForm)
                    {
                        case FilterForms.STANDARD:
                            tunings.PIDfKc = 1.0 / kp * (2.0 * myTauC + myThetaP) / (myTauC * myTauC + 2.0 * myTauC * myThetaP + 0.5 * (myThetaP * myThetaP));
                            tunings.PIDfTauI = 2.0 * myTauC + myThetaP;
                            tunings.PIDfTauD = 0.5 * myThetaP;
                            tunings.PIDfAlpha = (myTauC * myTauC) / (myTauC * myTauC + 2.0 * myTauC * myThetaP + 0.5 * (myThetaP * myThetaP));
                            break;  //Standard PIDForm for 2nd Order with Integrating Process
                        case FilterForms.PARALLEL:
                            beta = myThetaP * myTauC * myTauC /( 2 * myTauC * myTauC + 4.0 * myThetaP * myTauC + myThetaP * myThetaP);
                            tunings.PIDfTauI = 2.0 * myTauC + myThetaP;
                            tunings.PIDfKc = 2.0 * tunings.PIDfTauI /(kp * (2.0 * myTauC * myTauC + 4.0 * myThetaP * myTauC + myThetaP * myThetaP));
                            tunings.PIDfTauD = (myThetaP * (myTauC + 0.5 * myThetaP)) * 1.0 / tunings.PIDfTauI - beta;
                            tunings.PIDfAlpha = beta / tunings.PIDfTauD; 
                            break; 
                        default:
                            throw new Exception("improperly specified controller");
                    }

                    tunings.PIDTauI /= curController.TiUnits;
                    tunings.PIDTauD /= curController.TdUnits;
                    tunings.PIDfTauI /= curController.TiUnits;
                    tunings.PIDfTauD /= curController.TdUnits;
                    //note since tauperp and tauderi are in units of "gap", they're "constant", no adjustment
                    //and WE'RE DONE!!!!!
                    break;

                default:
                    throw new Exception("improperly specified controller");
            }

            //here's where we do the special cases
            //metso says tauP = 4 * tauI, so then tauD can be replaced with tauP in calculation

            if (curController.Special == SpecialCase.Metso)
            {
                // Same special-case overrides as rawFOPDTTunings, applied to values already in
                // controller form.
                tunings.PIDfKc = tunings.PIDKc;
                tunings.PIDfTauI = tunings.PIDTauI;
                tunings.PIDfTauD = tunings.PIDTauD;
                tunings.PIDfAlpha = 1.0 / 8.0;
            }
            else
                if (curController.Special == SpecialCase.Quavito)
                    tunings.PIDfAlpha = 1.0;

        }
        
        /// <summary>
        /// Ten model values indexed by position. Every write through the indexer raises
        /// ParamsChanged with the boxed index as sender, which Params_ParamsChanged casts back to
        /// int; writes straight into param raise nothing.
        /// </summary>
        public class Parameters
        {
            public double[] param = new double[10];

            public double this[int index]
            {
                get
                {
                    return param[index];
                }
                set
                {
                    bool changed = true;
                    param[index] = value;
                    if ( changed ) ParamsChanged( index, null );
                }
            }
            public event EventHandler ParamsChanged;
        }

        /// <summary>
        /// Fills rawTunings from the model formulas at unit time scale and tunings from the same
        /// formulas in controller units. It then converts tunings for display, in this order: span
        /// scaling, data time units, rate reset, proportional band, inversions and block
        /// multipliers. SOPDTintCO returns at once, leaving both maps unchanged.
        /// </summary>
        public void GetTunings( ref TuningMap tunings, ref TuningMap rawTunings ) {

            if ( kMod == ModelTypes.SOPDTintCO ) 
                return;

            // A zero gain or a non-positive time constant or dead time throws before either map
            // changes.
            if (myKp == 0 || myTauP <= 0 || myThetaP <= 0)
            {
                throw new Exception("Model Improperly Specified");
            }
            double saveUnitsT= 1;
            double saveUnitsD= 1;
            // Raw tunings are computed with TiUnits and TdUnits set to 1 on the current
            // controller's own PIDStruct, then restored. On an exception they are restored before
            // rethrowing, so the table entry keeps its units.
            try
            {
                switch (kMod)
                {
                    case ModelTypes.FOPDTint:
                    case ModelTypes.FOPDTintCO:               
                        saveUnitsT = curController.TiUnits;
                        saveUnitsD = curController.TdUnits;
                        curController.TiUnits = 1;
                        curController.TdUnits = 1;
                        rawFOPDT_IntTunings(ref rawTunings);
                        curController.TiUnits = saveUnitsT;
                        curController.TdUnits = saveUnitsD;
                        rawFOPDT_IntTunings(ref tunings);
                        break;
                    case ModelTypes.FOintCO:
                    default:
                        saveUnitsT = curController.TiUnits;
                        saveUnitsD = curController.TdUnits;
                        curController.TiUnits = 1;
                        curController.TdUnits = 1;
                        rawFOPDTTunings(ref rawTunings);
                        curController.TiUnits = saveUnitsT;
                        curController.TdUnits = saveUnitsD;
                        rawFOPDTTunings(ref tunings);
                        break;
                }
            }
            catch (Exception e)
            {
                curController.TiUnits = saveUnitsT;
                curController.TdUnits = saveUnitsD;
                throw e;
            }

            // Gains scale by PV span over CO span, so for example PV 0..200 with CO 0..100 doubles
            // every Kc. INDEPENDENT also scales its integral and derivative entries.
            double PVtoCOMultiplier = (myPVMax - myPVMin) / (myCOMax - myCOMin);
            tunings.pOnlyKc *= PVtoCOMultiplier;
            tunings.PIKc    *= PVtoCOMultiplier;
            tunings.PIDKc   *= PVtoCOMultiplier;
            tunings.PIDfKc  *= PVtoCOMultiplier;
            if (curController.PIDForm == PidForms.INDEPENDENT)
            {
                tunings.PITauI  *= PVtoCOMultiplier;
                tunings.PIDTauI *= PVtoCOMultiplier;
                tunings.PIDfTauI *= PVtoCOMultiplier;
                tunings.PIDTauD *= PVtoCOMultiplier;
                tunings.PIDfTauD *= PVtoCOMultiplier;
            }

            // Integral entries are multiplied by seconds per unit for time forms but divided for
            // INDEPENDENT, whose entries are gains; derivative entries are multiplied in every
            // form.
            if (curController.PIDForm == PidForms.INDEPENDENT)
            {
                tunings.PITauI /= dTimeUnits;
                tunings.PIDTauI /= dTimeUnits;
                tunings.PIDfTauI /= dTimeUnits;
            }
            else
            {
                tunings.PITauI *= dTimeUnits;
                tunings.PIDTauI *= dTimeUnits;
                tunings.PIDfTauI *= dTimeUnits;
            }
   
            tunings.PIDTauD *= dTimeUnits;
            tunings.PIDfTauD *= dTimeUnits;

            // Rate reset reports the inverse of each integral time, so for example TauI 10.5
            // becomes about 0.095. INDEPENDENT is skipped because its entries are already gains.
            if (curController.resetForm == Reset.Rate && curController.PIDForm !=PidForms.INDEPENDENT)
            {
                tunings.PITauI = 1.0/tunings.PITauI;
                tunings.PIDTauI = 1.0 / tunings.PIDTauI;
                tunings.PIDfTauI = 1.0 / tunings.PIDfTauI;
            }

            // Proportional band is 100/Kc, so Kc 2 is reported as 50; a zero Kc gives infinity.
            if (curController.GainOrPBand == GainOrPB.PBand)
            {
                tunings.pOnlyKc = 100.0 / tunings.pOnlyKc;
                tunings.PIKc = 100.0 / tunings.PIKc;
                tunings.PIDKc = 100.0 / tunings.PIDKc;
                tunings.PIDfKc = 100.0 / tunings.PIDfKc;
            }

            if (curController.InverseFilterConst)
                tunings.PIDfAlpha = 1.0 / tunings.PIDfAlpha;

            if (curController.InvertIntegralGain)
            {
                tunings.PITauI = 1.0 / tunings.PITauI;
                tunings.PIDTauI = 1.0 / tunings.PIDTauI;
                tunings.PIDfTauI = 1.0 / tunings.PIDfTauI;
            }

            // Gains are scaled and truncated to int, and any that truncate to 0 are set to 1. For
            // example multiplier 100 and Kc 0.004 give 0.4, then 0, then 1.
            if (curController.KcIBlockMultiplier != 1)
            {
                //this says for discrete controllers, the controller could house a larger gain
                //and then the individual gains should be divided by this amount.  Apparently
                //for B&R 'ranges' as opposed to 'values'. 
                tunings.pOnlyKc = (int)(curController.KcIBlockMultiplier * tunings.pOnlyKc);
                tunings.PIKc = (int)(curController.KcIBlockMultiplier * tunings.PIKc);
                tunings.PIDKc = (int)(curController.KcIBlockMultiplier * tunings.PIDKc);
                tunings.PIDfKc = (int)(curController.KcIBlockMultiplier * tunings.PIDfKc);

                if (tunings.pOnlyKc == 0) tunings.pOnlyKc = 1;
                if (tunings.PIKc == 0) tunings.PIKc = 1;
                if (tunings.PIDKc == 0) tunings.PIDKc = 1;
                if (tunings.PIDfKc == 0) tunings.PIDfKc = 1;
            }

            // Integral and derivative entries are truncated the same way, but a result of 0 is
            // kept.
            if (curController.TiIBlockMultiplier != 1)
            {
                tunings.PITauI = (int)(curController.TiIBlockMultiplier * tunings.PITauI);
                tunings.PIDTauI = (int)(curController.TiIBlockMultiplier * tunings.PIDTauI);
                tunings.PIDfTauI = (int)(curController.TiIBlockMultiplier * tunings.PIDfTauI);
            }

            if (curController.TdIBlockMultiplier != 1)
            {
                tunings.PIDTauD = (int)(curController.TdIBlockMultiplier * tunings.PIDTauD);
                tunings.PIDfTauD = (int)(curController.TdIBlockMultiplier * tunings.PIDfTauD);
            }
        }

        /// <summary>
        /// Computes difference-equation coefficients into a fresh 8-element output for PIDform 0
        /// (P), 1 (PI), 2 (PID) or 3 (filtered PID); any other value leaves all zeros. Tunings come
        /// from DiscreteController, a default IDEAL, STANDARD-filter structure, so the selected
        /// controller's form, unit factors and conversions do not apply. The current model, tauC,
        /// spans and data time units still do.
        /// </summary>
        public void GetDiscreteTunings(ref double[] output, int PIDform, Single tSample)
        {
            //conventio for these seems to be:
            //0 is e(k)
            //1 is e(k-1)
            //2 is u(k)
            //3 is e(k)
            //4 is e(k-1)
            //5 is e(k-2)
            //6 is e(k)
            //7 is e(k-1)
            //8 is e(k-2)


            output = new double[8];
            // The caller's array is replaced by a new one rather than filled.
            for (int j = 0; j < 8; j++) output[j] = 0;

            TuningMap ui = new TuningMap();
            TuningMap newTunings = new TuningMap();

            //make sure everything proper inside function 'getTunings'
            String oldpid = curController.pidName;

            // Created on the first call and reused on later calls.
            if (DiscreteController == null)
                DiscreteController = new PIDStruct(); // doesn't exist already?  create it

            //swap in DiscreteController for the duration of the discrete tunings calculation
            curController = DiscreteController;
            // If GetTunings throws, the selected controller is restored by looking its pidName up
            // in ControllerTable, and the exception is rethrown with its original stack.
            try
            {
                GetTunings(ref newTunings, ref ui);
            }
            catch
            {
                curController = ControllerTable[oldpid] as PIDStruct;
                throw;
            }

            // DiscreteController is still current here, so propOn and derivOn come from its
            // defaults, On_ERROR and On_Meas. The selected controller is restored only after the
            // switch.
            switch (PIDform) //switch on which pidform..
            {
                case 0: //p only
                    output[2] = 1;
                    if (curController.propOn == ON_EM.On_ERROR)
                    {
                        output[0] = newTunings.pOnlyKc;  //e(k)
                        output[3] = -newTunings.pOnlyKc; //e(k-1)
                    }
                    else  //on measurement
                    {
                        output[1] = -newTunings.pOnlyKc;  //e(k-1)
                        output[4] = newTunings.pOnlyKc;   //e(k-2)
                    }
                    break;

                case 1: //PI

                    output[2] = 1;

                    if (curController.propOn == ON_EM.On_ERROR)
                    {
                        // For example Kc 1, TauI 10 and sample time 1 give output[0] = 1.1 and
                        // output[3] = -1.
                        output[0] = newTunings.PIKc * (1 + tSample / newTunings.PITauI);
                        output[3] = -newTunings.PIKc;
                    }
                    else  //on measurement
                    {
                        output[0] = newTunings.PIKc * tSample / newTunings.PITauI;
                        output[1] = -newTunings.PIKc; //e(k-1)
                        output[4] = newTunings.PIKc; //e(k-2) 
                    }
                    break;

                case 2: //PID Ideal Standard PID 
                    output[2] = 1;

                    if (curController.propOn == ON_EM.On_ERROR)
                    {
                        if (curController.derivOn == ON_EM.On_ERROR)
                        {
                            // With Kc 1, TauI 10, TauD 0.5 and sample time 1, derivative on error
                            // gives 1.6, -2 and 0.5 in slots 0, 3 and 6.
                            output[0] = newTunings.PIDKc * (1 + tSample / newTunings.PIDTauI + newTunings.PIDTauD / tSample);
                            output[3] = -newTunings.PIDKc * (1 + 2 * newTunings.PIDTauD / tSample);
                            output[6] = newTunings.PIDKc * newTunings.PIDTauD / tSample;
                        }
                        else
                        {
                            output[0] = newTunings.PIDKc * (1 + tSample / newTunings.PIDTauI);
                            output[1] = -newTunings.PIDKc * newTunings.PIDTauD / tSample;
                            output[3] = -newTunings.PIDKc;
                            output[4] = 2 * newTunings.PIDKc * newTunings.PIDTauD / tSample;
                            output[7] = -newTunings.PIDKc * newTunings.PIDTauD / tSample;
                        }
                    }
                    else  //on measurement
                    {
                        if (curController.derivOn == ON_EM.On_ERROR)
                        {
                            output[0] = newTunings.PIDKc * ((tSample / newTunings.PIDTauI) + (newTunings.PIDTauD / tSample));
                            output[1] = -newTunings.PIDKc;
                            output[3] = -2 * newTunings.PIDKc * newTunings.PIDTauD / tSample;
                            output[4] = newTunings.PIDKc;
                            output[6] = newTunings.PIDKc * newTunings.PIDTauD / tSample;
                        }
                        else
                        {
                            output[0] = newTunings.PIDKc * tSample / newTunings.PIDTauI;
                            output[1] = -(newTunings.PIDKc * (1 + newTunings.PIDTauD / tSample));
                            output[4] = newTunings.PIDKc * (1 + 2 * newTunings.PIDTauD / tSample);
                            output[7] = -(newTunings.PIDKc * newTunings.PIDTauD / tSample);
                        }
                    }
                    break;
                case 3: //PIDI,  PIDI with T smoothing filter
                    // beta = TauD * alpha, and output[2] = (T + 2 beta) / (T + beta), which is 1.5
                    // for T 1 and beta 1. Every other term is divided by T + beta.
                    double beta = newTunings.PIDfTauD * newTunings.PIDfAlpha;
                    output[2] = (tSample + 2 * beta) / (tSample + beta);

                    if (curController.propOn == ON_EM.On_ERROR)
                    {
                        if (curController.derivOn == ON_EM.On_ERROR)
                        {
                            output[0] = newTunings.PIDfKc * (tSample + tSample * tSample / newTunings.PIDfTauI + newTunings.PIDfTauD) / (tSample + beta);
                            output[3] = -newTunings.PIDfKc * (tSample + 2 * newTunings.PIDfTauD) / (tSample + beta);
                            output[5] = -beta / (tSample + beta);
                            output[6] = newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                        }
                        else
                        { //on measurement
                            output[0] = newTunings.PIDfKc * tSample * (1 + tSample / newTunings.PIDfTauI) / (tSample + beta);
                            output[3] = -newTunings.PIDfKc * (tSample) / (tSample + beta);
                            output[5] = -beta / (tSample + beta);
                            output[1] = -newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                            output[4] = 2 * newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                            output[7] = -newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                        }
                    }
                    else
                    {
                        if (curController.derivOn == ON_EM.On_ERROR)
                        {
                            output[0] = newTunings.PIDfKc * (tSample * tSample / newTunings.PIDfTauI + newTunings.PIDfTauD) / (tSample + beta);
                            output[1] = -newTunings.PIDfKc * (tSample) / (tSample + beta);
                            output[3] = -2 * newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                            output[4] = newTunings.PIDfKc * (tSample) / (tSample + beta);
                            output[5] = -beta / (tSample + beta);
                            output[6] = newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                        }
                        else
                        { //on measurement
                            output[0] = newTunings.PIDfKc * tSample * tSample / newTunings.PIDfTauI / (tSample + beta);
                            output[1] = -newTunings.PIDfKc * (tSample + newTunings.PIDfTauD) / (tSample + beta);
                            output[4] = newTunings.PIDfKc * (tSample + 2 * newTunings.PIDfTauD) / (tSample + beta);
                            output[5] = -beta / (tSample + beta);
                            output[7] = -newTunings.PIDfKc * newTunings.PIDfTauD / (tSample + beta);
                        }
                    }
                    break;
            }

            //IMPORTANTLY, restore original controller
            curController = ControllerTable[oldpid] as PIDStruct;
        }
		
        /// <summary>
        /// Maps tunings entered in controller form back to raw model-unit values by applying the
        /// display conversions of GetTunings in reverse order. That order is block multipliers,
        /// integral and filter inversions, proportional band, rate reset, span scaling, then time
        /// units. Block multipliers are divided out, but fractions lost to truncation are not
        /// restored.
        /// </summary>
        public void RawTuningsFromUser(double uKc, double uTauI, double uTauD, double uAlpha, ref double rawKc, ref double rawTauI, ref double rawTauD, ref double rawAlpha)
        {
            uKc /= curController.KcIBlockMultiplier;
            uTauI /= curController.TiIBlockMultiplier;
            uTauD /= curController.TdIBlockMultiplier;

            if (curController.InvertIntegralGain) uTauI = 1 / uTauI;
            if (curController.InverseFilterConst) uAlpha = 1 / uAlpha;
            // For example a band of 50 becomes Kc 2, and with PV 0..200 over CO 0..100 the span
            // step below halves it to 1.
            if (curController.GainOrPBand == GainOrPB.PBand) uKc = 100 / uKc;
            if (curController.resetForm == Reset.Rate && curController.PIDForm !=PidForms.INDEPENDENT) uTauI = 1 / uTauI;	
            //sorry, floating point errors due to conversion, it is float for both, but works.

            double PVtoCOMultiplier = (myPVMax - myPVMin) / (myCOMax - myCOMin);

            if (curController.PIDForm == PidForms.INDEPENDENT)
            {
                uTauI /= PVtoCOMultiplier;
                uTauD /= PVtoCOMultiplier;
            }

            uKc /= PVtoCOMultiplier;

            // INDEPENDENT integral entries are divided by TiUnits/dTimeUnits and those of other
            // forms multiplied by it; derivative times are multiplied in every form.
            if (curController.PIDForm == PidForms.INDEPENDENT)
                uTauI /= (curController.TiUnits / dTimeUnits);
            else
                uTauI *= curController.TiUnits / dTimeUnits;

            uTauD *= curController.TdUnits / dTimeUnits;


            // NaN, such as from 0/0, is reported as 0, while infinities from dividing by zero pass
            // through unchanged.
            if (double.IsNaN(uKc)) uKc = 0;
            if (double.IsNaN(uTauI)) uTauI = 0;
            if (double.IsNaN(uTauD)) uTauD = 0;
            if (double.IsNaN(uAlpha)) uAlpha = 0;

            rawKc    = uKc;
            rawTauI  = uTauI;
            rawTauD  = uTauD;
            rawAlpha = uAlpha;
        }
    }
}
