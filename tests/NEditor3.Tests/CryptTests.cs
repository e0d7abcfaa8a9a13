using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class CryptTests : FormTest
    {
        private readonly Encoding shiftJis = Encoding.GetEncoding(932);

        [Fact]
        public void SaveCryptWritesEncryptedTextAndKeepsPassword()
        {
            string path = Path.Combine(this.dir, "a.txt");
            this.Tab.FilePath = path;
            this.View.ReplaceSelection("秘密\n二行目", "入力");
            this.Call("SaveTab", this.Tab, path);
            Assert.True((bool) this.Call("SaveCrypt", this.Tab, "pass", false));
            Assert.Empty(this.Get<Settings>("settings").HistoryFiles);
            byte[] data = File.ReadAllBytes(path);
            Assert.DoesNotContain("秘密", this.shiftJis.GetString(data));
            Assert.Equal("秘密\r\n二行目", this.shiftJis.GetString((byte[]) this.Call("Decrypt", data, "pass")));
            Assert.Equal("pass", this.Tab.Password);
            Assert.False(this.Tab.Document.Modified);
        }

        [Fact]
        public void OpenCryptNeedsTheRightPassword()
        {
            string path = Path.Combine(this.dir, "b.txt");
            File.WriteAllBytes(path, (byte[]) this.Call("Encrypt", this.shiftJis.GetBytes("暗号\r\nです"), "pass"));
            Assert.Null(this.Call("OpenTab", path, -1, "wrong"));
            Assert.NotNull(this.lastMessageBox);
            Assert.Equal(1, this.Get<TabControl>("tbcEditor").TabCount);
            EditorTabPage tab = (EditorTabPage) this.Call("OpenTab", path, -1, "pass");
            Assert.Equal("暗号\nです", tab.Document.Text);
            Assert.Equal("pass", tab.Password);
        }
    }
}
