using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace PAVIES.My
{
    /// <summary>
    /// The part of Visual Basic's My namespace that frmVIES reads: the program's arguments without
    /// the program's own name.
    /// </summary>
    internal static class MyProject
    {
        internal static class Application
        {
            internal static ReadOnlyCollection<string> CommandLineArgs
            {
                get { return new ReadOnlyCollection<string>(Environment.GetCommandLineArgs().Skip(1).ToList()); }
            }
        }
    }
}
