/*
 * Drives the main editor form through its option dialog, safety timers, file memo, exit, help and
 * window menu, and checks the results on the form and on disk. Private members are reached by
 * name: Get reads a field, Call invokes a method and Click fires an event handler. Each test
 * starts from the state the base class sets up, so defaults such as font size 10 and an empty
 * history come from there. Open writes a real file into the test folder before loading it, so
 * save, backup and memo paths all point at disk.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class ToolTests : FormTest
    {
        /// <summary>
        /// Reads the form's live settings object each time, so a test that swaps the field sees the
        /// replacement.
        /// </summary>
        private Settings Settings
        {
            get { return this.Get<Settings>("settings"); }
        }

        private EditorTabPage Open(string name, string text)
        {
            string path = Path.Combine(this.dir, name);
            File.WriteAllText(path, text);
            // The -1 argument is passed through unchanged, and the result is cast because Call
            // returns object.
            return (EditorTabPage) this.Call("OpenFile", path, -1);
        }

        [Fact]
        public void OptionsCopyBothWaysAndApply()
        {
            this.Settings.FontSize = 14;
            this.Settings.ColorBackground = Color.FromArgb(255, 1, 2, 3).ToArgb();
            this.Settings.LineNumber = false;
            this.Settings.Transparent = true;
            this.Settings.TransparentValue = 102;
            this.Settings.Signature = "署名";
            this.Settings.SafetyAutoSave = true;
            this.Settings.SafetyAutoSaveInterval = 1;
            // Settings go out to the dialog, the form's settings field is then replaced, and they
            // come back from the dialog. Anything that survives into the saved file must therefore
            // have made the round trip through the dialog.
            using (OptionDialog dialog = new OptionDialog())
            {
                this.Call("WriteOptions", dialog);
                // The replacement holds only one history entry, so the history check below proves
                // ReadOptions keeps history from the current object rather than from the dialog.
                typeof(Form1).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.form, new Settings { HistoryFiles = { "a.txt" } });
                this.Call("ReadOptions", dialog, true);
            }
            Settings loaded = Settings.Load();
            Assert.Equal(14, loaded.FontSize);
            // FontName was never set, so this checks that the default font name passes through the
            // dialog unchanged.
            Assert.Equal("MS Gothic", loaded.FontName);
            Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), loaded.ColorBackground);
            Assert.False(loaded.LineNumber);
            Assert.Equal("署名", loaded.Signature);
            Assert.Equal(new[] { "a.txt" }, loaded.HistoryFiles);
            // TransparentValue 102 is expected to appear as opacity 0.4, which is 102 / 255.
            Assert.Equal(0.4, this.form.Opacity, 2);
            // An interval setting of 1 is expected to become a timer interval of 60000 ms, one
            // minute.
            Assert.Equal(60000, this.Get<Timer>("timerSafetyAutoSave").Interval);
            Assert.True(this.Get<Timer>("timerSafetyAutoSave").Enabled);
            // Editing backup was never switched on, so its timer must stay off.
            Assert.False(this.Get<Timer>("timerSafetyBackupEditing").Enabled);
        }

        [Fact]
        public void StartAppliesSavedSettings()
        {
            // The saved file must exist before Form1_Load runs. The signature contains CRLF so
            // that line breaks are checked through save and load.
            new Settings { SafetyBackupEditing = true, LeftPane = false, SearchBar = false, FontSize = 0, Signature = "一\r\n二" }.Save();
            this.Click("Form1_Load");
            Assert.Equal("一\r\n二", this.Settings.Signature);
            Assert.True(this.Get<Timer>("timerSafetyBackupEditing").Enabled);
            Assert.False(this.Get<Panel>("pnlLeft").Visible);
            Assert.False(this.Get<ToolStrip>("tstSearch").Visible);
        }

        [Fact]
        public void CancelKeepsSettingsButClearsHistory()
        {
            this.Settings.HistoryFiles.Add("a.txt");
            using (OptionDialog dialog = new OptionDialog())
            {
                dialog.FontSize = 20;
                dialog.history_clear = true;
                // Passing false takes the cancel path, so the dialog's font size of 20 is ignored
                // while the history clear flag still takes effect.
                this.Call("ReadOptions", dialog, false);
            }
            Assert.Equal(10, this.Settings.FontSize);
            Assert.Empty(this.Settings.HistoryFiles);
        }

        [Fact]
        public void AutoSaveWritesModifiedTabsWithFile()
        {
            EditorTabPage tab = this.Open("a.txt", "abc");
            tab.Document.Replace(0, 0, "x", "入力");
            EditorTabPage untitled = (EditorTabPage) this.Call("AddTab");
            untitled.Document.Replace(0, 0, "y", "入力");
            // Only a modified tab with a file path can be written, so the untitled tab must stay
            // modified.
            this.Click("timerSafetyAutoSave_Tick");
            Assert.Equal("xabc", File.ReadAllText(tab.FilePath));
            Assert.False(tab.Document.Modified);
            Assert.True(untitled.Document.Modified);
        }

        [Fact]
        public void BackupWritesModifiedTabsAndEncryptedOnlyWhenAllowed()
        {
            EditorTabPage tab = this.Open("a.txt", "abc");
            tab.Document.Replace(0, 0, "x", "入力");
            EditorTabPage secret = this.Open("b.txt", "def");
            secret.Password = "pw";
            secret.Document.Replace(0, 0, "y", "入力");
            // Backups are expected in a backup folder under the settings folder, under the tab's
            // own file name.
            string backup = Path.Combine(Settings.Folder, "backup");
            this.Click("timerSafetyBackupEditing_Tick");
            Assert.Equal("xabc", File.ReadAllText(Path.Combine(backup, "a.txt")));
            // A tab with a password is skipped while encrypted backup is off.
            Assert.False(File.Exists(Path.Combine(backup, "b.txt")));
            this.Settings.SafetyBackupEditingCrypt = true;
            this.Click("timerSafetyBackupEditing_Tick");
            // The encrypted backup must decrypt with the tab's password back to the edited text.
            byte[] data = (byte[]) this.Call("Decrypt", File.ReadAllBytes(Path.Combine(backup, "b.txt")), "pw");
            Assert.Equal("ydef", Encoding.ASCII.GetString(data));
            // After SaveCode changes, the status message is expected to name ISO-8859-10.
            tab.SaveCode = 22;
            this.Click("timerSafetyBackupEditing_Tick");
            Assert.Contains("ISO-8859-10", this.Get<ToolStripStatusLabel>("sslMessage").Text);
        }

        [Fact]
        public void FileMemoNeedsTheOption()
        {
            // UseFilememo is still off, so the menu shows a message box instead of the memo box.
            this.Click("mitViewFileMemo_Click");
            Assert.NotNull(this.lastMessageBox);
            Assert.False(this.Get<TextBox>("tbxFileMemo").Visible);
        }

        [Fact]
        public void FileMemoIsSavedOnTabChangeAndReadBack()
        {
            this.Settings.UseFilememo = true;
            EditorTabPage tab = this.Open("a.txt", "abc");
            this.Click("mitViewFileMemo_Click");
            TextBox memo = this.Get<TextBox>("tbxFileMemo");
            Assert.True(memo.Visible);
            memo.Text = "メモ";
            // Setting Modified by hand marks the memo as changed, which is what triggers the write
            // on the next tab change.
            memo.Modified = true;
            this.Call("AddTab");
            // The memo is stored in the file's ":memo" alternate data stream. Adding a tab
            // switches away from the first tab, and that switch writes the memo.
            Assert.Equal("メモ", File.ReadAllText(tab.FilePath + ":memo"));
            // The new untitled tab has no file to attach a memo to, so the box is disabled.
            Assert.False(memo.Enabled);
            this.Get<TabControl>("tbcEditor").SelectedTab = tab;
            Assert.Equal("メモ", memo.Text);
        }

        [Fact]
        public void ExitCancelledByAModifiedTabKeepsTheWindow()
        {
            this.View.ReplaceSelection("x", "入力");
            // Answering Cancel to the unsaved-changes prompt must stop the exit before the window
            // closes or the settings are saved.
            this.messageBoxAnswer = DialogResult.Cancel;
            this.Click("mitExit_Click");
            Assert.True(this.form.Visible);
            Assert.False(File.Exists(Path.Combine(Settings.Folder, "settings.xml")));
        }

        [Fact]
        public void HelpOpensInATab()
        {
            this.Click("mitHelp_Click");
            Assert.Equal("help.txt", this.Tab.FileName);
            Assert.Contains("NEditor3", this.Tab.Document.Text);
        }

        [Fact]
        public void VersionShowsNameAndVersion()
        {
            this.Click("mitVersion_Click");
            Assert.Contains("NEditor3", this.lastMessageBox);
            Assert.Contains("3.0.0.0", this.lastMessageBox);
        }

        [Fact]
        public void WindowTopToggles()
        {
            this.Click("mitWindowTop_Click");
            Assert.True(this.form.TopMost);
            Assert.True(this.Get<ToolStripMenuItem>("mitWindowTop").Checked);
        }
    }
}
