/*
 * Runs the left pane's file browser and keeps the pane shown, hidden or folded. Navigation goes
 * through MoveFolder, which records history, or through the back and forward handlers, which only
 * move the history index. Both paths end in ShowFolder, which sets openFileFolder and relists
 * through ListOpenFile. ListOpenFile rebuilds the list view from one of three sources and then
 * resyncs the path box, star checkbox and history buttons, so it must run after every change of
 * folder, filter or star mode. Double-clicking feeds an item's stored path back into navigation or
 * into OpenFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// ファイルタブの今のフォルダ。"" は最上階
        /// </summary>
        private string openFileFolder = "";
        /// <summary>
        /// Visited folders, oldest first; entries after folderHistoryIndex are the forward history.
        /// The list starts empty with index -1, so the first MoveFolder sets the index to 0.
        /// </summary>
        private List<string> folderHistory = new List<string>();
        private int folderHistoryIndex = -1;
        /// <summary>
        /// Set while ListOpenFile changes the star-add checkbox, so the checkbox's CheckedChanged
        /// handler can tell that change from a user click and does not add or remove a star.
        /// </summary>
        private bool openFileStarAddShowing;
        /// <summary>
        /// True while the pane is folded to its side strip; leftWidth then holds the width to
        /// restore on unfolding.
        /// </summary>
        private bool leftFolded;
        private int leftWidth;

        /// <summary>
        /// 起動時のフォルダ (OpenFile: 0 最上階、1 前回終了時、2 指定フォルダ) を表示する
        /// </summary>
        private void ShowStartFolder()
        {
            string folder = this.settings.OpenFile == 1 ? this.settings.LastFolder : this.settings.OpenFile == 2 ? this.settings.OpenFileFolder : "";
            // A saved folder that no longer exists falls back to the top level, which lists
            // drives.
            this.MoveFolder(Directory.Exists(folder) ? folder : "");
        }

        /// <summary>
        /// フォルダへ移動して戻る履歴に入れる (先の進む履歴は消える)
        /// </summary>
        private void MoveFolder(string folder)
        {
            // Drops every entry after the current one. Example: with history [A, B, C] at index 1
            // (B), moving to D removes C, appends D and sets the index to 2, so Forward becomes
            // disabled.
            this.folderHistory.RemoveRange(this.folderHistoryIndex + 1, this.folderHistory.Count - this.folderHistoryIndex - 1);
            this.folderHistory.Add(folder);
            this.folderHistoryIndex++;
            this.ShowFolder(folder);
        }

        /// <summary>
        /// Shows a folder without touching history, which lets back and forward call it directly.
        /// The folder is stored as LastFolder so the next start can return to it.
        /// </summary>
        private void ShowFolder(string folder)
        {
            this.openFileFolder = folder;
            this.settings.LastFolder = folder;
            // Unchecking star mode fires cbxOpenFileStar_CheckedChanged, which relists.
            // ListOpenFile is therefore called directly only when no such event will fire, so the
            // folder is listed once.
            if (this.cbxOpenFileStar.Checked)
            {
                this.cbxOpenFileStar.Checked = false;
            }
            else
            {
                this.ListOpenFile();
            }
        }

        /// <summary>
        /// 最上階 (ドライブ)、フォルダ (サブフォルダ、ファイル)、スターフォルダのどれかを一覧にする
        /// </summary>
        private void ListOpenFile()
        {
            this.lvwOpenFile.BeginUpdate();
            this.lvwOpenFile.Items.Clear();
            // Each branch passes the path as Tag and an image index. The double-click handler
            // treats index 3 as a file and any other index as a folder or drive to move into.
            try
            {
                if (this.cbxOpenFileStar.Checked)
                {
                    foreach (string folder in this.settings.StarFolders)
                    {
                        this.AddOpenFileItem(folder, folder, 4);
                    }
                }
                else if (this.openFileFolder == "")
                {
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        this.AddOpenFileItem(drive.Name, drive.Name, GetDriveImage(drive.DriveType));
                    }
                }
                else
                {
                    // Both arrays are read before anything is added, so an unreadable folder
                    // leaves the list empty rather than half filled.
                    string[] folders = Directory.GetDirectories(this.openFileFolder);
                    string[] files = Directory.GetFiles(this.openFileFolder);
                    // Folders come first, then files, each sorted by name ignoring case in the
                    // current culture.
                    Array.Sort(folders, StringComparer.CurrentCultureIgnoreCase);
                    Array.Sort(files, StringComparer.CurrentCultureIgnoreCase);
                    foreach (string folder in folders)
                    {
                        this.AddOpenFileItem(Path.GetFileName(folder), folder, 2);
                    }
                    foreach (string file in files)
                    {
                        // The filter applies to files only; folders are always listed so
                        // navigation stays possible.
                        if (!this.cbxOpenFileFilter.Checked || MatchFilter(this.tbxOpenFileFilter.Text, Path.GetFileName(file)))
                        {
                            this.AddOpenFileItem(Path.GetFileName(file), file, 3);
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                this.ShowMessage("フォルダを読めません: " + this.openFileFolder);
            }
            // Runs after the catch too, so the buttons and boxes match openFileFolder even when
            // its contents could not be read.
            this.lvwOpenFile.EndUpdate();
            // Makes the single column span the list's client width again after the refill.
            this.lvwOpenFile_SizeChanged(this.lvwOpenFile, EventArgs.Empty);
            this.tbxOpenFileNowFolder.Text = this.openFileFolder;
            this.openFileStarAddShowing = true;
            // The star checkbox shows whether the current folder is starred. It is disabled at the
            // top level, where there is no folder to star.
            this.cbxOpenFileStarAdd.Checked = this.settings.StarFolders.Contains(this.openFileFolder);
            this.openFileStarAddShowing = false;
            this.cbxOpenFileStarAdd.Enabled = this.openFileFolder != "";
            // Back needs an entry before the index, and Forward needs one after it.
            this.btnBackFolder.Enabled = this.folderHistoryIndex > 0;
            this.btnForwardFolder.Enabled = this.folderHistoryIndex < this.folderHistory.Count - 1;
        }

        /// <summary>
        /// Tag keeps the full path for navigation, while Text shows just the name for folders and
        /// files, or the full path for drives and stars.
        /// </summary>
        private void AddOpenFileItem(string text, string path, int image)
        {
            ListViewItem item = this.lvwOpenFile.Items.Add(text, image);
            item.Tag = path;
            item.ToolTipText = path;
        }

        /// <summary>
        /// Maps a drive type to its image index in the list view; all unlisted types share 7.
        /// </summary>
        private static int GetDriveImage(DriveType type)
        {
            switch (type)
            {
                case DriveType.Fixed:
                    return 0;
                case DriveType.Removable:
                    return 1;
                case DriveType.CDRom:
                    return 5;
                case DriveType.Network:
                    return 6;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// ファイル名が ; 区切りのワイルドカード (* ?) のどれかに合うか。パターンがなければすべて合う
        /// </summary>
        private static bool MatchFilter(string patterns, string name)
        {
            // Stays true only if every ;-separated piece is blank, so an empty filter box shows
            // all files.
            bool empty = true;
            foreach (string pattern in patterns.Split(';'))
            {
                if (pattern.Trim() == "")
                {
                    continue;
                }
                empty = false;
                // Each pattern is escaped so that dots and brackets match literally. The escaped
                // wildcards then become regex ones, and the whole name must match. Example: "
                // *.txt" trims to *.txt, becomes ^.*\.txt$ and matches README.TXT because case is
                // ignored.
                if (Regex.IsMatch(name, "^" + Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return empty;
        }

        /// <summary>
        /// Only moves the index. The button is enabled only when an earlier entry exists, so the
        /// index never drops below 0.
        /// </summary>
        private void btnBackFolder_Click(object sender, EventArgs e)
        {
            this.folderHistoryIndex--;
            this.ShowFolder(this.folderHistory[this.folderHistoryIndex]);
        }

        private void btnForwardFolder_Click(object sender, EventArgs e)
        {
            this.folderHistoryIndex++;
            this.ShowFolder(this.folderHistory[this.folderHistoryIndex]);
        }

        /// <summary>
        /// At a drive root GetDirectoryName returns null, which becomes the top level listing
        /// drives.
        /// </summary>
        private void btnUpperFolder_Click(object sender, EventArgs e)
        {
            if (this.openFileFolder != "")
            {
                this.MoveFolder(Path.GetDirectoryName(this.openFileFolder) ?? "");
            }
        }

        private void cbxOpenFileFilter_CheckedChanged(object sender, EventArgs e)
        {
            this.ListOpenFile();
        }

        /// <summary>
        /// Relists on each keystroke only while filtering is on; otherwise the text has no effect
        /// until the filter is checked.
        /// </summary>
        private void tbxOpenFileFilter_TextChanged(object sender, EventArgs e)
        {
            if (this.cbxOpenFileFilter.Checked)
            {
                this.cbxOpenFileFilter_CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// Adds or removes the current folder in the starred set, and relists when the star list
        /// itself is on screen.
        /// </summary>
        private void cbxOpenFileStarAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.openFileStarAddShowing)
            {
                return;
            }
            if (this.cbxOpenFileStarAdd.Checked)
            {
                this.settings.StarFolders.Add(this.openFileFolder);
            }
            else
            {
                this.settings.StarFolders.Remove(this.openFileFolder);
            }
            if (this.cbxOpenFileStar.Checked)
            {
                this.ListOpenFile();
            }
        }

        private void cbxOpenFileStar_CheckedChanged(object sender, EventArgs e)
        {
            this.ListOpenFile();
        }

        private void lvwOpenFile_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvwOpenFile.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = this.lvwOpenFile.SelectedItems[0];
            if (item.ImageIndex == 3)
            {
                this.OpenFile((string) item.Tag);
            }
            else
            {
                this.MoveFolder((string) item.Tag);
            }
        }

        private void lvwOpenFile_SizeChanged(object sender, EventArgs e)
        {
            this.lvwOpenFile.Columns[0].Width = this.lvwOpenFile.ClientSize.Width;
        }

        /// <summary>
        /// 左ペインとスプリッタを settings.LeftPane に合わせる
        /// </summary>
        private void ShowLeftPane()
        {
            this.mitLeft.Checked = this.settings.LeftPane;
            this.pnlLeft.Visible = this.settings.LeftPane;
            this.splLeft.Visible = this.settings.LeftPane && !this.leftFolded;
        }

        private void mitLeft_Click(object sender, EventArgs e)
        {
            // Toggles the setting and reapplies the menu check, pane and splitter from it.
            this.settings.LeftPane = !this.settings.LeftPane;
            this.ShowLeftPane();
        }

        /// <summary>
        /// 左ペインをサイドのボタンだけにたたむ / 戻す
        /// </summary>
        private void btnLeftClose_Click(object sender, EventArgs e)
        {
            this.leftFolded = !this.leftFolded;
            if (this.leftFolded)
            {
                // The width is saved only when folding, before the pane shrinks to the side
                // strip's width; unfolding restores it.
                this.leftWidth = this.pnlLeft.Width;
            }
            this.pnlLeftMain.Visible = !this.leftFolded;
            this.pnlLeft.Width = this.leftFolded ? this.pnlLeftSide.Width : this.leftWidth;
            this.btnLeftClose.Image = this.imlLeftOpenClose.Images[this.leftFolded ? 1 : 0];
            this.ShowLeftPane();
        }
    }
}
