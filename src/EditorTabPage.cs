using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NEditor3
{
    /// <summary>
    /// 開いている一つの文書のタブ
    /// </summary>
    public class EditorTabPage : TabPage
    {
        public EditorTabPage(Settings settings, ContextMenuStrip contextMenu)
        {
            throw new NotImplementedException();
        }

        public EditorDocument Document { get; private set; }

        public List<EditorView> Views = new List<EditorView>();

        /// <summary>The view that has or last had the focus.</summary>
        public EditorView ActiveView { get { throw new NotImplementedException(); } }

        /// <summary>null for a new document.</summary>
        public string FilePath;

        /// <summary>N of 無題N.</summary>
        public int UntitledNumber;

        /// <summary>Indexes into OptionDialog's cmbSaveCode list (0 Shift_JIS … 27 ISO-8859-16); ReadCode -1 when not read from a file, SaveCode -1 = as read.</summary>
        public int ReadCode = -1;

        public int SaveCode;

        /// <summary>0 CR+LF, 1 CR, 2 LF; ReadLineEnd -1 when not read from a file, SaveLineEnd -1 = as read.</summary>
        public int ReadLineEnd = -1;

        public int SaveLineEnd;

        /// <summary>The password when the file is encrypted, else null.</summary>
        public string Password;

        /// <summary>Raised when the caret moves, the focused view changes, or the document changes.</summary>
        public event EventHandler StatusChanged;

        public Emphasis Emphasis { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>0 one view, 1 vertical, 2 horizontal, 3 both (4 views).</summary>
        public int Divide { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>The file name, or 無題N for a new document.</summary>
        public string FileName { get { throw new NotImplementedException(); } }

        public void UpdateSettings() { throw new NotImplementedException(); }
    }
}
