/*
 * Holds the form's general plumbing: status and dialog messages, number input checks, applying and
 * saving settings, the option dialog, the per-file memo pane, the safety timers, and form load and
 * close. Form1_Load loads the settings and then calls the apply methods that every other part
 * reads from; ApplySettings runs again after the option dialog is accepted. The option dialog is
 * filled and read back by reflection, matching each of its own properties to a Settings field with
 * the same name. The memo pane tracks the current tab's file in fileMemoPath and saves its text
 * before switching files and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Scripting;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// Created when ShowFileMemo first runs; fileMemoPath is the file whose memo the box
        /// currently shows, or null.
        /// </summary>
        private TextBox tbxFileMemo;
        private string fileMemoPath;

        /// <summary>
        /// メッセージボックス。テストは差し替える
        /// </summary>
        internal Func<string, MessageBoxButtons, DialogResult> messageBox = (text, buttons) => MessageBox.Show(text, "NEditor3", buttons);

        private DialogResult ShowMessageBox(string text, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return this.messageBox(text, buttons);
        }

        /// <summary>
        /// ステータスバーにしばらくメッセージを出す
        /// </summary>
        private void ShowMessage(string text)
        {
            this.sslMessage.Text = text;
            // Stopping before starting restarts the countdown, so each new message gets the full
            // interval; the Tick handler stops the timer and clears the text, so each message is
            // shown once.
            this.timerStatusMessage.Stop();
            this.timerStatusMessage.Start();
        }

        /// <summary>
        /// InputDialog の入力を1以上 max 以下の整数にする。キャンセル (null) は0、それ以外の誤りはメッセージを出して0
        /// </summary>
        private int ParseNumber(string text, int max)
        {
            int number = 0;
            // A null text (cancel) skips the check and returns 0 with no message. Otherwise "abc",
            // "0" or a value above max shows the message and also returns 0, so callers treat 0 as
            // "do nothing". Example: "80" with max int.MaxValue returns 80.
            if (text != null && (!int.TryParse(text, out number) || number < 1 || number > max))
            {
                this.ShowMessageBox("1以上の整数を入力してください。");
                number = 0;
            }
            return number;
        }

        /// <summary>
        /// 設定を画面、エディタ、タイマー、メニューに反映する
        /// </summary>
        private void ApplySettings()
        {
            // TransparentValue is divided by 255; for example, 128 gives an opacity of about 0.5.
            this.Opacity = this.settings.Transparent ? this.settings.TransparentValue / 255.0 : 1.0;
            foreach (EditorTabPage tab in this.tbcEditor.TabPages)
            {
                tab.UpdateSettings();
            }
            // Rebuilding the emphasis menu also refreshes the view menu checks.
            this.BuildEmphasisMenu();
            SetTimer(this.timerSafetyAutoSave, this.settings.SafetyAutoSave, this.settings.SafetyAutoSaveInterval);
            SetTimer(this.timerSafetyBackupEditing, this.settings.SafetyBackupEditing, this.settings.SafetyBackupEditingInterval);
            this.UpdateTabTexts();
            // Runs last, so the memo pane picks up the memo settings just applied.
            this.ShowFileMemo();
        }

        private static void SetTimer(Timer timer, bool enabled, int minutes)
        {
            // The timer is always stopped first, so a disabled timer or a zero interval leaves it
            // stopped, and an enabled one restarts its countdown. Example: 5 minutes sets an
            // interval of 300000 ms.
            timer.Stop();
            if (enabled && minutes > 0)
            {
                timer.Interval = minutes * 60000;
                timer.Start();
            }
        }

        /// <summary>
        /// 設定をオプションダイアログへ写す (色はARGB、リストは配列から)
        /// </summary>
        private void WriteOptions(OptionDialog dialog)
        {
            // DeclaredOnly limits this to properties that OptionDialog itself declares, leaving
            // out those inherited from Form. Each one needs a public Settings field with the same
            // name, because GetField looks up public fields by name.
            foreach (PropertyInfo property in typeof(OptionDialog).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                object value = typeof(Settings).GetField(property.Name).GetValue(this.settings);
                if (property.PropertyType == typeof(Color))
                {
                    // Colors are kept in settings as ARGB integers and lists as string arrays; the
                    // list is a new copy, so edits in the dialog don't reach settings before OK.
                    value = Color.FromArgb((int) value);
                }
                else if (property.PropertyType == typeof(List<string>))
                {
                    value = new List<string>((string[]) value);
                }
                property.SetValue(dialog, value);
            }
        }

        /// <summary>
        /// OKならダイアログの値を設定に戻して反映する。履歴の消去はキャンセルでも行う
        /// </summary>
        private void ReadOptions(OptionDialog dialog, bool ok)
        {
            if (ok)
            {
                // Kept before the loop overwrites it, for the font check below.
                string fontName = this.settings.FontName;
                foreach (PropertyInfo property in typeof(OptionDialog).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object value = property.GetValue(dialog);
                    if (value is Color)
                    {
                        value = ((Color) value).ToArgb();
                    }
                    else if (value is List<string>)
                    {
                        value = ((List<string>) value).ToArray();
                    }
                    typeof(Settings).GetField(property.Name).SetValue(this.settings, value);
                }
                if (this.settings.FontName == new Font(fontName, 1).Name)
                {
                    // ないフォントをダイアログが代わりのフォントにしただけなら元の名前のまま
                    this.settings.FontName = fontName;
                }
                this.ApplySettings();
            }
            if (dialog.history_clear)
            {
                this.settings.HistoryFiles.Clear();
            }
            // Saved on both OK and cancel, so a cleared history is kept either way.
            this.settings.Save();
        }

        /// <summary>
        /// ファイルメモ欄を現在のタブのファイルにする (前のファイルのメモは保存する)
        /// </summary>
        private void ShowFileMemo()
        {
            if (this.tbxFileMemo == null)
            {
                this.tbxFileMemo = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 100 };
                // The memo box shares the Enter and Leave handlers of tbxOpenFileNowFolder.
                this.tbxFileMemo.Enter += this.tbxOpenFileNowFolder_Enter;
                this.tbxFileMemo.Leave += this.tbxOpenFileNowFolder_Leave;
                this.pnlMain.Controls.Add(this.tbxFileMemo);
            }
            // The previous file's memo is saved before fileMemoPath changes; otherwise its edits
            // would be lost or written under the new file.
            this.SaveFileMemo();
            bool show = this.settings.UseFilememo && this.settings.FileMemo;
            this.mitViewFileMemo.Checked = this.tbxFileMemo.Visible = show;
            // The path is null when the pane is hidden or the tab has no file path, which also
            // disables the box.
            string path = show && this.CurrentTab != null ? this.CurrentTab.FilePath : null;
            this.tbxFileMemo.Enabled = path != null;
            // Same file as before: the text is kept as it is instead of being reloaded.
            if (path == this.fileMemoPath)
            {
                return;
            }
            this.fileMemoPath = path;
            this.tbxFileMemo.Text = "";
            FileSystemObject fso = new FileSystemObject();
            // The memo lives in a named stream "memo" of the file itself (the NTFS path:stream
            // form), read through the Scripting FileSystemObject; with no stream, the box stays
            // empty.
            if (this.fileMemoPath != null && fso.FileExists(this.fileMemoPath + ":memo"))
            {
                TextStream stream = fso.OpenTextFile(this.fileMemoPath + ":memo");
                this.tbxFileMemo.Text = stream.ReadAll();
                stream.Close();
            }
            // Cleared after loading, so text that was only loaded is not written back.
            this.tbxFileMemo.Modified = false;
        }

        private void SaveFileMemo()
        {
            // Writes only when the user changed the text, so switching tabs doesn't create empty
            // memo streams.
            if (this.fileMemoPath != null && this.tbxFileMemo.Modified)
            {
                TextStream stream = new FileSystemObject().CreateTextFile(this.fileMemoPath + ":memo");
                stream.Write(this.tbxFileMemo.Text);
                stream.Close();
                this.tbxFileMemo.Modified = false;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Settings must load first, because every apply method below reads them.
            this.settings = Settings.Load();
            // Empty bounds keep the size and position the form already has.
            if (!this.settings.WindowBounds.IsEmpty)
            {
                this.Bounds = this.settings.WindowBounds;
            }
            this.ApplySettings();
            this.ShowLeftPane();
            this.ShowStartFolder();
            this.ApplySearchSettings();
            this.ApplyPreviewSettings();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When ConfirmCloseAll returns false, closing is cancelled and nothing is saved.
            if (!this.ConfirmCloseAll())
            {
                e.Cancel = true;
                return;
            }
            this.SaveFileMemo();
            // RestoreBounds is used when the window is minimized or maximized, so the normal
            // window size is what gets stored.
            this.settings.WindowBounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            this.settings.Save();
        }

        private void mitExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timerStatusMessage_Tick(object sender, EventArgs e)
        {
            this.timerStatusMessage.Stop();
            this.sslMessage.Text = "";
        }

        private void mitOption_Click(object sender, EventArgs e)
        {
            using (OptionDialog dialog = new OptionDialog())
            {
                this.WriteOptions(dialog);
                // ShowDialog returns before ReadOptions runs; the using block disposes the dialog
                // after its values have been read.
                this.ReadOptions(dialog, dialog.ShowDialog(this) == DialogResult.OK);
            }
        }

        private void timerSafetyAutoSave_Tick(object sender, EventArgs e)
        {
            foreach (EditorTabPage tab in this.tbcEditor.TabPages)
            {
                // Only modified tabs that have a file path are saved; untitled tabs are skipped.
                if (tab.Document.Modified && tab.FilePath != null)
                {
                    this.SaveTab(tab, tab.FilePath);
                }
            }
        }

        private void timerSafetyBackupEditing_Tick(object sender, EventArgs e)
        {
            string folder = Path.Combine(Settings.Folder, "backup");
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(folder);
            foreach (EditorTabPage tab in this.tbcEditor.TabPages)
            {
                // Password-protected tabs are backed up only when SafetyBackupEditingCrypt is on,
                // and then they are encrypted with the tab's password.
                if (tab.Document.Modified && (tab.Password == null || this.settings.SafetyBackupEditingCrypt))
                {
                    byte[] data;
                    try
                    {
                        data = this.EncodeText(tab, tab.Document.Text);
                    }
                    catch (NotSupportedException error)
                    {
                        // Text that can't be encoded is reported on the status bar and that tab is
                        // skipped; the other tabs are still backed up.
                        this.ShowMessage(error.Message);
                        continue;
                    }
                    // Each backup is named after the tab's FileName inside the backup folder and
                    // is overwritten on every tick.
                    File.WriteAllBytes(Path.Combine(folder, tab.FileName), tab.Password == null ? data : Encrypt(data, tab.Password));
                }
            }
        }

        private void mitHelp_Click(object sender, EventArgs e)
        {
            // Help is opened as an ordinary document from the program folder.
            this.OpenFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.txt"));
        }

        private void mitVersion_Click(object sender, EventArgs e)
        {
            this.ShowMessageBox("NEditor3\r\nバージョン " + Assembly.GetExecutingAssembly().GetName().Version);
        }

        private void mitWindowTop_Click(object sender, EventArgs e)
        {
            // Toggles the check and TopMost together, based on the menu item's current state.
            this.TopMost = this.mitWindowTop.Checked = !this.mitWindowTop.Checked;
        }

        private void mitViewFileMemo_Click(object sender, EventArgs e)
        {
            if (!this.settings.UseFilememo)
            {
                this.ShowMessageBox("ファイルメモを使うには、オプションの「ファイルメモ機能を有効にする」をオンにしてください。");
                return;
            }
            // Toggles from the menu check, which ShowFileMemo then sets to match the new state.
            this.settings.FileMemo = !this.mitViewFileMemo.Checked;
            this.ShowFileMemo();
        }
    }
}
