/*
 * Plugs a DV communication implementation into the host framework by overriding CommProvider. It
 * reports one fixed ID, one comm ID and one loop identification type, and acts as a factory that
 * returns a new DV object on each call for comms, server scans, signature workers and server info,
 * the last built from an XML settings node.
 */
using System;
using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.Coordination;
using System.Collections.ObjectModel;
using System.Xml;

namespace DVComm
{
    public class Provider : CommProvider
    {
        #region CommProvider Members

        public override string UniqueID { get { return "DVComm"; } }

        ReadOnlyCollection<string> commIds = new ReadOnlyCollection<string>(new string[] { "DVOPCComm" });
        public override ReadOnlyCollection<string> CommIds { get { return commIds; } }

        ReadOnlyCollection<Type> LIdTypes = new ReadOnlyCollection<Type>(new Type[] { typeof(DVLoopIdentification) });
        public override ReadOnlyCollection<Type> LoopIdentificationTypes { get { return LIdTypes; } }

        /// <summary>
        /// TypeName is ignored, so every call returns a new DVLoopIdentification, the single type
        /// listed in LoopIdentificationTypes.
        /// </summary>
        public override LoopIdentificationBase GetNewLoopIdentification(string TypeName)
        {
            return new DVLoopIdentification();
        }
        public override IComm GetICommObject(string CommId)
        {
            // Only the ID in commIds is accepted; any other string, including null, throws a plain
            // Exception.
            if (CommId == "DVOPCComm")
                return new DVOPCComm();
            else
                throw new Exception();
        }
        public override ServerScanBase GetServerScan()
        {
            return new DVServerScan();
        }

        public override SignatureWorkerBase[] GetSigMatchers()
        {
            return new SignatureWorkerBase[] { new DVSigWorker() };
        }

        public override ServerInfoBase GetServerInfo(XmlNode CommSettings)
        {
            DVServerInfo ret = new DVServerInfo();
            ret.LoadFromSettings(CommSettings);
            return ret;
        }


        public override SignatureWorkerBase[] GetDefaultSigWorkers(ServerInfoBase ServerType)
        {
            // A null or non-DV info object throws; a valid one does not change which workers come
            // back.
            DVServerInfo temp = ServerType as DVServerInfo;
            if (temp == null)
                throw new Exception("Unrecognized Info Type");

            return new SignatureWorkerBase[] { new DVSigWorker() };
        }

        #endregion
    }
}
