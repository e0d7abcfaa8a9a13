/*
 * Tests text information and conversion commands: character, byte and line counts for the whole
 * text or the selection, width and kana conversions called directly on strings, conversion of a
 * selection through the menu handlers, and inserting a file, a signature or the date at the caret.
 * Convert invokes a private string-to-string method by name, so the conversion rules are checked
 * apart from the editor; the other tests set document text and selection first, then fire the
 * handler.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class PengTests : FormTest
    {
        private const string Sample = "ｱｲｳ abc あいう アイウ ＡＢＣ";

        private string Convert(string method, string text)
        {
            return (string) this.Call(method, text);
        }

        [Fact]
        public void AllTextInformationCountsInTheSaveEncodingAndLineEnd()
        {
            // Counts depend on the tab's save encoding and line end, so both are set before the
            // menu opens.
            this.Tab.Document.SetText("ab\nあ");
            this.Tab.SaveCode = 0;
            this.Tab.SaveLineEnd = 0;
            ToolStripMenuItem item = this.Get<ToolStripMenuItem>("mitAllText");
            // The handler fills the drop-down of the item passed as sender, which is why it gets
            // the menu item.
            this.Click("mitAllText_DropDownOpening", item);
            Assert.Equal("文字数 4", item.DropDownItems[0].Text);
            Assert.Equal("バイト数 6", item.DropDownItems[1].Text);
            Assert.Equal("行数 2", item.DropDownItems[2].Text);
            this.Tab.SaveCode = 22;
            this.Click("mitAllText_DropDownOpening", item);
            // With save code 22 the handler is expected to report via the message box instead, and
            // the message names ISO-8859-10.
            Assert.Contains("ISO-8859-10", this.lastMessageBox);
        }

        [Fact]
        public void SelectedTextInformationFillsTheContextMenu()
        {
            this.Tab.Document.SetText("ab\nあい\nc");
            this.Tab.SaveCode = 4;
            this.Tab.SaveLineEnd = 2;
            // Select(1, 4) in "ab\nあい\nc" covers "b\nあい": four characters over two lines.
            this.View.Select(1, 4);
            ToolStripMenuItem item = this.Get<ToolStripMenuItem>("cmsEditorPengSelectedText");
            this.Click("mitSelectedText_DropDownOpening", item);
            Assert.Equal("文字数 4", item.DropDownItems[0].Text);
            Assert.Equal("バイト数 8", item.DropDownItems[1].Text);
            Assert.Equal("行数 2", item.DropDownItems[2].Text);
        }

        [Fact]
        public void ConversionRules()
        {
            // Full width changes half-width kana, ASCII letters and spaces, and leaves hiragana
            // alone.
            Assert.Equal("アイウ　ａｂｃ　あいう　アイウ　ＡＢＣ", this.Convert("ToFullWidth", Sample));
            Assert.Equal("ｱｲｳ abc あいう ｱｲｳ ABC", this.Convert("ToHalfWidth", Sample));
            // Hiragana conversion turns katakana of either width into hiragana and leaves Latin
            // letters unchanged.
            Assert.Equal("あいう abc あいう あいう ＡＢＣ", this.Convert("ToHiragana", Sample));
            Assert.Equal("ｱｲｳ abc アイウ アイウ ＡＢＣ", this.Convert("ToKatakana", Sample));
            // Half-width voiced and semi-voiced marks join the preceding kana, and half-width
            // punctuation maps to its full-width form both ways.
            Assert.Equal("ガパヴ。「ー」", this.Convert("ToFullWidth", "ｶﾞﾊﾟｳﾞ｡｢ｰ｣"));
            Assert.Equal("ｶﾞﾊﾟｳﾞ｡｢ｰ｣", this.Convert("ToHalfWidth", "ガパヴ。「ー」"));
        }

        [Fact]
        public void ConversionKeepsTheResultSelectedAndUndoesInOneStep()
        {
            this.Tab.Document.SetText("x" + Sample);
            this.View.Select(1, Sample.Length);
            // The upper-case command changes only ASCII "abc" here; the full-width "ＡＢＣ" is
            // already upper case.
            this.Click("mitChangeTextStoB_Click");
            Assert.Equal("xｱｲｳ ABC あいう アイウ ＡＢＣ", this.Tab.Document.Text);
            this.Click("mitChangeTextBtoS_Click");
            // The converted text stays selected, so the next command acts on the same span, and
            // lower-casing covers full-width letters too.
            Assert.Equal("ｱｲｳ abc あいう アイウ ａｂｃ", this.View.SelectedText);
            this.Click("mitChangeTextFtoH_Click");
            Assert.Equal(1, this.View.SelectionStart);
            Assert.Equal("ｱｲｳ abc あいう ｱｲｳ abc", this.View.SelectedText);
            // One Undo reverts only the last conversion, proving each conversion is a single undo
            // step.
            this.Tab.Document.Undo();
            Assert.Equal("xｱｲｳ abc あいう アイウ ａｂｃ", this.Tab.Document.Text);
        }

        [Fact]
        public void InsertFileDetectsTheEncoding()
        {
            string path = Path.Combine(this.dir, "sjis.txt");
            // Code page 932 bytes with CRLF: the inserted text is expected decoded and with its
            // line end turned into "\n".
            File.WriteAllBytes(path, Encoding.GetEncoding(932).GetBytes("日本語\r\n"));
            this.Tab.Document.SetText("[]");
            this.View.Select(1, 0);
            this.Call("InsertFile", path);
            Assert.Equal("[日本語\n]", this.Tab.Document.Text);
            File.WriteAllBytes(path, Encoding.UTF8.GetBytes("ü"));
            // The caret sits after the first inserted text, so the UTF-8 "ü" lands right after the
            // newline.
            this.Call("InsertFile", path);
            Assert.Equal("[日本語\nü]", this.Tab.Document.Text);
        }

        [Fact]
        public void SignatureAndDateAreInsertedAtTheCaret()
        {
            this.Get<Settings>("settings").Signature = "--\r\n名前";
            this.Click("mitInsertSigunature_Click");
            // The signature's CRLF is stored as "\n", as in file insertion.
            Assert.Equal("--\n名前", this.Tab.Document.Text);
            this.Tab.Document.SetText("");
            this.Click("mitInsertDate_Click");
            Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d$", this.Tab.Document.Text);
            Assert.Equal(DateTime.Now.Year.ToString(), this.Tab.Document.Text.Substring(0, 4));
        }
    }
}
