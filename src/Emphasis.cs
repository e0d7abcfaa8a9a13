/*
 * Reads a Shift_JIS highlighting definition into a display name, a list of extensions and an
 * ordered list of colour and regular-expression pairs. Load checks the version line, takes the
 * header lines by their fixed positions and treats every remaining line as a rule.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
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
        public string[] Extensions;
        /// <summary>
        /// Rules keep the order they have in the file.
        /// </summary>
        public List<KeyValuePair<Color, Regex>> Rules = new List<KeyValuePair<Color, Regex>>();

        /// <summary>
        /// .n3e ファイル (Shift_JIS) を読む。一行目が ver.1 でなければ null
        /// </summary>
        public static Emphasis Load(string path)
        {
            using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("shift_jis")))
            {
                if (sr.ReadLine() != "ver.1")
                {
                    return null;
                }
                // The second, third, fifth and seventh lines are skipped. The name is the fourth
                // line and the comma-separated extensions are the sixth.
                sr.ReadLine();
                sr.ReadLine();
                Emphasis emphasis = new Emphasis { FileName = Path.GetFileName(path) };
                emphasis.Name = sr.ReadLine();
                sr.ReadLine();
                // A missing extensions line gives one empty extension rather than null.
                emphasis.Extensions = (sr.ReadLine() ?? "").Split(',');
                sr.ReadLine();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');
                    // A rule needs a tab after at least one character, so lines without a tab, or
                    // starting with one, are ignored. The text before the first tab goes to
                    // ColorTranslator.FromHtml and the rest becomes the pattern, so a bad colour
                    // or pattern throws out of Load.
                    if (tab > 0)
                    {
                        emphasis.Rules.Add(new KeyValuePair<Color, Regex>(ColorTranslator.FromHtml(line.Substring(0, tab)), new Regex(line.Substring(tab + 1))));
                    }
                }
                return emphasis;
            }
        }
    }
}
