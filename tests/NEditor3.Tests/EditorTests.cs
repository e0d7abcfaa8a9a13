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
            this.Key(Keys.Left);
            this.Key(Keys.Back);
            this.Key(Keys.Home);
            this.Key(Keys.Delete);
            Assert.Equal("abc\n語", this.Tab.Document.Text);
            this.Key(Keys.Up);
            this.Key(Keys.Shift | Keys.End);
            Assert.Equal("abc", this.View.SelectedText);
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

        [Fact]
        public void StarsFollowInsertedAndDeletedLines()
        {
            EditorDocument document = new EditorDocument();
            document.SetText("a\nb\nc\nd");
            document.ToggleStar(1);
            document.ToggleStar(3);
            document.Replace(0, 0, "new\n", "入力");
            Assert.True(document.IsStarred(2));
            Assert.True(document.IsStarred(4));
            Assert.False(document.IsStarred(1));
            document.Replace(document.GetOffset(1, 1), 2, "", "削除");
            Assert.Equal("new\na\nc\nd", document.Text);
            Assert.False(document.IsStarred(2));
            Assert.True(document.IsStarred(3));
            document.ToggleStar(3);
            Assert.False(document.IsStarred(3));
            document.ToggleStar(2);
            document.Replace(document.GetOffset(1, 0), 3, "\ta\n\tc", "インデント");
            Assert.True(document.IsStarred(2));
        }
    }
}
