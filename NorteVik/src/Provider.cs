using System;
using System.Collections.ObjectModel;
using System.Xml;
using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Signature;

namespace NorteVik
{
    /// <summary>
    /// The tuner-side entry of this plug-in. CommCoordinator finds it as the direct CommProvider
    /// subclass of NorteVik.dll; UniqueID is the ProviderId of OBBEVEXServerDefinition, so the
    /// Yokogawa servers saved by the admin tool are read back through it.
    /// </summary>
    public class Provider : CommProvider
    {
        ReadOnlyCollection<string> commIds = new ReadOnlyCollection<string>(new string[] { "YCAOPCComm" });

        ReadOnlyCollection<Type> LIdTypes = new ReadOnlyCollection<Type>(new Type[] { typeof(OBBEVEXLoopIdentification) });

        public Provider()
            : base()
        {
        }

        public override string UniqueID
        {
            get { return Admin.OBBEVEXServerDefinition.Metadata.ProviderId; }
        }

        public override ReadOnlyCollection<string> CommIds
        {
            get { return commIds; }
        }

        public override ReadOnlyCollection<Type> LoopIdentificationTypes
        {
            get { return LIdTypes; }
        }

        public override LoopIdentificationBase GetNewLoopIdentification(string TypeName)
        {
            // OBBEVEXLoopIdentification is the only type handled, so TypeName is not inspected.
            return new OBBEVEXLoopIdentification();
        }

        public override IComm GetICommObject(string CommId)
        {
            // Only the id listed in CommIds is accepted.
            if (CommId == "YCAOPCComm")
                return new YCAOPCComm();
            else
                throw new Exception();
        }

        public override ServerScanBase GetServerScan()
        {
            return new OBBEVEXServerScan();
        }

        public override SignatureWorkerBase[] GetSigMatchers()
        {
            return new SignatureWorkerBase[] { new OBBEVEXSigWorker() };
        }

        public override ServerInfoBase GetServerInfo(XmlNode CommSettings)
        {
            OBBEVEXServerInfo retVal = new OBBEVEXServerInfo();
            retVal.LoadFromSettings(CommSettings);
            return retVal;
        }

        public override SignatureWorkerBase[] GetDefaultSigWorkers(ServerInfoBase ServerType)
        {
            // Only server info built by this provider is accepted.
            if (!(ServerType is OBBEVEXServerInfo))
                throw new Exception("Unrecognized Info Type");

            return new SignatureWorkerBase[] { new OBBEVEXSigWorker() };
        }
    }
}
