// Stand-in for SQL Server: starts a TdsServer on the port the argument gives (1433 when none), prints each call and runs forever.
using System;
using System.Threading;

namespace SqlServerSim
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            new TdsServer(port, Console.WriteLine).Start();
            Console.WriteLine("SqlServerSim listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
