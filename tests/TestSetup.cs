using System.IO;
using Xunit;

// The game keeps static singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a player on a prefs file of its own, as `dotnet run --project player` does.</summary>
public static class Start
{
	public static Player Game(Language lang = Language.English, bool freeVersion = false, string prefs = null)
	{
		return new Player("game", lang, prefs ?? Path.GetTempFileName(), 1, freeVersion);
	}

	/// <summary>A new game past the story and the tutorial question: playing.</summary>
	public static Player NewGame(bool freeVersion = false, string prefs = null)
	{
		Player p = Game(freeVersion: freeVersion, prefs: prefs);
		p.Run("tap StartButton");
		p.Run("tap SkipButton");
		p.Run("tap TutNo");
		return p;
	}

	public static Player Samples()
	{
		return new Player("samples", Language.English, Path.GetTempFileName(), 1);
	}
}
