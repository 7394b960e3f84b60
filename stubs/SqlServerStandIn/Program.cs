// Stand-in for SQL Server, for this project's tests and local runs only (not a real server):
// speaks enough TDS 7.4 for Mono's System.Data.SqlClient and stores all data in one SQLite file.
// Usage: dotnet SqlServerStandIn.dll <port> <sqlite-file>   (listens on 127.0.0.1:<port>)
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: dotnet SqlServerStandIn.dll <port> <sqlite-file>");
            return 2;
        }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Db.Init(args[1]);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SqlServerStandIn listening on 127.0.0.1:" + port + ", data in " + args[1]);
        int spid = 51;
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            var session = new Session(client, spid++);
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}
