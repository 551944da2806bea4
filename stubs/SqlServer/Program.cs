// Stand-in for Microsoft SQL Server (see TdsServer): serves until stopped.
using System;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        /// <summary>SqlServer.exe [data folder] [user] [password] [port]</summary>
        static void Main(string[] args)
        {
            using (var server = new TdsServer(args.Length > 0 ? args[0] : "data", args.Length > 1 ? args[1] : "sa",
                args.Length > 2 ? args[2] : "secret", args.Length > 3 ? int.Parse(args[3]) : 14330))
            {
                Console.WriteLine("SQL Server stand-in at 127.0.0.1," + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
