using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SchoolContact.Tests
{
    // 表示されたメッセージボックスの題名を記録して答え，ほかのフォームはテストの処理に渡す
    class Dialogs : IDisposable
    {
        public readonly List<string> Captions = new List<string>();
        public DialogResult Reply = DialogResult.Yes;
        public Func<Form, bool> OnForm = f => true;
        readonly HashSet<Form> done = new HashSet<Form>();
        readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !done.Contains(f)).ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    done.Add(f);
                    Captions.Add(f.Text);
                    f.DialogResult = Reply;
                }
                else if (OnForm(f)) { done.Add(f); }
            }
        }

        public void Dispose() => timer.Dispose();
    }
}
