// Stand-in for the Chaos web services: the console program. Usage: ChaosService.exe <port> [dataFile]
// (data file default: data.json beside the program). Serves on http://127.0.0.1:<port>/ until killed.
using System;
using System.Threading;

namespace ChaosService
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Användning: ChaosService.exe <port> [datafil]");
                return 1;
            }
            var server = Server.Start(port, args.Length > 1 ? args[1] : null);
            Console.Error.WriteLine("ChaosService (stand-in) lyssnar på " + server.Address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
