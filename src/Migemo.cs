using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace NEditor3
{
    /// <summary>
    /// C/Migemo (libmigemo) でローマ字から日本語を探す正規表現を作る
    /// </summary>
    public class Migemo : IDisposable
    {
        [DllImport("libmigemo.so.1")]
        private static extern IntPtr migemo_open(string dict);

        [DllImport("libmigemo.so.1")]
        private static extern void migemo_close(IntPtr migemo);

        [DllImport("libmigemo.so.1")]
        private static extern IntPtr migemo_query(IntPtr migemo, byte[] query);

        [DllImport("libmigemo.so.1")]
        private static extern void migemo_release(IntPtr migemo, IntPtr text);

        [DllImport("libmigemo.so.1")]
        private static extern int migemo_is_enable(IntPtr migemo);

        [DllImport("libmigemo.so.1")]
        private static extern void migemo_setproc_int2char(IntPtr migemo, Int2Char proc);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int Int2Char(uint code, IntPtr output);

        /// <summary>
        /// 結果の文字を UTF-8 で書く。.NET の正規表現の記号は \ を付ける
        /// </summary>
        private static readonly Int2Char int2char = (code, output) =>
        {
            byte[] bytes = code < 0x80 && "\\.*+?^$|()[]{}-#/ ".IndexOf((char) code) >= 0
                ? new byte[] { (byte) '\\', (byte) code }
                : Encoding.UTF8.GetBytes(char.ConvertFromUtf32((int) code));
            if (output != IntPtr.Zero)
            {
                Marshal.Copy(bytes, 0, output, bytes.Length);
            }
            return bytes.Length;
        };

        private IntPtr migemo;

        /// <summary>
        /// exe の横の dict/migemo-dict、なければ Debian の cmigemo-common の辞書を使う
        /// </summary>
        public Migemo()
        {
            string dict = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dict", "migemo-dict");
            if (!File.Exists(dict))
            {
                dict = "/usr/share/cmigemo/utf-8/migemo-dict";
            }
            this.migemo = migemo_open(dict);
            if (migemo_is_enable(this.migemo) == 0)
            {
                this.Dispose();
                throw new FileNotFoundException("Migemoの辞書が見つかりません", dict);
            }
            migemo_setproc_int2char(this.migemo, int2char);
        }

        /// <summary>
        /// 検索文字列から正規表現を作る
        /// </summary>
        public string Query(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
            IntPtr result = migemo_query(this.migemo, bytes);
            int length = 0;
            while (Marshal.ReadByte(result, length) != 0)
            {
                length++;
            }
            byte[] pattern = new byte[length];
            Marshal.Copy(result, pattern, 0, length);
            migemo_release(this.migemo, result);
            return Encoding.UTF8.GetString(pattern);
        }

        public void Dispose()
        {
            if (this.migemo != IntPtr.Zero)
            {
                migemo_close(this.migemo);
                this.migemo = IntPtr.Zero;
            }
        }
    }
}
