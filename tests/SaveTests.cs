using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Start;

public class SaveTests
{
	static void Run(Player p, params string[] cmds)
	{
		foreach (string c in cmds)
		{
			string r = p.Run(c);
			// The message names the command and the reply, so a failure shows which step did not
			// respond.
			Assert.True(r.StartsWith("tapped") || r.StartsWith("clicked") || r.StartsWith("selected"), c + ": " + r);
		}
	}

	static int Count(string s, string part)
	{
		// Splitting on the substring gives one more piece than there are occurrences, so "a.b.c"
		// split on "." gives 3 pieces, meaning 2 occurrences.
		return s.Split(part).Length - 1;
	}

	/// <summary>The publisher's cash, day, books (name, stock) and line 1, as a player sees them.</summary>
	static string State()
	{
		Publisher pub = PublisherManager.Instance().myPub;
		BookMakeLine l = BookMakeLine.Instance();
		return pub.cash + " day " + TimeManager.Instance().gameDayRecord + " books " + string.Join(",", pub.bookList.Select(b => b.Name + ":" + b.publisherStock))
			+ " line1 " + l.line1active + " " + l.line1Name.Text + " " + l.linecurday[0] + "/" + l.lineday[0];
	}

	/// <summary>A game with one book printed and a second being printed on line 1, saved by SaveButton.</summary>
	static string SavedGame(Player p)
	{
		// Prints the first book; after four days it is in stock as Garden of Wind with 1000
		// copies.
		Run(p, "tap MakeBook1", "click New Book", "click Start Printing");
		Days(4);
		// The extra cash pays for a 3000-copy run of the second title.
		PublisherManager.Instance().myPub.cash += 20000000;
		Run(p, "tap MakeBook1", "select First Steps in Coding", "click New Book", "select 3000 copies", "click Start Printing");
		string state = State();
		Assert.Contains("day 5 books Garden of Wind:1000 line1 True First Steps in Coding 0/5", state);
		Run(p, "tap SaveButton");
		return state;
	}

	static void AssertLoaded(Player p, string saved)
	{
		Assert.Equal(GameState.Playing, GameManager.State);
		Assert.Equal(saved, State());
		// Exactly one "Loading completed." message must be on screen, not one per load step.
		Assert.Equal(1, Count(p.Run("screen"), "Loading completed."));
		Run(p, "tap InfoButton", "click Sales Information", "click Monthly sales of all books");
		// The sales chart must list the first book, so sales history is part of the save.
		Assert.Equal("Garden of Wind", ChartManager.Instance().lineChart.chartSubItems[0]);
		Run(p, "tap InfoButton", "tap InfoButton");
		Days(6);
		Assert.Contains("First Steps in Coding:3000", State());
	}

	[Fact]
	public void SaveButtonStoresTheLinesAndACheckpointAndSaysSo()
	{
		Player p = Start.NewGame();
		Run(p, "tap MakeBook1");
		Run(p, "tap SaveButton");
		// Saving while the make window is open does not write a checkpoint.
		Assert.False(LevelSerializer.CanResume);
		Run(p, "click Close");
		Run(p, "tap MakeBook1", "click New Book", "click Start Printing", "tap SaveButton");
		Assert.True(LevelSerializer.CanResume);
		Assert.Equal(1, PlayerPrefs.GetInt("1LineActive"));
		Assert.Equal(1000, PlayerPrefs.GetInt("1LineMany"));
		Assert.Equal(BookMakeLine.Instance().linebooks[0].serialNum, PlayerPrefs.GetInt("1LineSerial"));
		Assert.Contains("Game saved.", p.Run("screen"));
		Assert.False(GameManager.SavebyBtn);
	}

	[Fact]
	public void LoadButtonOnTheTitleAfterMainMenuBringsTheSaveBack()
	{
		Player p = Start.Game();
		Run(p, "tap LoadButton");
		// With no save yet, LoadButton leaves the game on the title.
		Assert.Equal(GameState.MainMenu, GameManager.State);
		Run(p, "tap StartButton", "tap SkipButton", "tap TutNo");
		string saved = SavedGame(p);
		Run(p, "tap MainMenuButton");
		Assert.Equal(GameState.MainMenu, GameManager.State);
		// Going back to the main menu clears the publisher to its starting values, so the matching
		// State after LoadButton can only come from the save.
		Assert.Equal("5000000 day 1 books  line1 False  0/0", State());
		Run(p, "tap LoadButton");
		AssertLoaded(p, saved);
	}

	[Fact]
	public void ASaveLoadsAfterThePlayerStartsAgainWithTheSamePrefs()
	{
		string prefs = Path.GetTempFileName();
		// The save is written by one player and read by a second player started on the same prefs
		// file.
		string saved = SavedGame(Start.NewGame(prefs: prefs));
		Player p = Start.Game(prefs: prefs);
		Run(p, "tap LoadButton");
		AssertLoaded(p, saved);
	}

	[Fact]
	public void AGameSavedInTheAfternoonLoadsAtThatHourAndTakesNoSecondMorningOrder()
	{
		string prefs = Path.GetTempFileName();
		Player p = Start.NewGame(prefs: prefs);
		Run(p, "tap MakeBook1", "click New Book", "click Start Printing");
		Days(4);
		// Six seconds into day 5 the morning order has arrived and the clock reads PM.
		p.Run("seconds 6");
		Assert.Contains("received order's volume", p.Run("screen"));
		string clock = Clock(p);
		Assert.Contains("PM", clock);
		Run(p, "tap SaveButton");

		p = Start.Game(prefs: prefs);
		Run(p, "tap LoadButton");
		// The loaded game resumes at the saved hour, not at the start of the day.
		Assert.Equal(clock, Clock(p));
		int day = TimeManager.Instance().gameDayRecord;
		while (TimeManager.Instance().gameDayRecord == day) p.Run("frames 1");
		Assert.DoesNotContain("received order's volume", p.Run("screen"));
	}

	static string Clock(Player p)
	{
		// Keeps only the two screen lines that show the day title and the hour.
		return string.Join(" ", p.Run("screen").Split('\n').Where(l => l.StartsWith("TimeTitleText") || l.StartsWith("HourText")));
	}

	[Fact]
	public void StartButtonWithASaveAsksFirst()
	{
		Player p = Start.NewGame();
		// Cash is set to 1 so a real new game is recognisable by its starting 5000000.
		PublisherManager.Instance().myPub.cash = 1;
		Run(p, "tap SaveButton", "tap MainMenuButton", "tap StartButton");
		GameObject win = StoryScript.Instance().NewGameWin;
		// With a save present, StartButton shows the new-game question instead of starting.
		Assert.True(win.activeSelf);
		Run(p, "tap NewGameNo");
		Assert.False(win.activeSelf);
		Assert.Equal(GameState.MainMenu, GameManager.State);
		Run(p, "tap StartButton", "tap NewGameYes", "tap SkipButton", "tap TutNo");
		Assert.Equal(GameState.Playing, GameManager.State);
		Assert.Equal(5000000, PublisherManager.Instance().myPub.cash);
	}

	[Fact]
	public void MainMenuButtonAndGotoMainGoBackToTheTitle()
	{
		Player p = Start.NewGame();
		Run(p, "tap MainMenuButton");
		Assert.Equal(GameState.MainMenu, GameManager.State);
		Assert.True(GameManager.Instance().panel.gameObject.activeInHierarchy);

		p = Start.NewGame();
		PublisherManager.Instance().myPub.cash = GameManager.Instance().clearCash;
		// At clearCash one day passes before GotoMain is tapped.
		Days(1);
		Run(p, "tap GotoMain");
		Assert.Equal(GameState.MainMenu, GameManager.State);
		Assert.True(GameManager.Instance().panel.gameObject.activeInHierarchy);
		p.Run("seconds 1");
		Assert.Same(SoundManager.Instance().titleBGM, SoundManager.Instance().audio.clip);
		// After GotoMain the title music plays and no checkpoint is left to resume.
		Assert.False(LevelSerializer.CanResume);
		Run(p, "tap StartButton");
		// StartButton runs the story again, paged with four NextButton taps.
		for (int i = 0; i < 4; i++) Run(p, "tap NextButton"); // the story again, with its buttons
		Assert.Equal(GameState.Playing, GameManager.State);
	}

	[Fact]
	public void HelpButtonOpensAndClosesTheHelp()
	{
		Player p = Start.NewGame();
		GameObject help = HelpScript.Instance().helpGO;
		Run(p, "tap HelpButton");
		Assert.True(help.activeSelf);
		Assert.Contains("HelpText13: SpriteText", p.Run("screen"));
		Run(p, "tap HelpButton");
		Assert.False(help.activeSelf);
		Run(p, "tap MakeBook1", "tap HelpButton");
		// With the make window open, HelpButton does not open the help.
		Assert.False(help.activeSelf);
	}

	[Fact]
	public void TogglesClickSoundAndMusic()
	{
		Player p = Start.Game();
		SoundManager sm = SoundManager.Instance();
		Assert.Same(sm.titleBGM, sm.audio.clip);
		Assert.True(sm.audio.isPlaying);
		Run(p, "tap StartButton", "tap SkipButton", "tap TutNo");
		p.Run("seconds 1");
		// In play the music is one of the game clips rather than the title one.
		Assert.Contains(sm.audio.clip, sm.gameBGM);
		sm.simpleBtnEffect.length = 5;
		// Counts the SoundSource objects playing the button click, one per click sound made.
		int Clicks() => Engine.AllGameObjects.Count(g => g.name == "SoundSource" && g.audio.clip == sm.simpleBtnEffect);

		Run(p, "tap SoundToggle", "tap PanelButton");
		Assert.True(sm.audio.mute);
		// While muted, tapping PanelButton makes no click; after unmuting, one does.
		Assert.Equal(0, Clicks());
		Run(p, "tap SoundToggle", "tap PanelButton");
		Assert.False(sm.audio.mute);
		Assert.Equal(1, Clicks());
		Run(p, "tap EffectToggle", "tap PanelButton");
		Assert.False(sm.curEffectOn);
		// With effects off, a tap adds no click, so the count stays at 1.
		Assert.Equal(1, Clicks());
		Run(p, "tap EffectToggle");
		Assert.True(sm.curEffectOn);
	}
}
