// dotnet run --project stubs/StorageServer -- ROOT [PORT]
// Starts the package storage server replacement: serves the files under ROOT on 127.0.0.1 as
// /v0/b/BUCKET/o/OBJECT?alt=media (the file ROOT/BUCKET/OBJECT) and prints its base URL, which the app
// takes as BUNDLE_SERVER. Runs until Ctrl+C (or a SIGTERM).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace StorageServerCommand
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2 || (args.Length == 2 && !int.TryParse(args[1], out _)))
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/StorageServer -- ROOT [PORT]");
                return 2;
            }
            if (!Directory.Exists(args[0])) { Console.Error.WriteLine("no folder " + args[0]); return 2; }
            using var server = new StandIn.StorageServer();
            string url = server.Start(args[0], args.Length == 2 ? int.Parse(args[1]) : 0);
            Console.WriteLine(url);
            Console.Error.WriteLine("serving " + Path.GetFullPath(args[0]) + "; set BUNDLE_SERVER=" + url
                + " for the app; Ctrl+C stops");
            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; done.Set(); });
            done.Wait();
            return 0;
        }
    }
}
