/*
 * Saves and restores sessions through SaveRestore with ConfigData as the only IXMLSaveRestore
 * part. The tests check the index file written in the session folder, the values read back into a
 * fresh ConfigData, and how a forced open mode overrides the saved session kind. The Session
 * helper round-trips through an in-memory XML document from GenerateSessionXML, so those tests
 * write no session file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using TunerCommBase;
using Xunit;

namespace Tests.TunerCommBase
{
    public class SaveRestoreTests
    {
        private static ConfigData NewConfig(string dir)
        {
            return new ConfigData(CommBaseSetup.NewMFG(), CommBaseSetup.Settings(dir));
        }

        [Fact]
        public void SavedSessionIsIndexedAndRestored()
        {
            string dir = CommBaseSetup.NewTempDir();
            ConfigData config = NewConfig(dir);
            config.LoopID = "[PLC1]TIC100";
            config.LoopDescription = "Reactor temperature";
            config.UserName = "tester";
            config.thisIsAStatsSession = true;
            var stat = new StaticData(null, config.QuickListControllers);

            bool saved = false;
            // Saving can open message boxes, so it runs inside Answering; the result is captured
            // in the closure.
            Tests.Plugins.PluginHost.Answering(DialogResult.OK, () => saved = SaveRestore.SaveSession(stat, config, new IXMLSaveRestore[] { config }));
            Assert.True(saved);

            var index = new XmlDocument();
            index.Load(Path.Combine(dir, "SaveIndex.xml"));
            XmlNode entry = index.SelectSingleNode("body/file");
            Assert.Equal("[PLC1]TIC100", entry["loopid"].InnerText);
            Assert.Equal("tester", entry["user"].InnerText);
            // The index entry holds the loop ID, the user and the file name, and the session file
            // itself lies in the Data subfolder of the session location.
            string file = Path.Combine(dir, "Data", entry["name"].InnerText);

            // A fresh ConfigData shows the values come from the file, not from the saving object.
            ConfigData restored = NewConfig(dir);
            SaveRestore.RestoreSession(file, new IXMLSaveRestore[] { restored });
            Assert.Equal("[PLC1]TIC100", restored.LoopID);
            Assert.Equal("Reactor temperature", restored.LoopDescription);
            Assert.True(restored.thisIsAStatsSession);
            Assert.False(restored.thisIsALiveSession);
        }

        private static XmlDocument Session(bool stats, bool live)
        {
            ConfigData config = NewConfig(CommBaseSetup.NewTempDir());
            config.LoopID = "L1";
            config.thisIsAStatsSession = stats;
            config.thisIsALiveSession = live;
            return SaveRestore.GenerateSessionXML(new IXMLSaveRestore[] { config });
        }

        [Fact]
        public void OpenModesForceTheSessionKind()
        {
            ConfigData asStats = NewConfig(CommBaseSetup.NewTempDir());
            // Stats mode sets the stats flag and clears the live flag, though the session was
            // saved as live.
            SaveRestore.RestoreSession(Session(false, true), new IXMLSaveRestore[] { asStats }, SaveRestore.SessionOpenMode.Stats);
            Assert.True(asStats.thisIsAStatsSession);
            Assert.False(asStats.thisIsALiveSession);

            ConfigData asTuning = NewConfig(CommBaseSetup.NewTempDir());
            // Tune mode clears the stats flag; the next case shows it keeps a saved live flag.
            SaveRestore.RestoreSession(Session(true, false), new IXMLSaveRestore[] { asTuning }, SaveRestore.SessionOpenMode.Tune);
            Assert.False(asTuning.thisIsAStatsSession);
            Assert.False(asTuning.thisIsALiveSession);

            ConfigData liveKept = NewConfig(CommBaseSetup.NewTempDir());
            SaveRestore.RestoreSession(Session(false, true), new IXMLSaveRestore[] { liveKept }, SaveRestore.SessionOpenMode.Tune);
            Assert.True(liveKept.thisIsALiveSession);
        }

        [Fact]
        public void ForcedModeNeedsTheConfigElement()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<body><TunerVersion>1.0.0.0</TunerVersion></body>");
            // The forced mode needs the configuration element, and with none in the document
            // RestoreSession throws even with no parts to restore into.
            var ex = Assert.Throws<Exception>(() => SaveRestore.RestoreSession(doc, new IXMLSaveRestore[0], SaveRestore.SessionOpenMode.Stats));
            Assert.Equal("Configuration Element Not Found.", ex.Message);
        }
    }
}
