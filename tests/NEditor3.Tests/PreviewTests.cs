/*
 * Tests printing and the HTML preview. The print test drives the PrintDocument from
 * CreatePrintDocument by hand: it calls the protected OnBeginPrint once, then OnPrintPage with a
 * new page on a bitmap until HasMorePages turns false, counting pages. The preview tests move the
 * browser pane between bottom and right, close it, and check that the auto-refresh timer saves the
 * edited file on each tick and rejects bad intervals.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class PreviewTests : FormTest
    {
        [Fact]
        public void PrintDocumentPrintsTheTabOverPages()
        {
            // Sixty lines of fifty wide characters give enough text to span several pages of the
            // 650 by 900 margin area used below.
            this.View.ReplaceSelection(string.Join("\n", Enumerable.Repeat(new string('あ', 50), 60)), "入力");
            int pages = 0;
            using (PrintDocument document = (PrintDocument) this.Call("CreatePrintDocument", this.Tab))
            using (Bitmap bitmap = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                MethodInfo onPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic);
                // OnBeginPrint must run first so the document can set up its print state before
                // the first page.
                typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { new PrintEventArgs() });
                PrintPageEventArgs args;
                do
                {
                    // Fresh event args per page, since HasMorePages is read back from the args
                    // each handler call sets.
                    args = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings());
                    onPrintPage.Invoke(document, new object[] { args });
                    pages++;
                }
                while (args.HasMorePages);
            }
            // A range rather than an exact count, since the page count depends on the font
            // measurements of the drawing surface.
            Assert.InRange(pages, 3, 5);
        }

        [Fact]
        public void PreviewPanesOpenBelowAndRightAndClose()
        {
            this.Click("mitViewHTMLPreviewBottom_Click");
            WebBrowser browser = this.Get<WebBrowser>("webPreview");
            // Bottom placement puts the browser in pnlRightBase docked at the bottom.
            Assert.Same(this.Get<Panel>("pnlRightBase"), browser.Parent);
            Assert.Equal(DockStyle.Bottom, browser.Dock);
            Assert.True(this.Get<ToolStripMenuItem>("mitViewHTMLPreviewBottom").Checked);
            this.Click("mitViewHTMLPreviewRight_Click");
            // The field is re-read because switching sides may replace the browser control.
            browser = this.Get<WebBrowser>("webPreview");
            Assert.Same(this.Get<Panel>("pnlTop"), browser.Parent);
            Assert.Equal(DockStyle.Right, this.Get<Splitter>("splPreview").Dock);
            Assert.False(this.Get<ToolStripMenuItem>("mitViewHTMLPreviewBottom").Checked);
            this.Click("mitViewHTMLPreviewRight_Click");
            // Choosing the side already in use closes the preview, clears the field and leaves
            // pnlTop with only its other control.
            Assert.Null(this.Get<WebBrowser>("webPreview"));
            Assert.Single(this.Get<Panel>("pnlTop").Controls);
        }

        [Fact]
        public void AutoRefreshSavesTheChangedFile()
        {
            string path = Path.Combine(this.dir, "a.html");
            this.Tab.FilePath = path;
            this.View.ReplaceSelection("<p>1</p>", "入力");
            this.Click("mitViewHTMLPreviewBottom_Click");
            this.Click("mitViewHTMLPreviewAutoSave_Click");
            this.Click("mitViewHTMLPreviewAutoRefresh_Click");
            // The argument is seconds; "2" becomes a 2000 ms interval and appears in the menu
            // text.
            this.Call("SetPreviewAutoRefreshTime", "2");
            Timer timer = this.Get<Timer>("timerHTMLPreviewAutoRefreshTime");
            Assert.True(timer.Enabled);
            Assert.Equal(2000, timer.Interval);
            Assert.Equal("自動的に更新するまでの時間：2秒(&T)", this.Get<ToolStripMenuItem>("mitViewHTMLPreviewAutoRefreshTime").Text);
            this.View.ReplaceSelection("<p>2</p>", "入力");
            // Firing the tick by hand saves the document, so the file holds both inserted
            // paragraphs.
            this.Click("timerHTMLPreviewAutoRefreshTime_Tick");
            Assert.Equal("<p>1</p><p>2</p>", File.ReadAllText(path));
            this.Call("SetPreviewAutoRefreshTime", "0");
            Assert.Equal("1以上の整数を入力してください。", this.lastMessageBox);
            // Cleared so the next assertion proves a new message was shown.
            this.lastMessageBox = null;
            // 3,000,000 seconds would be 3,000,000,000 ms, above the largest int; this is expected
            // to be rejected and the interval to stay 2000.
            this.Call("SetPreviewAutoRefreshTime", "3000000");
            Assert.Equal("1以上の整数を入力してください。", this.lastMessageBox);
            Assert.Equal(2000, timer.Interval);
        }
    }
}
