// Stand-in for Omnis Studio, the host that loads the suite's external components: a plain stand-in
// that does the host's part of the protocol and nothing more. It loads one component, hands it an
// AnswersWrapper, calls ComponentInit, Run and ReleaseResources, and prints every call.
using System;
using System.Reflection;
using CalmeVia.CoreSystem.OmnisExternalComponents;

namespace OmnisHost
{
    static class Program
    {
        /// <summary>OmnisHost.exe &lt;component assembly&gt; &lt;full type name&gt; &lt;answers file&gt; [exec code]</summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: OmnisHost.exe <component assembly> <full type name> <answers file> [exec code]");
                return 2;
            }
            var component = (IOmnisClrComponentObject)Activator.CreateInstance(Assembly.LoadFrom(args[0]).GetType(args[1], true));
            var host = new AnswersWrapper(args[2], Console.Out);
            int code = args.Length > 3 ? int.Parse(args[3]) : 0;

            bool initialized = component.ComponentInit(host);
            Console.WriteLine("ComponentInit -> " + initialized);
            if (initialized)
            {
                Console.WriteLine("Run(" + code + ") -> " + component.Run(code));
            }
            component.ReleaseResources();
            Console.WriteLine("ReleaseResources");
            return 0;
        }
    }
}
