/*
 * Handles the HTML preview pane and printing. The preview is a WebBrowser that TogglePreview
 * creates or destroys on demand, so webPreview is null whenever no preview is shown and every
 * entry point checks that first. It always shows the tab's file on disk, and RefreshPreview saves
 * first when auto-save is on. A timer set up by ApplyPreviewSettings refreshes when the text
 * differs from previewText. Printing wraps and paginates the text with BreakPages and FitPrintLine
 * inside a PrintDocument. That document goes through the print dialog, then a preview whose print
 * button is hooked to print it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// Created together by TogglePreview, and both null while no preview is shown.
        /// </summary>
        private WebBrowser webPreview;
        private Splitter splPreview;

        /// <summary>
        /// 最後にプレビューを更新したときの文章
        /// </summary>
        private string previewText;

        /// <summary>
        /// 表示中のHTMLプレビューを現在のタブのファイルにする
        /// </summary>
        private void ShowPreview()
        {
            if (this.webPreview == null || this.CurrentTab == null)
            {
                return;
            }
            // Recorded before navigating, so the timer compares later edits against what the
            // preview was last asked to show.
            this.previewText = this.CurrentTab.Document.Text;
            // A tab that was never saved has no file to show, so the browser is blanked. Otherwise
            // the path's file URI is loaded, which means unsaved edits appear only after saving.
            if (this.CurrentTab.FilePath == null)
            {
                this.webPreview.Navigate("about:blank");
            }
            else
            {
                this.webPreview.Navigate(new Uri(this.CurrentTab.FilePath));
            }
        }

        /// <summary>
        /// HTMLプレビューを更新する。自動的に保存がオンならファイルのあるタブを先に保存する
        /// </summary>
        private void RefreshPreview()
        {
            if (this.webPreview == null)
            {
                return;
            }
            EditorTabPage tab = this.CurrentTab;
            // Saves only when the tab has a path and unsaved changes; a new, never-saved tab is
            // left as it is.
            if (this.settings.HTMLPreviewAutoSave && tab.FilePath != null && tab.Document.Modified)
            {
                this.SaveTab(tab, tab.FilePath);
            }
            this.ShowPreview();
        }

        /// <summary>
        /// プレビューペインを parent の dock 側に出す。同じ所に出ていれば消す
        /// </summary>
        private void TogglePreview(Control parent, DockStyle dock)
        {
            // Computed before removal. The pane is always torn down and rebuilt only if it was
            // under a different parent, so choosing the other position moves it and choosing the
            // same one closes it.
            bool shown = this.webPreview != null && this.webPreview.Parent == parent;
            if (this.webPreview != null)
            {
                this.webPreview.Parent.Controls.Remove(this.splPreview);
                this.webPreview.Parent.Controls.Remove(this.webPreview);
                this.webPreview.Dispose();
                this.splPreview.Dispose();
                this.webPreview = null;
                this.splPreview = null;
            }
            if (!shown)
            {
                this.splPreview = new Splitter();
                this.splPreview.Dock = dock;
                this.webPreview = new WebBrowser();
                this.webPreview.Dock = dock;
                // Half the parent in each direction; only the dimension across the dock side takes
                // effect.
                this.webPreview.Size = new Size(parent.Width / 2, parent.Height / 2);
                // The splitter is added first and the browser second. WinForms docks the
                // later-added control first, so the browser takes the edge and the splitter lies
                // between it and the rest of the parent.
                parent.Controls.Add(this.splPreview);
                parent.Controls.Add(this.webPreview);
                this.ShowPreview();
            }
            this.mitViewHTMLPreviewBottom.Checked = this.webPreview != null && this.webPreview.Parent == this.pnlRightBase;
            this.mitViewHTMLPreviewRight.Checked = this.webPreview != null && this.webPreview.Parent == this.pnlTop;
        }

        /// <summary>
        /// HTMLプレビューの設定をメニューとタイマーに反映する
        /// </summary>
        private void ApplyPreviewSettings()
        {
            this.mitViewHTMLPreviewAutoSave.Checked = this.settings.HTMLPreviewAutoSave;
            this.mitViewHTMLPreviewAutoRefresh.Checked = this.settings.HTMLPreviewAutoRefresh;
            this.mitViewHTMLPreviewAutoRefreshTime.Text = string.Format("自動的に更新するまでの時間：{0}秒(&T)", this.settings.HTMLPreviewAutoRefreshTime);
            // Interval is in milliseconds, so 5 seconds gives 5000.
            this.timerHTMLPreviewAutoRefreshTime.Interval = this.settings.HTMLPreviewAutoRefreshTime * 1000;
            this.timerHTMLPreviewAutoRefreshTime.Enabled = this.settings.HTMLPreviewAutoRefresh;
        }

        /// <summary>
        /// 自動的に更新するまでの秒数を設定する。タイマーに入る1以上の整数でなければ (ParseNumber のメッセージで) 何もしない
        /// </summary>
        private void SetPreviewAutoRefreshTime(string text)
        {
            // The cap, int.MaxValue / 1000 = 2147483, keeps seconds × 1000 within int for the
            // timer Interval.
            int seconds = this.ParseNumber(text, int.MaxValue / 1000);
            if (seconds == 0)
            {
                return;
            }
            this.settings.HTMLPreviewAutoRefreshTime = seconds;
            this.ApplyPreviewSettings();
        }

        /// <summary>
        /// 文章を幅で折り返し、高さに入る行数ずつのページに分ける
        /// </summary>
        private static List<List<string>> BreakPages(Graphics graphics, Font font, string text, SizeF size)
        {
            // Allows at least one line per page even if the area is shorter than a line. Example:
            // an area 700 units high with 14-unit lines gives 50 lines per page.
            int lineCount = Math.Max(1, (int) (size.Height / GetPrintLineHeight(graphics, font)));
            List<List<string>> pages = new List<List<string>>();
            List<string> page = null;
            // Tabs are printed as four spaces, and the text is split into source lines at \n only.
            foreach (string line in text.Replace("\t", "    ").Split('\n'))
            {
                string rest = line;
                // The do-while adds at least one entry per source line, so an empty line still
                // takes a printed row. FitPrintLine returns 0 for it, which ends the loop.
                do
                {
                    int length = FitPrintLine(graphics, font, rest, size.Width);
                    // A new page starts before the first line and whenever the current page is
                    // full.
                    if (page == null || page.Count == lineCount)
                    {
                        page = new List<string>();
                        pages.Add(page);
                    }
                    page.Add(rest.Substring(0, length));
                    rest = rest.Substring(length);
                }
                while (rest.Length > 0);
            }
            return pages;
        }

        /// <summary>
        /// 一行の高さ。Mono の印刷では文字が font.GetHeight より大きく描かれるので測って求める
        /// </summary>
        private static float GetPrintLineHeight(Graphics graphics, Font font)
        {
            return graphics.MeasureString("あ", font, PointF.Empty, StringFormat.GenericTypographic).Height;
        }

        /// <summary>
        /// 幅に入る先頭の文字数 (1文字は必ず入れる)
        /// </summary>
        private static int FitPrintLine(Graphics graphics, Font font, string text, float width)
        {
            // low starts at 1, so a character wider than the whole line is still taken. This
            // guarantees that each pass in BreakPages shortens rest; low is 0 only for empty text.
            int low = Math.Min(1, text.Length);
            int high = text.Length;
            while (low < high)
            {
                // Binary search for the longest prefix that fits. Rounding middle up keeps low =
                // middle from looping forever when high is low + 1. Example: with 10 characters of
                // which 6 fit, middle is 6, then 8, then 7, and the search ends at 6.
                int middle = (low + high + 1) / 2;
                if (graphics.MeasureString(text.Substring(0, middle), font, PointF.Empty, StringFormat.GenericTypographic).Width <= width)
                {
                    low = middle;
                }
                else
                {
                    high = middle - 1;
                }
            }
            return low;
        }

        /// <summary>
        /// タブの文章をエディタのフォントで印刷する PrintDocument
        /// </summary>
        private PrintDocument CreatePrintDocument(EditorTabPage tab)
        {
            PrintDocument document = new PrintDocument();
            // The font size is at least 1, so a zero or negative setting still creates a font. The
            // font lives as long as the document and is disposed with it.
            Font font = new Font(this.settings.FontName, Math.Max(1, this.settings.FontSize));
            string text = tab.Document.Text;
            List<List<string>> pages = null;
            int pageIndex = 0;
            document.DocumentName = tab.FileName;
            // Reset at each print run, so the same document can be previewed and then printed from
            // its first page again.
            document.BeginPrint += (sender, e) =>
            {
                pages = null;
                pageIndex = 0;
            };
            document.PrintPage += (sender, e) =>
            {
                // Mono は文字を装置の単位 (印刷は1/72インチ、プレビューは1/100インチ) で扱うので、印刷ではポイントにそろえる
                float scale = 1;
                if (!document.PrintController.IsPreview)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    scale = 0.72f;
                }
                // MarginBounds is in hundredths of an inch, so scaling by 0.72 turns 100 into 72
                // points; the preview keeps a scale of 1.
                RectangleF bounds = new RectangleF(e.MarginBounds.X * scale, e.MarginBounds.Y * scale, e.MarginBounds.Width * scale, e.MarginBounds.Height * scale);
                // Pages are laid out on the first page event of a run, using that run's Graphics
                // for the measurements.
                if (pages == null)
                {
                    pages = BreakPages(e.Graphics, font, text, bounds.Size);
                }
                float y = bounds.Top;
                float lineHeight = GetPrintLineHeight(e.Graphics, font);
                foreach (string line in pages[pageIndex])
                {
                    e.Graphics.DrawString(line, font, Brushes.Black, bounds.Left, y, StringFormat.GenericTypographic);
                    y += lineHeight;
                }
                pageIndex++;
                // Keeps requesting pages until the last list is drawn.
                e.HasMorePages = pageIndex < pages.Count;
            };
            document.Disposed += (sender, e) => font.Dispose();
            return document;
        }

        private void mitPrint_Click(object sender, EventArgs e)
        {
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                this.ShowMessageBox("プリンタがインストールされていません。");
                return;
            }
            using (PrintDocument document = this.CreatePrintDocument(this.CurrentTab))
            {
                // Cancelling the print dialog returns here, and the using block still disposes the
                // document and its font.
                this.printDialog.Document = document;
                if (this.printDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Mono の PrintDialog は PrintController を替え、プレビューがそれで印刷してしまう。Mono のプレビューの印刷ボタン (ToolBar、Tag 0) は何もしない
                document.PrintController = new StandardPrintController();
                // Hooked to every toolbar of the preview dialog and unhooked after the dialog
                // closes, so handlers do not pile up on the shared dialog across prints.
                ToolBarButtonClickEventHandler print = (toolBar, click) =>
                {
                    if (0.Equals(click.Button.Tag))
                    {
                        document.PrintController = new StandardPrintController();
                        document.Print();
                    }
                };
                ToolBar[] bars = this.printPreviewDialog.Controls.OfType<ToolBar>().ToArray();
                foreach (ToolBar bar in bars)
                {
                    bar.ButtonClick += print;
                }
                this.printPreviewDialog.Document = document;
                // Invalidates the shared preview control so it renders the new document.
                this.printPreviewDialog.PrintPreviewControl.InvalidatePreview();
                this.printPreviewDialog.ShowDialog(this);
                foreach (ToolBar bar in bars)
                {
                    bar.ButtonClick -= print;
                }
            }
        }

        private void mitViewHTMLPreviewAutoRefreshTime_Click(object sender, EventArgs e)
        {
            // Opens the input with the current value; the answer then goes through
            // SetPreviewAutoRefreshTime's checks.
            this.SetPreviewAutoRefreshTime(InputDialog.Show(this, "NEditor3", "自動的に更新するまでの時間 (秒)", this.settings.HTMLPreviewAutoRefreshTime.ToString(), false));
        }

        private void mitViewHTMLPreviewAutoRefresh_Click(object sender, EventArgs e)
        {
            this.settings.HTMLPreviewAutoRefresh = !this.settings.HTMLPreviewAutoRefresh;
            this.ApplyPreviewSettings();
        }

        private void mitViewHTMLPreviewAutoSave_Click(object sender, EventArgs e)
        {
            this.settings.HTMLPreviewAutoSave = !this.settings.HTMLPreviewAutoSave;
            this.ApplyPreviewSettings();
        }

        private void mitViewHTMLPreviewBottom_Click(object sender, EventArgs e)
        {
            this.TogglePreview(this.pnlRightBase, DockStyle.Bottom);
        }

        private void mitViewHTMLPreviewRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void mitViewHTMLPreviewRight_Click(object sender, EventArgs e)
        {
            this.TogglePreview(this.pnlTop, DockStyle.Right);
        }

        private void timerHTMLPreviewAutoRefreshTime_Tick(object sender, EventArgs e)
        {
            // Skips refreshing while the text equals what the preview last showed, so an unchanged
            // tab is not reloaded or saved on every tick.
            if (this.CurrentTab != null && this.CurrentTab.Document.Text != this.previewText)
            {
                this.RefreshPreview();
            }
        }
    }
}
