/*
 * Shared base for the WinForms tests: each test gets a fresh Form1 whose settings live in a unique
 * temp folder and whose message boxes are replaced by a recorder, and the form is shown before any
 * test code runs. Tests reach private controls, fields and handlers by name through reflection via
 * Get, Call and Click. The temp folder and form are removed in Dispose. Parallel runs are turned
 * off for the assembly because Settings.Folder is static and every test class changes it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NEditor3.Tests
{
    /// <summary>
    /// Form1 を作り、その private な部品とハンドラを名前で使う
    /// </summary>
    public class FormTest : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps concurrent or leftover folders from colliding.
        /// </summary>
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "neditor3-test-" + Guid.NewGuid().ToString("N"));
        protected readonly Form1 form;
        protected string lastMessageBox;
        protected DialogResult messageBoxAnswer = DialogResult.OK;

        public FormTest()
        {
            Directory.CreateDirectory(this.dir);
            // Settings.Folder must be set before Form1 is built so the form reads and writes
            // settings under the temp folder.
            Settings.Folder = Path.Combine(this.dir, "settings");
            this.form = new Form1(new string[0]);
            // Stands in for the form's dialog: it records the text and answers with
            // messageBoxAnswer, so no modal box blocks the test.
            Func<string, MessageBoxButtons, DialogResult> messageBox = (text, buttons) => { this.lastMessageBox = text; return this.messageBoxAnswer; };
            typeof(Form1).GetField("messageBox", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.form, messageBox);
            // Showing the form and pumping messages lets controls get handles and finish startup
            // work before assertions.
            this.form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            this.form.Dispose();
            Directory.Delete(this.dir, true);
        }

        protected T Get<T>(string name)
        {
            // GetField yields null for an unknown or public name, so a misspelt name fails with
            // NullReferenceException rather than a clear message.
            return (T) typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.form);
        }

        protected object Call(string name, params object[] args)
        {
            try
            {
                // Static methods are found too; Invoke ignores the instance for them.
                return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).Invoke(this.form, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so tests see the real error type instead of
                // the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// 引数 (sender, EventArgs.Empty) でハンドラを呼ぶ
        /// </summary>
        protected void Click(string handler, object sender = null)
        {
            this.Call(handler, sender, EventArgs.Empty);
        }

        protected EditorTabPage Tab
        {
            // Assumes the selected tab is an EditorTabPage; any other page type would throw
            // InvalidCastException.
            get { return (EditorTabPage) this.Get<TabControl>("tbcEditor").SelectedTab; }
        }

        protected EditorView View
        {
            get { return this.Tab.ActiveView; }
        }
    }
}
