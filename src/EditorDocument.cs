using System;
using System.Collections.Generic;

namespace NEditor3
{
    /// <summary>
    /// 一つのタブの文章と編集履歴
    /// </summary>
    public class EditorDocument
    {
        public List<string> Lines = new List<string> { "" };

        public event EventHandler Changed;

        /// <summary>Lines joined with "\n".</summary>
        public string Text { get { throw new NotImplementedException(); } }

        public int Length { get { throw new NotImplementedException(); } }

        /// <summary>Loads text (any of \r\n, \r, \n); clears history, points and stars; not modified.</summary>
        public void SetText(string text) { throw new NotImplementedException(); }

        public int GetOffset(int line, int column) { throw new NotImplementedException(); }

        public void GetPosition(int offset, out int line, out int column) { throw new NotImplementedException(); }

        public string GetText(int offset, int length) { throw new NotImplementedException(); }

        /// <summary>Replaces a range with text as one undo step with a description; raises Changed.</summary>
        public void Replace(int offset, int length, string text, string description) { throw new NotImplementedException(); }

        /// <summary>Offset, removed and inserted lengths of the last change of the text.</summary>
        public int ChangeOffset, ChangeRemoved, ChangeInserted;

        public int UndoCount { get { throw new NotImplementedException(); } }

        public int RedoCount { get { throw new NotImplementedException(); } }

        /// <summary>index 0 is the step that Undo takes next.</summary>
        public string GetUndoDescription(int index) { throw new NotImplementedException(); }

        public string GetRedoDescription(int index) { throw new NotImplementedException(); }

        /// <summary>Returns the caret offset after the step, or -1 when there is none.</summary>
        public int Undo() { throw new NotImplementedException(); }

        public int Redo() { throw new NotImplementedException(); }

        public void SetPoint() { throw new NotImplementedException(); }

        public bool AtPoint { get { throw new NotImplementedException(); } }

        /// <summary>Back to the previous point (the start when none); caret offset or -1.</summary>
        public int UndoToPoint() { throw new NotImplementedException(); }

        public int RedoToPoint() { throw new NotImplementedException(); }

        public bool Modified { get { throw new NotImplementedException(); } }

        public void SetSaved() { throw new NotImplementedException(); }

        public bool IsStarred(int line) { throw new NotImplementedException(); }

        public void ToggleStar(int line) { throw new NotImplementedException(); }
    }
}
