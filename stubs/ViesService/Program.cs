// Stand-in for the EU VIES checkVat SOAP service (see ViesServer): serves until Enter is pressed
// or the process is stopped.
using System;
using System.Threading;

namespace ViesService
{
    static class Program
    {
        /// <summary>ViesService.exe [registry file] [port]</summary>
        static void Main(string[] args)
        {
            using (var server = new ViesServer(args.Length > 0 ? args[0] : "registry.txt", args.Length > 1 ? int.Parse(args[1]) : 8731))
            {
                Console.WriteLine("checkVat served at " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
