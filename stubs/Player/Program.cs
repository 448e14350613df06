// Stand-in for the Unity player's start: boots the first scene and reads a person's typed commands until "quit".
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Player player = new Player(args.Length > 0 ? args[0] : null, Array.IndexOf(args, "guide") >= 0);
		player.Tick(1);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			try
			{
				Console.Write(player.Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
	}
}
