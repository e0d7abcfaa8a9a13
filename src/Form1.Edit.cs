using System;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// ステータスバー、タブの文字など、現在のタブに従うもの
        /// </summary>
        private void UpdateStatus()
        {
            EditorView view = this.CurrentView;
            if (view != null)
            {
                this.sslCaretPosition.Text = (view.CaretLine + 1) + " , " + (view.CaretColumn + 1);
                this.sslCaretMode.Text = view.Overwrite ? "上書" : "挿入";
            }
            this.UpdateTabTexts();
        }

        private void btnLeftAdd_Click(object sender, EventArgs e)
        {
        }

        private void btnLeftDelete_Click(object sender, EventArgs e)
        {
        }

        private void btnLeftDown_Click(object sender, EventArgs e)
        {
        }

        private void btnLeftUp_Click(object sender, EventArgs e)
        {
        }

        private void lbxClipboardHistory_DoubleClick(object sender, EventArgs e)
        {
        }

        private void lbxClipboardHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lbxEx_DoubleClick(object sender, EventArgs e)
        {
        }

        private void lbxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lbxFix_DoubleClick(object sender, EventArgs e)
        {
        }

        private void lbxFix_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void mitCopyEx_Click(object sender, EventArgs e)
        {
        }

        private void mitCopy_Click(object sender, EventArgs e)
        {
        }

        private void mitCutEx_Click(object sender, EventArgs e)
        {
        }

        private void mitCut_Click(object sender, EventArgs e)
        {
        }

        private void mitDelete_Click(object sender, EventArgs e)
        {
        }

        private void mitIndentRemove_Click(object sender, EventArgs e)
        {
        }

        private void mitIndent_Click(object sender, EventArgs e)
        {
        }

        private void mitJumpToLine_Click(object sender, EventArgs e)
        {
        }

        private void mitPaste_Click(object sender, EventArgs e)
        {
        }

        private void mitRedoMany_Click(object sender, EventArgs e)
        {
        }

        private void mitRedoPoint_Click(object sender, EventArgs e)
        {
        }

        private void mitRedo_Click(object sender, EventArgs e)
        {
        }

        private void mitSelectAll_Click(object sender, EventArgs e)
        {
        }

        private void mitStar_Click(object sender, EventArgs e)
        {
        }

        private void mitStar_Click_1(object sender, EventArgs e)
        {
        }

        private void mitUndoMany_Click(object sender, EventArgs e)
        {
        }

        private void mitUndoPointPoint_Click(object sender, EventArgs e)
        {
        }

        private void mitUndoPoint_Click(object sender, EventArgs e)
        {
        }

        private void mitUndo_Click(object sender, EventArgs e)
        {
        }

        private void tbcLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tbxOpenFileNowFolder_Enter(object sender, EventArgs e)
        {
        }

        private void tbxOpenFileNowFolder_Leave(object sender, EventArgs e)
        {
        }

        private void tsbRedoX_Click(object sender, EventArgs e)
        {
        }

        private void tsbRedo_DropDownOpening(object sender, EventArgs e)
        {
        }

        private void tsbUndoX_Click(object sender, EventArgs e)
        {
        }

        private void tsbUndo_DropDownOpening(object sender, EventArgs e)
        {
        }

        private void tstbReplace_Enter(object sender, EventArgs e)
        {
        }

        private void tstbReplace_Leave(object sender, EventArgs e)
        {
        }

        private void tstbSearch_Enter(object sender, EventArgs e)
        {
        }

        private void tstbSearch_Leave(object sender, EventArgs e)
        {
        }
    }
}
