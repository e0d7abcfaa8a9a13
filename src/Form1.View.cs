using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        private List<Emphasis> emphases = new List<Emphasis>();

        /// <summary>
        /// 拡張子の合う色分け設定。なければnull
        /// </summary>
        private Emphasis FindEmphasis(string path)
        {
            return null;
        }

        /// <summary>
        /// 色分けメニュー (なし と有効な.n3eファイル) を作り直す
        /// </summary>
        private void BuildEmphasisMenu()
        {
        }

        /// <summary>
        /// 表示メニューのうちタブに従うチェック (分割、色分け)
        /// </summary>
        private void UpdateViewMenu()
        {
        }

        private void mitDivideHorizontal_Click(object sender, EventArgs e)
        {
        }

        private void mitDivideNone_Click(object sender, EventArgs e)
        {
        }

        private void mitDivideQuad_Click(object sender, EventArgs e)
        {
        }

        private void mitDivideVertical_Click(object sender, EventArgs e)
        {
        }

        private void mitWrapBrackets_Click(object sender, EventArgs e)
        {
        }

        private void mitWrapNone_Click(object sender, EventArgs e)
        {
        }

        private void mitWrapPoint_Click(object sender, EventArgs e)
        {
        }

        private void mitWrapPos_Click(object sender, EventArgs e)
        {
        }

        private void mitWrapRight_Click(object sender, EventArgs e)
        {
        }

        private void mitWrapWordWrap_Click(object sender, EventArgs e)
        {
        }
    }
}
