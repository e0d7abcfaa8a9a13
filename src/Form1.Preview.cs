using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// 表示中のHTMLプレビューを現在のタブのファイルにする
        /// </summary>
        private void ShowPreview()
        {
        }

        private void mitPrint_Click(object sender, EventArgs e)
        {
        }

        private void mitViewHTMLPreviewAutoRefreshTime_Click(object sender, EventArgs e)
        {
        }

        private void mitViewHTMLPreviewAutoRefresh_Click(object sender, EventArgs e)
        {
        }

        private void mitViewHTMLPreviewAutoSave_Click(object sender, EventArgs e)
        {
        }

        private void mitViewHTMLPreviewBottom_Click(object sender, EventArgs e)
        {
        }

        private void mitViewHTMLPreviewRefresh_Click(object sender, EventArgs e)
        {
        }

        private void mitViewHTMLPreviewRight_Click(object sender, EventArgs e)
        {
        }

        private void timerHTMLPreviewAutoRefreshTime_Tick(object sender, EventArgs e)
        {
        }
    }
}
