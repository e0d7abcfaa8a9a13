/*
 * Opens, decodes, saves and closes the editor's tab documents, and keeps the encoding, line-end
 * and history menus in step with the selected tab. Opening goes OpenFile → OpenTab → ReadTab,
 * which reads the bytes, decrypts them when the tab has a password, detects or applies an encoding
 * number, and loads the text. Saving goes SaveFile → SaveTab → EncodeText, which uses the tab's
 * SaveCode and SaveLineEnd, where -1 falls back to what was read. Encoding numbers index codeNames
 * and line-end numbers index lineEnds. In the menu arrays, item i stands for number i - 1, so item
 * 0 means "original" or "auto". Every path that changes the current tab ends in
 * tbcEditor_SelectedIndexChanged, which refreshes the menus and status and records previousTab for
 * RemoveTab.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// OptionDialog の cmbSaveCode と同じ順の文字コード名
        /// </summary>
        private static readonly string[] codeNames = { "Shift_JIS", "Shift_JIS_2004", "EUC-JIS-2004(>EUC-JP)", "UTF-8(=UTF-8N)", "UTF-8(BOM付)", "UTF-16LE", "UTF-16LE(BOM付)", "UTF-16BE", "UTF-16BE(BOM付)", "UTF-32LE", "UTF-32LE(BOM付)", "UTF-32BE", "UTF-32BE(BOM付)", "ISO-8859-1", "ISO-8859-2", "ISO-8859-3", "ISO-8859-4", "ISO-8859-5", "ISO-8859-6", "ISO-8859-7", "ISO-8859-8", "ISO-8859-9", "ISO-8859-10", "ISO-8859-11", "ISO-8859-13", "ISO-8859-14", "ISO-8859-15", "ISO-8859-16" };

        /// <summary>
        /// Indexed by line-end number: 0 is CR+LF, 1 is CR and 2 is LF, the values DetectLineEnd
        /// returns and SaveLineEnd holds when it is not -1.
        /// </summary>
        private static readonly string[] lineEnds = { "\r\n", "\r", "\n" };

        /// <summary>
        /// Only ever incremented, so closing an untitled tab never frees its number for reuse.
        /// </summary>
        private int untitledCount;
        /// <summary>
        /// The tab last handled by tbcEditor_SelectedIndexChanged, kept so a real change of
        /// selection can be told from a repeated call.
        /// </summary>
        private EditorTabPage activeTab;
        /// <summary>
        /// The tab selected before activeTab; RemoveTab returns to it when TabCloseMove is 0, and
        /// it is cleared when that tab is removed.
        /// </summary>
        private EditorTabPage previousTab;
        /// <summary>
        /// The tab under the left button at MouseDown, set back to null on MouseUp or MouseLeave;
        /// while it is set, MouseMove reorders tabs.
        /// </summary>
        private EditorTabPage dragTab;

        private EditorTabPage CurrentTab
        {
            get { return this.tbcEditor.SelectedTab as EditorTabPage; }
        }

        private EditorView CurrentView
        {
            get { return this.CurrentTab == null ? null : this.CurrentTab.ActiveView; }
        }

        /// <summary>
        /// 自動判別と28の文字コードで開き直すメニュー (cmbSaveCode の順)
        /// </summary>
        private ToolStripMenuItem[] CodeReopenItems
        {
            // A new array on each call; the index of a clicked item minus one gives the encoding
            // number, so Auto maps to -1, which ReadTab treats as auto-detect.
            get { return new[] { this.mitCodeReopenAuto, this.mitCodeReopenShiftJIS, this.mitCodeReopenShiftJIS2004, this.mitCodeReopenEUCJP, this.mitCodeReopenUTF8, this.mitCodeReopenUTF8BOM, this.mitCodeReopenUTF16LE, this.mitCodeReopenUTF16LEBOM, this.mitCodeReopenUTF16BE, this.mitCodeReopenUFT16BEBOM, this.mitCodeReopenUTF32LE, this.mitCodeReopenUTF32LEBOM, this.mitCodeReopenUTF32BE, this.mitCodeReopenUTF32BEBOM, this.mitCodeReopenISO88591, this.mitCodeReopenISO88592, this.mitCodeReopenISO88593, this.mitCodeReopenISO88594, this.mitCodeReopenISO88595, this.mitCodeReopenISO88596, this.mitCodeReopenISO88597, this.mitCodeReopenISO88598, this.mitCodeReopenISO88599, this.mitCodeReopenISO885910, this.mitCodeReopenISO885911, this.mitCodeReopenISO885913, this.mitCodeReopenISO885914, this.mitCodeReopenISO885915, this.mitCodeReopenISO885916 }; }
        }

        /// <summary>
        /// 元の文字コードと28の保存する文字コードのメニュー (cmbSaveCode の順)
        /// </summary>
        private ToolStripMenuItem[] CodeSaveItems
        {
            get { return new[] { this.mitCodeSaveOriginal, this.mitCodeSaveShiftJIS, this.mitCodeSaveShiftJIS2004, this.mitCodeSaveEUCJP, this.mitCodeSaveUTF8, this.mitCodeSaveUTF8BOM, this.mitCodeSaveUTF16LE, this.mitCodeSaveUTF16LEBOM, this.mitCodeSaveUTF16BE, this.mitCodeSaveUTF16BEBOM, this.mitCodeSaveUTF32LE, this.mitCodeSaveUTF32LEBOM, this.mitCodeSaveUTF32BE, this.mitCodeSaveUTF32BEBOM, this.mitCodeSaveISO88591, this.mitCodeSaveISO88592, this.mitCodeSaveISO88593, this.mitCodeSaveISO88594, this.mitCodeSaveISO88595, this.mitCodeSaveISO88596, this.mitCodeSaveISO88597, this.mitCodeSaveISO88598, this.mitCodeSaveISO88599, this.mitCodeSaveISO885910, this.mitCodeSaveISO885911, this.mitCodeSaveISO885913, this.mitCodeSaveISO885914, this.mitCodeSaveISO885915, this.mitCodeSaveISO885916 }; }
        }

        private ToolStripMenuItem[] CodeLineItems
        {
            // Item i stands for line-end number i - 1, so Original is -1 and CRLF, CR and LF are 0
            // to 2, matching lineEnds.
            get { return new[] { this.mitCodeLineOriginal, this.mitCodeLineCRLF, this.mitCodeLineCR, this.mitCodeLineLF }; }
        }

        /// <summary>
        /// 新しい空のタブを追加して選択する
        /// </summary>
        private EditorTabPage AddTab()
        {
            // A new tab saves in the fixed encoding and line end when the settings fix them, and
            // otherwise in Shift_JIS (0) with CR+LF (0).
            EditorTabPage tab = new EditorTabPage(this.settings, this.cmsEditor);
            tab.UntitledNumber = ++this.untitledCount;
            tab.SaveCode = this.settings.SaveCodeFixed ? this.settings.SaveCodeNumber : 0;
            tab.SaveLineEnd = this.settings.SaveCRLFFixed ? this.settings.SaveCRLFNumber : 0;
            tab.StatusChanged += (sender, e) => this.UpdateStatus();
            tab.DragEnter += this.Form1_DragEnter;
            tab.DragDrop += this.Form1_DragDrop;
            this.tbcEditor.TabPages.Add(tab);
            this.tbcEditor.SelectedTab = tab;
            // Called directly so the menus, status and previousTab/activeTab are refreshed for the
            // new tab straight away.
            this.tbcEditor_SelectedIndexChanged(this.tbcEditor, EventArgs.Empty);
            this.Form1_Activated(this, EventArgs.Empty);
            return tab;
        }

        /// <summary>
        /// ファイルを開いてタブを返す。code は cmbSaveCode の番号、-1 は自動判別
        /// </summary>
        private EditorTabPage OpenFile(string path, int code = -1)
        {
            return this.OpenTab(path, code, null);
        }

        /// <summary>
        /// ファイルを開いてタブを返す (password があれば復号する)。開けなければnull
        /// </summary>
        private EditorTabPage OpenTab(string path, int code, string password)
        {
            // Paths are made absolute and compared without case, so "a.txt" and "C:\dir\A.TXT" for
            // the same file select the existing tab instead of opening it twice.
            path = Path.GetFullPath(path);
            foreach (EditorTabPage open in this.tbcEditor.TabPages)
            {
                if (string.Equals(open.FilePath, path, StringComparison.OrdinalIgnoreCase))
                {
                    this.tbcEditor.SelectedTab = open;
                    return open;
                }
            }
            EditorTabPage before = this.CurrentTab;
            EditorTabPage tab = this.AddTab();
            tab.FilePath = path;
            tab.Password = password;
            tab.Emphasis = this.FindEmphasis(path);
            // For an opened file, -1 means "save as read", unless the settings fix the save
            // encoding or line end.
            if (!this.settings.SaveCodeFixed)
            {
                tab.SaveCode = -1;
            }
            if (!this.settings.SaveCRLFFixed)
            {
                tab.SaveLineEnd = -1;
            }
            // On a read failure the half-built tab is removed and disposed, and the selection goes
            // back to the tab that was current before.
            if (!this.ReadTab(tab, code))
            {
                this.tbcEditor.TabPages.Remove(tab);
                tab.Dispose();
                if (before != null)
                {
                    this.tbcEditor.SelectedTab = before;
                }
                return null;
            }
            return tab;
        }

        /// <summary>
        /// タブのファイルを code の文字コード (-1 は自動判別) で読み込む
        /// </summary>
        private bool ReadTab(EditorTabPage tab, int code)
        {
            byte[] data;
            try
            {
                // A CryptographicException from Decrypt is taken as a wrong password; IO and
                // access errors are reported with the path. Either way the tab's text stays
                // unchanged, so a failed reopen keeps the old contents.
                data = File.ReadAllBytes(tab.FilePath);
                if (tab.Password != null)
                {
                    data = Decrypt(data, tab.Password);
                }
            }
            catch (CryptographicException)
            {
                this.ShowMessageBox("パスワードが違います。");
                return false;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                this.ShowMessageBox(tab.FilePath + " を開けません。\n" + e.Message);
                return false;
            }
            if (code == -1)
            {
                code = DetectCode(data);
            }
            string text;
            try
            {
                // GetString keeps a leading BOM as U+FEFF, so it is stripped below; otherwise it
                // would reappear as text and be written again on save.
                text = GetEncoding(code).GetString(data);
            }
            catch (NotSupportedException e)
            {
                this.ShowMessageBox(e.Message);
                return false;
            }
            if (text.Length > 0 && text[0] == '\uFEFF')
            {
                text = text.Substring(1);
            }
            // ReadCode holds the number actually used, which is the detected one when code was -1,
            // so later "original" saves and Reopen reuse it.
            tab.ReadCode = code;
            tab.ReadLineEnd = DetectLineEnd(text);
            tab.Document.SetText(text);
            this.AddHistory(tab);
            this.tbcEditor_SelectedIndexChanged(this.tbcEditor, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// BOM、正しいUTF-8、EUC-JPかShift_JISのバイトの並びで文字コードを決める
        /// </summary>
        private static int DetectCode(byte[] data)
        {
            // The UTF-32LE BOM (FF FE 00 00) is tested before the UTF-16LE BOM (FF FE) because it
            // starts with the same two bytes. The returned numbers are codeNames indexes: 10
            // UTF-32LE with BOM, 12 UTF-32BE with BOM, 4 UTF-8 with BOM, 6 and 8 UTF-16LE and BE
            // with BOM.
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xFE && data[2] == 0 && data[3] == 0)
            {
                return 10;
            }
            if (data.Length >= 4 && data[0] == 0 && data[1] == 0 && data[2] == 0xFE && data[3] == 0xFF)
            {
                return 12;
            }
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                return 4;
            }
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE)
            {
                return 6;
            }
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF)
            {
                return 8;
            }
            // Pure 7-bit data, including an empty file, is treated as Shift_JIS (0) before the
            // UTF-8 test, which would also accept it.
            if (data.All(b => b < 0x80))
            {
                return 0;
            }
            try
            {
                // A throwing UTF-8 decoder rejects any invalid sequence, so getting through it
                // means the bytes are valid UTF-8 (3).
                new UTF8Encoding(false, true).GetString(data);
                return 3;
            }
            catch (ArgumentException)
            {
            }
            // Scans the bytes as EUC: lead 0x8F needs two trail bytes, 0x8E or 0xA1-0xFE need one,
            // and each trail byte must be 0xA1-0xFE. Any other high byte, a bad trail byte or a
            // sequence cut off at the end gives Shift_JIS (0). For example, A4 A2 passes and
            // returns 2, while 82 A0 fails at the lead byte and returns 0.
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] < 0x80)
                {
                    continue;
                }
                int trail = data[i] == 0x8F ? 2 : data[i] == 0x8E || data[i] >= 0xA1 && data[i] <= 0xFE ? 1 : 0;
                if (trail == 0 || i + trail >= data.Length)
                {
                    return 0;
                }
                for (int j = 1; j <= trail; j++)
                {
                    if (data[i + j] < 0xA1 || data[i + j] == 0xFF)
                    {
                        return 0;
                    }
                }
                i += trail;
            }
            return 2;
        }

        /// <summary>
        /// 最初の改行 (0 CR+LF、1 CR、2 LF)。改行がなければ CR+LF
        /// </summary>
        private static int DetectLineEnd(string text)
        {
            // Only the first line break decides the result. "a\r\nb" gives 0, "a\rb" gives 1 and
            // "a\nb" gives 2. A CR at the very end gives 1 because no LF can follow it, and text
            // with no break gives 0.
            int index = text.IndexOfAny(new[] { '\r', '\n' });
            if (index < 0 || text[index] == '\r' && index + 1 < text.Length && text[index + 1] == '\n')
            {
                return 0;
            }
            return text[index] == '\r' ? 1 : 2;
        }

        /// <summary>
        /// タブの文章をその文字コードと改行で書き込む (パスワードがあれば暗号化)。成功すると未変更になり履歴に入る
        /// </summary>
        private bool SaveTab(EditorTabPage tab, string path)
        {
            byte[] data;
            try
            {
                data = this.EncodeText(tab, tab.Document.Text);
            }
            catch (NotSupportedException e)
            {
                this.ShowMessageBox(e.Message);
                return false;
            }
            // Encryption is applied after encoding, so the password covers the exact bytes
            // written, BOM included.
            if (tab.Password != null)
            {
                data = Encrypt(data, tab.Password);
            }
            try
            {
                File.WriteAllBytes(path, data);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                this.ShowMessageBox(path + " に保存できません。\n" + e.Message);
                return false;
            }
            tab.FilePath = Path.GetFullPath(path);
            // After a successful write, an explicit save choice becomes the read value, so a later
            // "original" save or Reopen uses what was just written. -1 leaves the read value as it
            // was.
            tab.ReadCode = tab.SaveCode == -1 ? tab.ReadCode : tab.SaveCode;
            tab.ReadLineEnd = tab.SaveLineEnd == -1 ? tab.ReadLineEnd : tab.SaveLineEnd;
            tab.Document.SetSaved();
            this.AddHistory(tab);
            this.tbcEditor_SelectedIndexChanged(this.tbcEditor, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// タブを保存する。ファイルがないか newName のときは保存ダイアログで名前を聞く
        /// </summary>
        private bool SaveFile(EditorTabPage tab, bool newName)
        {
            // An existing path is saved in place. Otherwise the tab is selected so the user can
            // see which document the dialog is for, and an untitled tab starts the dialog in an
            // empty directory.
            if (tab.FilePath != null && !newName)
            {
                return this.SaveTab(tab, tab.FilePath);
            }
            this.tbcEditor.SelectedTab = tab;
            this.saveFileDialog.InitialDirectory = tab.FilePath == null ? "" : Path.GetDirectoryName(tab.FilePath);
            this.saveFileDialog.FileName = tab.FileName;
            if (this.saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            return this.SaveTab(tab, this.saveFileDialog.FileName);
        }

        /// <summary>
        /// タブのファイルを履歴の先頭に入れる (履歴の設定がオンのときだけ、10件まで)。暗号化したファイルは履歴から外す
        /// </summary>
        private void AddHistory(EditorTabPage tab)
        {
            if (!this.settings.History)
            {
                return;
            }
            // Removing the path first, without regard to case, keeps entries unique. An encrypted
            // file is removed and not put back. With 10 entries, a new path makes 11 and the
            // oldest is trimmed.
            this.settings.HistoryFiles.RemoveAll(file => string.Equals(file, tab.FilePath, StringComparison.OrdinalIgnoreCase));
            if (tab.Password == null)
            {
                this.settings.HistoryFiles.Insert(0, tab.FilePath);
            }
            if (this.settings.HistoryFiles.Count > 10)
            {
                this.settings.HistoryFiles.RemoveRange(10, this.settings.HistoryFiles.Count - 10);
            }
        }

        /// <summary>
        /// タブの文字 (ファイル名、TabFolderNameによるフォルダ、変更時の*) とウィンドウのタイトル
        /// </summary>
        private void UpdateTabTexts()
        {
            List<EditorTabPage> tabs = this.tbcEditor.TabPages.Cast<EditorTabPage>().ToList();
            foreach (EditorTabPage tab in tabs)
            {
                string text = tab.FileName;
                // TabFolderName 1 always prefixes the parent folder's name, 0 does so only when
                // another tab has the same file name, and other values never do; untitled tabs are
                // never prefixed. For example, "C:\a\x.txt" becomes "a\x.txt".
                if (tab.FilePath != null && (this.settings.TabFolderName == 1 || this.settings.TabFolderName == 0 && tabs.Any(other => other != tab && string.Equals(other.FileName, tab.FileName, StringComparison.OrdinalIgnoreCase))))
                {
                    text = Path.Combine(Path.GetFileName(Path.GetDirectoryName(tab.FilePath)), text);
                }
                tab.Text = text + (tab.Document.Modified ? " *" : "");
            }
            this.Text = this.CurrentTab == null ? "NEditor3" : this.CurrentTab.FileName + " - NEditor3";
        }

        /// <summary>
        /// 文字コードと改行のチェック、ファイルのあるときだけ使えるメニュー
        /// </summary>
        private void UpdateCodeMenu()
        {
            EditorTabPage tab = this.CurrentTab;
            ToolStripMenuItem[] saveItems = this.CodeSaveItems;
            for (int i = 0; i < saveItems.Length; i++)
            {
                // Menu item i is checked when i - 1 equals the tab's number. SaveCode 3 checks
                // item 4 (UTF-8), and SaveCode -1 checks the "original" item.
                saveItems[i].Checked = i - 1 == tab.SaveCode;
            }
            ToolStripMenuItem[] lineItems = this.CodeLineItems;
            for (int i = 0; i < lineItems.Length; i++)
            {
                lineItems[i].Checked = i - 1 == tab.SaveLineEnd;
            }
            // Reopen and the "original" choices need a file that was read, so they are disabled
            // for untitled tabs.
            bool file = tab.FilePath != null;
            this.mitReopen.Enabled = file;
            this.mitCodeReopen.Enabled = file;
            this.mitCodeSaveOriginal.Enabled = file;
            this.mitCodeLineOriginal.Enabled = file;
        }

        /// <summary>
        /// cmbSaveCode の順の28の文字コード。この環境にないものは名前を書いた NotSupportedException
        /// </summary>
        private static Encoding GetEncoding(int code)
        {
            switch (code)
            {
                // Codes 0 and 1 both use code page 932; code 2 uses code page 51932.
                case 0:
                case 1:
                    return Encoding.GetEncoding(932);
                case 2:
                    return Encoding.GetEncoding(51932);
                case 3:
                case 4:
                    // Only code 4 writes a BOM; code 3 writes none.
                    return new UTF8Encoding(code == 4);
                case 5:
                case 6:
                case 7:
                case 8:
                    // Higher numbers are big-endian and even numbers carry a BOM: 5 is LE without
                    // a BOM, 6 is LE with one, 7 is BE without and 8 is BE with. The UTF-32 cases
                    // 9 to 12 follow the same pattern.
                    return new UnicodeEncoding(code >= 7, code % 2 == 0);
                case 9:
                case 10:
                case 11:
                case 12:
                    return new UTF32Encoding(code >= 11, code % 2 == 0);
            }
            try
            {
                // Codes 13 and above are looked up by their codeNames entry. Failure is rethrown
                // as NotSupportedException naming the encoding, which callers show in a message
                // box.
                return Encoding.GetEncoding(codeNames[code].ToLowerInvariant());
            }
            catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
            {
                throw new NotSupportedException(codeNames[code] + " はこの環境では使えない文字コードです。");
            }
        }

        /// <summary>
        /// タブの保存する文字コードと改行で文章をバイト列にする
        /// </summary>
        private byte[] EncodeText(EditorTabPage tab, string text)
        {
            // A -1 save choice falls back to the read value, and Math.Max turns a remaining -1
            // into 0, i.e. Shift_JIS and CR+LF.
            int code = tab.SaveCode == -1 ? tab.ReadCode : tab.SaveCode;
            int lineEnd = tab.SaveLineEnd == -1 ? tab.ReadLineEnd : tab.SaveLineEnd;
            Encoding encoding = GetEncoding(Math.Max(code, 0));
            // The preamble adds BOM bytes only for the BOM variants built above. Every "\n"
            // becomes the chosen line end, so with line end 1, "a\nb" is written as "a\rb".
            return encoding.GetPreamble().Concat(encoding.GetBytes(text.Replace("\n", lineEnds[Math.Max(lineEnd, 0)]))).ToArray();
        }

        /// <summary>
        /// 変更されたタブなら保存するか聞く (はいは保存)。キャンセルされればfalse
        /// </summary>
        private bool ConfirmClose(EditorTabPage tab)
        {
            if (!tab.Document.Modified)
            {
                return true;
            }
            this.tbcEditor.SelectedTab = tab;
            // Yes saves, and returns false if that save fails or its dialog is cancelled; No
            // discards the changes; Cancel returns false.
            DialogResult result = this.ShowMessageBox(tab.FileName + " は変更されています。保存しますか?", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Yes)
            {
                return this.SaveFile(tab, false);
            }
            return result == DialogResult.No;
        }

        /// <summary>
        /// 全てのタブについて ConfirmClose。一つでもキャンセルされればfalse (Form1_FormClosing も使う)
        /// </summary>
        private bool ConfirmCloseAll()
        {
            // All stops at the first false, so tabs after a cancelled one are not asked. The list
            // is a snapshot of the tabs taken before any prompt.
            return this.tbcEditor.TabPages.Cast<EditorTabPage>().ToList().All(this.ConfirmClose);
        }

        /// <summary>
        /// タブを除き、TabCloseMove のタブを選ぶ。最後のタブなら新しい空のタブを開く
        /// </summary>
        private void RemoveTab(EditorTabPage tab)
        {
            int index = this.tbcEditor.TabPages.IndexOf(tab);
            // The next tab is chosen and selected before removal, so the tab control never chooses
            // a neighbour on its own. With TabCloseMove 0 the previous tab is used if it is still
            // open. Otherwise the first tab moves right, TabCloseMove 2 moves right unless the tab
            // is last, and all other cases move left.
            if (tab == this.CurrentTab && this.tbcEditor.TabCount > 1)
            {
                EditorTabPage next;
                if (this.settings.TabCloseMove == 0 && this.previousTab != null && this.previousTab != tab && this.tbcEditor.TabPages.Contains(this.previousTab))
                {
                    next = this.previousTab;
                }
                else if (index == 0 || this.settings.TabCloseMove == 2 && index + 1 < this.tbcEditor.TabCount)
                {
                    next = (EditorTabPage) this.tbcEditor.TabPages[index + 1];
                }
                else
                {
                    next = (EditorTabPage) this.tbcEditor.TabPages[index - 1];
                }
                this.tbcEditor.SelectedTab = next;
            }
            this.tbcEditor.TabPages.Remove(tab);
            tab.Dispose();
            if (this.previousTab == tab)
            {
                this.previousTab = null;
            }
            // At least one tab is always kept, so closing the last one leaves a fresh empty tab.
            if (this.tbcEditor.TabCount == 0)
            {
                this.AddTab();
            }
        }

        /// <summary>
        /// タブを閉じる (変更されていれば保存を聞く)
        /// </summary>
        private void CloseTab(EditorTabPage tab)
        {
            if (this.ConfirmClose(tab))
            {
                this.RemoveTab(tab);
            }
        }

        /// <summary>
        /// 開き直す (変更されていれば聞く)。code -1 は自動判別
        /// </summary>
        private void ReopenTab(int code)
        {
            EditorTabPage tab = this.CurrentTab;
            if (tab.FilePath == null)
            {
                return;
            }
            // Reopening reads the file again with the tab's stored password, and discards unsaved
            // edits only after OK.
            if (tab.Document.Modified && this.ShowMessageBox(tab.FileName + " は変更されています。変更を捨てて開き直しますか?", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            this.ReadTab(tab, code);
        }

        /// <summary>
        /// タブの見出しの上にあるタブ。なければnull
        /// </summary>
        private EditorTabPage TabAt(System.Drawing.Point point)
        {
            for (int i = 0; i < this.tbcEditor.TabCount; i++)
            {
                // GetTabRect uses the tab control's client coordinates, so callers pass points
                // already in that space.
                if (this.tbcEditor.GetTabRect(i).Contains(point))
                {
                    return (EditorTabPage) this.tbcEditor.TabPages[i];
                }
            }
            return null;
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            if (this.CurrentView != null)
            {
                this.CurrentView.Focus();
            }
        }

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string path in (string[]) e.Data.GetData(DataFormats.FileDrop))
                {
                    this.OpenFile(path);
                }
            }
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Each path in args is opened in order; if none opens, an empty tab is added so a
            // current tab exists.
            foreach (string path in this.args)
            {
                this.OpenFile(path);
            }
            if (this.tbcEditor.TabCount == 0)
            {
                this.AddTab();
            }
        }

        private void mitAfterTab_Click(object sender, EventArgs e)
        {
            // Wraps from the last tab back to the first.
            this.tbcEditor.SelectedIndex = (this.tbcEditor.SelectedIndex + 1) % this.tbcEditor.TabCount;
        }

        private void mitCodeLineOriginal_Click(object sender, EventArgs e)
        {
            // Shared by all line-end items: Original gives -1 and CRLF, CR and LF give 0 to 2.
            this.CurrentTab.SaveLineEnd = Array.IndexOf(this.CodeLineItems, sender) - 1;
            this.UpdateCodeMenu();
        }

        private void mitCodeReopenAuto_Click(object sender, EventArgs e)
        {
            this.ReopenTab(Array.IndexOf(this.CodeReopenItems, sender) - 1);
        }

        private void mitCodeReopen_EnabledChanged(object sender, EventArgs e)
        {
            // While the reopen menu is disabled for an untitled tab, its encoding items are
            // hidden.
            foreach (ToolStripItem item in this.mitCodeReopen.DropDownItems)
            {
                item.Visible = this.mitCodeReopen.Enabled;
            }
        }

        private void mitCodeSaveOriginal_Click(object sender, EventArgs e)
        {
            // Shared by all save-encoding items: Original gives -1 and the others give codeNames
            // indexes 0 to 27.
            this.CurrentTab.SaveCode = Array.IndexOf(this.CodeSaveItems, sender) - 1;
            this.UpdateCodeMenu();
        }

        private void mitHistoryItemsClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem) sender;
            // The item's position in its menu minus one is used as the history index, so the
            // menu's first item is not a history entry. A missing file is removed from the history
            // instead of being opened.
            string path = this.settings.HistoryFiles[item.Owner.Items.IndexOf(item) - 1];
            if (!File.Exists(path))
            {
                this.ShowMessageBox(path + " が見つかりません。履歴から削除します。");
                this.settings.HistoryFiles.Remove(path);
                return;
            }
            this.OpenFile(path);
        }

        private void mitHistory_DropDownOpening(object sender, EventArgs e)
        {
            this.ShowHistoryItems(this.mitHistory.DropDownItems, this.settings.HistoryFiles.Count, i => this.settings.HistoryFiles[i]);
        }

        private void mitNewHTML_Click(object sender, EventArgs e)
        {
            EditorTabPage tab = this.AddTab();
            string charset;
            try
            {
                // AddTab never leaves SaveCode at -1, so the index is valid. An encoding the
                // system lacks falls back to "shift_jis" in the meta tag.
                charset = GetEncoding(tab.SaveCode).WebName;
            }
            catch (NotSupportedException)
            {
                charset = "shift_jis";
            }
            tab.Document.SetText("<!DOCTYPE html>\n<html lang=\"ja\">\n<head>\n<meta charset=\"" + charset + "\">\n<title></title>\n</head>\n<body>\n\n</body>\n</html>\n");
            tab.Emphasis = this.FindEmphasis(".html");
            this.UpdateViewMenu();
        }

        private void mitNewText_Click(object sender, EventArgs e)
        {
            this.mitNew_Click(sender, e);
        }

        private void mitNew_Click(object sender, EventArgs e)
        {
            this.AddTab();
        }

        private void mitOpen_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            foreach (string path in this.openFileDialog.FileNames)
            {
                this.OpenFile(path);
            }
        }

        private void mitPreviousTab_Click(object sender, EventArgs e)
        {
            // Adding TabCount before the modulo keeps the index non-negative: with 3 tabs, index 0
            // goes to (0 + 3 - 1) % 3 = 2.
            this.tbcEditor.SelectedIndex = (this.tbcEditor.SelectedIndex + this.tbcEditor.TabCount - 1) % this.tbcEditor.TabCount;
        }

        private void mitReopen_Click(object sender, EventArgs e)
        {
            // Reopens with the encoding last read or saved, not with auto-detection.
            this.ReopenTab(this.CurrentTab.ReadCode);
        }

        private void mitSaveAll_Click(object sender, EventArgs e)
        {
            // Works on a snapshot of the tabs and stops at the first save that fails or whose
            // dialog is cancelled.
            foreach (EditorTabPage tab in this.tbcEditor.TabPages.Cast<EditorTabPage>().ToList())
            {
                if (tab.Document.Modified && !this.SaveFile(tab, false))
                {
                    return;
                }
            }
        }

        private void mitSaveNew_Click(object sender, EventArgs e)
        {
            this.SaveFile(this.CurrentTab, true);
        }

        private void mitSave_Click(object sender, EventArgs e)
        {
            this.SaveFile(this.CurrentTab, false);
        }

        private void mitTabCloseAll_Click(object sender, EventArgs e)
        {
            if (!this.ConfirmCloseAll())
            {
                return;
            }
            // Runs only after every tab has agreed to close. Removing the last tab makes RemoveTab
            // add an empty one, so one fresh tab remains.
            foreach (EditorTabPage tab in this.tbcEditor.TabPages.Cast<EditorTabPage>().ToList())
            {
                this.RemoveTab(tab);
            }
        }

        private void mitTabClose_Click(object sender, EventArgs e)
        {
            this.CloseTab(this.CurrentTab);
        }

        private void tbcEditor_Click(object sender, EventArgs e)
        {
            this.Form1_Activated(sender, e);
        }

        private void tbcEditor_DoubleClick(object sender, EventArgs e)
        {
            // DoubleClick gives no location, so the current mouse position is converted to
            // tab-control coordinates.
            EditorTabPage tab = this.TabAt(this.tbcEditor.PointToClient(Control.MousePosition));
            if (tab != null)
            {
                this.CloseTab(tab);
            }
        }

        private void tbcEditor_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            this.dragTab = e.Button == MouseButtons.Left ? this.TabAt(e.Location) : null;
        }

        private void tbcEditor_MouseLeave(object sender, EventArgs e)
        {
            this.dragTab = null;
        }

        private void tbcEditor_MouseMove(object sender, MouseEventArgs e)
        {
            EditorTabPage tab = this.TabAt(e.Location);
            // Nothing happens until the pointer is over a different tab than the one being
            // dragged.
            if (this.dragTab == null || tab == null || tab == this.dragTab)
            {
                return;
            }
            EditorTabPage previous = this.previousTab;
            int from = this.tbcEditor.TabPages.IndexOf(this.dragTab);
            int to = this.tbcEditor.TabPages.IndexOf(tab);
            // Moves the dragged tab one place per pass by moving its neighbour across it. With A B
            // C D, dragging D onto B gives A C D B and then A D B C, so D ends at B's old index.
            // previousTab is saved before the moves and restored afterwards, so the shuffle leaves
            // RemoveTab's return target unchanged.
            for (int i = 0; i < Math.Abs(to - from); i++)
            {
                TabPage page = this.tbcEditor.TabPages[to < from ? to : this.tbcEditor.TabPages.IndexOf(this.dragTab) + 1];
                this.tbcEditor.TabPages.Remove(page);
                this.tbcEditor.TabPages.Insert(this.tbcEditor.TabPages.IndexOf(this.dragTab) + (to < from ? 1 + i : 0), page);
            }
            this.tbcEditor.SelectedTab = this.dragTab;
            this.previousTab = previous;
        }

        private void tbcEditor_MouseUp(object sender, MouseEventArgs e)
        {
            this.dragTab = null;
        }

        private void tbcEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditorTabPage tab = this.CurrentTab;
            if (tab == null)
            {
                return;
            }
            // This method is also called directly with no change of selection; the check makes
            // previousTab move only when a different tab becomes current.
            if (tab != this.activeTab)
            {
                this.previousTab = this.activeTab;
                this.activeTab = tab;
                this.Form1_Activated(sender, e);
            }
            this.UpdateCodeMenu();
            this.UpdateStatus();
            this.UpdateViewMenu();
            this.ShowPreview();
            this.ShowFileMemo();
        }

        private void tsbOpen_DropDownOpening(object sender, EventArgs e)
        {
            // Fills the toolbar's open drop-down from the same history list as the menu.
            this.ShowHistoryItems(this.tsbOpen.DropDownItems, this.settings.HistoryFiles.Count, i => this.settings.HistoryFiles[i]);
        }
    }
}
