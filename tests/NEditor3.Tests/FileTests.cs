/*
 * Covers Form1's file handling: encoding and line-end detection, saving and reading with every
 * code number, opening by path, drop and command line, the recent-file history, reopening with
 * another encoding, per-tab save settings, Save and Save All, closing tabs, and tab naming, order
 * and dragging. Files are written into the inherited dir folder, and private form methods are
 * reached through Call, often with a menu item as sender to pick the command. Message boxes are
 * answered through messageBoxAnswer and their text is read from lastMessageBox.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class FileTests : FormTest
    {
        /// <summary>
        /// Writes the encoding's preamble before the encoded text, so a UTF8 file gets a byte order
        /// mark while an ASCII one does not.
        /// </summary>
        private string Write(string name, string text, Encoding encoding)
        {
            string path = Path.Combine(this.dir, name);
            File.WriteAllBytes(path, encoding.GetPreamble().Concat(encoding.GetBytes(text)).ToArray());
            return path;
        }

        private EditorTabPage Open(string path)
        {
            // Passes code -1, the same value the round-trip check uses for files with a preamble,
            // so the form chooses the encoding; the result is the tab, or null for a missing file.
            return (EditorTabPage) this.Call("OpenFile", path, -1);
        }

        private void Type(string text)
        {
            // Inserts at offset 0, so typing "1" into "a" gives "1a".
            this.Tab.Document.Replace(0, 0, text, "入力");
        }

        private TabControl Tabs
        {
            get { return this.Get<TabControl>("tbcEditor"); }
        }

        private Settings Options
        {
            get { return this.Get<Settings>("settings"); }
        }

        private ToolStripMenuItem Item(string name)
        {
            return this.Get<ToolStripMenuItem>(name);
        }

        [Fact]
        public void DetectsBomUtf8EucJpShiftJisAndLineEnds()
        {
            Encoding sjis = Encoding.GetEncoding(932), euc = Encoding.GetEncoding(51932);
            // The first two cases pass raw leading bytes; the rest encode sample text, where euc
            // text is expected as 2 and sjis text, like plain ASCII, as 0.
            Assert.Equal(10, this.Call("DetectCode", new byte[] { 0xFF, 0xFE, 0, 0, 0x61, 0, 0, 0 }));
            Assert.Equal(12, this.Call("DetectCode", new byte[] { 0, 0, 0xFE, 0xFF }));
            Assert.Equal(3, this.Call("DetectCode", Encoding.UTF8.GetBytes("日本語のテキスト")));
            Assert.Equal(2, this.Call("DetectCode", euc.GetBytes("日本語のテキスト、ｶﾅ")));
            Assert.Equal(0, this.Call("DetectCode", sjis.GetBytes("日本語のテキスト、ｶﾅ")));
            Assert.Equal(0, this.Call("DetectCode", Encoding.ASCII.GetBytes("abc")));
            // The first break found decides, numbered as in the lineEnds table below: 0 for \r\n,
            // 1 for \r, 2 for \n; text with no break gives 0.
            Assert.Equal(0, this.Call("DetectLineEnd", "a\r\nb\nc"));
            Assert.Equal(1, this.Call("DetectLineEnd", "a\rb"));
            Assert.Equal(2, this.Call("DetectLineEnd", "a\nb\r\n"));
            Assert.Equal(0, this.Call("DetectLineEnd", "a"));
        }

        [Fact]
        public void EveryEncodingRoundTripsWithItsLineEndOrNamesItselfWhenMissing()
        {
            // The form's private static codeNames table gives each code's name for the expected
            // error text.
            string[] names = (string[]) typeof(Form1).GetField("codeNames", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string[] lineEnds = { "\r\n", "\r", "\n" };
            int[] boms = { 4, 6, 8, 10, 12 };
            EditorTabPage tab = this.Tab;
            for (int code = 0; code < 28; code++)
            {
                // Codes from 13 up get ASCII-only text, while lower codes also carry Japanese.
                string text = code < 13 ? "日本語 abc\n2行目\n" : "abc\nxyz\n";
                string path = Path.Combine(this.dir, code + ".txt");
                tab.Document.SetText(text);
                tab.SaveCode = code;
                // code % 3 rotates the line end across the codes, and each \n must be saved as
                // lineEnds[code % 3].
                tab.SaveLineEnd = code % 3;
                Encoding encoding;
                try
                {
                    // GetEncoding throws NotSupportedException for a code the platform cannot
                    // provide; SaveTab must then return false with a message that starts with that
                    // code's name and a space.
                    encoding = (Encoding) this.Call("GetEncoding", code);
                }
                catch (NotSupportedException)
                {
                    Assert.False((bool) this.Call("SaveTab", tab, path));
                    Assert.StartsWith(names[code] + " ", this.lastMessageBox);
                    continue;
                }
                Assert.True((bool) this.Call("SaveTab", tab, path), names[code]);
                // Only the codes listed in boms write the encoding's preamble.
                byte[] bom = boms.Contains(code) ? encoding.GetPreamble() : new byte[0];
                Assert.Equal(bom.Concat(encoding.GetBytes(text.Replace("\n", lineEnds[code % 3]))), File.ReadAllBytes(path));
                tab.Document.SetText("");
                // A file with a preamble is read with -1 and must be recognised from its leading
                // bytes, one without with its own code; either way the text returns with \n and
                // ReadCode and ReadLineEnd must match what was saved.
                Assert.True((bool) this.Call("ReadTab", tab, bom.Length > 0 ? -1 : code), names[code]);
                Assert.Equal(text, tab.Document.Text);
                Assert.Equal(code, tab.ReadCode);
                Assert.Equal(code % 3, tab.ReadLineEnd);
            }
        }

        [Fact]
        public void OpeningAnOpenFileSelectsItsTab()
        {
            string a = this.Write("a.txt", "a", Encoding.ASCII);
            EditorTabPage tab = this.Open(a);
            this.Open(this.Write("b.txt", "b", Encoding.ASCII));
            // Opening a path that is already open returns and selects its existing tab; the three
            // tabs are the first untitled tab, a and b.
            Assert.Same(tab, this.Open(a));
            Assert.Same(tab, this.Tab);
            Assert.Equal(3, this.Tabs.TabCount);
            Assert.Equal("a.txt - NEditor3", this.form.Text);
            // A missing file yields null and a message naming it, and the current tab stays.
            Assert.Null(this.Open(Path.Combine(this.dir, "missing.txt")));
            Assert.Contains("missing.txt", this.lastMessageBox);
            Assert.Same(tab, this.Tab);
        }

        [Fact]
        public void DroppedAndCommandLineFilesOpen()
        {
            string path = this.Write("drop.txt", "落とした", Encoding.UTF8);
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // DragEnter must offer Copy for a file drop before DragDrop opens that file as the
            // current tab.
            this.Call("Form1_DragEnter", this.form, e);
            Assert.Equal(DragDropEffects.Copy, e.Effect);
            this.Call("Form1_DragDrop", this.form, e);
            Assert.Equal(path, this.Tab.FilePath);
            // The private args field is set by reflection, and Form1_Shown opens those paths.
            typeof(Form1).GetField("args", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.form, new[] { this.Write("arg.txt", "引数", Encoding.UTF8) });
            this.Click("Form1_Shown");
            Assert.Equal("引数", this.Tab.Document.Text);
        }

        [Fact]
        public void HistoryMenusListFilesAndDropMissingOnes()
        {
            this.Click("mitHistory_DropDownOpening");
            Assert.True(this.Item("mitHistoryNone").Available);
            Assert.False(this.Item("mitHistory1").Available);
            string[] paths = Enumerable.Range(0, 11).Select(i => this.Write(i + ".txt", "x", Encoding.ASCII)).ToArray();
            foreach (string path in paths)
            {
                this.Open(path);
            }
            this.Click("tsbOpen_DropDownOpening");
            // The history is newest first and shows ten entries, so after eleven opens item 1 is
            // paths[10], item 10 is paths[1] and paths[0] is left out.
            Assert.Equal(paths[10], this.Get<ToolStripItem>("tsbHistory1").Text);
            Assert.Equal(paths[1], this.Get<ToolStripItem>("tsbHistory10").Text);
            File.Delete(paths[9]);
            // Item 2 is paths[9], already deleted; choosing it reports the path and drops it from
            // HistoryFiles.
            this.Click("mitHistoryItemsClick", this.Item("mitHistory2"));
            Assert.Contains(paths[9], this.lastMessageBox);
            Assert.DoesNotContain(paths[9], this.Options.HistoryFiles);
            this.Click("mitTabClose_Click");
            // With the tab closed, history item 1 still reopens paths[10].
            this.Click("mitHistoryItemsClick", this.Item("mitHistory1"));
            Assert.Equal(paths[10], this.Tab.FilePath);
            // With History off, opening paths[0] does not move it to the front.
            this.Options.History = false;
            this.Open(paths[0]);
            Assert.Equal(paths[10], this.Options.HistoryFiles[0]);
        }

        [Fact]
        public void ReopenAsAnotherEncodingAndBackAsksWhenModified()
        {
            // The reopen items are hidden for an untitled tab and shown once it has a file.
            Assert.False(this.Item("mitCodeReopenShiftJIS").Available);
            this.Open(this.Write("a.txt", "日本語", Encoding.GetEncoding(932)));
            Assert.True(this.Item("mitCodeReopenShiftJIS").Available);
            // The reopen items share one handler that reads the clicked item: EUCJP sets ReadCode
            // 2 and garbles the sjis text, and Auto detects it again.
            this.Click("mitCodeReopenAuto_Click", this.Item("mitCodeReopenEUCJP"));
            Assert.Equal(2, this.Tab.ReadCode);
            Assert.NotEqual("日本語", this.Tab.Document.Text);
            this.Click("mitCodeReopenAuto_Click", this.Item("mitCodeReopenAuto"));
            Assert.Equal("日本語", this.Tab.Document.Text);
            this.Type("x");
            // With unsaved changes Reopen asks first: Cancel keeps "x日本語", OK rereads the file.
            this.messageBoxAnswer = DialogResult.Cancel;
            this.Click("mitReopen_Click");
            Assert.Equal("x日本語", this.Tab.Document.Text);
            this.messageBoxAnswer = DialogResult.OK;
            this.Click("mitReopen_Click");
            Assert.Equal("日本語", this.Tab.Document.Text);
            this.Click("mitNew_Click");
            Assert.False(this.Item("mitCodeReopenShiftJIS").Available);
        }

        [Fact]
        public void SaveCodeAndLineEndChecksFollowTheTab()
        {
            // The shared handlers read the clicked item, so ISO88591 sets SaveCode 13 and LF the
            // line end, and the earlier checks are cleared.
            this.Click("mitCodeSaveOriginal_Click", this.Item("mitCodeSaveISO88591"));
            this.Click("mitCodeLineOriginal_Click", this.Item("mitCodeLineLF"));
            Assert.Equal(13, this.Tab.SaveCode);
            Assert.False(this.Item("mitCodeSaveShiftJIS").Checked);
            // With SaveCodeFixed on, a new tab takes code 4, checked as UTF8BOM, with CRLF; going
            // back shows the first tab's ISO88591 and LF again, so the checks follow the selected
            // tab.
            this.Options.SaveCodeFixed = true;
            this.Options.SaveCodeNumber = 4;
            this.Click("mitNewText_Click");
            Assert.True(this.Item("mitCodeSaveUTF8BOM").Checked);
            Assert.True(this.Item("mitCodeLineCRLF").Checked);
            Assert.False(this.Item("mitCodeSaveISO88591").Checked);
            this.Click("mitPreviousTab_Click");
            Assert.True(this.Item("mitCodeSaveISO88591").Checked);
            Assert.True(this.Item("mitCodeLineLF").Checked);
        }

        [Fact]
        public void SaveAndSaveAllWriteModifiedFilesAndRecordHistory()
        {
            string a = this.Write("a.txt", "a", Encoding.ASCII), b = this.Write("b.txt", "b", Encoding.ASCII);
            this.Open(a);
            this.Type("1");
            this.Click("mitSave_Click");
            Assert.Equal("1a", File.ReadAllText(a));
            this.Open(b);
            this.Type("2");
            this.Click("mitPreviousTab_Click");
            this.Type("3");
            // Save All writes every modified tab, "31a" to a.txt and "2b" to b.txt, and b.txt ends
            // at the head of HistoryFiles.
            this.Click("mitSaveAll_Click");
            Assert.Equal("31a", File.ReadAllText(a));
            Assert.Equal("2b", File.ReadAllText(b));
            Assert.Equal(b, this.Options.HistoryFiles[0]);
        }

        [Fact]
        public void ClosingAModifiedTabAsksAndTheNextTabFollowsTabCloseMove()
        {
            string path = this.Write("a.txt", "a", Encoding.ASCII);
            this.Open(path);
            this.Click("mitNew_Click");
            this.Click("mitNew_Click");
            // The tabs are the first untitled tab, a.txt and two new ones; index 1 is a.txt,
            // modified by typing "x".
            this.Tabs.SelectedIndex = 1;
            this.Type("x");
            this.messageBoxAnswer = DialogResult.Cancel;
            // Cancel at the save question keeps the tab, and ConfirmCloseAll returns false under
            // the same answer.
            this.Click("mitTabClose_Click");
            Assert.Equal(4, this.Tabs.TabCount);
            Assert.Contains("保存しますか", this.lastMessageBox);
            Assert.False((bool) this.Call("ConfirmCloseAll"));
            this.messageBoxAnswer = DialogResult.Yes;
            // Yes saves "xa" before closing; with the default TabCloseMove the selection lands on
            // index 2 of the three left, and with TabCloseMove 1 on index 1.
            this.Click("mitTabClose_Click");
            Assert.Equal("xa", File.ReadAllText(path));
            Assert.Equal(2, this.Tabs.SelectedIndex);
            this.Options.TabCloseMove = 1;
            this.Click("mitTabClose_Click");
            Assert.Equal(1, this.Tabs.SelectedIndex);
            this.Type("y");
            this.messageBoxAnswer = DialogResult.No;
            // No discards the change, and Close All leaves a single empty tab.
            this.Click("mitTabCloseAll_Click");
            Assert.Equal("", ((EditorTabPage) this.Tabs.TabPages.Cast<TabPage>().Single()).Document.Text);
        }

        [Fact]
        public void TabTextsShowFoldersPerTabFolderNameAndTabsWrapAround()
        {
            Directory.CreateDirectory(Path.Combine(this.dir, "x"));
            this.Open(this.Write("a.txt", "a", Encoding.ASCII));
            this.Open(this.Write(Path.Combine("x", "b.txt"), "b", Encoding.ASCII));
            this.Open(this.Write(Path.Combine("x", "a.txt"), "a", Encoding.ASCII));
            // Two open files are named a.txt, so the current tab shows its folder as well.
            Assert.Equal(Path.Combine("x", "a.txt"), this.Tab.Text);
            // Tab texts are rebuilt on the next edit: with TabFolderName 1 both files in x show
            // their folder, and with 2 only the file name is shown.
            this.Options.TabFolderName = 1;
            this.Type("z");
            Assert.Equal(Path.Combine("x", "a.txt") + " *", this.Tab.Text);
            Assert.Equal(Path.Combine("x", "b.txt"), this.Tabs.TabPages[2].Text);
            this.Options.TabFolderName = 2;
            this.Type("z");
            Assert.Equal("a.txt *", this.Tab.Text);
            this.Tabs.Focus();
            // Next from the last tab, index 3, wraps to 0 and moves focus from the tab strip to
            // the editor; previous from 0 wraps back to 3.
            this.Click("mitAfterTab_Click");
            Assert.Equal(0, this.Tabs.SelectedIndex);
            Assert.True(this.View.Focused);
            this.Click("mitPreviousTab_Click");
            Assert.Equal(3, this.Tabs.SelectedIndex);
        }

        [Fact]
        public void DraggingATabMovesItAndDoubleClickClosesTheOneUnderThePointer()
        {
            this.Click("mitNew_Click");
            EditorTabPage second = this.Tab;
            System.Drawing.Rectangle first = this.Tabs.GetTabRect(0), last = this.Tabs.GetTabRect(1);
            // Pressing on tab 1, moving over tab 0 and releasing there moves the pressed tab to
            // index 0 and keeps it visible.
            this.Call("tbcEditor_MouseDown", this.Tabs, new MouseEventArgs(MouseButtons.Left, 1, last.X + 5, last.Y + 5, 0));
            this.Call("tbcEditor_MouseMove", this.Tabs, new MouseEventArgs(MouseButtons.Left, 0, first.X + 5, first.Y + 5, 0));
            this.Call("tbcEditor_MouseUp", this.Tabs, new MouseEventArgs(MouseButtons.Left, 1, first.X + 5, first.Y + 5, 0));
            Assert.Equal(0, this.Tabs.TabPages.IndexOf(second));
            Assert.True(second.Visible);
            // The double-click handler is expected to use the real pointer position, so the cursor
            // is put inside tab 1, now the first untitled tab, which is the one closed.
            Cursor.Position = this.Tabs.PointToScreen(this.Tabs.GetTabRect(1).Location + new System.Drawing.Size(5, 5));
            this.Click("tbcEditor_DoubleClick", this.Tabs);
            Assert.Same(second, this.Tabs.TabPages.Cast<TabPage>().Single());
        }

        [Fact]
        public void NewHtmlHasASkeleton()
        {
            // The new HTML skeleton declares shift_jis and checks the second mitEmphasis item.
            this.Click("mitNewHTML_Click");
            Assert.StartsWith("<!DOCTYPE html>\n<html", this.Tab.Document.Text);
            Assert.Contains("<meta charset=\"shift_jis\">", this.Tab.Document.Text);
            Assert.True(((ToolStripMenuItem) this.Get<ToolStripMenuItem>("mitEmphasis").DropDownItems[1]).Checked);
        }
    }
}
