using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The dialogs are found through Application.OpenForms, which all threads share.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs that the code under test opens on the calling thread, in order:
    /// a DialogResult closes a message box or form with that result, a string is the file name a
    /// file dialog returns, an Action&lt;Form&gt; fills a form before it is closed with OK. Past the
    /// given answers every dialog is closed with No. Each dialog's text is recorded.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly Queue<object> _answers;
        public readonly List<string> Texts = new List<string>();

        public Dialogs(params object[] answers)
        {
            _answers = new Queue<object>(answers);
            // Forms already open belong to an outer Dialogs, which answers them once this one is done.
            var open = Application.OpenForms.Cast<Form>().ToList();
            _timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !open.Contains(f)).ToList())
                {
                    _timer.Stop();
                    Answer(form, _answers.Count > 0 ? _answers.Dequeue() : DialogResult.No);
                    _timer.Start();
                }
            };
            _timer.Start();
        }

        private void Answer(Form form, object answer)
        {
            // Mono's message box draws its text itself and keeps it in this field.
            var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
            var result = DialogResult.OK;
            if (answer is DialogResult given)
            {
                result = given;
            }
            else if (answer is string fileName)
            {
                // Mono's file dialog form keeps the FileDialog that opened it; the name is typed
                // into its file name box and its Open/Save button is pressed.
                var dialog = AllFields(form.GetType()).Select(f => f.GetValue(form)).OfType<FileDialog>().First();
                ((Control)Field(dialog, "fileNameComboBox")).Text = fileName;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
                return;
            }
            else
            {
                ((Action<Form>)answer)(form);
            }
            form.DialogResult = result;
            form.Close();
        }

        private static object Field(object owner, string name) =>
            AllFields(owner.GetType()).First(f => f.Name == name).GetValue(owner);

        private static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (; type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        public void Dispose() => _timer.Dispose();
    }
}
