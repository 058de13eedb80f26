// SqlServerStandIn: a stand-in for Microsoft SQL Server, used for running and testing the
// converter in this repository where no real SQL Server exists (Mono on Debian).
// It speaks TDS (Tabular Data Stream, the SQL Server wire protocol, see MS-TDS) on the
// loopback address 127.0.0.1 only, without encryption, and hands every statement on to
// MariaDB through MySql.Data, logged in with the user, password and database that the
// client sent in its LOGIN7 message. Result columns come back as text (NVARCHAR).
//
// Settings (App.config appSettings): Port (default 14330), MariaDbServer (127.0.0.1),
// MariaDbPort (3306). The first command-line argument, if any, overrides Port.
//   dotnet build stubs/SqlServerStandIn
//   mono stubs/SqlServerStandIn/bin/Debug/net48/SqlServerStandIn.exe [port]
// Sample data: mariadb < stubs/SqlServerStandIn/sample.sql (as root).
using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var cfg = ConfigurationManager.AppSettings;
            int port = int.Parse(args.Length > 0 ? args[0] : cfg["Port"] ?? "14330", CultureInfo.InvariantCulture);
            string dbHost = cfg["MariaDbServer"] ?? "127.0.0.1";
            uint dbPort = uint.Parse(cfg["MariaDbPort"] ?? "3306", CultureInfo.InvariantCulture);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}; statements go to MariaDB at {dbHost}:{dbPort}");

            int spid = 50;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new TdsSession(client, dbHost, dbPort, Interlocked.Increment(ref spid));
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
