/*
 * Tests the left file pane: a fixed tree under "top" holds two folders, a nested folder and three
 * files with mixed extension case, and each test drives the pane through its private handlers.
 * Start picks the start-folder mode and folder before calling ShowStartFolder, and DoubleClick
 * selects a list item by text and fires the double-click handler, so navigation in these tests
 * follows the same path a user would take. The tests cover the drive list, folder history,
 * filters, starred folders and the pane's layout.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NEditor3.Tests
{
    public class LeftTests : FormTest
    {
        private readonly string top;

        public LeftTests()
        {
            this.top = Path.Combine(this.dir, "top");
            Directory.CreateDirectory(Path.Combine(this.top, "b"));
            Directory.CreateDirectory(Path.Combine(this.top, "a", "c"));
            // An empty .htm and an upper-case .TXT let the filter test show that matching ignores
            // case and file type.
            File.WriteAllText(Path.Combine(this.top, "y.htm"), "");
            File.WriteAllText(Path.Combine(this.top, "x.txt"), "テキスト");
            File.WriteAllText(Path.Combine(this.top, "z.TXT"), "");
        }

        private Settings Settings
        {
            get { return this.Get<Settings>("settings"); }
        }

        private string[] Items
        {
            get { return this.Get<ListView>("lvwOpenFile").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray(); }
        }

        private string NowFolder
        {
            get { return this.Get<TextBox>("tbxOpenFileNowFolder").Text; }
        }

        private void Start(string folder)
        {
            // Mode 2 makes ShowStartFolder open OpenFileFolder; mode 1, used below, opens
            // LastFolder instead.
            this.Settings.OpenFile = 2;
            this.Settings.OpenFileFolder = folder;
            this.Call("ShowStartFolder");
        }

        private void DoubleClick(string text)
        {
            // First throws if no item has that text; selecting the item first is needed because
            // the handler acts on the selection.
            this.Get<ListView>("lvwOpenFile").Items.Cast<ListViewItem>().First(item => item.Text == text).Selected = true;
            this.Click("lvwOpenFile_DoubleClick");
        }

        [Fact]
        public void TopLevelListsDrivesWithTheirImages()
        {
            this.Call("ShowStartFolder");
            ListView list = this.Get<ListView>("lvwOpenFile");
            Assert.Equal(DriveInfo.GetDrives().Select(drive => drive.Name), this.Items);
            // The drive named "/" is expected to show image 0; folders use 2, files 3 and starred
            // entries 4.
            Assert.Equal(0, list.Items.Cast<ListViewItem>().First(item => item.Text == "/").ImageIndex);
            Assert.Equal("", this.NowFolder);
            // At the top level there is no folder to star, so the star-add box is disabled.
            Assert.False(this.Get<CheckBox>("cbxOpenFileStarAdd").Enabled);
        }

        [Fact]
        public void StartsInLastFolderListingSubfoldersThenFiles()
        {
            this.Settings.OpenFile = 1;
            this.Settings.LastFolder = this.top;
            this.Call("ShowStartFolder");
            Assert.Equal(this.top, this.NowFolder);
            // Folders come first, then files, each group in name order.
            Assert.Equal(new[] { "a", "b", "x.txt", "y.htm", "z.TXT" }, this.Items);
            Assert.Equal(new[] { 2, 2, 3, 3, 3 }, this.Get<ListView>("lvwOpenFile").Items.Cast<ListViewItem>().Select(item => item.ImageIndex));
        }

        [Fact]
        public void MissingStartFolderShowsTopLevel()
        {
            // Entering "/" first sets LastFolder, so the later assertion proves a missing start
            // folder clears it to "" rather than leaving the old value.
            this.DoubleClick("/");
            this.Start(Path.Combine(this.dir, "none"));
            Assert.Equal("", this.NowFolder);
            Assert.Equal("", this.Settings.LastFolder);
        }

        [Fact]
        public void DoubleClickEntersFolderAndOpensFile()
        {
            this.Start(this.top);
            this.DoubleClick("a");
            Assert.Equal(Path.Combine(this.top, "a"), this.NowFolder);
            // Entering a folder also records it as LastFolder for the next start.
            Assert.Equal(Path.Combine(this.top, "a"), this.Settings.LastFolder);
            Assert.Equal(new[] { "c" }, this.Items);
            this.Click("btnUpperFolder_Click");
            this.DoubleClick("x.txt");
            Assert.Equal(Path.Combine(this.top, "x.txt"), this.Tab.FilePath);
        }

        [Fact]
        public void UpperFolderGoesToParentThenFromRootToTopLevel()
        {
            this.Start(Path.Combine(this.top, "a"));
            this.Click("btnUpperFolder_Click");
            Assert.Equal(this.top, this.NowFolder);
            // The parent of the root is the drive list, shown as an empty folder path; the move
            // still counts in history, enabling Back.
            this.Start("/");
            this.Click("btnUpperFolder_Click");
            Assert.Equal("", this.NowFolder);
            Assert.True(this.Get<Button>("btnBackFolder").Enabled);
        }

        [Fact]
        public void BackAndForwardWalkTheVisitedFoldersAndANewMoveDropsForward()
        {
            Button back = this.Get<Button>("btnBackFolder");
            Button forward = this.Get<Button>("btnForwardFolder");
            // History here runs top level, top, top/a, top/a/c; three Backs reach the top level
            // and disable Back, while Forward stays enabled.
            this.Start(this.top);
            this.DoubleClick("a");
            this.DoubleClick("c");
            this.Click("btnBackFolder_Click");
            this.Click("btnBackFolder_Click");
            Assert.Equal(this.top, this.NowFolder);
            this.Click("btnBackFolder_Click");
            Assert.Equal("", this.NowFolder);
            Assert.False(back.Enabled);
            Assert.True(forward.Enabled);
            this.Click("btnForwardFolder_Click");
            this.Click("btnForwardFolder_Click");
            Assert.Equal(Path.Combine(this.top, "a"), this.NowFolder);
            // Forward is still possible because top/a/c lies ahead.
            Assert.True(forward.Enabled);
            // A new move while history has forward entries drops them, so Forward becomes
            // disabled; Back then walks top/a, then top.
            this.Click("btnUpperFolder_Click");
            Assert.False(forward.Enabled);
            this.Click("btnBackFolder_Click");
            Assert.Equal(Path.Combine(this.top, "a"), this.NowFolder);
            this.Click("btnBackFolder_Click");
            Assert.Equal(this.top, this.NowFolder);
        }

        [Fact]
        public void FilterShowsOnlyMatchingFilesWhileChecked()
        {
            // The '+' and parentheses in this name check that filter patterns treat them
            // literally.
            File.WriteAllText(Path.Combine(this.top, "a+b(1).txt.bak"), "");
            this.Start(this.top);
            this.Get<TextBox>("tbxOpenFileFilter").Text = "*.txt";
            // Folders always stay; "*.txt" keeps x.txt and z.TXT, since the match ignores case.
            Assert.Equal(new[] { "a", "b", "x.txt", "z.TXT" }, this.Items);
            this.Get<TextBox>("tbxOpenFileFilter").Text = "?.HTM; a+b(1).*";
            // Patterns are separated by ';' with spaces allowed, and '?' matches one character, so
            // "?.HTM" keeps y.htm.
            Assert.Equal(new[] { "a", "b", "a+b(1).txt.bak", "y.htm" }, this.Items);
            this.Get<CheckBox>("cbxOpenFileFilter").Checked = false;
            // Unchecking the filter shows all six entries: two folders and four files.
            Assert.Equal(6, this.Items.Length);
        }

        [Fact]
        public void StarFolderFollowsTheFolderAndListsInStarView()
        {
            CheckBox starAdd = this.Get<CheckBox>("cbxOpenFileStarAdd");
            this.Start(this.top);
            // Checking star-add stores the current folder in StarFolders.
            starAdd.Checked = true;
            Assert.Equal(new[] { this.top }, this.Settings.StarFolders);
            this.DoubleClick("a");
            // The check box reflects whether the folder now shown is starred, so it clears inside
            // the unstarred "a" and returns on Back.
            Assert.False(starAdd.Checked);
            this.Click("btnBackFolder_Click");
            Assert.True(starAdd.Checked);
            Assert.Equal(new[] { this.top }, this.Settings.StarFolders);
            // Star view lists the starred folders instead of folder contents, with image 4.
            this.Get<CheckBox>("cbxOpenFileStar").Checked = true;
            Assert.Equal(new[] { this.top }, this.Items);
            Assert.Equal(4, this.Get<ListView>("lvwOpenFile").Items[0].ImageIndex);
            // Unstarring the shown folder removes it from the settings and empties the star view
            // at once.
            starAdd.Checked = false;
            Assert.Empty(this.Settings.StarFolders);
            Assert.Empty(this.Items);
        }

        [Fact]
        public void ColumnFillsTheListWidth()
        {
            ListView list = this.Get<ListView>("lvwOpenFile");
            this.Get<Panel>("pnlLeft").Width += 50;
            // The size-changed handler is called directly after widening the panel; it is expected
            // to set column 0 to the list's client width.
            this.Click("lvwOpenFile_SizeChanged");
            Assert.Equal(list.ClientSize.Width, list.Columns[0].Width);
        }

        [Fact]
        public void ViewMenuHidesAndShowsThePane()
        {
            this.Click("mitLeft_Click");
            Assert.False(this.Get<Panel>("pnlLeft").Visible);
            Assert.False(this.Get<Splitter>("splLeft").Visible);
            Assert.False(this.Get<ToolStripMenuItem>("mitLeft").Checked);
            // Hiding the pane through the menu is persisted in the LeftPane setting.
            Assert.False(this.Settings.LeftPane);
            this.Click("mitLeft_Click");
            Assert.True(this.Get<Panel>("pnlLeft").Visible);
            Assert.True(this.Get<Splitter>("splLeft").Visible);
        }

        [Fact]
        public void CloseButtonFoldsThePaneToItsSideButtonsAndBack()
        {
            Panel left = this.Get<Panel>("pnlLeft");
            int width = left.Width;
            this.Click("btnLeftClose_Click");
            Assert.False(this.Get<Panel>("pnlLeftMain").Visible);
            // Folding leaves the left panel exactly as wide as its side-button strip and hides the
            // splitter; a second click restores the earlier width.
            Assert.Equal(this.Get<Panel>("pnlLeftSide").Width, left.Width);
            Assert.False(this.Get<Splitter>("splLeft").Visible);
            this.Click("btnLeftClose_Click");
            Assert.True(this.Get<Panel>("pnlLeftMain").Visible);
            Assert.Equal(width, left.Width);
            Assert.True(this.Get<Splitter>("splLeft").Visible);
        }
    }
}
