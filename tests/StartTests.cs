/*
 * Walks a new player from the title through the story into play, once by paging the story and the
 * tutorial and once by skipping both, checking GameManager.State and SubWindow.nowTuto at each
 * stage.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameFromTheTitleRunsTheStoryThenTheGameAndTheTutorial()
	{
		Player p = Start.Game();
		Assert.Equal(GameState.MainMenu, GameManager.State);
		// On the title the info button does not respond.
		Assert.Contains("not active", p.Run("tap InfoButton"));
		p.Run("tap StartButton");
		for (int i = 0; i < 4; i++) p.Run("tap NextButton");
		Assert.Equal(GameState.Playing, GameManager.State);
		// Play starts with 500man in cash and the tutorial question up.
		Assert.Contains("CashText: SpriteText 500man", p.Run("screen"));
		Assert.True(SubWindow.Instance().nowTuto);

		p.Run("tap TutYes");
		// Seven TutNext taps page through to the end, closing the tutorial and its panel.
		for (int i = 0; i < 7; i++) p.Run("tap TutNext");
		Assert.False(SubWindow.Instance().nowTuto);
		Assert.False(StoryScript.Instance().eztutpanel.activeSelf);

		int day = TimeManager.Instance().gameDayRecord;
		// Twenty seconds of play must pass at least one game day.
		p.Run("seconds 20");
		Assert.True(TimeManager.Instance().gameDayRecord > day);
	}

	[Fact]
	public void SkippingTheStoryAndTheTutorialStartsPlay()
	{
		Player p = Start.Game();
		p.Run("tap StartButton");
		p.Run("tap SkipButton");
		Assert.Equal(GameState.Playing, GameManager.State);
		p.Run("tap TutNo");
		Assert.False(SubWindow.Instance().nowTuto);
	}
}
