using System;

/// <summary>
/// dotnet run --project player -- game|samples [--lang Korean|English|Chinese] [--prefs FILE] [--seed N] [--free]
/// Reads commands from standard input, one a line, and prints what each did.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0 || (args[0] != "game" && args[0] != "samples"))
		{
			Console.Error.WriteLine("usage: player game|samples [--lang Korean|English|Chinese] [--prefs FILE] [--seed N] [--free]");
			return 2;
		}
		Language lang = Language.Korean;
		string prefs = "playerprefs.json";
		int seed = 0;
		bool free = false;
		for (int i = 1; i < args.Length; i++)
		{
			if (args[i] == "--free") free = true;
			else if (i + 1 == args.Length) break;
			else if (args[i] == "--lang") lang = Enum.Parse<Language>(args[++i], true);
			else if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
		}
		Player player = new Player(args[0], lang, prefs, seed, free);
		Console.WriteLine("scene " + args[0] + " loaded");
		string line;
		while (!player.Done && (line = Console.ReadLine()) != null)
		{
			try { Console.WriteLine(player.Run(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		return 0;
	}
}
