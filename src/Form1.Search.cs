/*
 * Searches and replaces text in the current editor view, using a pattern built from the search box
 * in one of three modes: an escaped literal, a pattern from Migemo, or a raw regular expression.
 * Every search and replace first asks GetSearchRegex for a new Regex. That method returns null and
 * reports the problem when the box is empty or the pattern can't be used, and the callers then
 * stop. SearchText selects the range it finds, and ReplaceText and ReplaceAll build on that
 * selection. The mode, the bar's visibility and the incremental flag live in settings, and
 * ApplySearchSettings copies them onto the menu checks and buttons. The incremental fields
 * remember where an incremental search began across keystrokes.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// Created on the first Migemo-mode search and reused after that; if its construction
        /// throws, the field stays null and the next search tries again.
        /// </summary>
        private Migemo migemo;
        /// <summary>
        /// Incremental search state: the view that was searched, and the anchor offset from which
        /// every incremental search in that view starts.
        /// </summary>
        private EditorView incrementalView;
        private int incrementalStart;
        /// <summary>
        /// The selection left by the last incremental search, used to tell whether the user has
        /// moved the selection since then.
        /// </summary>
        private int incrementalSelectionStart;
        private int incrementalSelectionLength;

        /// <summary>
        /// 検索バー、検索モードとインクリメンタルのチェックを設定に合わせる
        /// </summary>
        private void ApplySearchSettings()
        {
            this.tstSearch.Visible = this.settings.SearchBar;
            // Exactly one mode item is checked for values 0 to 2; any other value leaves all three
            // unchecked.
            this.mitSearchModeNormal.Checked = this.settings.SearchMode == 0;
            this.mitSearchModeMigemo.Checked = this.settings.SearchMode == 1;
            this.mitSearchModeRegularExpression.Checked = this.settings.SearchMode == 2;
            this.mitSearchIncremental.Checked = this.settings.SearchIncremental;
            this.UpdateSearchButtons();
        }

        /// <summary>
        /// 検索と置換のボタンは検索文字列があるときだけ使える
        /// </summary>
        private void UpdateSearchButtons()
        {
            // The replace buttons also depend only on the search text, because an empty
            // replacement is allowed and simply deletes the match.
            bool enabled = this.tstbSearch.Text != "";
            this.tsbSearchDown.Enabled = enabled;
            this.tsbSearchUp.Enabled = enabled;
            this.tsbReplace.Enabled = enabled;
            this.tsbReplaceAll.Enabled = enabled;
        }

        private void SetSearchMode(int mode)
        {
            // The mode is stored in settings first, so ApplySearchSettings reads the new value
            // when it redraws the checks.
            this.settings.SearchMode = mode;
            this.ApplySearchSettings();
        }

        private void ShowSearchBar(bool visible)
        {
            // Also stored in settings, so the bar's visibility is kept with the other settings.
            this.settings.SearchBar = visible;
            this.tstSearch.Visible = visible;
        }

        /// <summary>
        /// 検索文字列を今の検索モードの正規表現にする。検索文字列がないか正しくないときは null
        /// </summary>
        private Regex GetSearchRegex()
        {
            string text = this.tstbSearch.Text;
            if (text == "")
            {
                return null;
            }
            try
            {
                switch (this.settings.SearchMode)
                {
                    // Mode 1: the Migemo query result is used as a regular expression, with
                    // Multiline so that ^ and $ match at line breaks.
                    case 1:
                        if (this.migemo == null)
                        {
                            this.migemo = new Migemo();
                        }
                        return new Regex(this.migemo.Query(text), RegexOptions.Multiline);
                    case 2:
                        return new Regex(text, RegexOptions.Multiline);
                    default:
                        // Mode 0: the text is escaped, so "a.b" matches only those three
                        // characters; Multiline is not needed because an escaped pattern has no
                        // anchors.
                        return new Regex(Regex.Escape(text));
                }
            }
            catch (ArgumentException ex)
            {
                // Raised by the Regex constructor when the pattern is invalid, for example an
                // unclosed "(" in mode 2.
                this.ShowMessage("正規表現が正しくありません: " + ex.Message);
            }
            catch (Exception ex) when (ex is FileNotFoundException || ex is DllNotFoundException)
            {
                // Only these two exception types are reported as Migemo being unavailable; any
                // other exception is not caught here.
                this.ShowMessage("Migemoを使えません: " + ex.Message);
            }
            return null;
        }

        private void ShowNotFound()
        {
            this.ShowMessage("「" + this.tstbSearch.Text + "」は見つかりません");
        }

        /// <summary>
        /// start (-1 はキャレット) から下か上へ検索し、見つかれば選択する
        /// </summary>
        private void SearchText(bool down, int start = -1)
        {
            EditorView view = this.CurrentView;
            Regex regex = this.GetSearchRegex();
            if (regex == null)
            {
                return;
            }
            string text = view.Document.Text;
            Match found = null;
            if (down)
            {
                // The first match that starts at or after the start offset wins; a start of -1
                // means the caret offset.
                Match match = regex.Match(text, start < 0 ? view.CaretOffset : start);
                found = match.Success ? match : null;
            }
            else
            {
                // Upward search walks every match from the top and keeps the last one that starts
                // before the limit (the selection start by default). Example: in "abcabc" with the
                // second "abc" selected at 3, matches at 0 and 3 are seen; 3 is not before 3, so
                // the match at 0 is selected.
                for (Match match = regex.Match(text); match.Success && match.Index < (start < 0 ? view.SelectionStart : start); match = match.NextMatch())
                {
                    found = match;
                }
            }
            if (found == null)
            {
                // Nothing is selected on failure, so the selection stays where it was, and the
                // incremental check sees it unchanged.
                this.ShowNotFound();
                return;
            }
            view.Select(found.Index, found.Length);
        }

        /// <summary>
        /// 見つかった文字列の置換後の文字列。正規表現モードでは $1 などが使える
        /// </summary>
        private string GetReplaceText(Match match)
        {
            // Only regular expression mode expands substitutions through Match.Result; in normal
            // and Migemo mode the replacement is inserted literally, so "$1" stays "$1".
            return this.settings.SearchMode == 2 ? match.Result(this.tstbReplace.Text) : this.tstbReplace.Text;
        }

        /// <summary>
        /// 選択範囲が検索文字列に一致すれば置換し、次を検索する
        /// </summary>
        private void ReplaceText()
        {
            EditorView view = this.CurrentView;
            Regex regex = this.GetSearchRegex();
            if (regex == null)
            {
                return;
            }
            // The first match at or after the selection start counts only if it covers exactly the
            // selection. With an unrelated selection, the first press just moves to the next match
            // and the second press replaces it.
            Match match = regex.Match(view.Document.Text, view.SelectionStart);
            if (match.Success && match.Index == view.SelectionStart && match.Length == view.SelectionLength)
            {
                view.ReplaceSelection(this.GetReplaceText(match), "置換");
            }
            // Runs even when nothing was replaced, which is how the first press finds a match to
            // replace.
            this.SearchText(true);
        }

        /// <summary>
        /// 一致するものをすべて置換する (元に戻すは一回)
        /// </summary>
        private void ReplaceAll()
        {
            EditorView view = this.CurrentView;
            Regex regex = this.GetSearchRegex();
            if (regex == null)
            {
                return;
            }
            string text = view.Document.Text;
            // All matches are collected from the original text before anything changes, so
            // replaced text is never matched again.
            MatchCollection matches = regex.Matches(text);
            if (matches.Count == 0)
            {
                this.ShowNotFound();
                return;
            }
            StringBuilder builder = new StringBuilder();
            // Only the span from the first match's start to the last match's end is replaced, in
            // one ReplaceSelection call, so a single undo restores it. Example: "xaxbxa" with x
            // replaced by y gives matches at 0, 2 and 4; the builder makes "yayby", the span 0 to
            // 5 is replaced, and the final "a" is untouched.
            int start = matches[0].Index;
            int end = start;
            foreach (Match match in matches)
            {
                // Copies the unchanged gap between the previous match's end and this match, then
                // appends the replacement.
                builder.Append(text, end, match.Index - end).Append(this.GetReplaceText(match));
                end = match.Index + match.Length;
            }
            view.Select(start, end - start);
            view.ReplaceSelection(builder.ToString(), "一括置換");
            this.ShowMessage(matches.Count + "件置換しました");
        }

        private void mitSearch_Click(object sender, EventArgs e)
        {
            this.ShowSearchBar(true);
            // Focus and select all, so typing replaces the previous search text.
            this.tstbSearch.Focus();
            this.tstbSearch.SelectAll();
        }

        private void mitReplace_Click(object sender, EventArgs e)
        {
            this.ShowSearchBar(true);
            this.tstbReplace.Focus();
            this.tstbReplace.SelectAll();
        }

        private void mitSearchBar_Click(object sender, EventArgs e)
        {
            this.ShowSearchBar(!this.tstSearch.Visible);
        }

        private void tsbSearchClose_Click(object sender, EventArgs e)
        {
            this.ShowSearchBar(false);
        }

        private void tstSearch_VisibleChanged(object sender, EventArgs e)
        {
            // Follows the bar's actual visibility, whichever handler changed it.
            this.mitSearchBar.Checked = this.tstSearch.Visible;
        }

        private void mitSearchSelectedText_Click(object sender, EventArgs e)
        {
            EditorView view = this.CurrentView;
            if (view.SelectionLength == 0)
            {
                return;
            }
            // When this changes the box text it raises TextChanged, so with incremental search on,
            // one search already runs before the explicit downward search.
            this.tstbSearch.Text = view.SelectedText;
            this.mitSearchDown_Click(sender, e);
        }

        private void mitSearchDown_Click(object sender, EventArgs e)
        {
            this.SearchText(true);
        }

        private void mitSearchUp_Click(object sender, EventArgs e)
        {
            this.SearchText(false);
        }

        private void tstbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press keeps Enter from reaching the single-line box;
                // Shift+Enter searches upward.
                e.SuppressKeyPress = true;
                if (e.Shift)
                {
                    this.mitSearchUp_Click(sender, e);
                }
                else
                {
                    this.mitSearchDown_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// インクリメンタルのときは、検索ボックスに入ったときの位置から検索する。
        /// 前の検索の後で選択範囲が動いていれば、そこを新しい起点にする
        /// </summary>
        private void tstbSearch_TextChanged(object sender, EventArgs e)
        {
            this.UpdateSearchButtons();
            EditorView view = this.CurrentView;
            if (!this.settings.SearchIncremental || this.tstbSearch.Text == "" || view == null)
            {
                return;
            }
            // A new anchor is taken only when the view changed or the selection differs from what
            // the last incremental search left, meaning the user moved it. Example: with the
            // anchor at 10, typing "a" selects the "a" at 15; typing "ab" finds that selection
            // unchanged and searches from 10 again rather than from the caret, so an "ab" at 15 is
            // still found.
            if (view != this.incrementalView || view.SelectionStart != this.incrementalSelectionStart || view.SelectionLength != this.incrementalSelectionLength)
            {
                this.incrementalView = view;
                this.incrementalStart = view.SelectionStart;
            }
            this.SearchText(true, this.incrementalStart);
            // Recorded after the search, so the next keystroke can tell this selection apart from
            // one the user made.
            this.incrementalSelectionStart = view.SelectionStart;
            this.incrementalSelectionLength = view.SelectionLength;
        }

        private void tstbReplace_TextChanged(object sender, EventArgs e)
        {
            this.UpdateSearchButtons();
        }

        private void tsbReplace_Click(object sender, EventArgs e)
        {
            this.ReplaceText();
        }

        private void tstbReplace_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                this.tsbReplace_Click(sender, e);
            }
        }

        private void tsbReplaceAll_Click(object sender, EventArgs e)
        {
            this.ReplaceAll();
        }

        private void mitSearchMode_Click(object sender, EventArgs e)
        {
            // Cycles 0 → 1 → 2 → 0; the names array is indexed by the new mode.
            this.SetSearchMode((this.settings.SearchMode + 1) % 3);
            this.ShowMessage("検索モード: " + new[] { "標準", "Migemo", "正規表現" }[this.settings.SearchMode]);
        }

        private void mitSearchModeNormal_Click(object sender, EventArgs e)
        {
            this.SetSearchMode(0);
        }

        private void mitSearchModeMigemo_Click(object sender, EventArgs e)
        {
            this.SetSearchMode(1);
        }

        private void mitSearchModeRegularExpression_Click(object sender, EventArgs e)
        {
            this.SetSearchMode(2);
        }

        private void mitSearchModeIncremental_Click(object sender, EventArgs e)
        {
            this.settings.SearchIncremental = !this.settings.SearchIncremental;
            this.ApplySearchSettings();
        }
    }
}
