using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The game keeps static singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a player on a prefs file of its own, as `dotnet run --project player` does.</summary>
public static class Start
{
	public static Player Game(Language lang = Language.English, bool freeVersion = false, string prefs = null)
	{
		ResetStatics();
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
		ResetStatics();
		return new Player("samples", Language.English, Path.GetTempFileName(), 1);
	}

	public static Publisher Pub { get { return PublisherManager.Instance().myPub; } }

	// Days pass as the clock passes them; many at once skip the autosave (slow, and it clears the messages).
	public static void Days(int n)
	{
		if (n > 9) GameManager.Instance().autoSaveInterval = 1000;
		for (int i = 0; i < n; i++) TimeManager.Instance().PassDay();
	}

	/// <summary>A new player in the same process starts from the statics a fresh process has.</summary>
	static Dictionary<FieldInfo, object> initialStatics;

	static void ResetStatics()
	{
		if (initialStatics == null)
		{
			initialStatics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameManager).Assembly.GetTypes().Append(typeof(LevelSerializer)).Append(typeof(BaiduMobAdsManager)))
				if (!t.IsGenericTypeDefinition)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = Copy(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> s in initialStatics) s.Key.SetValue(null, Copy(s.Value));
	}

	static object Copy(object v)
	{
		return v is Array a ? a.Clone() : v;
	}
}
