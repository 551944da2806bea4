using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Drives the merge windows (012, 027, 029, 004) the way a user does, below their file dialogs.</summary>
    public static class MergeWindow
    {
        public static Control Find(this Form form, string name) => form.Controls.Find(name, true).Single();

        public static T Find<T>(this Form form, string name) where T : Control => (T)form.Find(name);

        public static void Press(this Form form, string button, params object[] dialogAnswers)
        {
            using (new Dialogs(dialogAnswers))
                ((Button)form.Find(button)).PerformClick();
        }

        /// <summary>Presses OK expecting the window to refuse: the text of its one message.</summary>
        public static string Refusal(this Form form)
        {
            using (var dialogs = new Dialogs())
            {
                ((Button)form.Find("btnOK")).PerformClick();
                return Xunit.Assert.Single(dialogs.Texts);
            }
        }

        /// <summary>Browse... once per file: each file adds its rows.</summary>
        public static void Browse(this Form form, params string[] files)
        {
            foreach (string file in files)
                form.Press("btnBrowse", file);
        }

        /// <summary>Ticks the given rows of the window's grid table, as the check column does, and lets the window react.</summary>
        public static void Tick(this Form form, params int[] rows)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var table = form.GetType().GetFields(flags).Select(f => f.GetValue(form)).OfType<DataTable>().Single(t => t.Columns.Contains("CHECKED"));
            foreach (int row in rows)
                table.Rows[row]["CHECKED"] = true;
            form.GetType().GetMethod("UpdateDeclarerData", flags).Invoke(form, null);
        }
    }
}
