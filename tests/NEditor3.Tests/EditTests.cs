/*
 * Exercises Form1's editing commands by calling its handlers through the inherited Click, Call and
 * Get helpers, then checking the document, the editor view and the form's controls. Undo and redo
 * are driven from the drop-down lists, the menu and undo points. Clipboard commands are checked on
 * the editor, the search box and a filter box, together with the clipboard history, the separate
 * extended list and the fixed phrases in the settings.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class EditTests : FormTest
    {
        /// <summary>
        /// Each string is one ReplaceSelection call, so it becomes one undo step labelled with the
        /// text after 入力.
        /// </summary>
        private void Type(params string[] texts)
        {
            foreach (string text in texts)
            {
                this.View.ReplaceSelection(text, "入力" + text);
            }
        }

        private ToolStripItem Item(string name)
        {
            return this.Get<ToolStripItem>(name);
        }

        [Fact]
        public void UndoAndRedoFromTheToolBarListsAndTheMenu()
        {
            this.Type("a", "b", "c");
            // Opening the drop-down fills the numbered items newest first: after a, b, c, item 1
            // is 入力c, item 3 is 入力a and item 4 is hidden.
            this.Click("tsbUndo_DropDownOpening");
            Assert.False(this.Item("tsbUndoNone").Available);
            Assert.Equal("入力c", this.Item("tsbUndo1").Text);
            Assert.Equal("入力a", this.Item("tsbUndo3").Text);
            Assert.False(this.Item("tsbUndo4").Available);
            // The shared handler reads the clicked item, so item 2 undoes two steps at once and
            // leaves "a"; those two steps then fill the redo list, 入力b first.
            this.Click("tsbUndoX_Click", this.Item("tsbUndo2"));
            Assert.Equal("a", this.Tab.Document.Text);
            this.Click("tsbRedo_DropDownOpening");
            Assert.Equal("入力b", this.Item("tsbRedo1").Text);
            Assert.False(this.Item("tsbRedo3").Available);
            this.Click("tsbRedoX_Click", this.Item("tsbRedo1"));
            Assert.Equal("ab", this.Tab.Document.Text);
            Assert.Equal(2, this.View.CaretOffset);
            // Once "ab" is marked saved, Modified depends on the distance from that state: undo
            // sets it, redo back clears it, and a new edit after an undo keeps it set.
            this.Tab.Document.SetSaved();
            this.Click("mitUndo_Click");
            Assert.Equal("a", this.Tab.Document.Text);
            Assert.True(this.Tab.Document.Modified);
            this.Click("mitRedo_Click");
            Assert.Equal("ab", this.Tab.Document.Text);
            Assert.False(this.Tab.Document.Modified);
            this.Click("mitUndo_Click");
            this.Type("x");
            Assert.True(this.Tab.Document.Modified);
        }

        [Fact]
        public void StepsStopAtTheEndsOfTheHistory()
        {
            // With no history only the None placeholder is shown, and Undo on an empty history
            // must change nothing.
            this.Click("tsbUndo_DropDownOpening");
            Assert.True(this.Item("tsbUndoNone").Available);
            Assert.False(this.Item("tsbUndo1").Available);
            this.Click("mitUndo_Click");
            this.Type("a", "b");
            // Item 10 is clicked with only two steps recorded; the count is clamped, so every step
            // is undone and the caret returns to 0, and redo past the end likewise stops at "ab".
            this.Click("tsbUndoX_Click", this.Item("tsbUndo10"));
            Assert.Equal("", this.Tab.Document.Text);
            Assert.Equal(0, this.View.CaretOffset);
            this.Click("tsbRedoX_Click", this.Item("tsbRedo10"));
            Assert.Equal("ab", this.Tab.Document.Text);
            this.Click("mitRedo_Click");
            Assert.Equal("ab", this.Tab.Document.Text);
        }

        [Fact]
        public void PointsAndTheirImage()
        {
            // Image 1 is expected on the point button while the document sits on an undo point,
            // and image 0 once edits move past it.
            ImageList images = this.Get<ImageList>("imlUndoPointPoint");
            ToolStripItem button = this.Item("tsbUndoPointPoint");
            this.Type("a");
            this.Click("mitUndoPointPoint_Click");
            Assert.True(SameImage(images.Images[1], button.Image));
            this.Type("b", "c");
            Assert.True(SameImage(images.Images[0], button.Image));
            // Undo-to-point first returns to the point at "a", then, with no earlier point, to the
            // start; redo-to-point moves forward the same way to "a" and then to "abc".
            this.Click("mitUndoPoint_Click");
            Assert.Equal("a", this.Tab.Document.Text);
            Assert.True(SameImage(images.Images[1], button.Image));
            this.Click("mitUndoPoint_Click");
            Assert.Equal("", this.Tab.Document.Text);
            this.Click("mitRedoPoint_Click");
            Assert.Equal("a", this.Tab.Document.Text);
            this.Click("mitRedoPoint_Click");
            Assert.Equal("abc", this.Tab.Document.Text);
        }

        /// <summary>
        /// Copies both images into Bitmaps so GetPixel can read them, then compares pixel by pixel
        /// over the first image's width and height.
        /// </summary>
        private static bool SameImage(Image a, Image b)
        {
            Bitmap x = new Bitmap(a), y = new Bitmap(b);
            for (int i = 0; i < x.Width; i++)
            {
                for (int j = 0; j < x.Height; j++)
                {
                    if (x.GetPixel(i, j) != y.GetPixel(i, j))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [Fact]
        public void CutCopyPasteOnTheEditorFillTheHistory()
        {
            this.Type("one\ntwo");
            this.View.Select(0, 7);
            // Copy puts the document's \n breaks on the clipboard as Environment.NewLine, while
            // the document keeps \n.
            this.Click("mitCopy_Click");
            Assert.Equal("one" + System.Environment.NewLine + "two", Clipboard.GetText());
            this.View.Select(0, 3);
            this.Click("mitCut_Click");
            Assert.Equal("\ntwo", this.Tab.Document.Text);
            this.Click("mitPaste_Click");
            Assert.Equal("one\ntwo", this.Tab.Document.Text);
            // The history holds the copy and the cut but not the paste, newest first, each shown
            // by its first line: item 1 is the copied text shown as "one", and selecting it puts
            // the full text in the text box.
            ListBox list = this.Get<ListBox>("lbxClipboardHistory");
            Assert.Equal(2, list.Items.Count);
            Assert.Equal("one", list.Items[1]);
            list.SelectedIndex = 1;
            Assert.Equal("one" + System.Environment.NewLine + "two", this.Get<TextBox>("tbxClipboardHistory").Text);
            this.View.Select(0, 0);
            // Double-click inserts the selected entry at the caret with \n breaks, so "one\ntwo"
            // at offset 0 gives "one\ntwoone\ntwo".
            this.Click("lbxClipboardHistory_DoubleClick");
            Assert.Equal("one\ntwoone\ntwo", this.Tab.Document.Text);
            this.View.Select(0, 0);
            // Delete with an empty selection removes the one character after the caret, here the
            // leading "o".
            this.Click("mitDelete_Click");
            this.Click("mitSelectAll_Click");
            Assert.Equal("ne\ntwoone\ntwo", this.View.SelectedText);
        }

        [Fact]
        public void ClipboardKeysWorkOnTheSearchBox()
        {
            this.Type("editor");
            ToolStripTextBox box = this.Get<ToolStripTextBox>("tstbSearch");
            box.Focus();
            // After entering the search box, Select All, Cut and Paste act on it: the box goes
            // from "word" to "" to "wordword", the document stays "editor" and the cut text heads
            // the history.
            this.Click("tstbSearch_Enter");
            box.Text = "word";
            this.Click("mitSelectAll_Click");
            this.Click("mitCut_Click");
            Assert.Equal("", box.Text);
            this.Click("mitPaste_Click");
            this.Click("mitPaste_Click");
            Assert.Equal("wordword", box.Text);
            Assert.Equal("word", this.Get<ListBox>("lbxClipboardHistory").Items[0]);
            Assert.Equal("editor", this.Tab.Document.Text);
            this.Click("tstbSearch_Leave");
            this.Click("mitPaste_Click");
            Assert.Equal("editorword", this.Tab.Document.Text);
            TextBox filter = this.Get<TextBox>("tbxOpenFileFilter");
            // OnEnter is protected, so it is invoked by reflection to make the form route Paste
            // into the filter box instead of the document.
            typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(filter, new object[] { EventArgs.Empty });
            this.Click("mitPaste_Click");
            Assert.Equal("word", filter.Text);
            Assert.Equal("editorword", this.Tab.Document.Text);
        }

        [Fact]
        public void ExtendedListLeavesTheClipboardAlone()
        {
            // The Ex commands keep their own list, so the clipboard must still read "keep" after
            // copying "a" and cutting "b".
            Clipboard.SetText("keep");
            this.Type("abc");
            this.View.Select(0, 1);
            this.Click("mitCopyEx_Click");
            this.View.Select(1, 1);
            this.Click("mitCutEx_Click");
            Assert.Equal("ac", this.Tab.Document.Text);
            Assert.Equal("keep", Clipboard.GetText());
            ListBox list = this.Get<ListBox>("lbxEx");
            // The Ex list is newest first, with "b" at item 0 and "a" at item 1, and
            // double-clicking item 1 inserts "a" to give "aac".
            Assert.Equal("b", list.Items[0]);
            list.SelectedIndex = 1;
            Assert.Equal("a", this.Get<TextBox>("tbxEx").Text);
            this.Click("lbxEx_DoubleClick");
            Assert.Equal("aac", this.Tab.Document.Text);
        }

        [Fact]
        public void FixedPhrasesAreAddedMovedAndDeletedInTheSettings()
        {
            TabControl left = this.Get<TabControl>("tbcLeft");
            Settings settings = this.Get<Settings>("settings");
            // The phrase is added before the tab is shown, and selecting tpgFix must load it into
            // lbxFix.
            settings.FixedPhrases.Add("saved");
            left.SelectedTab = this.Get<TabPage>("tpgFix");
            Assert.True(this.Get<Button>("btnLeftAdd").Visible);
            ListBox list = this.Get<ListBox>("lbxFix");
            Assert.Equal("saved", list.Items[0]);
            this.Type("new");
            this.View.SelectAll();
            this.Click("btnLeftAdd_Click");
            Assert.Equal(new[] { "new", "saved" }, settings.FixedPhrases);
            // Add put "new" at the top; after Up and Down it ends below "saved" with the list
            // selection following it to index 1, and Delete removes that selected phrase.
            this.Click("btnLeftUp_Click");
            this.Click("btnLeftDown_Click");
            Assert.Equal(new[] { "saved", "new" }, settings.FixedPhrases);
            Assert.Equal(1, list.SelectedIndex);
            this.Click("btnLeftDelete_Click");
            Assert.Equal(new[] { "saved" }, settings.FixedPhrases);
            Assert.Single(list.Items);
            left.SelectedIndex = 0;
            Assert.False(this.Get<Button>("btnLeftAdd").Visible);
        }

        [Fact]
        public void JumpToLineAndOutOfRange()
        {
            this.Type("a\nb\nc");
            // JumpToLine takes a 1-based line while CaretLine is 0-based, so 2 gives 1; a line
            // past the third shows a message box and leaves the caret where it was.
            this.Call("JumpToLine", 2);
            Assert.Equal(1, this.View.CaretLine);
            this.Call("JumpToLine", 999);
            Assert.NotNull(this.lastMessageBox);
            Assert.Equal(1, this.View.CaretLine);
        }

        [Fact]
        public void StarsFollowTheSelectedLines()
        {
            this.Type("a\nb\nc\nd");
            this.View.Select(0, 6);
            this.Click("mitStar_Click_1");
            Assert.True(this.Tab.Document.IsStarred(2));
            Assert.False(this.Tab.Document.IsStarred(3));
            this.View.Select(2, 0);
            this.Click("mitStar_Click");
            Assert.False(this.Tab.Document.IsStarred(1));
            Assert.True(this.Tab.Document.IsStarred(0));
        }

        [Fact]
        public void IndentIsOneUndoStep()
        {
            this.Type("a\n\tb\nc\nd");
            // The selection 0..7 ends at the start of "d", so only the three lines above get one
            // tab each.
            this.View.Select(0, 7);
            this.Click("mitIndent_Click");
            Assert.Equal("\ta\n\t\tb\n\tc\nd", this.Tab.Document.Text);
            // Each remove strips at most one leading tab per line, so two are needed for "\t\tb",
            // and lines without a tab are left as they are.
            this.Click("mitIndentRemove_Click");
            this.Click("mitIndentRemove_Click");
            Assert.Equal("a\nb\nc\nd", this.Tab.Document.Text);
            // One undo reverts only the last remove, so each indent command is a single undo step
            // however many lines it changes.
            this.Click("mitUndo_Click");
            Assert.Equal("a\n\tb\nc\nd", this.Tab.Document.Text);
        }
    }
}
