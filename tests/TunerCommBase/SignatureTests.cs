/*
 * Loads loop signatures from XML files through SigXMLFileSource and SignatureManager in three
 * cases: the folder copied beside the tests, a folder holding one incomplete file, and a folder
 * that does not exist.
 */
using System;
using System.IO;
using System.Linq;
using TunerCommBase.Signature;
using TunerCommBase.Signature.SigManager;
using Xunit;

namespace Tests.TunerCommBase
{
    public class SignatureTests
    {
        [Fact]
        public void SignaturesBesideTheProgramAreImported()
        {
            var mgr = new SignatureManager(null, new SigXMLFileSource(CommBaseSetup.SignatureDir, null), null);

            // Names are sorted before comparing, so the test does not depend on file load order.
            Assert.Equal(new[] { "ABComm_PIDE", "DVComm_PID", "NorteVik_PID" }, mgr.AvailableSignatures.Select(s => s.DisplayName).OrderBy(n => n));
            LoopSignature ab = mgr.AvailableSignatures.Single(s => s.DisplayName == "ABComm_PIDE");
            Assert.Equal(".", ab.LoopTags.Delimiter);
            Assert.Equal("PV", ab.LoopTags.PV.Tag);
            Assert.Contains("ABSigWorker", ab.WorkerIds);
            Assert.Equal(2, ab.LoopTags.States.Count);
            Assert.Single(ab.LoopTags.PIDTypes);
        }

        [Fact]
        public void BrokenSignatureIsLeftOutAndTheOthersLoad()
        {
            string dir = CommBaseSetup.NewTempDir();
            File.Copy(Path.Combine(CommBaseSetup.SignatureDir, "ABComm_PIDE.xml"), Path.Combine(dir, "ABComm_PIDE.xml"));
            // A file with only a Delimiter element is dropped while the copied signature still
            // loads.
            File.WriteAllText(Path.Combine(dir, "Broken.xml"), "<LoopSignature><Delimiter>.</Delimiter></LoopSignature>");

            var mgr = new SignatureManager(null, new SigXMLFileSource(dir, null), null);

            Assert.Equal("ABComm_PIDE", mgr.AvailableSignatures.Single().DisplayName);
        }

        [Fact]
        public void MissingSignatureFolderFailsTheStart()
        {
            // The temp folder exists but its Loop_Signatures subfolder does not; ThrowsAny also
            // accepts IOException subclasses such as DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => new SigXMLFileSource(Path.Combine(CommBaseSetup.NewTempDir(), "Loop_Signatures"), null));
        }
    }
}
