/*
 * Provides text tools: statistics for the information menus, width and kana conversions of the
 * selection, and inserting files, templates, the signature and the date. Conversions are plain
 * string functions passed to ChangeSelectedText, which replaces the selection as one undo step and
 * reselects the result. Insertions all go through InsertText, which normalizes line breaks first.
 * The kana conversions rely on the constant tables being parallel, so equal indexes name the same
 * kana.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NEditor3
{
    public partial class Form1
    {
        /// <summary>
        /// HalfKana and FullKana must stay the same length and order, because a character's index
        /// in one gives its counterpart in the other. Likewise, each Base string lines up with its
        /// voiced or semi-voiced string.
        /// </summary>
        private const string HalfKana = "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
        private const string FullKana = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
        private const string VoicedKanaBase = "カキクケコサシスセソタチツテトハヒフヘホウ";
        private const string VoicedKana = "ガギグゲゴザジズゼゾダヂヅデドバビブベボヴ";
        private const string SemiVoicedKanaBase = "ハヒフヘホ";
        private const string SemiVoicedKana = "パピプペポ";

        /// <summary>
        /// 情報メニューの三つの項目に文字数、バイト数 (保存する文字コードと改行で)、行数を出す
        /// </summary>
        private void ShowTextInformation(ToolStripMenuItem item, string text, int lines)
        {
            EditorTabPage tab = this.CurrentTab;
            item.DropDownItems[0].Text = "文字数 " + text.Length;
            try
            {
                // Subtracting the length EncodeText gives for an empty string leaves only the
                // bytes the text itself adds.
                item.DropDownItems[1].Text = "バイト数 " + (this.EncodeText(tab, text).Length - this.EncodeText(tab, "").Length);
            }
            catch (NotSupportedException e)
            {
                item.DropDownItems[1].Text = "バイト数 -";
                this.ShowMessageBox(e.Message);
            }
            item.DropDownItems[2].Text = "行数 " + lines;
        }

        private void mitAllText_DropDownOpening(object sender, EventArgs e)
        {
            EditorDocument document = this.CurrentTab.Document;
            this.ShowTextInformation((ToolStripMenuItem) sender, document.Text, document.Lines.Count);
        }

        private void mitSelectedText_DropDownOpening(object sender, EventArgs e)
        {
            string text = this.CurrentView.SelectedText;
            // Counts lines as newline-separated pieces, so "a\nb" gives 2 and a selection ending
            // in a newline also counts the empty piece after it. An empty selection gives 0.
            this.ShowTextInformation((ToolStripMenuItem) sender, text, text == "" ? 0 : text.Split('\n').Length);
        }

        /// <summary>
        /// 選択範囲を変換する (元に戻すは一回)。変換後の文字列を選択したままにする
        /// </summary>
        private void ChangeSelectedText(Func<string, string> convert, string description)
        {
            EditorView view = this.CurrentView;
            if (view.SelectionLength == 0)
            {
                return;
            }
            // The start is read before replacing, and the new length is used to reselect, because
            // a conversion can change the length. For example, the two half-width characters ｶﾞ
            // become the single character ガ.
            int start = view.SelectionStart;
            string text = convert(view.SelectedText);
            view.ReplaceSelection(text, description);
            view.Select(start, text.Length);
        }

        /// <summary>
        /// 半角カナを全角カタカナにする。濁点、半濁点は前の文字と合わせる
        /// </summary>
        private static string ToFullWidthKana(string text)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                // Characters outside the half-width table pass through unchanged.
                int index = HalfKana.IndexOf(text[i]);
                if (index < 0)
                {
                    builder.Append(text[i]);
                    continue;
                }
                char kana = FullKana[index];
                // Looks ahead one character for a sound mark; '\0' marks the end of the text, so
                // the last character never combines.
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                // A mark after a base that takes it is absorbed by skipping it. Example: ｶﾞ maps ｶ
                // to カ, finds カ at index 0 of VoicedKanaBase, appends ガ and skips ﾞ. ｱﾞ has no
                // voiced form, so it becomes ア, and the mark is then converted on its own to ゛.
                if (next == 'ﾞ' && VoicedKanaBase.IndexOf(kana) >= 0)
                {
                    builder.Append(VoicedKana[VoicedKanaBase.IndexOf(kana)]);
                    i++;
                }
                else if (next == 'ﾟ' && SemiVoicedKanaBase.IndexOf(kana) >= 0)
                {
                    builder.Append(SemiVoicedKana[SemiVoicedKanaBase.IndexOf(kana)]);
                    i++;
                }
                else
                {
                    builder.Append(kana);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 英数字、記号、空白、カタカナを全角にする
        /// </summary>
        private static string ToFullWidth(string text)
        {
            StringBuilder builder = new StringBuilder();
            // Kana are combined first, so the loop below only has to handle spaces and ASCII.
            foreach (char c in ToFullWidthKana(text))
            {
                if (c == ' ')
                {
                    builder.Append('　');
                }
                else if (c >= '!' && c <= '~')
                {
                    // Printable ASCII sits 0xFEE0 below its full-width form: 'A' (0x41) becomes
                    // 'Ａ' (0xFF21).
                    builder.Append((char) (c + 0xFEE0));
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 英数字、記号、空白、カタカナを半角にする。濁音、半濁音は二文字に分ける
        /// </summary>
        private static string ToHalfWidth(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '　')
                {
                    builder.Append(' ');
                }
                else if (c >= '！' && c <= '～')
                {
                    builder.Append((char) (c - 0xFEE0));
                }
                else if (VoicedKana.IndexOf(c) >= 0)
                {
                    // Voiced kana split back into a base and ﾞ. Example: ガ is at index 0 of
                    // VoicedKana, its base カ is looked up in FullKana, and the result is ｶ
                    // followed by ﾞ.
                    builder.Append(HalfKana[FullKana.IndexOf(VoicedKanaBase[VoicedKana.IndexOf(c)])]).Append('ﾞ');
                }
                else if (SemiVoicedKana.IndexOf(c) >= 0)
                {
                    builder.Append(HalfKana[FullKana.IndexOf(SemiVoicedKanaBase[SemiVoicedKana.IndexOf(c)])]).Append('ﾟ');
                }
                else if (FullKana.IndexOf(c) >= 0)
                {
                    // Plain kana and the table's punctuation map index for index; anything else,
                    // such as hiragana or kanji, is kept.
                    builder.Append(HalfKana[FullKana.IndexOf(c)]);
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// カタカナ (半角も) をひらがなにする
        /// </summary>
        private static string ToHiragana(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in ToFullWidthKana(text))
            {
                // Katakana from ァ to ヶ lie 0x60 above their hiragana, so ア (U+30A2) becomes あ
                // (U+3042). Half-width kana are widened first so they convert too. The long vowel
                // mark ー is outside the range and stays as it is.
                builder.Append(c >= 'ァ' && c <= 'ヶ' ? (char) (c - 0x60) : c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// ひらがなをカタカナにする
        /// </summary>
        private static string ToKatakana(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in text)
            {
                // The reverse shift, applied to ぁ through ゖ.
                builder.Append(c >= 'ぁ' && c <= 'ゖ' ? (char) (c + 0x60) : c);
            }
            return builder.ToString();
        }

        private void mitChangeTextHtoF_Click(object sender, EventArgs e)
        {
            this.ChangeSelectedText(ToFullWidth, "全角に変換");
        }

        private void mitChangeTextFtoH_Click(object sender, EventArgs e)
        {
            this.ChangeSelectedText(ToHalfWidth, "半角に変換");
        }

        private void mitChangeTextStoB_Click(object sender, EventArgs e)
        {
            // ToUpper and ToLower without arguments follow the current culture.
            this.ChangeSelectedText(text => text.ToUpper(), "大文字に変換");
        }

        private void mitChangeTextBtoS_Click(object sender, EventArgs e)
        {
            this.ChangeSelectedText(text => text.ToLower(), "小文字に変換");
        }

        private void mitChangeTextKtoH_Click(object sender, EventArgs e)
        {
            this.ChangeSelectedText(ToHiragana, "ひらがなに変換");
        }

        private void mitChangeTextHtoK_Click(object sender, EventArgs e)
        {
            this.ChangeSelectedText(ToKatakana, "カタカナに変換");
        }

        /// <summary>
        /// キャレットの位置に文字列を挿入する
        /// </summary>
        private void InsertText(string text)
        {
            // CRLF is replaced before lone CR; in the other order, each CRLF would become two line
            // breaks.
            this.CurrentView.ReplaceSelection(text.Replace("\r\n", "\n").Replace('\r', '\n'), "挿入");
        }

        /// <summary>
        /// ファイルの文章 (文字コードは自動判別) を挿入する
        /// </summary>
        private void InsertFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            // A leading U+FEFF left after decoding is a byte order mark; it is dropped so it is
            // not inserted as text.
            this.InsertText(GetEncoding(DetectCode(data)).GetString(data).TrimStart('\uFEFF'));
        }

        private void mitInsertFile_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.InsertFile(this.openFileDialog.FileName);
            }
        }

        private void mitInsertTemplate_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Starts in the template folder beside the executable; the chosen file goes
                // through the same encoding detection as any inserted file.
                dialog.InitialDirectory = Path.Combine(Application.StartupPath, "template");
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.InsertFile(dialog.FileName);
                }
            }
        }

        private void mitInsertSigunature_Click(object sender, EventArgs e)
        {
            this.InsertText(this.settings.Signature);
        }

        private void mitInsertDate_Click(object sender, EventArgs e)
        {
            // Invariant culture keeps the / and : separators exactly as written, whatever the
            // user's locale.
            this.InsertText(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
        }
    }
}
