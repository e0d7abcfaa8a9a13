/*
 * Checks line wrapping, split views and highlighting (emphasis) rules on the editor view and the
 * form's menus. EditorView's private rows list and static Wrap method are reached by reflection.
 * The other tests use menu handlers and named methods on the form. Wrap returns the character
 * offset where each row starts, so the expected lists read as row starts within the line.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class ViewTests : FormTest
    {
        private int RowCount(EditorView view)
        {
            // The number of visible rows after wrapping is the count of the private rows
            // collection.
            return ((ICollection) typeof(EditorView).GetField("rows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).Count;
        }

        private static List<int> Wrap(string line, int width, bool wordWrap, bool point, bool brackets)
        {
            return (List<int>) typeof(EditorView).GetMethod("Wrap", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { line, width, wordWrap, point, brackets });
        }

        [Fact]
        public void WrapMenuRewrapsViewsWithChecks()
        {
            this.View.ReplaceSelection(new string('a', 30), "入力");
            // Thirty characters wrapped at width 10 give rows starting at 0, 10 and 20, so three
            // rows.
            this.Call("WrapAt", "10");
            Assert.Equal(3, this.RowCount(this.View));
            Assert.True(this.Get<ToolStripMenuItem>("mitWrapPos").Checked);
            this.Click("mitWrapNone_Click");
            Assert.Equal(1, this.RowCount(this.View));
            Assert.True(this.Get<ToolStripMenuItem>("mitWrapNone").Checked);
            this.Click("mitWrapPoint_Click");
            Assert.True(this.Get<ToolStripMenuItem>("mitWrapPoint").Checked);
            // Text that is not a positive integer is rejected with a message, and WrapMode is
            // expected to remain 0.
            this.Call("WrapAt", "x");
            Assert.Equal("1以上の整数を入力してください。", this.lastMessageBox);
            Assert.Equal(0, this.Get<Settings>("settings").WrapMode);
        }

        [Fact]
        public void WrapKeepsWordsAndPunctuationOffLineStarts()
        {
            // Without word wrap "hello world" breaks at exactly 8 characters. With word wrap it
            // breaks at 6, where "world" begins.
            Assert.Equal(new[] { 0, 8 }, Wrap("hello world", 8, false, false, false));
            Assert.Equal(new[] { 0, 6 }, Wrap("hello world", 8, true, false, false));
            // Three full-width characters fill width 6, so the break falls at 3. With the
            // punctuation flag the break moves back to 2, so "、" does not start the second row.
            Assert.Equal(new[] { 0, 3 }, Wrap("あいう、え", 6, false, false, false));
            Assert.Equal(new[] { 0, 2 }, Wrap("あいう、え", 6, false, true, false));
            // A break at 3 would start the row with the closing bracket, so the bracket flag moves
            // it back to 2.
            Assert.Equal(new[] { 0, 2 }, Wrap("「あい」え", 6, false, false, true));
            // The tab after "a" is expected to fill the rest of the 4-column row, so "bc" starts
            // at offset 2.
            Assert.Equal(new[] { 0, 2 }, Wrap("a\tbc", 4, false, false, false));
        }

        [Fact]
        public void DivideShowsViewsThatFollowEachOther()
        {
            this.Click("mitDivideVertical_Click");
            Assert.Equal(2, this.Tab.Views.Count);
            Assert.True(this.Get<ToolStripMenuItem>("mitDivideVertical").Checked);
            EditorView other = this.Tab.Views[1];
            other.ReplaceSelection("abc", "入力");
            this.Tab.Views[0].Select(0, 0);
            this.Tab.Views[0].ReplaceSelection("x", "入力");
            // Both views share one document, so inserting "x" at offset 0 in the first view moves
            // the second view's caret from 3 to 4.
            Assert.Equal(4, other.CaretOffset);
            this.Click("mitDivideQuad_Click");
            Assert.Equal(4, this.Tab.Views.Count);
            this.Click("mitNew_Click");
            // A new tab starts undivided, so the menu check moves back to None.
            Assert.True(this.Get<ToolStripMenuItem>("mitDivideNone").Checked);
            this.Click("mitDivideNone_Click");
            Assert.Single(this.Tab.Views);
        }

        [Fact]
        public void EmphasisMenuSetsTheTabRules()
        {
            ToolStripMenuItem menu = this.Get<ToolStripMenuItem>("mitEmphasis");
            Assert.Equal(2, menu.DropDownItems.Count);
            menu.DropDownItems[1].PerformClick();
            Assert.Equal("HTML", this.Tab.Emphasis.Name);
            Assert.Same(this.Tab.Emphasis, this.Tab.ActiveView.Emphasis);
            Assert.True(((ToolStripMenuItem) menu.DropDownItems[1]).Checked);
            // An upper-case ".HTM" name is expected to resolve to the same rule object the menu
            // selected.
            Assert.Same(this.Tab.Emphasis, this.Call("FindEmphasis", "a.HTM"));
            menu.DropDownItems[0].PerformClick();
            Assert.Null(this.Tab.Emphasis);
            string path = Path.Combine(this.dir, "test.n3e");
            // The file holds only a version line and yields no menu entry, so the menu keeps its
            // two items.
            File.WriteAllText(path, "ver.2\r\n");
            this.Get<Settings>("settings").EmphasisFiles = new[] { "html.n3e", path };
            this.Call("BuildEmphasisMenu");
            Assert.Equal(2, menu.DropDownItems.Count);
        }
    }
}
