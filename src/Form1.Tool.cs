using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// メッセージボックス。テストは差し替える
        /// </summary>
        internal Func<string, MessageBoxButtons, DialogResult> messageBox = (text, buttons) => MessageBox.Show(text, "NEditor3", buttons);

        private DialogResult ShowMessageBox(string text, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return this.messageBox(text, buttons);
        }

        /// <summary>
        /// ステータスバーにしばらくメッセージを出す
        /// </summary>
        private void ShowMessage(string text)
        {
            this.sslMessage.Text = text;
            this.timerStatusMessage.Stop();
            this.timerStatusMessage.Start();
        }

        /// <summary>
        /// 設定を画面、エディタ、タイマー、メニューに反映する
        /// </summary>
        private void ApplySettings()
        {
            foreach (EditorTabPage tab in this.tbcEditor.TabPages)
            {
                tab.UpdateSettings();
            }
        }

        /// <summary>
        /// ファイルメモ欄を現在のタブのファイルにする
        /// </summary>
        private void ShowFileMemo()
        {
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.settings = Settings.Load();
            if (!this.settings.WindowBounds.IsEmpty)
            {
                this.Bounds = this.settings.WindowBounds;
            }
            this.ApplySettings();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.settings.WindowBounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            this.settings.Save();
        }

        private void mitExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timerStatusMessage_Tick(object sender, EventArgs e)
        {
            this.timerStatusMessage.Stop();
            this.sslMessage.Text = "";
        }

        private void mitOption_Click(object sender, EventArgs e)
        {
        }

        private void timerSafetyAutoSave_Tick(object sender, EventArgs e)
        {
        }

        private void timerSafetyBackupEditing_Tick(object sender, EventArgs e)
        {
        }

        private void mitHelp_Click(object sender, EventArgs e)
        {
        }

        private void mitVersion_Click(object sender, EventArgs e)
        {
        }

        private void mitWindowTop_Click(object sender, EventArgs e)
        {
        }

        private void mitViewFileMemo_Click(object sender, EventArgs e)
        {
        }
    }
}
