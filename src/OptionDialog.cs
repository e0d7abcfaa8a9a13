/*
 * Builds the editor's modal options window, whose public properties read and write the dialog's
 * controls directly. Values set before the dialog is shown appear in the controls, and values read
 * after it closes reflect the user's edits. The Load handler then fills the colour-scheme list
 * from *.n3e files in the executable's folder and sets each dependent control's Enabled state from
 * its checkbox or radio button. Several actions take effect at once rather than on OK: adding a
 * scheme copies a file into that folder, and the transparency controls change this window's own
 * Opacity as a preview. Clearing history only raises the public history_clear flag for other code
 * to act on.
 */
namespace NEditor3
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no settings of its own apart from emphasis_files and history_clear; every other value
    /// lives in a control's Checked, Value, Text, SelectedIndex or BackColor.
    /// </summary>
    public class OptionDialog : Form
    {
        /// <summary>
        /// Set to true only after the user confirms in btnHistoryClear_Click, and nothing in this
        /// class resets it, so it stays true for the rest of the dialog's life.
        /// </summary>
        public bool history_clear;
        /// <summary>
        /// Released in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private TabPage tpgEditor;
        private GroupBox gbxEditorView;
        private GroupBox gbxEditorViewColor;
        private PictureBox pbxColorRetern;
        private PictureBox pbxColorSpaceFull;
        private PictureBox pbxColorSpaceHalf;
        private PictureBox pbxColorTab;
        private PictureBox pbxColorEOF;
        private PictureBox pbxColorMailUnderline;
        private PictureBox pbxColorCaretUnderline;
        private PictureBox pbxColorLineNumber;
        private PictureBox pbxColorLineNumberLine;
        private PictureBox pbxColorLineNumberBackgroundPlus;
        private PictureBox pbxColorRuler;
        private PictureBox pbxColorRulerBackgroundPlus;
        private PictureBox pbxColorRulerBackground;
        private PictureBox pbxColorURL;
        private PictureBox pbxColorURLUnderline;
        private PictureBox pbxColorRulerLine;
        private PictureBox pbxColorMail;
        private PictureBox pbxColorBackground;
        private PictureBox pbxColorText;
        private Label lblColorRuler;
        private Label lblColorMailUnderline;
        private Label lblColorMail;
        private Label lblColorURLUnderline;
        private Label lblColorURL;
        private Label lblColorRulerBackgroundPlus;
        private Label lblColorRulerLine;
        private Label lblColorRulerBackground;
        private Label lblColorLineNumberBackgroundPlus;
        private Label lblColorLineNumber;
        private Label lblColorLineNumberLine;
        private Label lblColorCaretUnderline;
        private Label lblColorEOF;
        private Label lblColorTab;
        private Label lblColorSpaceFull;
        private Label lblColorSpaceHalf;
        private Label lblColorRetern;
        private Label lblColorBackground;
        private Label lblColorText;
        private GroupBox gbxEditorViewRuler;
        private Label lblEditorViewRuler;
        private NumericUpDown nudEditorViewRuler;
        private CheckBox cbxEditorViewRuler;
        private GroupBox gbxEditorViewLineNumber;
        private Label lblEditorViewLineNumber;
        private NumericUpDown nudEditorViewLineNumber;
        private CheckBox cbxEditorViewLineNumber;
        private GroupBox gbxEditorMark;
        private CheckBox cbxEditorViewEOF;
        private CheckBox cbxEditorViewRetern;
        private CheckBox cbxEditorViewTab;
        private CheckBox cbxEditorViewSpaceFull;
        private CheckBox cbxEditorViewSpaceHalf;
        private TabPage tpgAll;
        private GroupBox gbxSignature;
        private GroupBox gbxHistory;
        private Button btnHistoryClear;
        private CheckBox cbxHistory;
        private TabControl tbcMain;
        private TextBox tbxSignature;
        private GroupBox gbxTransparent;
        private TrackBar tbrTransparent;
        private CheckBox cbxTransparent;
        private GroupBox gbxFont;
        private Label lblFontSize;
        private Button btnFont;
        private NumericUpDown nudFontSize;
        private FontDialog fontDialog;
        private ColorDialog colorDialog;
        private GroupBox gbxOpenFile;
        private TextBox tbxOpenFileFolder;
        private RadioButton rbtOpenFileFolder;
        private RadioButton rbtOpenFileLast;
        private RadioButton rbtOpenFileTop;
        private Button btnOpenFileFolder;
        private FolderBrowserDialog folderBrowserDialog;
        private TabPage tpgEmphasis;
        private CheckedListBox clbEmphasisFiles;
        private Label lblEmphasisFiles;
        private GroupBox gbxEmphasisInformation;
        private Label lblEmphasisInformationVersion;
        private Label lblEmphasisInformationExtension;
        private Label lblEmphasisInformationComment;
        private Label lblEmphasisInformationName;
        private TextBox tbxEmphasisInformationComment;
        private Label lblEmphasisInformationExtensionData;
        private Label lblEmphasisInformationVersionData;
        private Label lblEmphasisInformationNameData;
        private TabPage tpgSafety;
        private GroupBox gbxSafetyBackup;
        private GroupBox gbxSafetyAutoSave;
        private CheckBox cbxSafetyAutoSave;
        private CheckBox cbxSafetyBackupEditing;
        private NumericUpDown nudSafetyAutoSaveInterval;
        private NumericUpDown nudSafetyBackupEditingInterval;
        private Label lblSafetyBackupEditingInterval;
        private Label lblSafetyAutoSaveInterval;
        private CheckBox cbxSafetyBackupEditingCrypt;
        private Button btnEmphasisAdd;
        private OpenFileDialog openFileDialog;
        private Button btnOpenEXEFolder;
        private TabPage tpgTab;
        private GroupBox gbxTabCloseMove;
        private RadioButton rbnTabCloseMoveRight;
        private RadioButton rbnTabCloseMoveLeft;
        private RadioButton rbnTabCloseMoveBefore;
        private GroupBox gbxTabFolderName;
        private RadioButton rbnTabFolderNameNone;
        private RadioButton rbnTabFolderNameAlways;
        private RadioButton rbnTabFolderNameSameFile;
        private CheckBox cbxUseFilememo;
        private GroupBox gbxSaveCode;
        private ComboBox cmbSaveCode;
        private CheckBox cbxSaveCodeFixed;
        private GroupBox gbxSaveCRLF;
        private ComboBox cmbSaveCRLF;
        private CheckBox cbxSaveCRLFFixed;
        /// <summary>
        /// File names, without folder, of the schemes to show as checked; the EmphasisFiles setter
        /// replaces this reference and InputEmphasisFiles reads it to decide each item's check
        /// state.
        /// </summary>
        private List<string> emphasis_files = new List<string>();

        public OptionDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies the chosen .n3e file into the executable's folder, keeping its file name. If an
        /// item with that name is already listed, the user is asked to overwrite, and the list and
        /// check states are left alone whatever the answer. A new name is copied, added to
        /// emphasis_files and the list is rebuilt, so the new scheme shows up checked.
        /// </summary>
        private void btnEmphasisAdd_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The match compares the plain file name with each item's text using exact,
                // case-sensitive string equality.
                for (int i = 0; i < this.clbEmphasisFiles.Items.Count; i++)
                {
                    if (Path.GetFileName(this.openFileDialog.FileName) == this.clbEmphasisFiles.Items[i].ToString())
                    {
                        // YesNo buttons can only return Yes or No, so both branches return and the
                        // add-new path below never runs for a name that is already listed.
                        switch (MessageBox.Show("同名の色分け設定ファイルが存在します。\r\n指定したファイルで上書きしてよろしいですか？", "NEditor3", MessageBoxButtons.YesNo))
                        {
                            case DialogResult.Yes:
                                try
                                {
                                    File.Copy(this.openFileDialog.FileName, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + this.clbEmphasisFiles.Items[i], true);
                                }
                                catch
                                {
                                    MessageBox.Show("ファイルのコピーに失敗しました。");
                                }
                                return;

                            case DialogResult.No:
                                return;
                        }
                    }
                }
                // The copy's failure is caught and reported, but the name is still added; the
                // rebuild lists only files actually present, so a failed copy leaves no new item.
                try
                {
                    File.Copy(this.openFileDialog.FileName, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + Path.GetFileName(this.openFileDialog.FileName), true);
                }
                catch
                {
                    MessageBox.Show("ファイルのコピーに失敗しました。");
                }
                this.emphasis_files.Add(Path.GetFileName(this.openFileDialog.FileName));
                // InputEmphasisFiles only appends, so the old items must be cleared first or every
                // file would be listed twice. Check states are recomputed from emphasis_files, so
                // ticks the user changed in the list earlier in this session return to that list's
                // state.
                this.clbEmphasisFiles.Items.Clear();
                this.InputEmphasisFiles();
            }
        }

        /// <summary>
        /// The dialog's result is not checked, but Cancel leaves fontDialog.Font unchanged, and
        /// FontName reads the family from it; the point size comes separately from nudFontSize.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            this.fontDialog.ShowDialog();
        }

        /// <summary>
        /// Cancel leaves the flag as it was, so a second click that is cancelled does not undo an
        /// earlier confirmation.
        /// </summary>
        private void btnHistoryClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("履歴を消去します。\r\nよろしいですか？", "オプション", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.history_clear = true;
            }
        }

        /// <summary>
        /// Passes the folder path to Process.Start, which has the shell open the folder, so the
        /// user can manage the .n3e files by hand.
        /// </summary>
        private void btnOpenEXEFolder_Click(object sender, EventArgs e)
        {
            Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        /// <summary>
        /// The folder text box is read-only, so this browse dialog and the OpenFileFolder setter
        /// are the only ways its text changes.
        /// </summary>
        private void btnOpenFileFolder_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.tbxOpenFileFolder.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Same rule that OptionDialog_Load applies at start: the width box is usable only while
        /// the line number is shown.
        /// </summary>
        private void cbxEditorViewLineNumber_CheckedChanged(object sender, EventArgs e)
        {
            this.nudEditorViewLineNumber.Enabled = this.cbxEditorViewLineNumber.Checked;
        }

        private void cbxEditorViewRuler_CheckedChanged(object sender, EventArgs e)
        {
            this.nudEditorViewRuler.Enabled = this.cbxEditorViewRuler.Checked;
        }

        private void cbxSafetyAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            this.nudSafetyAutoSaveInterval.Enabled = this.cbxSafetyAutoSave.Checked;
        }

        private void cbxSafetyBackupEditing_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the interval box and the encrypted-files checkbox the
            // same Enabled value. The crypt checkbox keeps its Checked value while disabled.
            this.nudSafetyBackupEditingInterval.Enabled = this.cbxSafetyBackupEditingCrypt.Enabled = this.cbxSafetyBackupEditing.Checked;
        }

        /// <summary>
        /// Turning transparency on applies the slider at once, e.g. Value 128 gives 128 / 255 ≈
        /// 0.502. Turning it off restores full opacity but keeps the slider value for next time.
        /// </summary>
        private void cbxTransparent_CheckedChanged(object sender, EventArgs e)
        {
            this.tbrTransparent.Enabled = this.cbxTransparent.Checked;
            if (this.cbxTransparent.Checked)
            {
                // The slider's Minimum of 5 keeps Opacity at 5 / 255 ≈ 0.0196 or above, so the
                // window never becomes fully invisible.
                base.Opacity = this.tbrTransparent.Value / 255.0;
            }
            else
            {
                base.Opacity = 1.0;
            }
        }

        private void cbxUseFilememo_CheckedChanged(object sender, EventArgs e)
        {
            // The check runs only when the box becomes checked, and it also runs when the
            // UseFilememo setter checks it, even before the window is shown.
            if (this.cbxUseFilememo.Checked && !File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Interop.Scripting.dll"))
            {
                MessageBox.Show("Interop.Scripting.dllファイルが存在しないため、ファイルメモ機能は使用できません。");
                // Unchecking raises CheckedChanged again, but Checked is then false, so the
                // condition fails and the handler does not loop.
                this.cbxUseFilememo.Checked = false;
            }
        }

        /// <summary>
        /// Reads the selected scheme file from the executable's folder as Shift_JIS and shows its
        /// header in the information panel. Selecting with nothing selected, as when the list is
        /// cleared, is skipped by the null test.
        /// </summary>
        private void clbEmphasisFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.clbEmphasisFiles.SelectedItem != null)
            {
                StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + this.clbEmphasisFiles.SelectedItem, Encoding.GetEncoding("shift_jis"));
                // The first line must be exactly "ver.1"; any other header shows a message and
                // leaves the panel showing the previous file's data.
                if (sr.ReadLine() == "ver.1")
                {
                    // Lines two and three are skipped. Lines four to seven are name, version,
                    // extensions and comment; past end of file ReadLine returns null, which shows
                    // as empty text.
                    sr.ReadLine();
                    sr.ReadLine();
                    this.lblEmphasisInformationNameData.Text = sr.ReadLine();
                    this.lblEmphasisInformationVersionData.Text = sr.ReadLine();
                    this.lblEmphasisInformationExtensionData.Text = sr.ReadLine();
                    this.tbxEmphasisInformationComment.Text = sr.ReadLine();
                }
                else
                {
                    MessageBox.Show("この色分け設定ファイルの読み込みには対応していません。");
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Standard designer disposal; base.Dispose also disposes the child controls added to the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout and event wiring. All nineteen colour swatches share
        /// pbxColorText_Click, and all three open-file radio buttons share
        /// rbtOpenFileLast_CheckedChanged. The slider runs from 5 to 255, starting at 255, and both
        /// interval boxes start at 5. The other number boxes keep the NumericUpDown default range
        /// of 0 to 100. The order of the combo box items defines the numbers used by SaveCodeNumber
        /// and SaveCRLFNumber. StartPosition is Manual, so the form opens wherever its Location has
        /// been set.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.tpgEditor = new TabPage();
            this.gbxEditorView = new GroupBox();
            this.gbxFont = new GroupBox();
            this.nudFontSize = new NumericUpDown();
            this.lblFontSize = new Label();
            this.btnFont = new Button();
            this.gbxEditorViewColor = new GroupBox();
            this.pbxColorRetern = new PictureBox();
            this.pbxColorSpaceFull = new PictureBox();
            this.pbxColorSpaceHalf = new PictureBox();
            this.pbxColorTab = new PictureBox();
            this.pbxColorEOF = new PictureBox();
            this.pbxColorMailUnderline = new PictureBox();
            this.pbxColorCaretUnderline = new PictureBox();
            this.pbxColorLineNumber = new PictureBox();
            this.pbxColorLineNumberLine = new PictureBox();
            this.pbxColorLineNumberBackgroundPlus = new PictureBox();
            this.pbxColorRuler = new PictureBox();
            this.pbxColorRulerBackgroundPlus = new PictureBox();
            this.pbxColorRulerBackground = new PictureBox();
            this.pbxColorURL = new PictureBox();
            this.pbxColorURLUnderline = new PictureBox();
            this.pbxColorRulerLine = new PictureBox();
            this.pbxColorMail = new PictureBox();
            this.pbxColorBackground = new PictureBox();
            this.pbxColorText = new PictureBox();
            this.lblColorRuler = new Label();
            this.lblColorMailUnderline = new Label();
            this.lblColorMail = new Label();
            this.lblColorURLUnderline = new Label();
            this.lblColorURL = new Label();
            this.lblColorRulerBackgroundPlus = new Label();
            this.lblColorRulerLine = new Label();
            this.lblColorRulerBackground = new Label();
            this.lblColorLineNumberBackgroundPlus = new Label();
            this.lblColorLineNumber = new Label();
            this.lblColorLineNumberLine = new Label();
            this.lblColorCaretUnderline = new Label();
            this.lblColorEOF = new Label();
            this.lblColorTab = new Label();
            this.lblColorSpaceFull = new Label();
            this.lblColorSpaceHalf = new Label();
            this.lblColorRetern = new Label();
            this.lblColorBackground = new Label();
            this.lblColorText = new Label();
            this.gbxEditorViewRuler = new GroupBox();
            this.lblEditorViewRuler = new Label();
            this.nudEditorViewRuler = new NumericUpDown();
            this.cbxEditorViewRuler = new CheckBox();
            this.gbxEditorViewLineNumber = new GroupBox();
            this.lblEditorViewLineNumber = new Label();
            this.nudEditorViewLineNumber = new NumericUpDown();
            this.cbxEditorViewLineNumber = new CheckBox();
            this.gbxEditorMark = new GroupBox();
            this.cbxEditorViewEOF = new CheckBox();
            this.cbxEditorViewRetern = new CheckBox();
            this.cbxEditorViewTab = new CheckBox();
            this.cbxEditorViewSpaceFull = new CheckBox();
            this.cbxEditorViewSpaceHalf = new CheckBox();
            this.tpgAll = new TabPage();
            this.gbxSaveCRLF = new GroupBox();
            this.cmbSaveCRLF = new ComboBox();
            this.cbxSaveCRLFFixed = new CheckBox();
            this.gbxSaveCode = new GroupBox();
            this.cmbSaveCode = new ComboBox();
            this.cbxSaveCodeFixed = new CheckBox();
            this.cbxUseFilememo = new CheckBox();
            this.gbxOpenFile = new GroupBox();
            this.btnOpenFileFolder = new Button();
            this.tbxOpenFileFolder = new TextBox();
            this.rbtOpenFileFolder = new RadioButton();
            this.rbtOpenFileLast = new RadioButton();
            this.rbtOpenFileTop = new RadioButton();
            this.gbxTransparent = new GroupBox();
            this.tbrTransparent = new TrackBar();
            this.cbxTransparent = new CheckBox();
            this.gbxSignature = new GroupBox();
            this.tbxSignature = new TextBox();
            this.gbxHistory = new GroupBox();
            this.btnHistoryClear = new Button();
            this.cbxHistory = new CheckBox();
            this.tbcMain = new TabControl();
            this.tpgEmphasis = new TabPage();
            this.btnOpenEXEFolder = new Button();
            this.btnEmphasisAdd = new Button();
            this.gbxEmphasisInformation = new GroupBox();
            this.lblEmphasisInformationExtensionData = new Label();
            this.lblEmphasisInformationVersionData = new Label();
            this.lblEmphasisInformationNameData = new Label();
            this.tbxEmphasisInformationComment = new TextBox();
            this.lblEmphasisInformationVersion = new Label();
            this.lblEmphasisInformationExtension = new Label();
            this.lblEmphasisInformationComment = new Label();
            this.lblEmphasisInformationName = new Label();
            this.lblEmphasisFiles = new Label();
            this.clbEmphasisFiles = new CheckedListBox();
            this.tpgTab = new TabPage();
            this.gbxTabFolderName = new GroupBox();
            this.rbnTabFolderNameNone = new RadioButton();
            this.rbnTabFolderNameAlways = new RadioButton();
            this.rbnTabFolderNameSameFile = new RadioButton();
            this.gbxTabCloseMove = new GroupBox();
            this.rbnTabCloseMoveRight = new RadioButton();
            this.rbnTabCloseMoveLeft = new RadioButton();
            this.rbnTabCloseMoveBefore = new RadioButton();
            this.tpgSafety = new TabPage();
            this.gbxSafetyBackup = new GroupBox();
            this.cbxSafetyBackupEditingCrypt = new CheckBox();
            this.lblSafetyBackupEditingInterval = new Label();
            this.nudSafetyBackupEditingInterval = new NumericUpDown();
            this.cbxSafetyBackupEditing = new CheckBox();
            this.gbxSafetyAutoSave = new GroupBox();
            this.lblSafetyAutoSaveInterval = new Label();
            this.nudSafetyAutoSaveInterval = new NumericUpDown();
            this.cbxSafetyAutoSave = new CheckBox();
            this.fontDialog = new FontDialog();
            this.colorDialog = new ColorDialog();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.openFileDialog = new OpenFileDialog();
            this.tpgEditor.SuspendLayout();
            this.gbxEditorView.SuspendLayout();
            this.gbxFont.SuspendLayout();
            this.nudFontSize.BeginInit();
            this.gbxEditorViewColor.SuspendLayout();
            ((ISupportInitialize) this.pbxColorRetern).BeginInit();
            ((ISupportInitialize) this.pbxColorSpaceFull).BeginInit();
            ((ISupportInitialize) this.pbxColorSpaceHalf).BeginInit();
            ((ISupportInitialize) this.pbxColorTab).BeginInit();
            ((ISupportInitialize) this.pbxColorEOF).BeginInit();
            ((ISupportInitialize) this.pbxColorMailUnderline).BeginInit();
            ((ISupportInitialize) this.pbxColorCaretUnderline).BeginInit();
            ((ISupportInitialize) this.pbxColorLineNumber).BeginInit();
            ((ISupportInitialize) this.pbxColorLineNumberLine).BeginInit();
            ((ISupportInitialize) this.pbxColorLineNumberBackgroundPlus).BeginInit();
            ((ISupportInitialize) this.pbxColorRuler).BeginInit();
            ((ISupportInitialize) this.pbxColorRulerBackgroundPlus).BeginInit();
            ((ISupportInitialize) this.pbxColorRulerBackground).BeginInit();
            ((ISupportInitialize) this.pbxColorURL).BeginInit();
            ((ISupportInitialize) this.pbxColorURLUnderline).BeginInit();
            ((ISupportInitialize) this.pbxColorRulerLine).BeginInit();
            ((ISupportInitialize) this.pbxColorMail).BeginInit();
            ((ISupportInitialize) this.pbxColorBackground).BeginInit();
            ((ISupportInitialize) this.pbxColorText).BeginInit();
            this.gbxEditorViewRuler.SuspendLayout();
            this.nudEditorViewRuler.BeginInit();
            this.gbxEditorViewLineNumber.SuspendLayout();
            this.nudEditorViewLineNumber.BeginInit();
            this.gbxEditorMark.SuspendLayout();
            this.tpgAll.SuspendLayout();
            this.gbxSaveCRLF.SuspendLayout();
            this.gbxSaveCode.SuspendLayout();
            this.gbxOpenFile.SuspendLayout();
            this.gbxTransparent.SuspendLayout();
            this.tbrTransparent.BeginInit();
            this.gbxSignature.SuspendLayout();
            this.gbxHistory.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tpgEmphasis.SuspendLayout();
            this.gbxEmphasisInformation.SuspendLayout();
            this.tpgTab.SuspendLayout();
            this.gbxTabFolderName.SuspendLayout();
            this.gbxTabCloseMove.SuspendLayout();
            this.tpgSafety.SuspendLayout();
            this.gbxSafetyBackup.SuspendLayout();
            this.nudSafetyBackupEditingInterval.BeginInit();
            this.gbxSafetyAutoSave.SuspendLayout();
            this.nudSafetyAutoSaveInterval.BeginInit();
            base.SuspendLayout();
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(0x18a, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x1db, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.tpgEditor.Controls.Add(this.gbxEditorView);
            this.tpgEditor.Location = new Point(4, 0x16);
            this.tpgEditor.Name = "tpgEditor";
            this.tpgEditor.Padding = new Padding(3);
            this.tpgEditor.Size = new Size(0x22a, 0x148);
            this.tpgEditor.TabIndex = 1;
            this.tpgEditor.Text = "エディタ";
            this.tpgEditor.UseVisualStyleBackColor = true;
            this.gbxEditorView.Controls.Add(this.gbxFont);
            this.gbxEditorView.Controls.Add(this.gbxEditorViewColor);
            this.gbxEditorView.Controls.Add(this.gbxEditorViewRuler);
            this.gbxEditorView.Controls.Add(this.gbxEditorViewLineNumber);
            this.gbxEditorView.Controls.Add(this.gbxEditorMark);
            this.gbxEditorView.Dock = DockStyle.Top;
            this.gbxEditorView.Location = new Point(3, 3);
            this.gbxEditorView.Name = "gbxEditorView";
            this.gbxEditorView.Size = new Size(0x224, 0x13f);
            this.gbxEditorView.TabIndex = 1;
            this.gbxEditorView.TabStop = false;
            this.gbxEditorView.Text = "表示";
            this.gbxFont.Controls.Add(this.nudFontSize);
            this.gbxFont.Controls.Add(this.lblFontSize);
            this.gbxFont.Controls.Add(this.btnFont);
            this.gbxFont.Location = new Point(6, 0x12);
            this.gbxFont.Name = "gbxFont";
            this.gbxFont.Size = new Size(0xbb, 0x4a);
            this.gbxFont.TabIndex = 5;
            this.gbxFont.TabStop = false;
            this.gbxFont.Text = "フォント";
            this.nudFontSize.Location = new Point(0x4f, 0x2f);
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new Size(50, 0x13);
            this.nudFontSize.TabIndex = 2;
            this.nudFontSize.TextAlign = HorizontalAlignment.Right;
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Location = new Point(6, 0x31);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new Size(0x43, 12);
            this.lblFontSize.TabIndex = 1;
            this.lblFontSize.Text = "フォントサイズ";
            this.btnFont.Location = new Point(8, 0x12);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new Size(0x4b, 0x17);
            this.btnFont.TabIndex = 0;
            this.btnFont.Text = "フォント...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new EventHandler(this.btnFont_Click);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorRetern);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorSpaceFull);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorSpaceHalf);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorTab);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorEOF);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorMailUnderline);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorCaretUnderline);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorLineNumber);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorLineNumberLine);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorLineNumberBackgroundPlus);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorRuler);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorRulerBackgroundPlus);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorRulerBackground);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorURL);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorURLUnderline);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorRulerLine);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorMail);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorBackground);
            this.gbxEditorViewColor.Controls.Add(this.pbxColorText);
            this.gbxEditorViewColor.Controls.Add(this.lblColorRuler);
            this.gbxEditorViewColor.Controls.Add(this.lblColorMailUnderline);
            this.gbxEditorViewColor.Controls.Add(this.lblColorMail);
            this.gbxEditorViewColor.Controls.Add(this.lblColorURLUnderline);
            this.gbxEditorViewColor.Controls.Add(this.lblColorURL);
            this.gbxEditorViewColor.Controls.Add(this.lblColorRulerBackgroundPlus);
            this.gbxEditorViewColor.Controls.Add(this.lblColorRulerLine);
            this.gbxEditorViewColor.Controls.Add(this.lblColorRulerBackground);
            this.gbxEditorViewColor.Controls.Add(this.lblColorLineNumberBackgroundPlus);
            this.gbxEditorViewColor.Controls.Add(this.lblColorLineNumber);
            this.gbxEditorViewColor.Controls.Add(this.lblColorLineNumberLine);
            this.gbxEditorViewColor.Controls.Add(this.lblColorCaretUnderline);
            this.gbxEditorViewColor.Controls.Add(this.lblColorEOF);
            this.gbxEditorViewColor.Controls.Add(this.lblColorTab);
            this.gbxEditorViewColor.Controls.Add(this.lblColorSpaceFull);
            this.gbxEditorViewColor.Controls.Add(this.lblColorSpaceHalf);
            this.gbxEditorViewColor.Controls.Add(this.lblColorRetern);
            this.gbxEditorViewColor.Controls.Add(this.lblColorBackground);
            this.gbxEditorViewColor.Controls.Add(this.lblColorText);
            this.gbxEditorViewColor.Location = new Point(0xca, 0x12);
            this.gbxEditorViewColor.Name = "gbxEditorViewColor";
            this.gbxEditorViewColor.Size = new Size(340, 0xbf);
            this.gbxEditorViewColor.TabIndex = 4;
            this.gbxEditorViewColor.TabStop = false;
            this.gbxEditorViewColor.Text = "色";
            this.pbxColorRetern.BackColor = Color.Black;
            this.pbxColorRetern.Cursor = Cursors.Hand;
            this.pbxColorRetern.Location = new Point(6, 0x24);
            this.pbxColorRetern.Name = "pbxColorRetern";
            this.pbxColorRetern.Size = new Size(0x10, 0x10);
            this.pbxColorRetern.TabIndex = 0x25;
            this.pbxColorRetern.TabStop = false;
            this.pbxColorRetern.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorSpaceFull.BackColor = Color.Black;
            this.pbxColorSpaceFull.Cursor = Cursors.Hand;
            this.pbxColorSpaceFull.Location = new Point(0xe2, 0x24);
            this.pbxColorSpaceFull.Name = "pbxColorSpaceFull";
            this.pbxColorSpaceFull.Size = new Size(0x10, 0x10);
            this.pbxColorSpaceFull.TabIndex = 0x24;
            this.pbxColorSpaceFull.TabStop = false;
            this.pbxColorSpaceFull.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorSpaceHalf.BackColor = Color.Black;
            this.pbxColorSpaceHalf.Cursor = Cursors.Hand;
            this.pbxColorSpaceHalf.Location = new Point(110, 0x24);
            this.pbxColorSpaceHalf.Name = "pbxColorSpaceHalf";
            this.pbxColorSpaceHalf.Size = new Size(0x10, 0x10);
            this.pbxColorSpaceHalf.TabIndex = 0x23;
            this.pbxColorSpaceHalf.TabStop = false;
            this.pbxColorSpaceHalf.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorTab.BackColor = Color.Black;
            this.pbxColorTab.Cursor = Cursors.Hand;
            this.pbxColorTab.Location = new Point(6, 0x3a);
            this.pbxColorTab.Name = "pbxColorTab";
            this.pbxColorTab.Size = new Size(0x10, 0x10);
            this.pbxColorTab.TabIndex = 0x22;
            this.pbxColorTab.TabStop = false;
            this.pbxColorTab.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorEOF.BackColor = Color.Black;
            this.pbxColorEOF.Cursor = Cursors.Hand;
            this.pbxColorEOF.Location = new Point(110, 0x3a);
            this.pbxColorEOF.Name = "pbxColorEOF";
            this.pbxColorEOF.Size = new Size(0x10, 0x10);
            this.pbxColorEOF.TabIndex = 0x21;
            this.pbxColorEOF.TabStop = false;
            this.pbxColorEOF.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorMailUnderline.BackColor = Color.Black;
            this.pbxColorMailUnderline.Cursor = Cursors.Hand;
            this.pbxColorMailUnderline.Location = new Point(110, 0xa8);
            this.pbxColorMailUnderline.Name = "pbxColorMailUnderline";
            this.pbxColorMailUnderline.Size = new Size(0x10, 0x10);
            this.pbxColorMailUnderline.TabIndex = 0x20;
            this.pbxColorMailUnderline.TabStop = false;
            this.pbxColorMailUnderline.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorCaretUnderline.BackColor = Color.Black;
            this.pbxColorCaretUnderline.Cursor = Cursors.Hand;
            this.pbxColorCaretUnderline.Location = new Point(0xe2, 0x3a);
            this.pbxColorCaretUnderline.Name = "pbxColorCaretUnderline";
            this.pbxColorCaretUnderline.Size = new Size(0x10, 0x10);
            this.pbxColorCaretUnderline.TabIndex = 0x1f;
            this.pbxColorCaretUnderline.TabStop = false;
            this.pbxColorCaretUnderline.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorLineNumber.BackColor = Color.Black;
            this.pbxColorLineNumber.Cursor = Cursors.Hand;
            this.pbxColorLineNumber.Location = new Point(6, 80);
            this.pbxColorLineNumber.Name = "pbxColorLineNumber";
            this.pbxColorLineNumber.Size = new Size(0x10, 0x10);
            this.pbxColorLineNumber.TabIndex = 30;
            this.pbxColorLineNumber.TabStop = false;
            this.pbxColorLineNumber.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorLineNumberLine.BackColor = Color.Black;
            this.pbxColorLineNumberLine.Cursor = Cursors.Hand;
            this.pbxColorLineNumberLine.Location = new Point(0x48, 80);
            this.pbxColorLineNumberLine.Name = "pbxColorLineNumberLine";
            this.pbxColorLineNumberLine.Size = new Size(0x10, 0x10);
            this.pbxColorLineNumberLine.TabIndex = 0x1d;
            this.pbxColorLineNumberLine.TabStop = false;
            this.pbxColorLineNumberLine.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorLineNumberBackgroundPlus.BackColor = Color.Black;
            this.pbxColorLineNumberBackgroundPlus.Cursor = Cursors.Hand;
            this.pbxColorLineNumberBackgroundPlus.Location = new Point(0xae, 80);
            this.pbxColorLineNumberBackgroundPlus.Name = "pbxColorLineNumberBackgroundPlus";
            this.pbxColorLineNumberBackgroundPlus.Size = new Size(0x10, 0x10);
            this.pbxColorLineNumberBackgroundPlus.TabIndex = 0x1c;
            this.pbxColorLineNumberBackgroundPlus.TabStop = false;
            this.pbxColorLineNumberBackgroundPlus.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorRuler.BackColor = Color.Black;
            this.pbxColorRuler.Cursor = Cursors.Hand;
            this.pbxColorRuler.Location = new Point(6, 0x66);
            this.pbxColorRuler.Name = "pbxColorRuler";
            this.pbxColorRuler.Size = new Size(0x10, 0x10);
            this.pbxColorRuler.TabIndex = 0x1b;
            this.pbxColorRuler.TabStop = false;
            this.pbxColorRuler.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorRulerBackgroundPlus.BackColor = Color.Black;
            this.pbxColorRulerBackgroundPlus.Cursor = Cursors.Hand;
            this.pbxColorRulerBackgroundPlus.Location = new Point(6, 0x7c);
            this.pbxColorRulerBackgroundPlus.Name = "pbxColorRulerBackgroundPlus";
            this.pbxColorRulerBackgroundPlus.Size = new Size(0x10, 0x10);
            this.pbxColorRulerBackgroundPlus.TabIndex = 0x1a;
            this.pbxColorRulerBackgroundPlus.TabStop = false;
            this.pbxColorRulerBackgroundPlus.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorRulerBackground.BackColor = Color.Black;
            this.pbxColorRulerBackground.Cursor = Cursors.Hand;
            this.pbxColorRulerBackground.Location = new Point(0xae, 0x66);
            this.pbxColorRulerBackground.Name = "pbxColorRulerBackground";
            this.pbxColorRulerBackground.Size = new Size(0x10, 0x10);
            this.pbxColorRulerBackground.TabIndex = 0x19;
            this.pbxColorRulerBackground.TabStop = false;
            this.pbxColorRulerBackground.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorURL.BackColor = Color.Black;
            this.pbxColorURL.Cursor = Cursors.Hand;
            this.pbxColorURL.Location = new Point(6, 150);
            this.pbxColorURL.Name = "pbxColorURL";
            this.pbxColorURL.Size = new Size(0x10, 0x10);
            this.pbxColorURL.TabIndex = 0x18;
            this.pbxColorURL.TabStop = false;
            this.pbxColorURL.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorURLUnderline.BackColor = Color.Black;
            this.pbxColorURLUnderline.Cursor = Cursors.Hand;
            this.pbxColorURLUnderline.Location = new Point(0x48, 150);
            this.pbxColorURLUnderline.Name = "pbxColorURLUnderline";
            this.pbxColorURLUnderline.Size = new Size(0x10, 0x10);
            this.pbxColorURLUnderline.TabIndex = 0x17;
            this.pbxColorURLUnderline.TabStop = false;
            this.pbxColorURLUnderline.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorRulerLine.BackColor = Color.Black;
            this.pbxColorRulerLine.Cursor = Cursors.Hand;
            this.pbxColorRulerLine.Location = new Point(0x48, 0x66);
            this.pbxColorRulerLine.Name = "pbxColorRulerLine";
            this.pbxColorRulerLine.Size = new Size(0x10, 0x10);
            this.pbxColorRulerLine.TabIndex = 0x16;
            this.pbxColorRulerLine.TabStop = false;
            this.pbxColorRulerLine.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorMail.BackColor = Color.Black;
            this.pbxColorMail.Cursor = Cursors.Hand;
            this.pbxColorMail.Location = new Point(6, 0xa8);
            this.pbxColorMail.Name = "pbxColorMail";
            this.pbxColorMail.Size = new Size(0x10, 0x10);
            this.pbxColorMail.TabIndex = 0x15;
            this.pbxColorMail.TabStop = false;
            this.pbxColorMail.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorBackground.BackColor = Color.Black;
            this.pbxColorBackground.Cursor = Cursors.Hand;
            this.pbxColorBackground.Location = new Point(110, 14);
            this.pbxColorBackground.Name = "pbxColorBackground";
            this.pbxColorBackground.Size = new Size(0x10, 0x10);
            this.pbxColorBackground.TabIndex = 20;
            this.pbxColorBackground.TabStop = false;
            this.pbxColorBackground.Click += new EventHandler(this.pbxColorText_Click);
            this.pbxColorText.BackColor = Color.Black;
            this.pbxColorText.Cursor = Cursors.Hand;
            this.pbxColorText.Location = new Point(6, 14);
            this.pbxColorText.Name = "pbxColorText";
            this.pbxColorText.Size = new Size(0x10, 0x10);
            this.pbxColorText.TabIndex = 0x13;
            this.pbxColorText.TabStop = false;
            this.pbxColorText.Click += new EventHandler(this.pbxColorText_Click);
            this.lblColorRuler.AutoSize = true;
            this.lblColorRuler.Location = new Point(0x19, 0x6a);
            this.lblColorRuler.Name = "lblColorRuler";
            this.lblColorRuler.Size = new Size(0x2b, 12);
            this.lblColorRuler.TabIndex = 0x12;
            this.lblColorRuler.Text = "ルーラー";
            this.lblColorMailUnderline.AutoSize = true;
            this.lblColorMailUnderline.Location = new Point(0x7e, 0xac);
            this.lblColorMailUnderline.Name = "lblColorMailUnderline";
            this.lblColorMailUnderline.Size = new Size(0x5d, 12);
            this.lblColorMailUnderline.TabIndex = 0x11;
            this.lblColorMailUnderline.Text = "メールアドレス下線";
            this.lblColorMail.AutoSize = true;
            this.lblColorMail.Location = new Point(0x19, 0xac);
            this.lblColorMail.Name = "lblColorMail";
            this.lblColorMail.Size = new Size(0x45, 12);
            this.lblColorMail.TabIndex = 0x10;
            this.lblColorMail.Text = "メールアドレス";
            this.lblColorURLUnderline.AutoSize = true;
            this.lblColorURLUnderline.Location = new Point(0x5b, 0x96);
            this.lblColorURLUnderline.Name = "lblColorURLUnderline";
            this.lblColorURLUnderline.Size = new Size(0x33, 12);
            this.lblColorURLUnderline.TabIndex = 15;
            this.lblColorURLUnderline.Text = "URL下線";
            this.lblColorURL.AutoSize = true;
            this.lblColorURL.Location = new Point(0x19, 0x96);
            this.lblColorURL.Name = "lblColorURL";
            this.lblColorURL.Size = new Size(0x1b, 12);
            this.lblColorURL.TabIndex = 14;
            this.lblColorURL.Text = "URL";
            this.lblColorRulerBackgroundPlus.AutoSize = true;
            this.lblColorRulerBackgroundPlus.Location = new Point(0x19, 0x81);
            this.lblColorRulerBackgroundPlus.Name = "lblColorRulerBackgroundPlus";
            this.lblColorRulerBackgroundPlus.Size = new Size(0x93, 12);
            this.lblColorRulerBackgroundPlus.TabIndex = 13;
            this.lblColorRulerBackgroundPlus.Text = "ルーラーの現在桁の強調背景";
            this.lblColorRulerLine.AutoSize = true;
            this.lblColorRulerLine.Location = new Point(0x5b, 0x6a);
            this.lblColorRulerLine.Name = "lblColorRulerLine";
            this.lblColorRulerLine.Size = new Size(0x41, 12);
            this.lblColorRulerLine.TabIndex = 12;
            this.lblColorRulerLine.Text = "ルーラーの線";
            this.lblColorRulerBackground.AutoSize = true;
            this.lblColorRulerBackground.Location = new Point(0xbf, 0x6a);
            this.lblColorRulerBackground.Name = "lblColorRulerBackground";
            this.lblColorRulerBackground.Size = new Size(0x4d, 12);
            this.lblColorRulerBackground.TabIndex = 11;
            this.lblColorRulerBackground.Text = "ルーラーの背景";
            this.lblColorLineNumberBackgroundPlus.AutoSize = true;
            this.lblColorLineNumberBackgroundPlus.Location = new Point(0xbf, 0x54);
            this.lblColorLineNumberBackgroundPlus.Name = "lblColorLineNumberBackgroundPlus";
            this.lblColorLineNumberBackgroundPlus.Size = new Size(0x91, 12);
            this.lblColorLineNumberBackgroundPlus.TabIndex = 10;
            this.lblColorLineNumberBackgroundPlus.Text = "行番号の現在行の強調背景";
            this.lblColorLineNumber.AutoSize = true;
            this.lblColorLineNumber.Location = new Point(0x19, 0x54);
            this.lblColorLineNumber.Name = "lblColorLineNumber";
            this.lblColorLineNumber.Size = new Size(0x29, 12);
            this.lblColorLineNumber.TabIndex = 9;
            this.lblColorLineNumber.Text = "行番号";
            this.lblColorLineNumberLine.AutoSize = true;
            this.lblColorLineNumberLine.Location = new Point(0x5b, 0x54);
            this.lblColorLineNumberLine.Name = "lblColorLineNumberLine";
            this.lblColorLineNumberLine.Size = new Size(0x4d, 12);
            this.lblColorLineNumberLine.TabIndex = 8;
            this.lblColorLineNumberLine.Text = "行番号境界線";
            this.lblColorCaretUnderline.AutoSize = true;
            this.lblColorCaretUnderline.Location = new Point(0xf8, 0x3e);
            this.lblColorCaretUnderline.Name = "lblColorCaretUnderline";
            this.lblColorCaretUnderline.Size = new Size(0x47, 12);
            this.lblColorCaretUnderline.TabIndex = 7;
            this.lblColorCaretUnderline.Text = "キャレット下線";
            this.lblColorEOF.AutoSize = true;
            this.lblColorEOF.Location = new Point(0x7e, 0x3e);
            this.lblColorEOF.Name = "lblColorEOF";
            this.lblColorEOF.Size = new Size(0x1b, 12);
            this.lblColorEOF.TabIndex = 6;
            this.lblColorEOF.Text = "EOF";
            this.lblColorTab.AutoSize = true;
            this.lblColorTab.Location = new Point(0x19, 0x3e);
            this.lblColorTab.Name = "lblColorTab";
            this.lblColorTab.Size = new Size(0x16, 12);
            this.lblColorTab.TabIndex = 5;
            this.lblColorTab.Text = "タブ";
            this.lblColorSpaceFull.AutoSize = true;
            this.lblColorSpaceFull.Location = new Point(0xf8, 0x29);
            this.lblColorSpaceFull.Name = "lblColorSpaceFull";
            this.lblColorSpaceFull.Size = new Size(0x43, 12);
            this.lblColorSpaceFull.TabIndex = 4;
            this.lblColorSpaceFull.Text = "全角スペース";
            this.lblColorSpaceHalf.AutoSize = true;
            this.lblColorSpaceHalf.Location = new Point(0x7e, 0x29);
            this.lblColorSpaceHalf.Name = "lblColorSpaceHalf";
            this.lblColorSpaceHalf.Size = new Size(0x43, 12);
            this.lblColorSpaceHalf.TabIndex = 3;
            this.lblColorSpaceHalf.Text = "半角スペース";
            this.lblColorRetern.AutoSize = true;
            this.lblColorRetern.Location = new Point(0x19, 0x29);
            this.lblColorRetern.Name = "lblColorRetern";
            this.lblColorRetern.Size = new Size(0x1d, 12);
            this.lblColorRetern.TabIndex = 2;
            this.lblColorRetern.Text = "改行";
            this.lblColorBackground.AutoSize = true;
            this.lblColorBackground.Location = new Point(0x7e, 0x12);
            this.lblColorBackground.Name = "lblColorBackground";
            this.lblColorBackground.Size = new Size(0x1d, 12);
            this.lblColorBackground.TabIndex = 1;
            this.lblColorBackground.Text = "背景";
            this.lblColorText.AutoSize = true;
            this.lblColorText.Location = new Point(0x19, 0x12);
            this.lblColorText.Name = "lblColorText";
            this.lblColorText.Size = new Size(0x41, 12);
            this.lblColorText.TabIndex = 0;
            this.lblColorText.Text = "通常テキスト";
            this.gbxEditorViewRuler.Controls.Add(this.lblEditorViewRuler);
            this.gbxEditorViewRuler.Controls.Add(this.nudEditorViewRuler);
            this.gbxEditorViewRuler.Controls.Add(this.cbxEditorViewRuler);
            this.gbxEditorViewRuler.Location = new Point(6, 0xf5);
            this.gbxEditorViewRuler.Name = "gbxEditorViewRuler";
            this.gbxEditorViewRuler.Size = new Size(0xbb, 0x44);
            this.gbxEditorViewRuler.TabIndex = 3;
            this.gbxEditorViewRuler.TabStop = false;
            this.gbxEditorViewRuler.Text = "ルーラー";
            this.lblEditorViewRuler.AutoSize = true;
            this.lblEditorViewRuler.Location = new Point(6, 0x2a);
            this.lblEditorViewRuler.Name = "lblEditorViewRuler";
            this.lblEditorViewRuler.Size = new Size(0x3f, 12);
            this.lblEditorViewRuler.TabIndex = 5;
            this.lblEditorViewRuler.Text = "ルーラー高さ";
            this.nudEditorViewRuler.Location = new Point(0x4b, 0x28);
            this.nudEditorViewRuler.Name = "nudEditorViewRuler";
            this.nudEditorViewRuler.Size = new Size(50, 0x13);
            this.nudEditorViewRuler.TabIndex = 4;
            this.nudEditorViewRuler.TextAlign = HorizontalAlignment.Right;
            this.cbxEditorViewRuler.AutoSize = true;
            this.cbxEditorViewRuler.Location = new Point(6, 0x12);
            this.cbxEditorViewRuler.Name = "cbxEditorViewRuler";
            this.cbxEditorViewRuler.Size = new Size(0x72, 0x10);
            this.cbxEditorViewRuler.TabIndex = 3;
            this.cbxEditorViewRuler.Text = "ルーラーを表示する";
            this.cbxEditorViewRuler.UseVisualStyleBackColor = true;
            this.cbxEditorViewRuler.CheckedChanged += new EventHandler(this.cbxEditorViewRuler_CheckedChanged);
            this.gbxEditorViewLineNumber.Controls.Add(this.lblEditorViewLineNumber);
            this.gbxEditorViewLineNumber.Controls.Add(this.nudEditorViewLineNumber);
            this.gbxEditorViewLineNumber.Controls.Add(this.cbxEditorViewLineNumber);
            this.gbxEditorViewLineNumber.Location = new Point(6, 170);
            this.gbxEditorViewLineNumber.Name = "gbxEditorViewLineNumber";
            this.gbxEditorViewLineNumber.Size = new Size(0xbb, 0x45);
            this.gbxEditorViewLineNumber.TabIndex = 2;
            this.gbxEditorViewLineNumber.TabStop = false;
            this.gbxEditorViewLineNumber.Text = "行番号";
            this.lblEditorViewLineNumber.AutoSize = true;
            this.lblEditorViewLineNumber.Location = new Point(6, 0x2a);
            this.lblEditorViewLineNumber.Name = "lblEditorViewLineNumber";
            this.lblEditorViewLineNumber.Size = new Size(0x35, 12);
            this.lblEditorViewLineNumber.TabIndex = 2;
            this.lblEditorViewLineNumber.Text = "行番号幅";
            this.nudEditorViewLineNumber.Location = new Point(0x41, 0x28);
            this.nudEditorViewLineNumber.Name = "nudEditorViewLineNumber";
            this.nudEditorViewLineNumber.Size = new Size(50, 0x13);
            this.nudEditorViewLineNumber.TabIndex = 1;
            this.nudEditorViewLineNumber.TextAlign = HorizontalAlignment.Right;
            this.cbxEditorViewLineNumber.AutoSize = true;
            this.cbxEditorViewLineNumber.Location = new Point(6, 0x12);
            this.cbxEditorViewLineNumber.Name = "cbxEditorViewLineNumber";
            this.cbxEditorViewLineNumber.Size = new Size(0x70, 0x10);
            this.cbxEditorViewLineNumber.TabIndex = 0;
            this.cbxEditorViewLineNumber.Text = "行番号を表示する";
            this.cbxEditorViewLineNumber.UseVisualStyleBackColor = true;
            this.cbxEditorViewLineNumber.CheckedChanged += new EventHandler(this.cbxEditorViewLineNumber_CheckedChanged);
            this.gbxEditorMark.Controls.Add(this.cbxEditorViewEOF);
            this.gbxEditorMark.Controls.Add(this.cbxEditorViewRetern);
            this.gbxEditorMark.Controls.Add(this.cbxEditorViewTab);
            this.gbxEditorMark.Controls.Add(this.cbxEditorViewSpaceFull);
            this.gbxEditorMark.Controls.Add(this.cbxEditorViewSpaceHalf);
            this.gbxEditorMark.Location = new Point(6, 0x62);
            this.gbxEditorMark.Name = "gbxEditorMark";
            this.gbxEditorMark.Size = new Size(0xbb, 0x42);
            this.gbxEditorMark.TabIndex = 1;
            this.gbxEditorMark.TabStop = false;
            this.gbxEditorMark.Text = "マーク";
            this.cbxEditorViewEOF.AutoSize = true;
            this.cbxEditorViewEOF.Location = new Point(0x6b, 40);
            this.cbxEditorViewEOF.Name = "cbxEditorViewEOF";
            this.cbxEditorViewEOF.Size = new Size(0x2e, 0x10);
            this.cbxEditorViewEOF.TabIndex = 4;
            this.cbxEditorViewEOF.Text = "EOF";
            this.cbxEditorViewEOF.UseVisualStyleBackColor = true;
            this.cbxEditorViewRetern.AutoSize = true;
            this.cbxEditorViewRetern.Location = new Point(0x35, 40);
            this.cbxEditorViewRetern.Name = "cbxEditorViewRetern";
            this.cbxEditorViewRetern.Size = new Size(0x30, 0x10);
            this.cbxEditorViewRetern.TabIndex = 3;
            this.cbxEditorViewRetern.Text = "改行";
            this.cbxEditorViewRetern.UseVisualStyleBackColor = true;
            this.cbxEditorViewTab.AutoSize = true;
            this.cbxEditorViewTab.Location = new Point(6, 40);
            this.cbxEditorViewTab.Name = "cbxEditorViewTab";
            this.cbxEditorViewTab.Size = new Size(0x29, 0x10);
            this.cbxEditorViewTab.TabIndex = 2;
            this.cbxEditorViewTab.Text = "タブ";
            this.cbxEditorViewTab.UseVisualStyleBackColor = true;
            this.cbxEditorViewSpaceFull.AutoSize = true;
            this.cbxEditorViewSpaceFull.Location = new Point(0x62, 0x12);
            this.cbxEditorViewSpaceFull.Name = "cbxEditorViewSpaceFull";
            this.cbxEditorViewSpaceFull.Size = new Size(0x56, 0x10);
            this.cbxEditorViewSpaceFull.TabIndex = 1;
            this.cbxEditorViewSpaceFull.Text = "全角スペース";
            this.cbxEditorViewSpaceFull.UseVisualStyleBackColor = true;
            this.cbxEditorViewSpaceHalf.AutoSize = true;
            this.cbxEditorViewSpaceHalf.Location = new Point(6, 0x12);
            this.cbxEditorViewSpaceHalf.Name = "cbxEditorViewSpaceHalf";
            this.cbxEditorViewSpaceHalf.Size = new Size(0x56, 0x10);
            this.cbxEditorViewSpaceHalf.TabIndex = 0;
            this.cbxEditorViewSpaceHalf.Text = "半角スペース";
            this.cbxEditorViewSpaceHalf.UseVisualStyleBackColor = true;
            this.tpgAll.Controls.Add(this.gbxSaveCRLF);
            this.tpgAll.Controls.Add(this.gbxSaveCode);
            this.tpgAll.Controls.Add(this.cbxUseFilememo);
            this.tpgAll.Controls.Add(this.gbxOpenFile);
            this.tpgAll.Controls.Add(this.gbxTransparent);
            this.tpgAll.Controls.Add(this.gbxSignature);
            this.tpgAll.Controls.Add(this.gbxHistory);
            this.tpgAll.Location = new Point(4, 0x16);
            this.tpgAll.Name = "tpgAll";
            this.tpgAll.Padding = new Padding(3);
            this.tpgAll.Size = new Size(0x22a, 0x148);
            this.tpgAll.TabIndex = 0;
            this.tpgAll.Text = "全般";
            this.tpgAll.UseVisualStyleBackColor = true;
            this.gbxSaveCRLF.Controls.Add(this.cmbSaveCRLF);
            this.gbxSaveCRLF.Controls.Add(this.cbxSaveCRLFFixed);
            this.gbxSaveCRLF.Location = new Point(410, 0x110);
            this.gbxSaveCRLF.Name = "gbxSaveCRLF";
            this.gbxSaveCRLF.Size = new Size(0x8d, 0x30);
            this.gbxSaveCRLF.TabIndex = 12;
            this.gbxSaveCRLF.TabStop = false;
            this.gbxSaveCRLF.Text = "保存する改行コード";
            this.cmbSaveCRLF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSaveCRLF.FormattingEnabled = true;
            this.cmbSaveCRLF.Items.AddRange(new object[] { "CR+LF", "CR", "LF" });
            this.cmbSaveCRLF.Location = new Point(0x4b, 0x10);
            this.cmbSaveCRLF.Name = "cmbSaveCRLF";
            this.cmbSaveCRLF.Size = new Size(60, 20);
            this.cmbSaveCRLF.TabIndex = 1;
            this.cbxSaveCRLFFixed.AutoSize = true;
            this.cbxSaveCRLFFixed.Location = new Point(6, 0x12);
            this.cbxSaveCRLFFixed.Name = "cbxSaveCRLFFixed";
            this.cbxSaveCRLFFixed.Size = new Size(0x43, 0x10);
            this.cbxSaveCRLFFixed.TabIndex = 0;
            this.cbxSaveCRLFFixed.Text = "固定する";
            this.cbxSaveCRLFFixed.UseVisualStyleBackColor = true;
            this.gbxSaveCode.Controls.Add(this.cmbSaveCode);
            this.gbxSaveCode.Controls.Add(this.cbxSaveCodeFixed);
            this.gbxSaveCode.Location = new Point(0xbf, 0x110);
            this.gbxSaveCode.Name = "gbxSaveCode";
            this.gbxSaveCode.Size = new Size(0xd5, 0x30);
            this.gbxSaveCode.TabIndex = 8;
            this.gbxSaveCode.TabStop = false;
            this.gbxSaveCode.Text = "保存する文字コード";
            this.cmbSaveCode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSaveCode.FormattingEnabled = true;
            this.cmbSaveCode.Items.AddRange(new object[] { "Shift_JIS", "Shift_JIS_2004", "EUC-JIS-2004(>EUC-JP)", "UTF-8(=UTF-8N)", "UTF-8(BOM付)", "UTF-16LE", "UTF-16LE(BOM付)", "UTF-16BE", "UTF-16BE(BOM付)", "UTF-32LE", "UTF-32LE(BOM付)", "UTF-32BE", "UTF-32BE(BOM付)", "ISO-8859-1", "ISO-8859-2", "ISO-8859-3", "ISO-8859-4", "ISO-8859-5", "ISO-8859-6", "ISO-8859-7", "ISO-8859-8", "ISO-8859-9", "ISO-8859-10", "ISO-8859-11", "ISO-8859-13", "ISO-8859-14", "ISO-8859-15", "ISO-8859-16" });
            this.cmbSaveCode.Location = new Point(70, 0x10);
            this.cmbSaveCode.Name = "cmbSaveCode";
            this.cmbSaveCode.Size = new Size(0x89, 20);
            this.cmbSaveCode.TabIndex = 1;
            this.cbxSaveCodeFixed.AutoSize = true;
            this.cbxSaveCodeFixed.Location = new Point(6, 0x12);
            this.cbxSaveCodeFixed.Name = "cbxSaveCodeFixed";
            this.cbxSaveCodeFixed.Size = new Size(0x43, 0x10);
            this.cbxSaveCodeFixed.TabIndex = 0;
            this.cbxSaveCodeFixed.Text = "固定する";
            this.cbxSaveCodeFixed.UseVisualStyleBackColor = true;
            this.cbxUseFilememo.AutoSize = true;
            this.cbxUseFilememo.Location = new Point(0xbf, 250);
            this.cbxUseFilememo.Name = "cbxUseFilememo";
            this.cbxUseFilememo.Size = new Size(160, 0x10);
            this.cbxUseFilememo.TabIndex = 7;
            this.cbxUseFilememo.Text = "ファイルメモ機能を有効にする";
            this.cbxUseFilememo.UseVisualStyleBackColor = true;
            this.cbxUseFilememo.CheckedChanged += new EventHandler(this.cbxUseFilememo_CheckedChanged);
            this.gbxOpenFile.Controls.Add(this.btnOpenFileFolder);
            this.gbxOpenFile.Controls.Add(this.tbxOpenFileFolder);
            this.gbxOpenFile.Controls.Add(this.rbtOpenFileFolder);
            this.gbxOpenFile.Controls.Add(this.rbtOpenFileLast);
            this.gbxOpenFile.Controls.Add(this.rbtOpenFileTop);
            this.gbxOpenFile.Location = new Point(8, 0xa6);
            this.gbxOpenFile.Name = "gbxOpenFile";
            this.gbxOpenFile.Size = new Size(0xb1, 0x87);
            this.gbxOpenFile.TabIndex = 4;
            this.gbxOpenFile.TabStop = false;
            this.gbxOpenFile.Text = "起動時のオープンファイルタブ";
            this.btnOpenFileFolder.Location = new Point(0x17, 0x6a);
            this.btnOpenFileFolder.Name = "btnOpenFileFolder";
            this.btnOpenFileFolder.Size = new Size(0x4b, 0x17);
            this.btnOpenFileFolder.TabIndex = 4;
            this.btnOpenFileFolder.Text = "参照...";
            this.btnOpenFileFolder.UseVisualStyleBackColor = true;
            this.btnOpenFileFolder.Click += new EventHandler(this.btnOpenFileFolder_Click);
            this.tbxOpenFileFolder.Location = new Point(0x19, 0x54);
            this.tbxOpenFileFolder.Name = "tbxOpenFileFolder";
            this.tbxOpenFileFolder.ReadOnly = true;
            this.tbxOpenFileFolder.Size = new Size(0x92, 0x13);
            this.tbxOpenFileFolder.TabIndex = 3;
            this.rbtOpenFileFolder.AutoSize = true;
            this.rbtOpenFileFolder.Location = new Point(6, 0x3e);
            this.rbtOpenFileFolder.Name = "rbtOpenFileFolder";
            this.rbtOpenFileFolder.Size = new Size(0x5c, 0x10);
            this.rbtOpenFileFolder.TabIndex = 2;
            this.rbtOpenFileFolder.TabStop = true;
            this.rbtOpenFileFolder.Text = "以下のフォルダ";
            this.rbtOpenFileFolder.UseVisualStyleBackColor = true;
            this.rbtOpenFileFolder.CheckedChanged += new EventHandler(this.rbtOpenFileLast_CheckedChanged);
            this.rbtOpenFileLast.AutoSize = true;
            this.rbtOpenFileLast.Location = new Point(6, 40);
            this.rbtOpenFileLast.Name = "rbtOpenFileLast";
            this.rbtOpenFileLast.Size = new Size(0x80, 0x10);
            this.rbtOpenFileLast.TabIndex = 1;
            this.rbtOpenFileLast.TabStop = true;
            this.rbtOpenFileLast.Text = "前回終了時のフォルダ";
            this.rbtOpenFileLast.UseVisualStyleBackColor = true;
            this.rbtOpenFileLast.CheckedChanged += new EventHandler(this.rbtOpenFileLast_CheckedChanged);
            this.rbtOpenFileTop.AutoSize = true;
            this.rbtOpenFileTop.Location = new Point(6, 0x12);
            this.rbtOpenFileTop.Name = "rbtOpenFileTop";
            this.rbtOpenFileTop.Size = new Size(0x3b, 0x10);
            this.rbtOpenFileTop.TabIndex = 0;
            this.rbtOpenFileTop.TabStop = true;
            this.rbtOpenFileTop.Text = "最上階";
            this.rbtOpenFileTop.UseVisualStyleBackColor = true;
            this.rbtOpenFileTop.CheckedChanged += new EventHandler(this.rbtOpenFileLast_CheckedChanged);
            this.gbxTransparent.Controls.Add(this.tbrTransparent);
            this.gbxTransparent.Controls.Add(this.cbxTransparent);
            this.gbxTransparent.Location = new Point(8, 60);
            this.gbxTransparent.Name = "gbxTransparent";
            this.gbxTransparent.Size = new Size(0xb1, 100);
            this.gbxTransparent.TabIndex = 3;
            this.gbxTransparent.TabStop = false;
            this.gbxTransparent.Text = "透過";
            this.tbrTransparent.LargeChange = 50;
            this.tbrTransparent.Location = new Point(6, 40);
            this.tbrTransparent.Maximum = 0xff;
            this.tbrTransparent.Minimum = 5;
            this.tbrTransparent.Name = "tbrTransparent";
            this.tbrTransparent.Size = new Size(0xa5, 0x2d);
            this.tbrTransparent.TabIndex = 2;
            this.tbrTransparent.TickFrequency = 50;
            this.tbrTransparent.Value = 0xff;
            this.tbrTransparent.ValueChanged += new EventHandler(this.tbrTransparent_ValueChanged);
            this.cbxTransparent.AutoSize = true;
            this.cbxTransparent.Location = new Point(6, 0x12);
            this.cbxTransparent.Name = "cbxTransparent";
            this.cbxTransparent.Size = new Size(0x77, 0x10);
            this.cbxTransparent.TabIndex = 1;
            this.cbxTransparent.Text = "ウィンドウを透過する";
            this.cbxTransparent.UseVisualStyleBackColor = true;
            this.cbxTransparent.CheckedChanged += new EventHandler(this.cbxTransparent_CheckedChanged);
            this.gbxSignature.Controls.Add(this.tbxSignature);
            this.gbxSignature.Location = new Point(0xbf, 6);
            this.gbxSignature.Name = "gbxSignature";
            this.gbxSignature.Size = new Size(360, 0xee);
            this.gbxSignature.TabIndex = 2;
            this.gbxSignature.TabStop = false;
            this.gbxSignature.Text = "署名";
            this.tbxSignature.Location = new Point(6, 0x12);
            this.tbxSignature.Multiline = true;
            this.tbxSignature.Name = "tbxSignature";
            this.tbxSignature.Size = new Size(0x15c, 0xd6);
            this.tbxSignature.TabIndex = 2;
            this.gbxHistory.Controls.Add(this.btnHistoryClear);
            this.gbxHistory.Controls.Add(this.cbxHistory);
            this.gbxHistory.Location = new Point(8, 6);
            this.gbxHistory.Name = "gbxHistory";
            this.gbxHistory.Size = new Size(0xb1, 0x30);
            this.gbxHistory.TabIndex = 0;
            this.gbxHistory.TabStop = false;
            this.gbxHistory.Text = "履歴";
            this.btnHistoryClear.Location = new Point(90, 14);
            this.btnHistoryClear.Name = "btnHistoryClear";
            this.btnHistoryClear.Size = new Size(0x4b, 0x17);
            this.btnHistoryClear.TabIndex = 1;
            this.btnHistoryClear.Text = "履歴の消去";
            this.btnHistoryClear.UseVisualStyleBackColor = true;
            this.btnHistoryClear.Click += new EventHandler(this.btnHistoryClear_Click);
            this.cbxHistory.AutoSize = true;
            this.cbxHistory.Location = new Point(6, 0x12);
            this.cbxHistory.Name = "cbxHistory";
            this.cbxHistory.Size = new Size(78, 0x10);
            this.cbxHistory.TabIndex = 0;
            this.cbxHistory.Text = "履歴を取る";
            this.cbxHistory.UseVisualStyleBackColor = true;
            this.tbcMain.Controls.Add(this.tpgAll);
            this.tbcMain.Controls.Add(this.tpgEditor);
            this.tbcMain.Controls.Add(this.tpgEmphasis);
            this.tbcMain.Controls.Add(this.tpgTab);
            this.tbcMain.Controls.Add(this.tpgSafety);
            this.tbcMain.Dock = DockStyle.Top;
            this.tbcMain.Location = new Point(0, 0);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new Size(562, 0x162);
            this.tbcMain.TabIndex = 0;
            this.tpgEmphasis.Controls.Add(this.btnOpenEXEFolder);
            this.tpgEmphasis.Controls.Add(this.btnEmphasisAdd);
            this.tpgEmphasis.Controls.Add(this.gbxEmphasisInformation);
            this.tpgEmphasis.Controls.Add(this.lblEmphasisFiles);
            this.tpgEmphasis.Controls.Add(this.clbEmphasisFiles);
            this.tpgEmphasis.Location = new Point(4, 0x16);
            this.tpgEmphasis.Name = "tpgEmphasis";
            this.tpgEmphasis.Padding = new Padding(3);
            this.tpgEmphasis.Size = new Size(0x22a, 0x148);
            this.tpgEmphasis.TabIndex = 2;
            this.tpgEmphasis.Text = "色分け";
            this.tpgEmphasis.UseVisualStyleBackColor = true;
            this.btnOpenEXEFolder.Location = new Point(0xd5, 0x2a);
            this.btnOpenEXEFolder.Name = "btnOpenEXEFolder";
            this.btnOpenEXEFolder.Size = new Size(0xb2, 0x17);
            this.btnOpenEXEFolder.TabIndex = 4;
            this.btnOpenEXEFolder.Text = "本体のあるフォルダを開く";
            this.btnOpenEXEFolder.UseVisualStyleBackColor = true;
            this.btnOpenEXEFolder.Click += new EventHandler(this.btnOpenEXEFolder_Click);
            this.btnEmphasisAdd.Location = new Point(0xd5, 13);
            this.btnEmphasisAdd.Name = "btnEmphasisAdd";
            this.btnEmphasisAdd.Size = new Size(0xb2, 0x17);
            this.btnEmphasisAdd.TabIndex = 3;
            this.btnEmphasisAdd.Text = "色分け設定ファイルの追加";
            this.btnEmphasisAdd.UseVisualStyleBackColor = true;
            this.btnEmphasisAdd.Click += new EventHandler(this.btnEmphasisAdd_Click);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationExtensionData);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationVersionData);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationNameData);
            this.gbxEmphasisInformation.Controls.Add(this.tbxEmphasisInformationComment);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationVersion);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationExtension);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationComment);
            this.gbxEmphasisInformation.Controls.Add(this.lblEmphasisInformationName);
            this.gbxEmphasisInformation.Location = new Point(8, 0x7a);
            this.gbxEmphasisInformation.Name = "gbxEmphasisInformation";
            this.gbxEmphasisInformation.Size = new Size(0xb0, 200);
            this.gbxEmphasisInformation.TabIndex = 2;
            this.gbxEmphasisInformation.TabStop = false;
            this.gbxEmphasisInformation.Text = "情報";
            this.lblEmphasisInformationExtensionData.AutoSize = true;
            this.lblEmphasisInformationExtensionData.Location = new Point(0x4d, 0x36);
            this.lblEmphasisInformationExtensionData.Name = "lblEmphasisInformationExtensionData";
            this.lblEmphasisInformationExtensionData.Size = new Size(11, 12);
            this.lblEmphasisInformationExtensionData.TabIndex = 10;
            this.lblEmphasisInformationExtensionData.Text = "-";
            this.lblEmphasisInformationVersionData.AutoSize = true;
            this.lblEmphasisInformationVersionData.Location = new Point(0x4d, 0x25);
            this.lblEmphasisInformationVersionData.Name = "lblEmphasisInformationVersionData";
            this.lblEmphasisInformationVersionData.Size = new Size(11, 12);
            this.lblEmphasisInformationVersionData.TabIndex = 9;
            this.lblEmphasisInformationVersionData.Text = "-";
            this.lblEmphasisInformationNameData.AutoSize = true;
            this.lblEmphasisInformationNameData.Location = new Point(0x4d, 20);
            this.lblEmphasisInformationNameData.Name = "lblEmphasisInformationNameData";
            this.lblEmphasisInformationNameData.Size = new Size(11, 12);
            this.lblEmphasisInformationNameData.TabIndex = 8;
            this.lblEmphasisInformationNameData.Text = "-";
            this.tbxEmphasisInformationComment.Location = new Point(6, 0x56);
            this.tbxEmphasisInformationComment.Multiline = true;
            this.tbxEmphasisInformationComment.Name = "tbxEmphasisInformationComment";
            this.tbxEmphasisInformationComment.ReadOnly = true;
            this.tbxEmphasisInformationComment.ScrollBars = ScrollBars.Vertical;
            this.tbxEmphasisInformationComment.Size = new Size(0xa4, 0x6c);
            this.tbxEmphasisInformationComment.TabIndex = 7;
            this.lblEmphasisInformationVersion.AutoSize = true;
            this.lblEmphasisInformationVersion.Location = new Point(6, 0x25);
            this.lblEmphasisInformationVersion.Name = "lblEmphasisInformationVersion";
            this.lblEmphasisInformationVersion.Size = new Size(50, 12);
            this.lblEmphasisInformationVersion.TabIndex = 6;
            this.lblEmphasisInformationVersion.Text = "バージョン";
            this.lblEmphasisInformationExtension.AutoSize = true;
            this.lblEmphasisInformationExtension.Location = new Point(6, 0x36);
            this.lblEmphasisInformationExtension.Name = "lblEmphasisInformationExtension";
            this.lblEmphasisInformationExtension.Size = new Size(65, 12);
            this.lblEmphasisInformationExtension.TabIndex = 5;
            this.lblEmphasisInformationExtension.Text = "対応拡張子";
            this.lblEmphasisInformationComment.AutoSize = true;
            this.lblEmphasisInformationComment.Location = new Point(6, 0x47);
            this.lblEmphasisInformationComment.Name = "lblEmphasisInformationComment";
            this.lblEmphasisInformationComment.Size = new Size(0x26, 12);
            this.lblEmphasisInformationComment.TabIndex = 4;
            this.lblEmphasisInformationComment.Text = "コメント";
            this.lblEmphasisInformationName.AutoSize = true;
            this.lblEmphasisInformationName.Location = new Point(6, 20);
            this.lblEmphasisInformationName.Name = "lblEmphasisInformationName";
            this.lblEmphasisInformationName.Size = new Size(0x35, 12);
            this.lblEmphasisInformationName.TabIndex = 0;
            this.lblEmphasisInformationName.Text = "設定名称";
            this.lblEmphasisFiles.AutoSize = true;
            this.lblEmphasisFiles.Location = new Point(8, 13);
            this.lblEmphasisFiles.Name = "lblEmphasisFiles";
            this.lblEmphasisFiles.Size = new Size(0xa2, 12);
            this.lblEmphasisFiles.TabIndex = 1;
            this.lblEmphasisFiles.Text = "色分け設定の有効無効切り替え";
            this.clbEmphasisFiles.FormattingEnabled = true;
            this.clbEmphasisFiles.Location = new Point(8, 0x1c);
            this.clbEmphasisFiles.Name = "clbEmphasisFiles";
            this.clbEmphasisFiles.Size = new Size(0xb0, 0x58);
            this.clbEmphasisFiles.TabIndex = 0;
            this.clbEmphasisFiles.SelectedIndexChanged += new EventHandler(this.clbEmphasisFiles_SelectedIndexChanged);
            this.tpgTab.Controls.Add(this.gbxTabFolderName);
            this.tpgTab.Controls.Add(this.gbxTabCloseMove);
            this.tpgTab.Location = new Point(4, 0x16);
            this.tpgTab.Name = "tpgTab";
            this.tpgTab.Padding = new Padding(3);
            this.tpgTab.Size = new Size(0x22a, 0x148);
            this.tpgTab.TabIndex = 4;
            this.tpgTab.Text = "タブ";
            this.tpgTab.UseVisualStyleBackColor = true;
            this.gbxTabFolderName.Controls.Add(this.rbnTabFolderNameNone);
            this.gbxTabFolderName.Controls.Add(this.rbnTabFolderNameAlways);
            this.gbxTabFolderName.Controls.Add(this.rbnTabFolderNameSameFile);
            this.gbxTabFolderName.Location = new Point(6, 0x62);
            this.gbxTabFolderName.Name = "gbxTabFolderName";
            this.gbxTabFolderName.Size = new Size(0xcf, 0x56);
            this.gbxTabFolderName.TabIndex = 1;
            this.gbxTabFolderName.TabStop = false;
            this.gbxTabFolderName.Text = "タブにフォルダ名を表示";
            this.rbnTabFolderNameNone.AutoSize = true;
            this.rbnTabFolderNameNone.Location = new Point(6, 0x3e);
            this.rbnTabFolderNameNone.Name = "rbnTabFolderNameNone";
            this.rbnTabFolderNameNone.Size = new Size(0x3b, 0x10);
            this.rbnTabFolderNameNone.TabIndex = 2;
            this.rbnTabFolderNameNone.TabStop = true;
            this.rbnTabFolderNameNone.Text = "非表示";
            this.rbnTabFolderNameNone.UseVisualStyleBackColor = true;
            this.rbnTabFolderNameAlways.AutoSize = true;
            this.rbnTabFolderNameAlways.Location = new Point(6, 40);
            this.rbnTabFolderNameAlways.Name = "rbnTabFolderNameAlways";
            this.rbnTabFolderNameAlways.Size = new Size(0x44, 0x10);
            this.rbnTabFolderNameAlways.TabIndex = 1;
            this.rbnTabFolderNameAlways.TabStop = true;
            this.rbnTabFolderNameAlways.Text = "常に表示";
            this.rbnTabFolderNameAlways.UseVisualStyleBackColor = true;
            this.rbnTabFolderNameSameFile.AutoSize = true;
            this.rbnTabFolderNameSameFile.Location = new Point(6, 0x12);
            this.rbnTabFolderNameSameFile.Name = "rbnTabFolderNameSameFile";
            this.rbnTabFolderNameSameFile.Size = new Size(0xc1, 0x10);
            this.rbnTabFolderNameSameFile.TabIndex = 0;
            this.rbnTabFolderNameSameFile.TabStop = true;
            this.rbnTabFolderNameSameFile.Text = "同じファイル名が存在するときに表示";
            this.rbnTabFolderNameSameFile.UseVisualStyleBackColor = true;
            this.gbxTabCloseMove.Controls.Add(this.rbnTabCloseMoveRight);
            this.gbxTabCloseMove.Controls.Add(this.rbnTabCloseMoveLeft);
            this.gbxTabCloseMove.Controls.Add(this.rbnTabCloseMoveBefore);
            this.gbxTabCloseMove.Location = new Point(6, 6);
            this.gbxTabCloseMove.Name = "gbxTabCloseMove";
            this.gbxTabCloseMove.Size = new Size(0xcf, 0x56);
            this.gbxTabCloseMove.TabIndex = 0;
            this.gbxTabCloseMove.TabStop = false;
            this.gbxTabCloseMove.Text = "タブを閉じたあとの移動";
            this.rbnTabCloseMoveRight.AutoSize = true;
            this.rbnTabCloseMoveRight.Location = new Point(6, 0x3e);
            this.rbnTabCloseMoveRight.Name = "rbnTabCloseMoveRight";
            this.rbnTabCloseMoveRight.Size = new Size(0x3e, 0x10);
            this.rbnTabCloseMoveRight.TabIndex = 2;
            this.rbnTabCloseMoveRight.TabStop = true;
            this.rbnTabCloseMoveRight.Text = "右のタブ";
            this.rbnTabCloseMoveRight.UseVisualStyleBackColor = true;
            this.rbnTabCloseMoveLeft.AutoSize = true;
            this.rbnTabCloseMoveLeft.Location = new Point(6, 40);
            this.rbnTabCloseMoveLeft.Name = "rbnTabCloseMoveLeft";
            this.rbnTabCloseMoveLeft.Size = new Size(0x3e, 0x10);
            this.rbnTabCloseMoveLeft.TabIndex = 1;
            this.rbnTabCloseMoveLeft.TabStop = true;
            this.rbnTabCloseMoveLeft.Text = "左のタブ";
            this.rbnTabCloseMoveLeft.UseVisualStyleBackColor = true;
            this.rbnTabCloseMoveBefore.AutoSize = true;
            this.rbnTabCloseMoveBefore.Location = new Point(6, 0x12);
            this.rbnTabCloseMoveBefore.Name = "rbnTabCloseMoveBefore";
            this.rbnTabCloseMoveBefore.Size = new Size(0x72, 0x10);
            this.rbnTabCloseMoveBefore.TabIndex = 0;
            this.rbnTabCloseMoveBefore.TabStop = true;
            this.rbnTabCloseMoveBefore.Text = "前回開いていたタブ";
            this.rbnTabCloseMoveBefore.UseVisualStyleBackColor = true;
            this.tpgSafety.Controls.Add(this.gbxSafetyBackup);
            this.tpgSafety.Controls.Add(this.gbxSafetyAutoSave);
            this.tpgSafety.Location = new Point(4, 0x16);
            this.tpgSafety.Name = "tpgSafety";
            this.tpgSafety.Padding = new Padding(3);
            this.tpgSafety.Size = new Size(0x22a, 0x148);
            this.tpgSafety.TabIndex = 3;
            this.tpgSafety.Text = "安全機能";
            this.tpgSafety.UseVisualStyleBackColor = true;
            this.gbxSafetyBackup.Controls.Add(this.cbxSafetyBackupEditingCrypt);
            this.gbxSafetyBackup.Controls.Add(this.lblSafetyBackupEditingInterval);
            this.gbxSafetyBackup.Controls.Add(this.nudSafetyBackupEditingInterval);
            this.gbxSafetyBackup.Controls.Add(this.cbxSafetyBackupEditing);
            this.gbxSafetyBackup.Location = new Point(8, 0x51);
            this.gbxSafetyBackup.Name = "gbxSafetyBackup";
            this.gbxSafetyBackup.Size = new Size(0xd4, 0x5b);
            this.gbxSafetyBackup.TabIndex = 1;
            this.gbxSafetyBackup.TabStop = false;
            this.gbxSafetyBackup.Text = "バックアップ";
            this.cbxSafetyBackupEditingCrypt.AutoSize = true;
            this.cbxSafetyBackupEditingCrypt.Location = new Point(0x19, 0x41);
            this.cbxSafetyBackupEditingCrypt.Name = "cbxSafetyBackupEditingCrypt";
            this.cbxSafetyBackupEditingCrypt.Size = new Size(0x99, 0x10);
            this.cbxSafetyBackupEditingCrypt.TabIndex = 7;
            this.cbxSafetyBackupEditingCrypt.Text = "暗号化されたファイルも含む";
            this.cbxSafetyBackupEditingCrypt.UseVisualStyleBackColor = true;
            this.lblSafetyBackupEditingInterval.AutoSize = true;
            this.lblSafetyBackupEditingInterval.Location = new Point(0x59, 0x2a);
            this.lblSafetyBackupEditingInterval.Name = "lblSafetyBackupEditingInterval";
            this.lblSafetyBackupEditingInterval.Size = new Size(0x22, 12);
            this.lblSafetyBackupEditingInterval.TabIndex = 6;
            this.lblSafetyBackupEditingInterval.Text = "分ごと";
            this.nudSafetyBackupEditingInterval.Location = new Point(0x19, 40);
            this.nudSafetyBackupEditingInterval.Name = "nudSafetyBackupEditingInterval";
            this.nudSafetyBackupEditingInterval.Size = new Size(0x3a, 0x13);
            this.nudSafetyBackupEditingInterval.TabIndex = 5;
            this.nudSafetyBackupEditingInterval.TextAlign = HorizontalAlignment.Right;
            this.nudSafetyBackupEditingInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.cbxSafetyBackupEditing.AutoSize = true;
            this.cbxSafetyBackupEditing.Location = new Point(8, 0x12);
            this.cbxSafetyBackupEditing.Name = "cbxSafetyBackupEditing";
            this.cbxSafetyBackupEditing.Size = new Size(0xb8, 0x10);
            this.cbxSafetyBackupEditing.TabIndex = 4;
            this.cbxSafetyBackupEditing.Text = "編集中のデータのバックアップをとる";
            this.cbxSafetyBackupEditing.UseVisualStyleBackColor = true;
            this.cbxSafetyBackupEditing.CheckedChanged += new EventHandler(this.cbxSafetyBackupEditing_CheckedChanged);
            this.gbxSafetyAutoSave.Controls.Add(this.lblSafetyAutoSaveInterval);
            this.gbxSafetyAutoSave.Controls.Add(this.nudSafetyAutoSaveInterval);
            this.gbxSafetyAutoSave.Controls.Add(this.cbxSafetyAutoSave);
            this.gbxSafetyAutoSave.Location = new Point(8, 6);
            this.gbxSafetyAutoSave.Name = "gbxSafetyAutoSave";
            this.gbxSafetyAutoSave.Size = new Size(0xd4, 0x45);
            this.gbxSafetyAutoSave.TabIndex = 0;
            this.gbxSafetyAutoSave.TabStop = false;
            this.gbxSafetyAutoSave.Text = "自動保存";
            this.lblSafetyAutoSaveInterval.AutoSize = true;
            this.lblSafetyAutoSaveInterval.Location = new Point(0x59, 0x2a);
            this.lblSafetyAutoSaveInterval.Name = "lblSafetyAutoSaveInterval";
            this.lblSafetyAutoSaveInterval.Size = new Size(0x22, 12);
            this.lblSafetyAutoSaveInterval.TabIndex = 5;
            this.lblSafetyAutoSaveInterval.Text = "分ごと";
            this.nudSafetyAutoSaveInterval.Location = new Point(0x19, 40);
            this.nudSafetyAutoSaveInterval.Name = "nudSafetyAutoSaveInterval";
            this.nudSafetyAutoSaveInterval.Size = new Size(0x3a, 0x13);
            this.nudSafetyAutoSaveInterval.TabIndex = 4;
            this.nudSafetyAutoSaveInterval.TextAlign = HorizontalAlignment.Right;
            this.nudSafetyAutoSaveInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.cbxSafetyAutoSave.AutoSize = true;
            this.cbxSafetyAutoSave.Location = new Point(6, 0x12);
            this.cbxSafetyAutoSave.Name = "cbxSafetyAutoSave";
            this.cbxSafetyAutoSave.Size = new Size(0xb3, 0x10);
            this.cbxSafetyAutoSave.TabIndex = 3;
            this.cbxSafetyAutoSave.Text = "定期的に自動で上書き保存する";
            this.cbxSafetyAutoSave.UseVisualStyleBackColor = true;
            this.cbxSafetyAutoSave.CheckedChanged += new EventHandler(this.cbxSafetyAutoSave_CheckedChanged);
            this.fontDialog.ShowEffects = false;
            this.openFileDialog.Filter = "色分け設定ファイル(*.n3e)|*.n3e";
            base.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(562, 0x18b);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.tbcMain);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "OptionDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "オプション";
            base.Load += new EventHandler(this.OptionDialog_Load);
            this.tpgEditor.ResumeLayout(false);
            this.gbxEditorView.ResumeLayout(false);
            this.gbxFont.ResumeLayout(false);
            this.gbxFont.PerformLayout();
            this.nudFontSize.EndInit();
            this.gbxEditorViewColor.ResumeLayout(false);
            this.gbxEditorViewColor.PerformLayout();
            ((ISupportInitialize) this.pbxColorRetern).EndInit();
            ((ISupportInitialize) this.pbxColorSpaceFull).EndInit();
            ((ISupportInitialize) this.pbxColorSpaceHalf).EndInit();
            ((ISupportInitialize) this.pbxColorTab).EndInit();
            ((ISupportInitialize) this.pbxColorEOF).EndInit();
            ((ISupportInitialize) this.pbxColorMailUnderline).EndInit();
            ((ISupportInitialize) this.pbxColorCaretUnderline).EndInit();
            ((ISupportInitialize) this.pbxColorLineNumber).EndInit();
            ((ISupportInitialize) this.pbxColorLineNumberLine).EndInit();
            ((ISupportInitialize) this.pbxColorLineNumberBackgroundPlus).EndInit();
            ((ISupportInitialize) this.pbxColorRuler).EndInit();
            ((ISupportInitialize) this.pbxColorRulerBackgroundPlus).EndInit();
            ((ISupportInitialize) this.pbxColorRulerBackground).EndInit();
            ((ISupportInitialize) this.pbxColorURL).EndInit();
            ((ISupportInitialize) this.pbxColorURLUnderline).EndInit();
            ((ISupportInitialize) this.pbxColorRulerLine).EndInit();
            ((ISupportInitialize) this.pbxColorMail).EndInit();
            ((ISupportInitialize) this.pbxColorBackground).EndInit();
            ((ISupportInitialize) this.pbxColorText).EndInit();
            this.gbxEditorViewRuler.ResumeLayout(false);
            this.gbxEditorViewRuler.PerformLayout();
            this.nudEditorViewRuler.EndInit();
            this.gbxEditorViewLineNumber.ResumeLayout(false);
            this.gbxEditorViewLineNumber.PerformLayout();
            this.nudEditorViewLineNumber.EndInit();
            this.gbxEditorMark.ResumeLayout(false);
            this.gbxEditorMark.PerformLayout();
            this.tpgAll.ResumeLayout(false);
            this.tpgAll.PerformLayout();
            this.gbxSaveCRLF.ResumeLayout(false);
            this.gbxSaveCRLF.PerformLayout();
            this.gbxSaveCode.ResumeLayout(false);
            this.gbxSaveCode.PerformLayout();
            this.gbxOpenFile.ResumeLayout(false);
            this.gbxOpenFile.PerformLayout();
            this.gbxTransparent.ResumeLayout(false);
            this.gbxTransparent.PerformLayout();
            this.tbrTransparent.EndInit();
            this.gbxSignature.ResumeLayout(false);
            this.gbxSignature.PerformLayout();
            this.gbxHistory.ResumeLayout(false);
            this.gbxHistory.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tpgEmphasis.ResumeLayout(false);
            this.tpgEmphasis.PerformLayout();
            this.gbxEmphasisInformation.ResumeLayout(false);
            this.gbxEmphasisInformation.PerformLayout();
            this.tpgTab.ResumeLayout(false);
            this.gbxTabFolderName.ResumeLayout(false);
            this.gbxTabFolderName.PerformLayout();
            this.gbxTabCloseMove.ResumeLayout(false);
            this.gbxTabCloseMove.PerformLayout();
            this.tpgSafety.ResumeLayout(false);
            this.gbxSafetyBackup.ResumeLayout(false);
            this.gbxSafetyBackup.PerformLayout();
            this.nudSafetyBackupEditingInterval.EndInit();
            this.gbxSafetyAutoSave.ResumeLayout(false);
            this.gbxSafetyAutoSave.PerformLayout();
            this.nudSafetyAutoSaveInterval.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Lists every *.n3e file in the executable's folder by name, checking those whose names
        /// appear in emphasis_files. Names in emphasis_files with no file on disk are not listed,
        /// and so drop out of the EmphasisFiles getter. Items are only ever appended here.
        /// </summary>
        private void InputEmphasisFiles()
        {
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "*.n3e"))
            {
                bool listed = false;
                // Linear search with exact, case-sensitive comparison; the break stops at the
                // first match so each file is added once.
                for (int i = 0; i < this.emphasis_files.Count; i++)
                {
                    if (this.emphasis_files[i] == Path.GetFileName(file))
                    {
                        this.clbEmphasisFiles.Items.Add(Path.GetFileName(file), true);
                        listed = true;
                        break;
                    }
                }
                // A file not found in emphasis_files is still listed, but unchecked, so the user
                // can turn it on.
                if (!listed)
                {
                    this.clbEmphasisFiles.Items.Add(Path.GetFileName(file), false);
                }
            }
        }

        /// <summary>
        /// Load runs when the form is first shown, after the caller has set the properties, so the
        /// list and every Enabled state below follow those values. The list is still empty here, so
        /// no clearing is needed.
        /// </summary>
        private void OptionDialog_Load(object sender, EventArgs e)
        {
            this.InputEmphasisFiles();
            this.tbrTransparent.Enabled = this.cbxTransparent.Checked;
            // The folder text box and its browse button are usable only while the "following
            // folder" option is selected.
            this.tbxOpenFileFolder.Enabled = this.btnOpenFileFolder.Enabled = this.rbtOpenFileFolder.Checked;
            this.nudEditorViewLineNumber.Enabled = this.cbxEditorViewLineNumber.Checked;
            this.nudEditorViewRuler.Enabled = this.cbxEditorViewRuler.Checked;
            this.nudSafetyAutoSaveInterval.Enabled = this.cbxSafetyAutoSave.Checked;
            this.nudSafetyBackupEditingInterval.Enabled = this.cbxSafetyBackupEditingCrypt.Enabled = this.cbxSafetyBackupEditing.Checked;
        }

        /// <summary>
        /// Shared by every colour swatch. The swatch's BackColor is the stored setting that the
        /// Color* properties read and write. Seeding the dialog with it means Cancel, or OK without
        /// a change, leaves the colour as it was.
        /// </summary>
        private void pbxColorText_Click(object sender, EventArgs e)
        {
            this.colorDialog.Color = ((PictureBox) sender).BackColor;
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                ((PictureBox) sender).BackColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// Raised by all three open-file options, both by the one being unchecked and the one being
        /// checked. Because it reads rbtOpenFileFolder directly, the result is right whichever
        /// raised it.
        /// </summary>
        private void rbtOpenFileLast_CheckedChanged(object sender, EventArgs e)
        {
            this.tbxOpenFileFolder.Enabled = this.btnOpenFileFolder.Enabled = this.rbtOpenFileFolder.Checked;
        }

        /// <summary>
        /// Moving the slider only previews while transparency is on; otherwise the value is kept
        /// and the Opacity stays as it is.
        /// </summary>
        private void tbrTransparent_ValueChanged(object sender, EventArgs e)
        {
            if (this.cbxTransparent.Checked)
            {
                base.Opacity = this.tbrTransparent.Value / 255.0;
            }
        }

        public bool History
        {
            get
            {
                return this.cbxHistory.Checked;
            }
            set
            {
                this.cbxHistory.Checked = value;
            }
        }

        /// <summary>
        /// Setting this to true calls cbxTransparent_CheckedChanged, which applies the current
        /// slider value at once. Setting TransparentValue afterwards updates Opacity again, so both
        /// orders end at the same Opacity.
        /// </summary>
        public bool Transparent
        {
            get
            {
                return this.cbxTransparent.Checked;
            }
            set
            {
                this.cbxTransparent.Checked = value;
            }
        }

        /// <summary>
        /// TrackBar.Value throws ArgumentOutOfRangeException outside the 5–255 range set in
        /// InitializeComponent.
        /// </summary>
        public int TransparentValue
        {
            get
            {
                return this.tbrTransparent.Value;
            }
            set
            {
                this.tbrTransparent.Value = value;
            }
        }

        public string Signature
        {
            get
            {
                return this.tbxSignature.Text;
            }
            set
            {
                this.tbxSignature.Text = value;
            }
        }

        public bool MarkSpaceHalf
        {
            get
            {
                return this.cbxEditorViewSpaceHalf.Checked;
            }
            set
            {
                this.cbxEditorViewSpaceHalf.Checked = value;
            }
        }

        public bool MarkSpaceFull
        {
            get
            {
                return this.cbxEditorViewSpaceFull.Checked;
            }
            set
            {
                this.cbxEditorViewSpaceFull.Checked = value;
            }
        }

        public bool MarkSpaceTab
        {
            get
            {
                return this.cbxEditorViewTab.Checked;
            }
            set
            {
                this.cbxEditorViewTab.Checked = value;
            }
        }

        public bool MarkSpaceRetern
        {
            get
            {
                return this.cbxEditorViewRetern.Checked;
            }
            set
            {
                this.cbxEditorViewRetern.Checked = value;
            }
        }

        public bool MarkSpaceEOF
        {
            get
            {
                return this.cbxEditorViewEOF.Checked;
            }
            set
            {
                this.cbxEditorViewEOF.Checked = value;
            }
        }

        /// <summary>
        /// The setter also enables the width box directly, matching what the CheckedChanged handler
        /// would do.
        /// </summary>
        public bool LineNumber
        {
            get
            {
                return this.cbxEditorViewLineNumber.Checked;
            }
            set
            {
                this.nudEditorViewLineNumber.Enabled = this.cbxEditorViewLineNumber.Checked = value;
            }
        }

        /// <summary>
        /// The box keeps the default 0–100 range, so values outside it throw
        /// ArgumentOutOfRangeException. With no decimal places set the cast to int loses nothing.
        /// </summary>
        public int LineNumberValue
        {
            get
            {
                return (int) this.nudEditorViewLineNumber.Value;
            }
            set
            {
                this.nudEditorViewLineNumber.Value = value;
            }
        }

        /// <summary>
        /// Like LineNumber, the setter enables the height box together with the checkbox.
        /// </summary>
        public bool Ruler
        {
            get
            {
                return this.cbxEditorViewRuler.Checked;
            }
            set
            {
                this.nudEditorViewRuler.Enabled = this.cbxEditorViewRuler.Checked = value;
            }
        }

        public int RulerValue
        {
            get
            {
                return (int) this.nudEditorViewRuler.Value;
            }
            set
            {
                this.nudEditorViewRuler.Value = value;
            }
        }

        /// <summary>
        /// Each Color* property simply stores the colour in its swatch's BackColor, which the user
        /// edits through pbxColorText_Click.
        /// </summary>
        public Color ColorText
        {
            get
            {
                return this.pbxColorText.BackColor;
            }
            set
            {
                this.pbxColorText.BackColor = value;
            }
        }

        public Color ColorBackground
        {
            get
            {
                return this.pbxColorBackground.BackColor;
            }
            set
            {
                this.pbxColorBackground.BackColor = value;
            }
        }

        public Color ColorRetern
        {
            get
            {
                return this.pbxColorRetern.BackColor;
            }
            set
            {
                this.pbxColorRetern.BackColor = value;
            }
        }

        public Color ColorSpaceHalf
        {
            get
            {
                return this.pbxColorSpaceHalf.BackColor;
            }
            set
            {
                this.pbxColorSpaceHalf.BackColor = value;
            }
        }

        public Color ColorSpaceFull
        {
            get
            {
                return this.pbxColorSpaceFull.BackColor;
            }
            set
            {
                this.pbxColorSpaceFull.BackColor = value;
            }
        }

        public Color ColorTab
        {
            get
            {
                return this.pbxColorTab.BackColor;
            }
            set
            {
                this.pbxColorTab.BackColor = value;
            }
        }

        public Color ColorEOF
        {
            get
            {
                return this.pbxColorEOF.BackColor;
            }
            set
            {
                this.pbxColorEOF.BackColor = value;
            }
        }

        public Color ColorCaretUnderline
        {
            get
            {
                return this.pbxColorCaretUnderline.BackColor;
            }
            set
            {
                this.pbxColorCaretUnderline.BackColor = value;
            }
        }

        public Color ColorLineNumber
        {
            get
            {
                return this.pbxColorLineNumber.BackColor;
            }
            set
            {
                this.pbxColorLineNumber.BackColor = value;
            }
        }

        public Color ColorLineNumberLine
        {
            get
            {
                return this.pbxColorLineNumberLine.BackColor;
            }
            set
            {
                this.pbxColorLineNumberLine.BackColor = value;
            }
        }

        public Color ColorLineNumberBackgroundPlus
        {
            get
            {
                return this.pbxColorLineNumberBackgroundPlus.BackColor;
            }
            set
            {
                this.pbxColorLineNumberBackgroundPlus.BackColor = value;
            }
        }

        public Color ColorRuler
        {
            get
            {
                return this.pbxColorRuler.BackColor;
            }
            set
            {
                this.pbxColorRuler.BackColor = value;
            }
        }

        public Color ColorRulerLine
        {
            get
            {
                return this.pbxColorRulerLine.BackColor;
            }
            set
            {
                this.pbxColorRulerLine.BackColor = value;
            }
        }

        public Color ColorRulerBackground
        {
            get
            {
                return this.pbxColorRulerBackground.BackColor;
            }
            set
            {
                this.pbxColorRulerBackground.BackColor = value;
            }
        }

        public Color ColorRulerBackgroundPlus
        {
            get
            {
                return this.pbxColorRulerBackgroundPlus.BackColor;
            }
            set
            {
                this.pbxColorRulerBackgroundPlus.BackColor = value;
            }
        }

        public Color ColorURL
        {
            get
            {
                return this.pbxColorURL.BackColor;
            }
            set
            {
                this.pbxColorURL.BackColor = value;
            }
        }

        public Color ColorURLUnderline
        {
            get
            {
                return this.pbxColorURLUnderline.BackColor;
            }
            set
            {
                this.pbxColorURLUnderline.BackColor = value;
            }
        }

        public Color ColorMail
        {
            get
            {
                return this.pbxColorMail.BackColor;
            }
            set
            {
                this.pbxColorMail.BackColor = value;
            }
        }

        public Color ColorMailUnderline
        {
            get
            {
                return this.pbxColorMailUnderline.BackColor;
            }
            set
            {
                this.pbxColorMailUnderline.BackColor = value;
            }
        }

        /// <summary>
        /// The setter builds a new Font with the given family and the size currently held in
        /// fontDialog. That size is separate from FontSize, which lives in nudFontSize.
        /// </summary>
        public string FontName
        {
            get
            {
                return this.fontDialog.Font.Name;
            }
            set
            {
                this.fontDialog.Font = new Font(value, this.fontDialog.Font.Size);
            }
        }

        public int FontSize
        {
            get
            {
                return (int) this.nudFontSize.Value;
            }
            set
            {
                this.nudFontSize.Value = value;
            }
        }

        /// <summary>
        /// 0 means top level, 1 means the folder at last exit, and 2 means the folder in
        /// OpenFileFolder. The getter returns 2 whenever neither of the first two is checked, and
        /// the setter maps any value other than 0 or 1 to the folder option.
        /// </summary>
        public int OpenFile
        {
            get
            {
                if (this.rbtOpenFileTop.Checked)
                {
                    return 0;
                }
                if (this.rbtOpenFileLast.Checked)
                {
                    return 1;
                }
                return 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        this.rbtOpenFileTop.Checked = true;
                        break;

                    case 1:
                        this.rbtOpenFileLast.Checked = true;
                        break;

                    default:
                        this.rbtOpenFileFolder.Checked = true;
                        break;
                }
            }
        }

        public string OpenFileFolder
        {
            get
            {
                return this.tbxOpenFileFolder.Text;
            }
            set
            {
                this.tbxOpenFileFolder.Text = value;
            }
        }

        /// <summary>
        /// The getter lists the names of checked items in list order, not the contents of
        /// emphasis_files. The setter only stores the reference, so it must be set before the
        /// dialog is shown to affect the list. Because the caller's list object is kept,
        /// btnEmphasisAdd_Click appends new names to it.
        /// </summary>
        public List<string> EmphasisFiles
        {
            get
            {
                List<string> list = new List<string>();
                for (int i = 0; i < this.clbEmphasisFiles.CheckedItems.Count; i++)
                {
                    list.Add(this.clbEmphasisFiles.CheckedItems[i].ToString());
                }
                return list;
            }
            set
            {
                this.emphasis_files = value;
            }
        }

        public bool SafetyAutoSave
        {
            get
            {
                return this.cbxSafetyAutoSave.Checked;
            }
            set
            {
                this.cbxSafetyAutoSave.Checked = value;
            }
        }

        /// <summary>
        /// Minutes, per the label; starts at 5 in a 0–100 range, and the cast drops nothing because
        /// the box has no decimal places.
        /// </summary>
        public int SafetyAutoSaveInterval
        {
            get
            {
                return (int) this.nudSafetyAutoSaveInterval.Value;
            }
            set
            {
                this.nudSafetyAutoSaveInterval.Value = value;
            }
        }

        public bool SafetyBackupEditing
        {
            get
            {
                return this.cbxSafetyBackupEditing.Checked;
            }
            set
            {
                this.cbxSafetyBackupEditing.Checked = value;
            }
        }

        public int SafetyBackupEditingInterval
        {
            get
            {
                return (int) this.nudSafetyBackupEditingInterval.Value;
            }
            set
            {
                this.nudSafetyBackupEditingInterval.Value = value;
            }
        }

        /// <summary>
        /// Kept even while the checkbox is disabled because backup of edited data is off.
        /// </summary>
        public bool SafetyBackupEditingCrypt
        {
            get
            {
                return this.cbxSafetyBackupEditingCrypt.Checked;
            }
            set
            {
                this.cbxSafetyBackupEditingCrypt.Checked = value;
            }
        }

        /// <summary>
        /// 0 means the previously open tab, 1 the left tab, and 2 the right tab. The setter ignores
        /// any other value and leaves the current choice. With nothing chosen the getter returns 2.
        /// </summary>
        public int TabCloseMove
        {
            get
            {
                if (this.rbnTabCloseMoveBefore.Checked)
                {
                    return 0;
                }
                if (this.rbnTabCloseMoveLeft.Checked)
                {
                    return 1;
                }
                return 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        this.rbnTabCloseMoveBefore.Checked = true;
                        break;

                    case 1:
                        this.rbnTabCloseMoveLeft.Checked = true;
                        break;

                    case 2:
                        this.rbnTabCloseMoveRight.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// 0 means show the folder only when file names clash, 1 means always, and 2 means never.
        /// Values outside 0–2 are ignored by the setter, as in TabCloseMove.
        /// </summary>
        public int TabFolderName
        {
            get
            {
                if (this.rbnTabFolderNameSameFile.Checked)
                {
                    return 0;
                }
                if (this.rbnTabFolderNameAlways.Checked)
                {
                    return 1;
                }
                return 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        this.rbnTabFolderNameSameFile.Checked = true;
                        break;

                    case 1:
                        this.rbnTabFolderNameAlways.Checked = true;
                        break;

                    case 2:
                        this.rbnTabFolderNameNone.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Setting true runs the Interop.Scripting.dll check in cbxUseFilememo_CheckedChanged,
        /// which may show a message and leave this false.
        /// </summary>
        public bool UseFilememo
        {
            get
            {
                return this.cbxUseFilememo.Checked;
            }
            set
            {
                this.cbxUseFilememo.Checked = value;
            }
        }

        public bool SaveCodeFixed
        {
            get
            {
                return this.cbxSaveCodeFixed.Checked;
            }
            set
            {
                this.cbxSaveCodeFixed.Checked = value;
            }
        }

        public bool SaveCRLFFixed
        {
            get
            {
                return this.cbxSaveCRLFFixed.Checked;
            }
            set
            {
                this.cbxSaveCRLFFixed.Checked = value;
            }
        }

        /// <summary>
        /// Index into the cmbSaveCode items, e.g. 0 is Shift_JIS, 3 is UTF-8 without BOM and 27 is
        /// ISO-8859-16. The getter gives -1 when nothing is selected. The setter throws
        /// ArgumentOutOfRangeException for indexes other than -1 to 27.
        /// </summary>
        public int SaveCodeNumber
        {
            get
            {
                return this.cmbSaveCode.SelectedIndex;
            }
            set
            {
                this.cmbSaveCode.SelectedIndex = value;
            }
        }

        /// <summary>
        /// 0 is CR+LF, 1 is CR and 2 is LF, following the cmbSaveCRLF item order; -1 means nothing
        /// is selected.
        /// </summary>
        public int SaveCRLFNumber
        {
            get
            {
                return this.cmbSaveCRLF.SelectedIndex;
            }
            set
            {
                this.cmbSaveCRLF.SelectedIndex = value;
            }
        }
    }
}
