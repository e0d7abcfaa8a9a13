using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace NEditor3
{
    /// <summary>
    /// 開いている一つの文書のタブ
    /// </summary>
    public class EditorTabPage : TabPage
    {
        private Settings settings;
        private ContextMenuStrip contextMenu;
        private EditorView activeView;
        private Emphasis emphasis;
        private int divide;

        public EditorTabPage(Settings settings, ContextMenuStrip contextMenu)
        {
            this.settings = settings;
            this.contextMenu = contextMenu;
            this.Document = new EditorDocument();
            this.Document.Changed += (sender, e) => this.StatusChanged?.Invoke(this, EventArgs.Empty);
            this.AllowDrop = true;
            this.Divide = 0;
        }

        public EditorDocument Document { get; private set; }

        public List<EditorView> Views = new List<EditorView>();

        /// <summary>
        /// フォーカスのある、または最後にあったビュー
        /// </summary>
        public EditorView ActiveView { get { return this.activeView; } }

        /// <summary>
        /// 新しい文書では null
        /// </summary>
        public string FilePath;

        public int UntitledNumber;

        /// <summary>
        /// OptionDialog の cmbSaveCode の番号 (0 Shift_JIS … 27 ISO-8859-16)。ReadCode はファイルから読んでいなければ -1、SaveCode の -1 は読んだとおり
        /// </summary>
        public int ReadCode = -1;

        public int SaveCode;

        /// <summary>
        /// 0 CR+LF、1 CR、2 LF。ReadLineEnd はファイルから読んでいなければ -1、SaveLineEnd の -1 は読んだとおり
        /// </summary>
        public int ReadLineEnd = -1;

        public int SaveLineEnd;

        /// <summary>
        /// 暗号化したファイルのパスワード。暗号化していなければ null
        /// </summary>
        public string Password;

        /// <summary>
        /// キャレットが動いたとき、フォーカスのあるビューが替わったとき、文書が変わったときに起きる
        /// </summary>
        public event EventHandler StatusChanged;

        public Emphasis Emphasis
        {
            get
            {
                return this.emphasis;
            }
            set
            {
                this.emphasis = value;
                foreach (EditorView view in this.Views)
                {
                    view.Emphasis = value;
                }
            }
        }

        /// <summary>
        /// 0 分割なし、1 縦に分割、2 横に分割、3 縦横に分割 (ビュー4つ)
        /// </summary>
        public int Divide
        {
            get
            {
                return this.divide;
            }
            set
            {
                this.divide = value;
                bool focused = this.activeView != null && this.activeView.Focused;
                this.SuspendLayout();
                this.Controls.Clear();
                while (this.Views.Count > (value == 0 ? 1 : value == 3 ? 4 : 2))
                {
                    this.Views[this.Views.Count - 1].Dispose();
                    this.Views.RemoveAt(this.Views.Count - 1);
                }
                while (this.Views.Count < (value == 0 ? 1 : value == 3 ? 4 : 2))
                {
                    this.Views.Add(this.CreateView());
                }
                if (value == 0)
                {
                    this.Views[0].Dock = DockStyle.Fill;
                    this.Controls.Add(this.Views[0]);
                }
                else if (value == 3)
                {
                    Panel top = new Panel { Dock = DockStyle.Top, Height = this.ClientSize.Height / 2 };
                    Panel bottom = new Panel { Dock = DockStyle.Fill };
                    this.AddPair(top, this.Views[0], this.Views[1], DockStyle.Left, top.Width / 2);
                    this.AddPair(bottom, this.Views[2], this.Views[3], DockStyle.Left, bottom.Width / 2);
                    this.AddPair(this, top, bottom, DockStyle.Top, this.ClientSize.Height / 2);
                }
                else
                {
                    this.AddPair(this, this.Views[0], this.Views[1], value == 1 ? DockStyle.Left : DockStyle.Top, value == 1 ? this.ClientSize.Width / 2 : this.ClientSize.Height / 2);
                }
                this.ResumeLayout();
                if (!this.Views.Contains(this.activeView))
                {
                    this.activeView = this.Views[0];
                }
                if (focused)
                {
                    this.activeView.Focus();
                }
                this.StatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 二つの部品を Splitter を挟んで並べる (first が dock 側)
        /// </summary>
        private void AddPair(Control parent, Control first, Control second, DockStyle dock, int size)
        {
            first.Dock = dock;
            if (dock == DockStyle.Left)
            {
                first.Width = Math.Max(size, 20);
            }
            else
            {
                first.Height = Math.Max(size, 20);
            }
            second.Dock = DockStyle.Fill;
            parent.Controls.Add(second);
            parent.Controls.Add(new Splitter { Dock = dock });
            parent.Controls.Add(first);
            if (parent != this)
            {
                parent.Resize += (sender, e) => first.Width = Math.Max(parent.Width / 2, 20);
            }
        }

        private EditorView CreateView()
        {
            EditorView view = new EditorView(this.Document, this.settings);
            view.Emphasis = this.emphasis;
            view.ContextMenuStrip = this.contextMenu;
            view.CaretMoved += (sender, e) => this.StatusChanged?.Invoke(this, EventArgs.Empty);
            view.Enter += (sender, e) =>
            {
                this.activeView = view;
                this.StatusChanged?.Invoke(this, EventArgs.Empty);
            };
            view.DragEnter += (sender, e) => this.OnDragEnter(e);
            view.DragDrop += (sender, e) => this.OnDragDrop(e);
            return view;
        }

        /// <summary>
        /// ファイル名。新しい文書では 無題N
        /// </summary>
        public string FileName
        {
            get { return this.FilePath == null ? "無題" + this.UntitledNumber : Path.GetFileName(this.FilePath); }
        }

        public void UpdateSettings()
        {
            foreach (EditorView view in this.Views)
            {
                view.UpdateSettings();
            }
        }
    }
}
