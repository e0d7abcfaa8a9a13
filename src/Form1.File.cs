using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        private int untitledCount;

        private EditorTabPage CurrentTab
        {
            get { return this.tbcEditor.SelectedTab as EditorTabPage; }
        }

        private EditorView CurrentView
        {
            get { return this.CurrentTab == null ? null : this.CurrentTab.ActiveView; }
        }

        /// <summary>
        /// 新しい空のタブを追加して選択する
        /// </summary>
        private EditorTabPage AddTab()
        {
            EditorTabPage tab = new EditorTabPage(this.settings, this.cmsEditor);
            tab.UntitledNumber = ++this.untitledCount;
            tab.StatusChanged += (sender, e) => this.UpdateStatus();
            tab.DragEnter += this.Form1_DragEnter;
            tab.DragDrop += this.Form1_DragDrop;
            this.tbcEditor.TabPages.Add(tab);
            this.tbcEditor.SelectedTab = tab;
            this.UpdateStatus();
            return tab;
        }

        /// <summary>
        /// ファイルを開いてタブを返す。code は cmbSaveCode の番号、-1 は自動判別
        /// </summary>
        private EditorTabPage OpenFile(string path, int code = -1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// タブの文章をその文字コードと改行で書き込む (パスワードがあれば暗号化)。成功すると未変更になり履歴に入る
        /// </summary>
        private bool SaveTab(EditorTabPage tab, string path)
        {
            throw new NotImplementedException();
        }

        private void AddHistory(string path)
        {
        }

        /// <summary>
        /// タブの文字 (ファイル名、TabFolderNameによるフォルダ、変更時の*) とウィンドウのタイトル
        /// </summary>
        private void UpdateTabTexts()
        {
            foreach (EditorTabPage tab in this.tbcEditor.TabPages)
            {
                tab.Text = tab.FileName + (tab.Document.Modified ? " *" : "");
            }
        }

        /// <summary>
        /// cmbSaveCode の順の28の文字コード
        /// </summary>
        private static System.Text.Encoding GetEncoding(int code)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// タブの保存する文字コードと改行で文章をバイト列にする
        /// </summary>
        private byte[] EncodeText(EditorTabPage tab, string text)
        {
            throw new NotImplementedException();
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
        }

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            this.AddTab();
        }

        private void mitAfterTab_Click(object sender, EventArgs e)
        {
        }

        private void mitCodeLineOriginal_Click(object sender, EventArgs e)
        {
        }

        private void mitCodeReopenAuto_Click(object sender, EventArgs e)
        {
        }

        private void mitCodeReopen_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void mitCodeSaveOriginal_Click(object sender, EventArgs e)
        {
        }

        private void mitHistoryItemsClick(object sender, EventArgs e)
        {
        }

        private void mitHistory_DropDownOpening(object sender, EventArgs e)
        {
        }

        private void mitNewHTML_Click(object sender, EventArgs e)
        {
        }

        private void mitNewText_Click(object sender, EventArgs e)
        {
            this.AddTab();
        }

        private void mitNew_Click(object sender, EventArgs e)
        {
            this.AddTab();
        }

        private void mitOpen_Click(object sender, EventArgs e)
        {
        }

        private void mitPreviousTab_Click(object sender, EventArgs e)
        {
        }

        private void mitReopen_Click(object sender, EventArgs e)
        {
        }

        private void mitSaveAll_Click(object sender, EventArgs e)
        {
        }

        private void mitSaveNew_Click(object sender, EventArgs e)
        {
        }

        private void mitSave_Click(object sender, EventArgs e)
        {
        }

        private void mitTabCloseAll_Click(object sender, EventArgs e)
        {
        }

        private void mitTabClose_Click(object sender, EventArgs e)
        {
        }

        private void tbcEditor_Click(object sender, EventArgs e)
        {
        }

        private void tbcEditor_DoubleClick(object sender, EventArgs e)
        {
        }

        private void tbcEditor_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tbcEditor_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tbcEditor_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void tbcEditor_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tbcEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tsbOpen_DropDownOpening(object sender, EventArgs e)
        {
        }
    }
}
