using System;
using System.Collections.Generic;
using System.Text;

namespace NEditor3
{
    /// <summary>
    /// 一つのタブの文章と編集履歴
    /// </summary>
    public class EditorDocument
    {
        public List<string> Lines = new List<string> { "" };

        public event EventHandler Changed;

        private class Step
        {
            public int Offset;
            public string Removed;
            public string Inserted;
            public string Description;

            /// <summary>
            /// この単位を次に戻すかやり直すときに戻す星 (前に適用したときになくなった行の星)
            /// </summary>
            public List<int> Stars = new List<int>();
        }

        private List<Step> history = new List<Step>();
        private int position;
        private int savedPosition;
        private HashSet<int> points = new HashSet<int>();
        private HashSet<int> stars = new HashSet<int>();

        /// <summary>
        /// 行を "\n" でつないだ文章
        /// </summary>
        public string Text { get { return string.Join("\n", this.Lines); } }

        public int Length
        {
            get
            {
                int length = this.Lines.Count - 1;
                foreach (string line in this.Lines)
                {
                    length += line.Length;
                }
                return length;
            }
        }

        /// <summary>
        /// 文章 (改行は \r\n、\r、\n のどれでも) を読み込み、履歴、ポイント、星を消す。未変更になる
        /// </summary>
        public void SetText(string text)
        {
            this.ChangeRemoved = this.Length;
            this.Lines = new List<string>(text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'));
            this.history.Clear();
            this.position = 0;
            this.savedPosition = 0;
            this.points.Clear();
            this.stars.Clear();
            this.ChangeOffset = 0;
            this.ChangeInserted = this.Length;
            this.Changed?.Invoke(this, EventArgs.Empty);
        }

        public int GetOffset(int line, int column)
        {
            line = Math.Max(0, Math.Min(line, this.Lines.Count - 1));
            int offset = 0;
            for (int i = 0; i < line; i++)
            {
                offset += this.Lines[i].Length + 1;
            }
            return offset + Math.Max(0, Math.Min(column, this.Lines[line].Length));
        }

        public void GetPosition(int offset, out int line, out int column)
        {
            line = 0;
            while (line < this.Lines.Count - 1 && offset > this.Lines[line].Length)
            {
                offset -= this.Lines[line].Length + 1;
                line++;
            }
            column = Math.Max(0, Math.Min(offset, this.Lines[line].Length));
        }

        public string GetText(int offset, int length)
        {
            int line, column;
            this.GetPosition(offset, out line, out column);
            StringBuilder text = new StringBuilder();
            while (text.Length < length)
            {
                string s = this.Lines[line];
                text.Append(s, column, Math.Min(s.Length - column, length - text.Length));
                if (text.Length < length && line < this.Lines.Count - 1)
                {
                    text.Append('\n');
                    line++;
                    column = 0;
                }
                else
                {
                    break;
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// 範囲を文章で置き換え、説明つきの一つの元に戻す単位にする。文章が変わらなければ何もしない
        /// </summary>
        public void Replace(int offset, int length, string text, string description)
        {
            text = text.Replace("\r\n", "\n").Replace('\r', '\n');
            Step step = new Step { Offset = offset, Removed = this.GetText(offset, length), Inserted = text, Description = description };
            if (step.Removed == text)
            {
                return;
            }
            this.history.RemoveRange(this.position, this.history.Count - this.position);
            this.points.RemoveWhere(p => p > this.position);
            if (this.savedPosition > this.position)
            {
                this.savedPosition = -1;
            }
            this.history.Add(step);
            this.position++;
            step.Stars = this.Apply(offset, step.Removed.Length, text, step.Stars);
        }

        /// <summary>
        /// 文章の範囲を置き換え、星を行の増減に合わせて動かして restore の星を戻し、Changedを起こす。
        /// 残る行頭の行はその位置に、残る行末の行は置き換えた最後の行に行く。なくなった行の星を返す
        /// </summary>
        private List<int> Apply(int offset, int length, string text, List<int> restore)
        {
            int startLine, startColumn, endLine, endColumn;
            this.GetPosition(offset, out startLine, out startColumn);
            this.GetPosition(offset + length, out endLine, out endColumn);
            string[] inserted = (this.Lines[startLine].Substring(0, startColumn) + text + this.Lines[endLine].Substring(endColumn)).Split('\n');
            this.Lines.RemoveRange(startLine, endLine - startLine + 1);
            this.Lines.InsertRange(startLine, inserted);
            int last = startLine + inserted.Length - 1;
            HashSet<int> moved = new HashSet<int>(restore);
            List<int> lost = new List<int>();
            foreach (int star in this.stars)
            {
                if (star < startLine || star > endLine)
                {
                    moved.Add(star < startLine ? star : star + last - endLine);
                }
                else if (star == startLine && startColumn > 0)
                {
                    moved.Add(startLine);
                }
                else if (star == endLine && (startColumn == 0 || last > startLine))
                {
                    moved.Add(last);
                }
                else
                {
                    lost.Add(star);
                }
            }
            this.stars = moved;
            this.ChangeOffset = offset;
            this.ChangeRemoved = length;
            this.ChangeInserted = text.Length;
            this.Changed?.Invoke(this, EventArgs.Empty);
            return lost;
        }

        /// <summary>
        /// 最後に変わった文章の位置、消した長さ、入れた長さ
        /// </summary>
        public int ChangeOffset, ChangeRemoved, ChangeInserted;

        public int UndoCount { get { return this.position; } }

        public int RedoCount { get { return this.history.Count - this.position; } }

        /// <summary>
        /// index 0 は次に元に戻す単位
        /// </summary>
        public string GetUndoDescription(int index)
        {
            return this.history[this.position - 1 - index].Description;
        }

        public string GetRedoDescription(int index)
        {
            return this.history[this.position + index].Description;
        }

        /// <summary>
        /// 一つ元に戻し、キャレットの位置を返す。戻す単位がなければ -1
        /// </summary>
        public int Undo()
        {
            if (this.position == 0)
            {
                return -1;
            }
            Step step = this.history[--this.position];
            step.Stars = this.Apply(step.Offset, step.Inserted.Length, step.Removed, step.Stars);
            return step.Offset + step.Removed.Length;
        }

        public int Redo()
        {
            if (this.position == this.history.Count)
            {
                return -1;
            }
            Step step = this.history[this.position++];
            step.Stars = this.Apply(step.Offset, step.Removed.Length, step.Inserted, step.Stars);
            return step.Offset + step.Inserted.Length;
        }

        public void SetPoint()
        {
            this.points.Add(this.position);
        }

        public bool AtPoint { get { return this.points.Contains(this.position); } }

        /// <summary>
        /// 前のポイント (なければ最初) まで戻し、キャレットの位置を返す。戻す単位がなければ -1
        /// </summary>
        public int UndoToPoint()
        {
            int caret = this.Undo();
            while (caret != -1 && !this.AtPoint && this.position > 0)
            {
                caret = this.Undo();
            }
            return caret;
        }

        public int RedoToPoint()
        {
            int caret = this.Redo();
            while (caret != -1 && !this.AtPoint && this.position < this.history.Count)
            {
                caret = this.Redo();
            }
            return caret;
        }

        public bool Modified { get { return this.position != this.savedPosition; } }

        public void SetSaved()
        {
            this.savedPosition = this.position;
            this.RaiseUnchanged();
        }

        public bool IsStarred(int line)
        {
            return this.stars.Contains(line);
        }

        public void ToggleStar(int line)
        {
            if (!this.stars.Remove(line))
            {
                this.stars.Add(line);
            }
            this.RaiseUnchanged();
        }

        /// <summary>
        /// 文章は変わらないが状態が変わったことを知らせる
        /// </summary>
        private void RaiseUnchanged()
        {
            this.ChangeOffset = 0;
            this.ChangeRemoved = 0;
            this.ChangeInserted = 0;
            this.Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
