using System;
using System.Collections.ObjectModel;
using System.Linq;
using TunerCommBase.Coordination;
using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.Forms.OPC;
using System.Xml;

namespace ABComm
{
    /// <summary>
    /// To be considered a "Comms Supplier" and listed as such in the Registry
    /// Key: CommSuppliers (under the Tuner Pro key in HKEY_LOCAL_MACHINE\Software)
    ///	"Assembly Registration": This follows the same pattern as Tuner
    ///	Pro itself where project files are registered.  Upon the first
    ///	loading of this DLL, set the following keys in the Registry
    ///	SubKey: A new key for your DLL, uniquely identified.
    ///	Assembly: DLL Name
    ///	Type: Fully qualified name of the provider class
    ///	Class: added/created
    ///	Description: Friendly name of the comm set
    ///</summary>
    public class Provider : CommProvider
    {
        /// <summary>
        /// This ID must match the literal tested in GetICommObject. An ID listed here but not
        /// handled there makes that call throw.
        /// </summary>
        private ReadOnlyCollection<string> commIds =
            new ReadOnlyCollection<string>(
                new string[]
                {
                    "ABOPCComm",
                });

        /// <summary>
        /// Holds a single type because GetNewLoopIdentification ignores its argument and always
        /// builds this one.
        /// </summary>
        private ReadOnlyCollection<Type> LIdTypes =
            new ReadOnlyCollection<Type>(
                new Type[]
                {
                    typeof(ABLoopIdentification)
                });


        public Provider()
            : base()
        {
        }   // Provider() constructor

        /// <summary>
        /// This is used to uniquely define your coordination plug-in
        /// (version automatically added). This is what will identify
        /// your DLL from other iterations.
        /// </summary>
        public override string UniqueID
        {
            get
            {
                // A constant identity for this plug-in. Changing it makes the plug-in look like a
                // different supplier.
                return "ABComm";
            }
        }   // UniqueID abstract class override property

        /// <summary>
        /// This is the collection of comms IDs that you respond to
        /// This is how your comm provider specifies which communication
        /// plug-ins it wishes respond to.
        /// </summary>
        /// <returns>The collection which will be queried</returns>
        public override ReadOnlyCollection<string> CommIds
        {
            get
            {
                return commIds;
            }
        }   // CommIds() override abstract member

        /// <summary>
        /// Return all of the LoopIdentifcation classes that you
        /// wish to handle.
        /// </summary>
        public override ReadOnlyCollection<Type> LoopIdentificationTypes
        {
            get
            {
                return LIdTypes;
            }
        }

        /// <summary>
        /// Return a new LoopIdentification class that you have defined.
        /// This is used to identify which particular class communications
        /// are to be performed with
        /// </summary>
        /// <param name="TypeName">The type of class that is being requested</param>
        /// <returns>An instance of the requested type.</returns>
        public override LoopIdentificationBase GetNewLoopIdentification(string TypeName)
        {
            // TypeName is not inspected. Any requested name yields an ABLoopIdentification.
            return (LoopIdentificationBase)new ABLoopIdentification();
        }   // GetNewLoopIdentification() override virtual

        /// <summary>
        /// If a particular DLL can support multiple communication classes
        /// then it is like to support different ICommObjects depending on
        /// the configuration.  This will return the correct class.
        /// 
        /// NOTE: In your comm provider, you should ONLY respond to the comm
        /// ids that you support as specified in the CommIds in the metadata.
        /// </summary>
        /// <param name="CommId">The specific ID that you want to create</param>
        /// <returns>A created ABOPCComm object to do the communications for you</returns>
        public override IComm GetICommObject(string CommId)
        {
            // The comparison is exact and case-sensitive. Any other ID, including null, throws an
            // Exception with no message.
            if (CommId == "ABOPCComm")
                return new ABOPCComm();
            else
                throw new Exception();
        }   // GetICommObject() override virtual

        public override ServerScanBase GetServerScan()
        {
            // A new scan object is returned on every call.
            return (ServerScanBase)new ABServerScan();
        }    // GetServerScan() virtual override

        public override SignatureWorkerBase[] GetSigMatchers()
        {
            // A single matcher. Add entries here and size the array to match.
            SignatureWorkerBase[] retVal = new SignatureWorkerBase[1];
            retVal[0] = new ABSigWorker();

            return retVal;
        }   // GetSigMatcher() virtual override

        public override ServerInfoBase GetServerInfo(XmlNode CommSettings)
        {
            ABServerInfo retVal = new ABServerInfo();
            // The returned info is only as complete as the settings node passed in.
            retVal.LoadFromSettings(CommSettings);

            return retVal;
        }   // GetServerInfo() virtual override

        public override SignatureWorkerBase[] GetDefaultSigWorkers(ServerInfoBase ServerType)
        {
            // A null argument or another server info type both give null here and throw below.
            ABServerInfo abInfo = ServerType as ABServerInfo;
            if (abInfo == null)
                throw new Exception("Unrecognized Info Type");

            SignatureWorkerBase[] retVal = new SignatureWorkerBase[1];

            // ServerType is used only for the type check. The default worker is the same one
            // GetSigMatchers returns.
            retVal[0] = new ABSigWorker();

            return retVal;
        }   // GetDefaultSigWorkers() virtual abstract method override
    }   // Provider() class
}   // ABComm namespace
