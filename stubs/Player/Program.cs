// The player (stand-in for the Unity host), its console: one command a line from standard input until `quit` or the end of input.
using System;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: Player SAVE_FOLDER");
			return 2;
		}
		var game = new Game(args[0], Console.Out);
		string line;
		while (!game.Ended && (line = Console.ReadLine()) != null) game.Run(line);
		if (!game.Ended) game.Run("quit");
		return 0;
	}
}
