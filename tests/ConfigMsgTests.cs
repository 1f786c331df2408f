/*
 * Checks ConfigMsg loading and saving against a config.xml in a throwaway temporary folder, using
 * its static XmlPath, getConfigMsg, getMoren and MakeConfigFile. Each test relies on the
 * constructor first pointing XmlPath at an empty folder, so a load finds either no file or only
 * what that test wrote. The tests cover the defaults, a round trip under a comma-decimal culture,
 * resetting with null, and hand-edited files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace SuperNotepad
{
    /// <summary>
    /// Loads and saves through ConfigMsg, with XmlPath pointed at a fresh temporary folder.
    /// </summary>
    public class ConfigMsgTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder and never
        /// reads a file left behind by another test.
        /// </summary>
        public ConfigMsgTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            ConfigMsg.XmlPath = Path.Combine(folder, "config.xml");
        }

        [Fact]
        public void LoadWithNoFileWritesAndReturnsTheDefaults()
        {
            ConfigMsg config = ConfigMsg.getConfigMsg();

            // A load that finds no file is expected to write the defaults to disk as well as
            // return them.
            Assert.True(File.Exists(ConfigMsg.XmlPath));
            Assert.Equal(1, config.startWithSys);
            Assert.Equal(0, config.notifyIco);
            Assert.Equal(1, config.saveThenMin);
            Assert.Equal("My SuperNotepad", config.titleText);
            Assert.Equal(1.0, config.opacity);
            Assert.Equal("Lavender", config.bgcolor);
            // The default save path is the program folder held in SuperNotepad.thisPath.
            Assert.Equal(SuperNotepad.thisPath, config.savePath);
        }

        [Fact]
        public void SaveThenLoadKeepsTheSettingsAndNullPutsBackTheDefaults()
        {
            // Starting from the defaults means the fields the test leaves unset keep their default
            // values.
            ConfigMsg config = ConfigMsg.getMoren();
            config.startWithSys = 0;
            config.saveThenMin = 0;
            config.titleType = 1;
            config.titleText = "Notes";
            config.opacity = 0.75;
            config.show = "q";
            config.savePath = Path.GetTempPath();
            ConfigMsg.MakeConfigFile(config);

            // The file is written invariantly; a comma-decimal culture must still read 0.75.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            ConfigMsg loaded;
            try
            {
                loaded = ConfigMsg.getConfigMsg();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(0, loaded.startWithSys);
            Assert.Equal(0, loaded.saveThenMin);
            Assert.Equal(1, loaded.titleType);
            Assert.Equal("Notes", loaded.titleText);
            Assert.Equal(0.75, loaded.opacity);
            Assert.Equal("q", loaded.show);
            Assert.Equal(Path.GetTempPath(), loaded.savePath);

            // Passing null is expected to write the defaults, so the next load gives back 1, "My
            // SuperNotepad" and 1.0.
            ConfigMsg.MakeConfigFile(null);
            loaded = ConfigMsg.getConfigMsg();
            Assert.Equal(1, loaded.saveThenMin);
            Assert.Equal("My SuperNotepad", loaded.titleText);
            Assert.Equal(1.0, loaded.opacity);
        }

        [Fact]
        public void HandEditedFileFailsOnBadElementsAndKeepsAnEmptyTitle()
        {
            ConfigMsg.MakeConfigFile(null);
            XDocument original = XDocument.Load(ConfigMsg.XmlPath);

            // Each case edits a fresh copy of the default document, so exactly one element differs
            // per check.
            XDocument doc = new XDocument(original);
            doc.Root.Element("SaveMsg").Remove();
            doc.Save(ConfigMsg.XmlPath);
            // A missing SaveMsg element is expected to throw rather than fall back to defaults.
            Assert.Throws<InvalidOperationException>(() => ConfigMsg.getConfigMsg());

            doc = new XDocument(original);
            doc.Root.Element("TopMost").Value = "no";
            doc.Save(ConfigMsg.XmlPath);
            // "no" cannot be parsed as a number, so reading TopMost is expected to fail with
            // FormatException.
            Assert.Throws<FormatException>(() => ConfigMsg.getConfigMsg());

            doc = new XDocument(original);
            doc.Root.Element("TitleText").Value = "";
            doc.Save(ConfigMsg.XmlPath);
            // An empty title is kept as an empty string, not replaced by the default.
            Assert.Equal("", ConfigMsg.getConfigMsg().titleText);
        }
    }
}
