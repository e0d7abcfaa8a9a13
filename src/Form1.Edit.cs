/*
 * Handles the edit commands, sending each one either to the side text box that has focus or to the
 * current tab's editor view. It also drives the document's undo and redo history from menus and
 * drop-downs. The three left-pane lists (extension, clipboard history and fixed phrases) store
 * whole strings, while their ListBoxes show only the first lines. focusedTextBox is set by the
 * Enter handlers and cleared by the Leave handlers, and the cut, copy, paste, delete, select-all
 * and undo handlers check it first. Line jumping, star toggling and indentation complete the set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// 拡張と履歴のリストの文字列全体 (定型文は settings.FixedPhrases)
        /// </summary>
        private List<string> exTexts = new List<string>();
        /// <summary>
        /// New entries are inserted at index 0, so the most recent copy comes first.
        /// </summary>
        private List<string> clipboardTexts = new List<string>();

        /// <summary>
        /// フォーカスのあるテキストボックス (検索、置換、フォルダ、フィルター、ファイルメモ)。なければnull
        /// </summary>
        private TextBoxBase focusedTextBox;

        /// <summary>
        /// ステータスバー、タブの文字など、現在のタブに従うもの
        /// </summary>
        private void UpdateStatus()
        {
            // The view's caret line and column start at 0 and are shown starting from 1. The
            // undo-point button shows image 1 while the document is at its point and image 0
            // otherwise.
            EditorView view = this.CurrentView;
            if (view != null)
            {
                this.sslCaretPosition.Text = (view.CaretLine + 1) + " , " + (view.CaretColumn + 1);
                this.sslCaretMode.Text = view.Overwrite ? "上書" : "挿入";
                this.tsbUndoPointPoint.Image = this.imlUndoPointPoint.Images[view.Document.AtPoint ? 1 : 0];
            }
            this.UpdateTabTexts();
        }

        /// <summary>
        /// 元に戻す、やり直しを count 回して、キャレットを文書の示す位置に置く
        /// </summary>
        private void StepHistory(Func<int> step, int count)
        {
            // step returns the offset for the caret, or a negative number when there is nothing
            // left to step. The loop stops at the first negative, and only the last good offset is
            // used: for count 3 with results 10, 4 and -1, the caret goes to 4. If the first step
            // already fails, the caret does not move.
            int offset = -1;
            for (int i = 0; i < count; i++)
            {
                int next = step();
                if (next < 0)
                {
                    break;
                }
                offset = next;
            }
            if (offset >= 0)
            {
                this.CurrentView.Select(offset, 0);
            }
            this.UpdateStatus();
        }

        /// <summary>
        /// 一覧の項目 (なし、1～10) に count 個の文字 (元に戻す手順の説明、履歴のファイル) を出す
        /// </summary>
        private void ShowHistoryItems(ToolStripItemCollection items, int count, Func<int, string> description)
        {
            // Item 0 is the placeholder that is visible only when count is 0. Items 1 to 10 show
            // description(i - 1), so with 14 steps only the first ten are listed.
            items[0].Visible = count == 0;
            for (int i = 1; i <= 10; i++)
            {
                items[i].Visible = i <= count;
                if (i <= count)
                {
                    items[i].Text = description(i - 1);
                }
            }
        }

        private void mitUndo_Click(object sender, EventArgs e)
        {
            // While a side text box has focus, undo acts on that box only.
            if (this.focusedTextBox != null)
            {
                this.focusedTextBox.Undo();
                return;
            }
            this.StepHistory(this.CurrentTab.Document.Undo, 1);
        }

        private void mitRedo_Click(object sender, EventArgs e)
        {
            // Redo is not passed to a side text box; it does nothing while one has focus.
            if (this.focusedTextBox != null)
            {
                return;
            }
            this.StepHistory(this.CurrentTab.Document.Redo, 1);
        }

        private void tsbUndo_DropDownOpening(object sender, EventArgs e)
        {
            EditorDocument document = this.CurrentTab.Document;
            this.ShowHistoryItems(this.tsbUndo.DropDownItems, document.UndoCount, document.GetUndoDescription);
        }

        private void tsbRedo_DropDownOpening(object sender, EventArgs e)
        {
            EditorDocument document = this.CurrentTab.Document;
            this.ShowHistoryItems(this.tsbRedo.DropDownItems, document.RedoCount, document.GetRedoDescription);
        }

        private void tsbUndoX_Click(object sender, EventArgs e)
        {
            // The clicked item's Tag must hold a number as a string, which becomes the step count.
            this.StepHistory(this.CurrentTab.Document.Undo, int.Parse((string) ((ToolStripItem) sender).Tag));
        }

        private void tsbRedoX_Click(object sender, EventArgs e)
        {
            this.StepHistory(this.CurrentTab.Document.Redo, int.Parse((string) ((ToolStripItem) sender).Tag));
        }

        private void mitUndoMany_Click(object sender, EventArgs e)
        {
            // The typed text goes through ParseNumber with int.MaxValue. However large the count,
            // StepHistory stops as soon as the history runs out.
            this.StepHistory(this.CurrentTab.Document.Undo, this.ParseNumber(InputDialog.Show(this, "NEditor3", "元に戻す回数", "", false), int.MaxValue));
        }

        private void mitRedoMany_Click(object sender, EventArgs e)
        {
            this.StepHistory(this.CurrentTab.Document.Redo, this.ParseNumber(InputDialog.Show(this, "NEditor3", "やり直す回数", "", false), int.MaxValue));
        }

        private void mitUndoPointPoint_Click(object sender, EventArgs e)
        {
            // Marks the current history position. UpdateStatus then switches the toolbar image.
            this.CurrentTab.Document.SetPoint();
            this.UpdateStatus();
        }

        private void mitUndoPoint_Click(object sender, EventArgs e)
        {
            this.StepHistory(this.CurrentTab.Document.UndoToPoint, 1);
        }

        private void mitRedoPoint_Click(object sender, EventArgs e)
        {
            this.StepHistory(this.CurrentTab.Document.RedoToPoint, 1);
        }

        /// <summary>
        /// 選択範囲をクリップボードと履歴に入れる。cut のときは取り除く
        /// </summary>
        private void CopyText(bool cut)
        {
            // The selection comes from the focused side box if there is one, otherwise from the
            // editor. An empty selection is neither copied nor recorded.
            string text = this.focusedTextBox != null ? this.focusedTextBox.SelectedText : this.CurrentView.SelectedText;
            if (text.Length == 0)
            {
                return;
            }
            if (this.focusedTextBox != null)
            {
                if (cut)
                {
                    this.focusedTextBox.Cut();
                }
                else
                {
                    this.focusedTextBox.Copy();
                }
            }
            else
            {
                // The editor stores line breaks as \n, so they become Environment.NewLine on the
                // clipboard. The history keeps the \n form.
                Clipboard.SetText(text.Replace("\n", Environment.NewLine));
                if (cut)
                {
                    this.CurrentView.ReplaceSelection("", "切り取り");
                }
            }
            // Both paths record the text at the top of the clipboard history.
            this.AddLeftText(this.lbxClipboardHistory, text);
        }

        /// <summary>
        /// 選択範囲を拡張リストに入れる。cut のときは取り除く
        /// </summary>
        private void CopyTextEx(bool cut)
        {
            EditorView view = this.CurrentView;
            // Only the editor's selection is used here, and the system clipboard is not touched.
            if (view.SelectionLength == 0)
            {
                return;
            }
            this.AddLeftText(this.lbxEx, view.SelectedText);
            if (cut)
            {
                view.ReplaceSelection("", "拡張切り取り");
            }
        }

        private void mitCut_Click(object sender, EventArgs e)
        {
            this.CopyText(true);
        }

        private void mitCopy_Click(object sender, EventArgs e)
        {
            this.CopyText(false);
        }

        private void mitCutEx_Click(object sender, EventArgs e)
        {
            this.CopyTextEx(true);
        }

        private void mitCopyEx_Click(object sender, EventArgs e)
        {
            this.CopyTextEx(false);
        }

        private void mitPaste_Click(object sender, EventArgs e)
        {
            if (this.focusedTextBox != null)
            {
                this.focusedTextBox.Paste();
                return;
            }
            string text = Clipboard.GetText();
            if (text.Length > 0)
            {
                // CRLF from the clipboard becomes \n to match the editor's line breaks. An empty
                // clipboard inserts nothing.
                this.CurrentView.ReplaceSelection(text.Replace("\r\n", "\n"), "貼り付け");
            }
        }

        private void mitDelete_Click(object sender, EventArgs e)
        {
            TextBoxBase box = this.focusedTextBox;
            if (box != null)
            {
                // A read-only box is left unchanged, but the command still ends here rather than
                // reaching the editor.
                if (!box.ReadOnly)
                {
                    // With nothing selected, the character after the caret is selected so that
                    // clearing the selection acts like the Delete key. At the end of the text,
                    // nothing is removed.
                    if (box.SelectionLength == 0 && box.SelectionStart < box.TextLength)
                    {
                        box.SelectionLength = 1;
                    }
                    box.SelectedText = "";
                }
                return;
            }
            EditorView view = this.CurrentView;
            // The editor follows the same rule: it selects one character at the caret unless the
            // caret is at the end of the document.
            if (view.SelectionLength == 0 && view.CaretOffset < view.Document.Length)
            {
                view.Select(view.CaretOffset, 1);
            }
            view.ReplaceSelection("", "削除");
        }

        private void mitSelectAll_Click(object sender, EventArgs e)
        {
            if (this.focusedTextBox != null)
            {
                this.focusedTextBox.SelectAll();
            }
            else
            {
                this.CurrentView.SelectAll();
            }
        }

        private void tstbSearch_Enter(object sender, EventArgs e)
        {
            // The Enter handlers record the box, and every Leave handler clears it through
            // tstbSearch_Leave.
            this.focusedTextBox = this.tstbSearch.TextBox;
        }

        private void tstbSearch_Leave(object sender, EventArgs e)
        {
            this.focusedTextBox = null;
        }

        private void tstbReplace_Enter(object sender, EventArgs e)
        {
            this.focusedTextBox = this.tstbReplace.TextBox;
        }

        private void tstbReplace_Leave(object sender, EventArgs e)
        {
            this.tstbSearch_Leave(sender, e);
        }

        /// <summary>
        /// 左ペインのテキストボックス (今のフォルダ、フィルター) とファイルメモ欄の Enter
        /// </summary>
        private void tbxOpenFileNowFolder_Enter(object sender, EventArgs e)
        {
            // sender is the box itself, so this one handler serves the folder, filter and file
            // memo boxes.
            this.focusedTextBox = (TextBoxBase) sender;
        }

        private void tbxOpenFileNowFolder_Leave(object sender, EventArgs e)
        {
            this.tstbSearch_Leave(sender, e);
        }

        /// <summary>
        /// 左ペインで選ばれているタブのリスト。ファイルのタブではnull
        /// </summary>
        private ListBox CurrentLeftList
        {
            get
            {
                // Returns the first ListBox on the selected left tab. The file tab has none, so it
                // gives null.
                foreach (Control control in this.tbcLeft.SelectedTab.Controls)
                {
                    if (control is ListBox)
                    {
                        return (ListBox) control;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// リストの文字列全体
        /// </summary>
        private List<string> GetLeftTexts(ListBox list)
        {
            // Any other list, including null, maps to settings.FixedPhrases, so adding, deleting
            // or moving fixed phrases changes that settings list directly.
            if (list == this.lbxEx)
            {
                return this.exTexts;
            }
            if (list == this.lbxClipboardHistory)
            {
                return this.clipboardTexts;
            }
            return this.settings.FixedPhrases;
        }

        /// <summary>
        /// リストに各文字列の1行目を並べ、index を選ぶ
        /// </summary>
        private void ShowLeftList(ListBox list, int index)
        {
            // BeginUpdate and EndUpdate hold back repainting while every row is rebuilt. This
            // rebuild keeps each row's index equal to its string's index in the backing list.
            // Setting SelectedIndex raises SelectedIndexChanged, which refreshes the full-text
            // box; -1 leaves nothing selected.
            list.BeginUpdate();
            list.Items.Clear();
            foreach (string text in this.GetLeftTexts(list))
            {
                // Only the first line of each string is shown as its row.
                list.Items.Add(text.Split('\n')[0]);
            }
            list.SelectedIndex = index;
            list.EndUpdate();
        }

        private void AddLeftText(ListBox list, string text)
        {
            // The added text goes first and is selected.
            this.GetLeftTexts(list).Insert(0, text);
            this.ShowLeftList(list, 0);
        }

        /// <summary>
        /// リストで選んだ文字列全体を下のテキストボックスに出す
        /// </summary>
        private void ShowLeftText(ListBox list, TextBox box)
        {
            // With no selection the box is emptied. Otherwise it shows the full string, with \n
            // turned into Environment.NewLine so the TextBox breaks lines.
            box.Text = list.SelectedIndex < 0 ? "" : this.GetLeftTexts(list)[list.SelectedIndex].Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// リストで選んだ文字列をキャレットの位置に挿入する
        /// </summary>
        private void InsertLeftText(ListBox list)
        {
            if (list.SelectedIndex < 0)
            {
                return;
            }
            // The stored \n form is inserted as it is, and focus returns to the editor.
            this.CurrentView.ReplaceSelection(this.GetLeftTexts(list)[list.SelectedIndex], "挿入");
            this.CurrentView.Focus();
        }

        /// <summary>
        /// 選んだ文字列を delta だけ上下に動かす
        /// </summary>
        private void MoveLeftText(int delta)
        {
            ListBox list = this.CurrentLeftList;
            List<string> texts = this.GetLeftTexts(list);
            int index = list.SelectedIndex;
            // The move is refused when nothing is selected or the new index would fall outside the
            // list. With three entries, moving index 0 up or index 2 down does nothing. Index 2
            // with delta -1 goes to 1 and stays selected.
            if (index < 0 || index + delta < 0 || index + delta >= texts.Count)
            {
                return;
            }
            string text = texts[index];
            texts.RemoveAt(index);
            texts.Insert(index + delta, text);
            this.ShowLeftList(list, index + delta);
        }

        private void lbxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowLeftText(this.lbxEx, this.tbxEx);
        }

        private void lbxClipboardHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowLeftText(this.lbxClipboardHistory, this.tbxClipboardHistory);
        }

        private void lbxFix_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowLeftText(this.lbxFix, this.tbxFix);
        }

        private void lbxEx_DoubleClick(object sender, EventArgs e)
        {
            this.InsertLeftText(this.lbxEx);
        }

        private void lbxClipboardHistory_DoubleClick(object sender, EventArgs e)
        {
            this.InsertLeftText(this.lbxClipboardHistory);
        }

        private void lbxFix_DoubleClick(object sender, EventArgs e)
        {
            this.InsertLeftText(this.lbxFix);
        }

        private void tbcLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox list = this.CurrentLeftList;
            // The add, delete and move buttons appear only when the tab has a list, so their
            // handlers are not reached with a null list.
            this.btnLeftAdd.Visible = list != null;
            this.btnLeftDelete.Visible = list != null;
            this.btnLeftUp.Visible = list != null;
            this.btnLeftDown.Visible = list != null;
            if (list == this.lbxFix)
            {
                // The fixed phrases are rebuilt from settings each time their tab is shown, with
                // no row selected.
                this.ShowLeftList(this.lbxFix, -1);
            }
        }

        private void btnLeftAdd_Click(object sender, EventArgs e)
        {
            // Adds the editor's selection to whichever list is shown. An empty selection adds
            // nothing.
            string text = this.CurrentView.SelectedText;
            if (text.Length > 0)
            {
                this.AddLeftText(this.CurrentLeftList, text);
            }
        }

        private void btnLeftDelete_Click(object sender, EventArgs e)
        {
            ListBox list = this.CurrentLeftList;
            List<string> texts = this.GetLeftTexts(list);
            int index = list.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            texts.RemoveAt(index);
            // The selection stays at the same position or moves to the new last entry. Deleting
            // index 2 of three selects index 1. Deleting the only entry gives -1, which empties
            // the text box.
            this.ShowLeftList(list, Math.Min(index, texts.Count - 1));
        }

        private void btnLeftUp_Click(object sender, EventArgs e)
        {
            this.MoveLeftText(-1);
        }

        private void btnLeftDown_Click(object sender, EventArgs e)
        {
            this.MoveLeftText(1);
        }

        private void mitJumpToLine_Click(object sender, EventArgs e)
        {
            string text = InputDialog.Show(this, "NEditor3", "ジャンプする行番号", "", false);
            int line;
            if (text != null)
            {
                // Text that is not a number leaves line at 0, which JumpToLine rejects with the
                // range message. A null answer from the dialog does nothing.
                int.TryParse(text, out line);
                this.JumpToLine(line);
            }
        }

        /// <summary>
        /// キャレットを line 行目 (1から) の先頭に置く
        /// </summary>
        private void JumpToLine(int line)
        {
            EditorView view = this.CurrentView;
            int count = view.Document.Lines.Count;
            // The user counts lines from 1 and the document counts from 0. With 5 lines, 5 goes to
            // GetOffset(4, 0), while 6 shows the message with the range 1 to 5.
            if (line < 1 || line > count)
            {
                this.ShowMessageBox("行番号は1から" + count + "までで指定してください。");
                return;
            }
            view.Select(view.Document.GetOffset(line - 1, 0), 0);
            view.Focus();
        }

        private void mitStar_Click(object sender, EventArgs e)
        {
            int first, last;
            this.CurrentView.GetSelectedLines(out first, out last);
            // Every line touched by the selection, from first to last inclusive, has its star
            // toggled on its own, so mixed lines each flip.
            for (int line = first; line <= last; line++)
            {
                this.CurrentTab.Document.ToggleStar(line);
            }
            // Invalidate(true) repaints the tab and its child controls so the changed stars
            // appear.
            this.CurrentTab.Invalidate(true);
        }

        private void mitStar_Click_1(object sender, EventArgs e)
        {
            // A second menu entry that runs the same star command.
            this.mitStar_Click(sender, e);
        }

        private void mitIndent_Click(object sender, EventArgs e)
        {
            // The same view method serves both indentation commands: false here and true in
            // mitIndentRemove_Click.
            this.CurrentView.Indent(false);
        }

        private void mitIndentRemove_Click(object sender, EventArgs e)
        {
            this.CurrentView.Indent(true);
        }
    }
}
