/*
 * Turns a command line into a loop identification that comes from the coordinator's servers and
 * signatures. The factory hands out a fresh processor, and the caller must run Process before
 * reading LoopIdent. Process checks that signatures and servers exist and reads the /L:, /S: and
 * /R: switches. It then picks a server, using the default when none is named, and a signature: the
 * named one, the first that FindSigMatch can connect with, or the first available. Finally it asks
 * the server to create the loop. FindSigMatch connects the server's scanner and tries every
 * worker's signatures, most tags first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CalroDor_Logging;
using TunerCommBase.Coordination;
using TunerCommBase;
using TunerCommBase.Signature.SigManager;
using TunerCommBase.Signature;

namespace LP_Tuner.CommandLine
{
    /// <summary>
    /// Each call builds a new processor, so no coordinator or loop state carries over from one run
    /// to the next.
    /// </summary>
    public class CLAProcessorFactory : ICLAProcessorFactory
    {
        public ICommandLineArgsProcessor GetCLAProcessor()
        {
            return new CommandLineArgsProcessor();
        }
    }
    public class CommandLineArgsProcessor : ICommandLineArgsProcessor
    {
        private CommCoordinator coord;
        private ISignatureInfoProvider SigManager;
        private LoopIdentificationBase _LoopIdent;
        private static readonly ILogger log = new Logger(typeof(CommandLineArgsProcessor));
        /// <summary>
        /// Stays null until Process gets all the way through, since it is assigned only as the last
        /// step.
        /// </summary>
        public LoopIdentificationBase LoopIdent { get { return _LoopIdent; } private set { _LoopIdent = value; } }
        /// <summary>
        /// Raised by Process when no /L: switch is given, or when the switch has an empty value.
        /// </summary>
        public class LoopIdNotSpecifiedException : Exception
        {
            public LoopIdNotSpecifiedException() { }
        }
        /// <summary>
        /// Carries the /S: value that matched no signature's DisplayName.
        /// </summary>
        public class SignatureNotFoundExcepetion : Exception
        {
            public string SigName { get; private set; }
            public SignatureNotFoundExcepetion(string SigName) { this.SigName = SigName; }
        }
        public class NoSignaturesFoundException : Exception
        {
            public NoSignaturesFoundException() { }
        }
        public class UnrecognizedArgumentException : Exception
        {
            public UnrecognizedArgumentException() { }
        }
        public class NoServersFoundException : Exception
        {
            public NoServersFoundException() { }
        }
        /// <summary>
        /// ServerName is empty when the default server lookup returned null rather than a named
        /// one.
        /// </summary>
        public class ServerInfoNotFoundException : Exception
        {
            public string ServerName { get; private set; }
            public ServerInfoNotFoundException(string Name) { ServerName = Name; }
        }
        /// <summary>
        /// Only the upper- or lower-case letter followed by a colon is matched, and the value is
        /// everything after the first three characters, so "/L:FIC101" gives "FIC101". A later
        /// repeat of a switch overwrites the earlier one, and any other argument, even an empty
        /// string, throws. Switches that are absent leave "", which Process treats as not given.
        /// </summary>
        protected virtual void parseArguments(System.Collections.ObjectModel.ReadOnlyCollection<string> args, out string loop, out string sig, out string server)
        {
            loop = "";
            sig = "";
            server = "";

            foreach (string arg in args)
            {
                if (arg.StartsWith("/L:") || arg.StartsWith("/l:"))
                    loop = arg.Substring(3, arg.Length - 3);
                else if (arg.StartsWith("/S:") || arg.StartsWith("/s:"))
                    sig = arg.Substring(3, arg.Length - 3);
                else if (arg.StartsWith("/R:") || arg.StartsWith("/r:"))
                    server = arg.Substring(3, arg.Length - 3);
                else
                    throw new UnrecognizedArgumentException();
            }
        }

        protected virtual void AugmentSignature(LoopSignature Signature)
        {

        }
        /// <summary>
        /// The order matters: the empty-provider and empty-server checks run before any parsing, so
        /// even a complete command line fails when either list is empty.
        /// </summary>
        public void Process(System.Collections.ObjectModel.ReadOnlyCollection<string> args, CommCoordinator Coord)
        {
            log.LogDebugMessage("Processing");

            coord = Coord;
            SigManager = coord.SigProvider;

            if (SigManager.AvailableSignatures.Count == 0)
                throw new NoSignaturesFoundException();

            if (coord.Servers.Count == 0)
                throw new NoServersFoundException();

            string LoopId;
            string Signame;
            string ServerName;
            parseArguments(args, out LoopId, out Signame, out ServerName);

            if (LoopId == "")
                throw new LoopIdNotSpecifiedException();

            TunerCommBase.ServerInfoBase server;
            // An empty /R: value, or no /R: at all, selects the coordinator's default server.
            if (ServerName == "") //use default
                server = coord.GetDefaultServerInfo();
            else
            {
                server = coord.GetServerInfoByFriendlyName(ServerName);
            }

            // Null covers both a missing default server and a friendly name that matched nothing.
            if (server == null)
                throw new ServerInfoNotFoundException(ServerName);


            LoopSignature sig = null;
            if (Signame == "")
            {
                log.LogDebugMessage("No Sig Specified");
                sig = FindSigMatch(LoopId, server);
                if (sig != null)
                    log.LogDebugMessage("Sig Matched, using \"" + sig.DisplayName + "\"");
                else
                {
                    // First() cannot fail here because the check above already rejected an empty
                    // signature list.
                    sig = SigManager.AvailableSignatures.First();
                    log.LogDebugMessage("No Sig Matched, defaulting to \"" + sig.DisplayName + "\"");
                }
            }
            else
            {
                // The comparison is exact and case-sensitive, and when several signatures share a
                // display name, the first one wins.
                sig = SigManager.AvailableSignatures.Where((S) => S.DisplayName == Signame).FirstOrDefault();
                if (sig == null)
                    throw new SignatureNotFoundExcepetion(Signame);
            }
            TunerCommBase.LoopIdentificationBase Loop = server.ManuallyCreateLoop(sig, LoopId, null);

            // A null loop from the server surfaces as a bare Exception with no message.
            if (Loop == null)
                throw new Exception();

            LoopIdent = Loop;
        }

        // returns loop signature that was used to find loop (or null if not found)
        public TunerCommBase.Signature.LoopSignature FindSigMatch(string LoopId, TunerCommBase.ServerInfoBase server)
        {
            try
            {
                // Initialize must come before Connect. If the connection fails, the result is null
                // and Process falls back to the first available signature.
                server.ServerScan.Initialize(server);
                bool status = server.ServerScan.Connect();
                if (!status)
                    return null;

                IServer InitializedServer = server.ServerScan.InitializedServer;

                // Dictionary.Add throws when one signature object appears under two workers, and
                // the catch below turns that into a null result.
                Dictionary<LoopSignature, SignatureWorkerBase> sigMapping = new Dictionary<LoopSignature, SignatureWorkerBase>();
                foreach (var sigworker in server.SigWorkers)
                {
                    log.LogDebugMessage("sigworker=" + sigworker.UniqueId);
                    foreach (var sig in sigworker.Signatures)
                    {
                        log.LogDebugMessage("  signature=" + sig.DisplayName + ", Tags.Count=" + sig.Tags.Count);
                        sigMapping.Add(sig, sigworker);
                    }
                }

                // Signatures with more tags are tried first. With tag counts 5, 3 and 3, the 5-tag
                // signature goes first and the two 3-tag ones keep their enumeration order.
                var toCheck = sigMapping.Keys.OrderByDescending(s => s.Tags.Count).ToArray();
                log.LogDebugMessage("sigEval.length=" + toCheck.Length);

                // Both lists are shared across every attempt and passed by ref, and nothing here
                // reads them afterwards.
                List<string> errmsgs = new List<string>();
                List<string> inputstrings = new List<string>();

                for (int sigidx = 0; sigidx < toCheck.Length; ++sigidx)
                {
                    var sig = toCheck[sigidx];
                    log.LogDebugMessage("checking signature: \"" + sig.DisplayName + "\"");
                    // The first signature whose own worker reports a successful test connection is
                    // returned at once.
                    if (sigMapping[sig].TestSignatureConnect(
                        InitializedServer,
                        LoopId,
                        sig,
                        ref errmsgs,
                        ref inputstrings))
                    {
                        LoopSignature ValidSig = sig;
                        return ValidSig;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during scanning is logged and swallowed, and the method returns
                // null.
                log.LogException(ex);
            }

            return null;
        }
    }
}
