/*
 * Tests the search bar: finding up and down from the caret, plain, Migemo and regular-expression
 * modes, replace and replace-all with their undo steps, incremental search, mode cycling and
 * button states. Prepare sets the text, puts the caret at 0, chooses the mode through
 * SetSearchMode and types the search text into the bar, so each test begins from a known document
 * state; Message reads the status bar, where not-found, error and count messages appear.
 */
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class SearchTests : FormTest
    {
        /// <summary>
        /// Mode 0 is plain text, 1 Migemo and 2 regular expression, as the tests below use them.
        /// </summary>
        private void Prepare(string text, string search, int mode = 0)
        {
            this.Tab.Document.SetText(text);
            this.View.Select(0, 0);
            this.Call("SetSearchMode", mode);
            this.Get<ToolStripTextBox>("tstbSearch").Text = search;
        }

        private string Message
        {
            get { return this.Get<ToolStripStatusLabel>("sslMessage").Text; }
        }

        [Fact]
        public void SearchDownAndUpFromTheCaretThenNotFound()
        {
            this.Prepare("abc abc", "abc");
            // From caret 0 the first search selects 0..3 and the second finds the match at 4.
            this.Click("mitSearchDown_Click");
            this.Click("mitSearchDown_Click");
            Assert.Equal(4, this.View.SelectionStart);
            this.Click("mitSearchUp_Click");
            Assert.Equal(0, this.View.SelectionStart);
            Assert.Equal(3, this.View.SelectionLength);
            // No match lies before 0, so a not-found message appears and the selection stays put.
            this.Click("mitSearchUp_Click");
            Assert.Equal("「abc」は見つかりません", this.Message);
            Assert.Equal(0, this.View.SelectionStart);
        }

        [Fact]
        public void EnterSearchesDownShiftEnterUp()
        {
            this.Prepare("x x x", "x");
            // The handler reads only the key, so the sender can be null.
            this.Call("tstbSearch_KeyDown", null, new KeyEventArgs(Keys.Enter));
            this.Call("tstbSearch_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.Equal(2, this.View.SelectionStart);
            this.Call("tstbSearch_KeyDown", null, new KeyEventArgs(Keys.Enter | Keys.Shift));
            Assert.Equal(0, this.View.SelectionStart);
        }

        [Fact]
        public void PlainModeTakesTheTextLiterallyRegularExpressionModeDoesNot()
        {
            this.Prepare("abc a.c", "a.c");
            this.Click("mitSearchDown_Click");
            // Plain mode treats '.' literally, so only "a.c" at 4 matches; in regex mode "abc" at
            // 0 matches first.
            Assert.Equal(4, this.View.SelectionStart);
            this.Prepare("abc a.c", "a.c", 2);
            this.Click("mitSearchDown_Click");
            Assert.Equal(0, this.View.SelectionStart);
        }

        [Fact]
        public void MigemoModeFindsJapaneseFromRomaji()
        {
            this.Prepare("これは検索です", "kensaku", 1);
            this.Click("mitSearchDown_Click");
            // Romaji "kensaku" matches 検索, which starts after the three characters of これは.
            Assert.Equal(3, this.View.SelectionStart);
            Assert.Equal("検索", this.View.SelectedText);
            this.Prepare("abc a.c", "a.c", 1);
            this.Click("mitSearchDown_Click");
            // Migemo mode also treats "a.c" literally here.
            Assert.Equal(4, this.View.SelectionStart);
        }

        [Fact]
        public void InvalidRegularExpressionGivesAMessage()
        {
            this.Prepare("a(b", "a(", 2);
            this.Click("mitSearchDown_Click");
            Assert.StartsWith("正規表現が正しくありません", this.Message);
            // A bad pattern selects nothing and reports the parse error in the status bar.
            Assert.Equal(0, this.View.SelectionLength);
        }

        [Fact]
        public void ReplaceFindsFirstThenReplacesTheMatchAndFindsTheNext()
        {
            this.Prepare("abc abc", "abc");
            this.Get<ToolStripTextBox>("tstbReplace").Text = "x";
            // With no match selected yet, the first Replace only finds one and leaves the text
            // unchanged.
            this.Click("tsbReplace_Click");
            Assert.Equal("abc abc", this.Tab.Document.Text);
            this.Call("tstbReplace_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.Equal("x abc", this.Tab.Document.Text);
            // The selected match is replaced, then the next "abc", now at 2, is found.
            Assert.Equal(2, this.View.SelectionStart);
            this.Tab.Document.Undo();
            Assert.Equal("abc abc", this.Tab.Document.Text);
        }

        [Fact]
        public void ReplaceAllIsOneUndoStepWithGroupsInRegularExpressionMode()
        {
            this.Prepare("a1 b2 c3", @"(\w)(\d)", 2);
            // "$2$1" swaps the two groups, so "a1" becomes "1a"; all three replacements undo
            // together in one step.
            this.Get<ToolStripTextBox>("tstbReplace").Text = "$2$1";
            this.Click("tsbReplaceAll_Click");
            Assert.Equal("1a 2b 3c", this.Tab.Document.Text);
            Assert.Equal("3件置換しました", this.Message);
            this.Tab.Document.Undo();
            Assert.Equal("a1 b2 c3", this.Tab.Document.Text);
        }

        [Fact]
        public void F4CyclesTheModesWithCheckMarks()
        {
            this.Call("SetSearchMode", 2);
            // From mode 2 the next mode wraps to 0, and the one after that is Migemo.
            this.Click("mitSearchMode_Click");
            Assert.Equal(0, this.Get<Settings>("settings").SearchMode);
            this.Click("mitSearchMode_Click");
            Assert.True(this.Get<ToolStripMenuItem>("mitSearchModeMigemo").Checked);
            Assert.False(this.Get<ToolStripMenuItem>("mitSearchModeNormal").Checked);
        }

        [Fact]
        public void IncrementalSearchStartsWhereTheCaretWas()
        {
            this.Prepare("ab ac ab", "");
            // Caret at 1, so "a" finds the next "a" at 3, not the one at 0.
            this.View.Select(1, 0);
            this.Click("mitSearchModeIncremental_Click");
            Assert.True(this.Get<ToolStripMenuItem>("mitSearchIncremental").Checked);
            ToolStripTextBox box = this.Get<ToolStripTextBox>("tstbSearch");
            box.Text = "a";
            Assert.Equal(3, this.View.SelectionStart);
            // Extending to "ab" rejects the "ac" at 3 and moves on to 6.
            box.Text = "ab";
            Assert.Equal(6, this.View.SelectionStart);
        }

        [Fact]
        public void ButtonsNeedSearchTextAndTheBarCheckFollowsTheBar()
        {
            this.Prepare("a", "");
            // With an empty search text the search and replace buttons are disabled.
            Assert.False(this.Get<ToolStripButton>("tsbReplaceAll").Enabled);
            this.Get<ToolStripTextBox>("tstbSearch").Text = "a";
            Assert.True(this.Get<ToolStripButton>("tsbSearchDown").Enabled);
            this.Click("tsbSearchClose_Click");
            Assert.False(this.Get<ToolStripMenuItem>("mitSearchBar").Checked);
            Assert.False(this.Get<Settings>("settings").SearchBar);
            // Opening replace shows the search bar again and checks its menu item.
            this.Click("mitReplace_Click");
            Assert.True(this.Get<ToolStrip>("tstSearch").Visible);
            Assert.True(this.Get<ToolStripMenuItem>("mitSearchBar").Checked);
        }

        [Fact]
        public void SelectedTextBecomesTheSearchTextAndTheNextIsFound()
        {
            this.Prepare("foo bar foo", "");
            this.View.Select(0, 3);
            this.Click("mitSearchSelectedText_Click");
            Assert.Equal("foo", this.Get<ToolStripTextBox>("tstbSearch").Text);
            // The selected "foo" at 0 becomes the search text and the search moves on to the next
            // "foo" at 8.
            Assert.Equal(8, this.View.SelectionStart);
        }
    }
}
