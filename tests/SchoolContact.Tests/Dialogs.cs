/*
 * A 50 ms Windows Forms timer ticks inside whatever message loop is running and handles each newly
 * visible form once. Exceptions from form handlers are kept, and Show rethrows the first one after
 * the forms close. The instance must exist before a form is opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace SchoolContact.Tests
{
    // 表示されたメッセージボックスの題名を記録して「はい」で答え，ほかのフォームはテストの処理に渡して閉じる
    class Dialogs : IDisposable
    {
        public readonly List<string> Captions = new List<string>();
        public Action<Form> OnForm = f => { };
        readonly HashSet<Form> done = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        Exception error;

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
            Application.ThreadException += Caught;
        }

        // フォームの処理で出た例外（Mono は表示して続けてしまう）を記録する
        void Caught(object sender, ThreadExceptionEventArgs e) => error = error ?? e.Exception;

        void Tick(object sender, EventArgs e)
        {
            // ToList copies the open forms first, so the loop never walks the live collection;
            // done stops a form from being handled again on later ticks.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !done.Contains(f)).ToList())
            {
                done.Add(f);
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Captions.Add(f.Text);
                    // Setting DialogResult ends the modal message box with the answer Yes.
                    f.DialogResult = DialogResult.Yes;
                    continue;
                }
                // BeginInvoke runs the test callback on the form's thread after this tick returns.
                // Only the first exception is kept. The form is closed afterwards, so a blocking
                // ShowDialog returns.
                f.BeginInvoke(new Action(() =>
                {
                    try { OnForm(f); }
                    catch (Exception ex) { error = error ?? ex; }
                    if (f.Visible) { f.Close(); }
                }));
            }
        }

        public void Run(params string[] args) => Show(() => Program.Main(args));

        // フォームを開き，フォームの処理で失敗したテストはここで失敗させる
        public void Show(Action open)
        {
            open();
            // error is never cleared, so once it is set, every later Show on this instance
            // rethrows it.
            if (error != null) { ExceptionDispatchInfo.Capture(error).Throw(); }
        }

        public void Dispose()
        {
            timer.Dispose();
            Application.ThreadException -= Caught;
        }

        // フォームの非公開の部品を取り出す
        public static T Field<T>(Form form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }
}
