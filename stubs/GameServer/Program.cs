// Stand-in for the game's server, console entry: dotnet run -- REPLIES.json [HTTP_PORT]; prints each request it gets.
using System;
using System.Threading;

static class Program
{
	static void Main(string[] args)
	{
		var server = new GameServer(args[0]) { Echo = Console.Out };
		server.Start(args.Length > 1 ? int.Parse(args[1]) : 0);
		Console.WriteLine("http 127.0.0.1:" + server.HttpPort + " team 127.0.0.1:" + server.TeamPort + " room 127.0.0.1:" + server.RoomPort);
		Thread.Sleep(Timeout.Infinite);
	}
}
