using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace NEditor3
{
    /// <summary>
    /// 設定。OptionDialogと同じ名前の値は色をARGBの整数で持つ
    /// </summary>
    public class Settings
    {
        public static string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NEditor3");

        public bool History = true;
        public bool Transparent;
        public int TransparentValue = 255;
        public string Signature = "";
        public bool MarkSpaceHalf;
        public bool MarkSpaceFull = true;
        public bool MarkSpaceTab = true;
        public bool MarkSpaceRetern = true;
        public bool MarkSpaceEOF = true;
        public bool LineNumber = true;
        public int LineNumberValue = 40;
        public bool Ruler = true;
        public int RulerValue = 16;
        public int ColorText = Color.Black.ToArgb();
        public int ColorBackground = Color.White.ToArgb();
        public int ColorRetern = Color.DarkCyan.ToArgb();
        public int ColorSpaceHalf = Color.Silver.ToArgb();
        public int ColorSpaceFull = Color.DarkCyan.ToArgb();
        public int ColorTab = Color.DarkCyan.ToArgb();
        public int ColorEOF = Color.DarkCyan.ToArgb();
        public int ColorCaretUnderline = Color.Blue.ToArgb();
        public int ColorLineNumber = Color.Gray.ToArgb();
        public int ColorLineNumberLine = Color.Gray.ToArgb();
        public int ColorLineNumberBackgroundPlus = Color.LightYellow.ToArgb();
        public int ColorRuler = Color.Gray.ToArgb();
        public int ColorRulerLine = Color.Gray.ToArgb();
        public int ColorRulerBackground = Color.WhiteSmoke.ToArgb();
        public int ColorRulerBackgroundPlus = Color.LightYellow.ToArgb();
        public int ColorURL = Color.Blue.ToArgb();
        public int ColorURLUnderline = Color.Blue.ToArgb();
        public int ColorMail = Color.Green.ToArgb();
        public int ColorMailUnderline = Color.Green.ToArgb();
        public string FontName = "MS Gothic";
        public int FontSize = 10;
        public int OpenFile;
        public string OpenFileFolder = "";
        public string[] EmphasisFiles = { "html.n3e" };
        public bool SafetyAutoSave;
        public int SafetyAutoSaveInterval = 5;
        public bool SafetyBackupEditing;
        public int SafetyBackupEditingInterval = 5;
        public bool SafetyBackupEditingCrypt;
        public int TabCloseMove;
        public int TabFolderName;
        public bool UseFilememo;
        public bool SaveCodeFixed;
        public bool SaveCRLFFixed;
        public int SaveCodeNumber;
        public int SaveCRLFNumber;

        public Rectangle WindowBounds;
        public List<string> HistoryFiles = new List<string>();
        public string LastFolder = "";
        public List<string> StarFolders = new List<string>();
        public List<string> FixedPhrases = new List<string>();
        public int WrapMode;
        public int WrapColumn = 80;
        public bool WrapWordWrap;
        public bool WrapPoint;
        public bool WrapBrackets;
        public int SearchMode;
        public bool SearchIncremental;
        public bool LeftPane = true;
        public bool SearchBar = true;
        public bool HTMLPreviewAutoSave;
        public bool HTMLPreviewAutoRefresh;
        public int HTMLPreviewAutoRefreshTime = 3;
        public bool FileMemo;

        public static Settings Load()
        {
            try
            {
                using (FileStream stream = File.OpenRead(Path.Combine(Folder, "settings.xml")))
                {
                    // XmlTextReader は既定で改行をそろえないので、署名や定型文の \r\n がそのまま戻る
                    return (Settings) new XmlSerializer(typeof(Settings)).Deserialize(new XmlTextReader(stream));
                }
            }
            catch (Exception)
            {
                return new Settings();
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Folder);
            using (FileStream stream = File.Create(Path.Combine(Folder, "settings.xml")))
            {
                new XmlSerializer(typeof(Settings)).Serialize(stream, this);
            }
        }
    }
}
