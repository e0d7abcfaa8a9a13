/*
 * A fixed-size modal dialog with a label, one text box, and OK and Cancel buttons. The static Show
 * method creates it, shows it over the owner, and returns the entered text or null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NEditor3
{
    /// <summary>
    /// 一行を入力する小さなダイアログ
    /// </summary>
    public class InputDialog : Form
    {
        private Label lblMessage;
        private TextBox tbxInput;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// password masks the input with the system password character; text is the initial value
        /// of the box.
        /// </summary>
        public InputDialog(string caption, string message, string text, bool password)
        {
            this.lblMessage = new Label();
            this.tbxInput = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Text = message;
            this.tbxInput.Location = new Point(12, 32);
            this.tbxInput.Size = new Size(260, 19);
            this.tbxInput.Text = text;
            this.tbxInput.UseSystemPasswordChar = password;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(96, 62);
            this.btnOK.Size = new Size(85, 23);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(187, 62);
            this.btnCancel.Size = new Size(85, 23);
            this.btnCancel.Text = "キャンセル";
            // Enter presses OK and Esc presses Cancel; each button's DialogResult closes the
            // dialog with that result.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 96);
            this.Controls.AddRange(new Control[] { this.lblMessage, this.tbxInput, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = caption;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 入力された文字列。キャンセルのときはnull
        /// </summary>
        public static string Show(IWin32Window owner, string caption, string message, string text, bool password)
        {
            using (InputDialog dialog = new InputDialog(caption, message, text, password))
            {
                // The text is read before the using block disposes the dialog; any result other
                // than OK, including closing the window, gives null.
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.tbxInput.Text : null;
            }
        }
    }
}
