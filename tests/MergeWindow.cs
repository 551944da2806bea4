using System.Collections.Generic;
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

        /// <summary>
        /// Clicks the check box of each given row in the window's grid, as Mono's grid takes a click: the cell
        /// becomes current and its content is clicked, which puts the tick into the cell's edited value.
        /// </summary>
        public static void Tick(this Form form, params int[] rows)
        {
            DataGridView grid = Controls(form).OfType<DataGridView>().First(g => g.Columns.OfType<DataGridViewCheckBoxColumn>().Any());
            int column = grid.Columns.OfType<DataGridViewCheckBoxColumn>().First().Index;
            MethodInfo contentClick = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int row in rows)
            {
                grid.CurrentCell = grid[column, row];
                contentClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
            }
        }

        static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
}
