using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class MainWindowTests : FormTest
    {
        [Fact]
        public void WindowOpensWithOneTabAndSavesSettingsOnExit()
        {
            Assert.Equal(1, this.Get<TabControl>("tbcEditor").TabCount);
            Assert.Equal(4, this.Get<TabControl>("tbcLeft").TabCount);
            this.Click("mitExit_Click");
            Assert.True(File.Exists(Path.Combine(Settings.Folder, "settings.xml")));
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            Settings settings = new Settings { FontSize = 14, Signature = "署名", HistoryFiles = { "a.txt" } };
            settings.Save();
            Settings loaded = Settings.Load();
            Assert.Equal(14, loaded.FontSize);
            Assert.Equal("署名", loaded.Signature);
            Assert.Equal(new[] { "a.txt" }, loaded.HistoryFiles);
            Assert.Equal(new[] { "html.n3e" }, loaded.EmphasisFiles);
        }
    }
}
