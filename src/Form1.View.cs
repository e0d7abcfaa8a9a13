/*
 * Handles the view menu: color emphasis definitions, tab splitting and line wrapping.
 * BuildEmphasisMenu loads each emphasis file listed in settings into the emphases list and into a
 * menu item that carries it in Tag; FindEmphasis then picks one by file extension. Splitting and
 * emphasis belong to each tab, while wrapping lives in settings and is pushed to every tab. After
 * each change, UpdateViewMenu redraws the checks from the current tab and settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// Rebuilt from scratch by BuildEmphasisMenu; its order follows settings.EmphasisFiles and
        /// decides which entry FindEmphasis returns first.
        /// </summary>
        private List<Emphasis> emphases = new List<Emphasis>();

        /// <summary>
        /// 拡張子の合う色分け設定。なければnull
        /// </summary>
        private Emphasis FindEmphasis(string path)
        {
            // Example: "a.CS" yields "CS", which matches an entry " cs" after trimming and
            // ignoring case; the first emphasis in list order with a matching entry is returned.
            string extension = Path.GetExtension(path).TrimStart('.');
            return this.emphases.Find(emphasis => Array.Exists(emphasis.Extensions, e => string.Equals(e.Trim(), extension, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// 色分けメニュー (なし と有効な.n3eファイル) を作り直す
        /// </summary>
        private void BuildEmphasisMenu()
        {
            this.emphases.Clear();
            // Every item except the first is removed; the loop relies on Dispose taking the item
            // out of DropDownItems.
            while (this.mitEmphasis.DropDownItems.Count > 1)
            {
                this.mitEmphasis.DropDownItems[1].Dispose();
            }
            // Removing the handler before adding it keeps exactly one Click handler on the None
            // item, however often the menu is rebuilt.
            this.mitEmphasisNone.Click -= this.mitEmphasisItems_Click;
            this.mitEmphasisNone.Click += this.mitEmphasisItems_Click;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in this.settings.EmphasisFiles)
            {
                string path = Path.Combine(folder, name);
                // Missing files, and files for which Emphasis.Load returns null, get neither a
                // list entry nor a menu item.
                Emphasis emphasis = File.Exists(path) ? Emphasis.Load(path) : null;
                if (emphasis != null)
                {
                    this.emphases.Add(emphasis);
                    ToolStripMenuItem item = new ToolStripMenuItem(emphasis.Name) { Tag = emphasis };
                    item.Click += this.mitEmphasisItems_Click;
                    this.mitEmphasis.DropDownItems.Add(item);
                }
            }
            this.UpdateViewMenu();
        }

        /// <summary>
        /// 表示メニューのうちタブに従うチェック (分割、色分け) と折り返しのチェック
        /// </summary>
        private void UpdateViewMenu()
        {
            EditorTabPage tab = this.CurrentTab;
            // With no tab open, the None split item and the item without an emphasis are checked.
            int divide = tab == null ? 0 : tab.Divide;
            this.mitDivideNone.Checked = divide == 0;
            this.mitDivideVertical.Checked = divide == 1;
            this.mitDivideHorizontal.Checked = divide == 2;
            this.mitDivideQuad.Checked = divide == 3;
            Emphasis current = tab == null ? null : tab.Emphasis;
            foreach (ToolStripMenuItem item in this.mitEmphasis.DropDownItems)
            {
                Emphasis emphasis = item.Tag as Emphasis;
                // Compared by FileName rather than by reference, because rebuilding the menu
                // creates new Emphasis objects while a tab may still hold an older one; the item
                // with no Tag is checked only when the tab has no emphasis.
                item.Checked = current == null ? emphasis == null : emphasis != null && emphasis.FileName == current.FileName;
            }
            this.mitWrapNone.Checked = this.settings.WrapMode == 0;
            this.mitWrapRight.Checked = this.settings.WrapMode == 1;
            this.mitWrapPos.Checked = this.settings.WrapMode == 2;
            this.mitWrapWordWrap.Checked = this.settings.WrapWordWrap;
            this.mitWrapPoint.Checked = this.settings.WrapPoint;
            this.mitWrapBrackets.Checked = this.settings.WrapBrackets;
        }

        private void mitEmphasisItems_Click(object sender, EventArgs e)
        {
            // The None item's Tag is null, so choosing it clears the tab's emphasis.
            this.CurrentTab.Emphasis = (Emphasis) ((ToolStripMenuItem) sender).Tag;
            this.UpdateViewMenu();
        }

        /// <summary>
        /// 現在のタブを分割する (0 なし、1 縦、2 横、3 四分割)
        /// </summary>
        private void DivideTab(int divide)
        {
            this.CurrentTab.Divide = divide;
            this.UpdateViewMenu();
        }

        private void mitDivideHorizontal_Click(object sender, EventArgs e)
        {
            this.DivideTab(2);
        }

        private void mitDivideNone_Click(object sender, EventArgs e)
        {
            this.DivideTab(0);
        }

        private void mitDivideQuad_Click(object sender, EventArgs e)
        {
            this.DivideTab(3);
        }

        private void mitDivideVertical_Click(object sender, EventArgs e)
        {
            this.DivideTab(1);
        }

        /// <summary>
        /// 折り返しの設定をすべてのエディタに反映する
        /// </summary>
        private void UpdateWrap()
        {
            foreach (EditorTabPage tab in this.tbcEditor.TabPages)
            {
                tab.UpdateSettings();
            }
            this.UpdateViewMenu();
        }

        private void mitWrapBrackets_Click(object sender, EventArgs e)
        {
            this.settings.WrapBrackets = !this.settings.WrapBrackets;
            this.UpdateWrap();
        }

        private void mitWrapNone_Click(object sender, EventArgs e)
        {
            this.settings.WrapMode = 0;
            this.UpdateWrap();
        }

        private void mitWrapPoint_Click(object sender, EventArgs e)
        {
            this.settings.WrapPoint = !this.settings.WrapPoint;
            this.UpdateWrap();
        }

        private void mitWrapPos_Click(object sender, EventArgs e)
        {
            // The current column is offered as the default; cancel returns null.
            this.WrapAt(InputDialog.Show(this, "NEditor3", "折り返す桁数", this.settings.WrapColumn.ToString(), false));
        }

        /// <summary>
        /// 入力された桁数で折り返す。1以上の整数でなければ (ParseNumber のメッセージで) 何もしない
        /// </summary>
        private void WrapAt(string value)
        {
            // The only upper limit is int.MaxValue, and cancel returns 0 with no message. Example:
            // "72" sets WrapColumn to 72 and switches to column wrap mode 2.
            int column = this.ParseNumber(value, int.MaxValue);
            if (column == 0)
            {
                return;
            }
            this.settings.WrapColumn = column;
            this.settings.WrapMode = 2;
            this.UpdateWrap();
        }

        private void mitWrapRight_Click(object sender, EventArgs e)
        {
            this.settings.WrapMode = 1;
            this.UpdateWrap();
        }

        private void mitWrapWordWrap_Click(object sender, EventArgs e)
        {
            this.settings.WrapWordWrap = !this.settings.WrapWordWrap;
            this.UpdateWrap();
        }
    }
}
