// Stand-in for the stat server: `dotnet run --project stubs/StatServer -- <port>` listens on
// 127.0.0.1 and prints one line per metric that arrives.
using System;
using StatServer;

if (args.Length != 1 || !int.TryParse(args[0], out int port))
{
    Console.Error.WriteLine("usage: StatServer <port>");
    return 2;
}

using var listener = new StatListener(port);
Console.WriteLine("stat server stand-in listening on " + listener.Url);
listener.Run(metric => Console.WriteLine(metric), Console.WriteLine);
return 0;
