/*
 * Base for a data-server description: a name, a friendly name returned by ToString, the raw XML
 * settings, the signature workers and a scanner. ManuallyCreateLoop routes a chosen signature to
 * the worker that knows it.
 */
namespace TunerCommBase {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using TunerCommBase.Coordination;
    using TunerCommBase.Signature;

    public abstract class ServerInfoBase {
        public string Name { get; set; }
        public string FriendlyName { get; set; }
        public XmlNode XmlCommSettings { get; protected set; }
        public SignatureWorkerBase[] SigWorkers { get; set; }
        public ServerScanBase ServerScan { get; set; }
        /// <summary>
        /// Only stores the node. Because the setter is protected, an override that skips base must
        /// set XmlCommSettings itself.
        /// </summary>
        public virtual void LoadFromSettings(XmlNode XmlCommSettings) {
            this.XmlCommSettings = XmlCommSettings;
        }
        public override string ToString() {
            return FriendlyName;
        }
        /// <summary>
        /// By default, attempts to find the selected signature by *display name* in the SigWorkers
        /// </summary>
        /// <param name="Ls"></param>
        /// <returns></returns>
        public LoopIdentificationBase ManuallyCreateLoop(LoopSignature Ls, string LoopId, Dictionary<string, string> InputToResponse) {

            // The first worker holding a signature with a matching display name wins, and null is
            // returned when none match. SigWorkers must be set beforehand.
            foreach (SignatureWorkerBase SigWorker in SigWorkers) {
                if (SigWorker.Signatures.Where(s => s.DisplayName == Ls.DisplayName).Count() > 0) {
                    return SigWorker.ManuallyCreateLoop(Ls, this, LoopId, InputToResponse);
                }
            }
            return null;
        }
    }
}
