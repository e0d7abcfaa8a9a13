/*
 * Drives EditorView through its protected OnKeyDown and OnKeyPress methods, called by reflection,
 * to check typed text, editing keys, overwrite mode, the status labels and the tab title. It also
 * follows line stars through deletions, line splits, joins, undo and redo, and checks that edits
 * which change nothing add no undo step and leave the tab unmodified.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class EditorTests : FormTest
    {
        private void Key(Keys key)
        {
            typeof(EditorView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.View, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Each character gets its own OnKeyPress call, as typing would.
        /// </summary>
        private void Type(string text)
        {
            foreach (char c in text)
            {
                typeof(EditorView).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.View, new object[] { new KeyPressEventArgs(c) });
            }
        }

        [Fact]
        public void TypingAndEditingKeysChangeTheTextAndStatus()
        {
            this.Type("abc");
            this.Key(Keys.Enter);
            this.Type("日本語");
            // Left then Back removes 本, and Home then Delete removes 日, leaving "abc\n語".
            this.Key(Keys.Left);
            this.Key(Keys.Back);
            this.Key(Keys.Home);
            this.Key(Keys.Delete);
            Assert.Equal("abc\n語", this.Tab.Document.Text);
            this.Key(Keys.Up);
            this.Key(Keys.Shift | Keys.End);
            Assert.Equal("abc", this.View.SelectedText);
            // Insert turns on overwrite: "x" replaces the selected "abc", and "y" at the line
            // start replaces "x"; the status then shows the 1-based line and column "1 , 2" and
            // the mode 上書, and the title's " *" marks the tab modified.
            this.Key(Keys.Insert);
            this.Type("x");
            Assert.Equal("x\n語", this.Tab.Document.Text);
            this.Key(Keys.Home);
            this.Type("y");
            Assert.Equal("y\n語", this.Tab.Document.Text);
            Assert.Equal("1 , 2", this.Get<ToolStripStatusLabel>("sslCaretPosition").Text);
            Assert.Equal("上書", this.Get<ToolStripStatusLabel>("sslCaretMode").Text);
            Assert.Equal("無題1 *", this.Tab.Text);
        }

        /// <summary>
        /// Returns the 0-based indexes of starred lines, in order.
        /// </summary>
        private int[] Stars()
        {
            EditorDocument document = this.Tab.Document;
            return Enumerable.Range(0, document.Lines.Count).Where(document.IsStarred).ToArray();
        }

        [Fact]
        public void StarsFollowTheirLinesThroughDeletionsUndoAndRedo()
        {
            EditorDocument document = this.Tab.Document;
            document.SetText("one\ntwo\nthree\nfour\nfive\nsix");
            document.ToggleStar(1);
            document.ToggleStar(3);
            document.ToggleStar(4);
            this.View.Select(document.GetOffset(2, 0), 0);
            // Deleting the whole line "three" moves the stars of four and five up, so {1,3,4}
            // becomes {1,2,3}; deleting "two" next takes its star with it.
            this.Key(Keys.Shift | Keys.Down);
            this.Key(Keys.Delete);
            Assert.Equal(new[] { 1, 2, 3 }, this.Stars());
            this.View.Select(document.GetOffset(1, 0), 0);
            this.Key(Keys.Shift | Keys.Down);
            this.Key(Keys.Delete);
            Assert.Equal("one\nfour\nfive\nsix", document.Text);
            Assert.Equal(new[] { 1, 2 }, this.Stars());
            this.Click("mitUndo_Click");
            Assert.Equal(new[] { 1, 2, 3 }, this.Stars());
            this.View.Select(document.GetOffset(2, 0), 0);
            // Enter at the start of "four" puts an empty line above it, so the stars of four and
            // five move down to 3 and 4.
            this.Key(Keys.Enter);
            Assert.Equal(new[] { 1, 3, 4 }, this.Stars());
            this.Click("mitUndo_Click");
            Assert.Equal(new[] { 1, 2, 3 }, this.Stars());
            this.Click("mitRedo_Click");
            Assert.Equal(new[] { 1, 3, 4 }, this.Stars());
            this.View.Select(document.GetOffset(0, 3), 0);
            this.Key(Keys.Delete);
            Assert.Equal(new[] { 2, 3 }, this.Stars());
            this.Click("mitUndo_Click");
            Assert.Equal(new[] { 1, 3, 4 }, this.Stars());
        }

        [Fact]
        public void EditsThatChangeNothingAreNotRecorded()
        {
            // None of these edits changes the text, so only the ReplaceSelection is counted, and
            // Back at the start after saving leaves the title without " *".
            this.Key(Keys.Back);
            this.Key(Keys.Delete);
            this.Click("mitInsertSigunature_Click");
            this.View.ReplaceSelection("abc", "入力");
            this.View.SelectAll();
            this.Click("mitChangeTextBtoS_Click");
            this.Key(Keys.End);
            this.Key(Keys.Delete);
            Assert.Equal(1, this.Tab.Document.UndoCount);
            this.Tab.Document.SetSaved();
            this.Key(Keys.Home);
            this.Key(Keys.Back);
            Assert.Equal("無題1", this.Tab.Text);
        }
    }
}
