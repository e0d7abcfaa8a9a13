/*
 * Checks that a new main window starts with one editor tab and that the exit command writes
 * settings.xml into the settings folder.
 */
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
            this.Click("mitExit_Click");
            Assert.True(File.Exists(Path.Combine(Settings.Folder, "settings.xml")));
        }
    }
}
