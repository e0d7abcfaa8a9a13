// Windows の COM ライブラリ (Microsoft Scripting Runtime) の相互運用アセンブリ Interop.Scripting.dll の代わり。
// ファイルメモが使うメンバーだけを System.IO で実装する。Linux ではストリーム "<パス>:memo" は同じ名前の普通のファイルになる。
using System.IO;

namespace Scripting
{
    public class FileSystemObject
    {
        public bool FileExists(string fileName)
        {
            return File.Exists(fileName);
        }

        public TextStream OpenTextFile(string fileName)
        {
            return new TextStream(new StreamReader(fileName), null);
        }

        public TextStream CreateTextFile(string fileName)
        {
            return new TextStream(null, new StreamWriter(fileName));
        }
    }

    public class TextStream
    {
        private readonly StreamReader reader;
        private readonly StreamWriter writer;

        internal TextStream(StreamReader reader, StreamWriter writer)
        {
            this.reader = reader;
            this.writer = writer;
        }

        public string ReadAll()
        {
            return this.reader.ReadToEnd();
        }

        public void Write(string text)
        {
            this.writer.Write(text);
        }

        public void Close()
        {
            if (this.reader != null)
            {
                this.reader.Close();
            }
            if (this.writer != null)
            {
                this.writer.Close();
            }
        }
    }
}
