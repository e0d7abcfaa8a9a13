using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace NEditor3
{
    /// <summary>
    /// .n3e 色分け設定ファイル
    /// </summary>
    public class Emphasis
    {
        public string FileName;
        public string Name;
        public string Version;
        public string[] Extensions;
        public string Comment;
        public List<KeyValuePair<Color, Regex>> Rules = new List<KeyValuePair<Color, Regex>>();

        /// <summary>Reads a .n3e file (Shift_JIS); null when its first line is not ver.1.</summary>
        public static Emphasis Load(string path) { throw new NotImplementedException(); }
    }
}
