// Stand-in for the Outcome company-data HTTP service (see OutcomeServer): serves until stopped.
using System;
using System.Threading;

namespace OutcomeService
{
    static class Program
    {
        /// <summary>OutcomeService.exe [company file] [login] [password] [port]</summary>
        static void Main(string[] args)
        {
            using (var server = new OutcomeServer(args.Length > 0 ? args[0] : "companies.xml", args.Length > 1 ? args[1] : "demo",
                args.Length > 2 ? args[2] : "demo", args.Length > 3 ? int.Parse(args[3]) : 8732))
            {
                Console.WriteLine("Outcome service at " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
