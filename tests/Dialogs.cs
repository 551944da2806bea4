using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The dialogs are found through Application.OpenForms, which all threads share.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs that the code under test opens on the calling thread: every
    /// dialog that shows up is recorded with its text and closed with the given result.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

        public Dialogs(DialogResult answer = DialogResult.No)
        {
            _timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Mono's message box draws its text itself and keeps it in this field.
                    var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    form.DialogResult = answer;
                    form.Close();
                }
            };
            _timer.Start();
        }

        public void Dispose() => _timer.Dispose();
    }
}
