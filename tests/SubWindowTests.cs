using System.Linq;
using Xunit;
using static Start;

/// <summary>SubWindow: popups, the quality index, the make window and the ads window.</summary>
public class SubWindowTests
{
	static Book Make(Player p, string run = "1000 copies")
	{
		p.Run("tap MakeBook1");
		// The book is taken before New Book is clicked because a contracted book leaves
		// availableBooks.
		Book b = BookMarket.Instance().availableBooks[0];
		p.Run("click \"New Book\"");
		p.Run("select \"" + run + "\"");
		p.Run("click \"Start Printing\"");
		return b;
	}

	static void PassDaysWhile(System.Func<bool> cond)
	{
		// At most 40 days, so a condition that never clears fails the assertion below instead of
		// looping.
		for (int i = 0; i < 40 && cond(); i++)
			TimeManager.Instance().PassDay();
		Assert.False(cond());
	}

	[Fact]
	public void PopupBlocksMakeBookAndSaveUntilOkThenTheQueuedMessageFollows()
	{
		Player p = Start.NewGame();
		SubWindow.Instance().PopupMsgFunc("first");
		SubWindow.Instance().PopupMsgFunc("second");
		p.Run("tap MakeBook1");
		p.Run("tap SaveButton");
		string s = p.Run("screen");
		Assert.Contains("label: first", s);
		// Two queued popups show one at a time, and while the first is up the make window and the
		// save stay blocked.
		Assert.DoesNotContain("label: second", s);
		Assert.False(SubWindow.Instance().openMakeWin);
		Assert.DoesNotContain("Game saved.", s);

		p.Run("click OK");
		p.Run("frames 1");
		Assert.Contains("label: second", p.Run("screen"));
		p.Run("tap MakeBook1");
		// The second popup blocks the make window as well until its own OK is clicked.
		Assert.False(SubWindow.Instance().openMakeWin);
		p.Run("click OK");
		Assert.False(SubWindow.Instance().openPopUp);
		p.Run("tap SaveButton");
		Assert.Contains("Game saved.", p.Run("screen"));
		p.Run("tap MakeBook1");
		Assert.True(SubWindow.Instance().openMakeWin);
	}

	[Fact]
	public void PopupShowingAtAnAutosaveIsAnswerableAfterLoading()
	{
		string prefs = System.IO.Path.GetTempFileName();
		Player p = Start.NewGame(false, prefs);
		SubWindow.Instance().PopupMsgFunc("first");
		// Passing autoSaveInterval days triggers the autosave while the popup is still showing.
		for (int i = 0; i < GameManager.Instance().autoSaveInterval; i++)
			TimeManager.Instance().PassDay();
		p = Start.Game(prefs: prefs);
		p.Run("tap LoadButton");
		p.Run("frames 1");
		Assert.Contains("label: first", p.Run("screen"));
		p.Run("click OK");
		Assert.False(SubWindow.Instance().openPopUp);
		// After loading, the restored popup closes with OK and no error appears.
		Assert.DoesNotContain("Error", p.Run("screen"));
	}

	[Fact]
	public void GameClearAsksWhetherToKeepPlaying()
	{
		Player p = Start.NewGame();
		// All 15 achievements are set and cash reaches clearCash, so the next day end asks about
		// the clear.
		GameManager.Instance().achieveBool = new bool[15].Select(x => true).ToArray();
		Pub.cash = GameManager.Instance().clearCash;
		TimeManager.Instance().PassDay();
		p.Run("click Yes");
		Assert.False(SubWindow.Instance().openPopUp);
		Assert.Equal(GameState.Playing, GameManager.State);

		p = Start.NewGame();
		GameManager.Instance().achieveBool = new bool[15].Select(x => true).ToArray();
		Pub.cash = GameManager.Instance().clearCash;
		TimeManager.Instance().PassDay();
		p.Run("click No");
		p.Run("frames 1");
		// Answering No returns to the title one frame later.
		Assert.Equal(GameState.MainMenu, GameManager.State);
	}

	[Fact]
	public void EscapeAsksOnceNoClosesYesEndsThePlayer()
	{
		Player p = Start.NewGame();
		p.Run("key Escape");
		// A second Escape does not open a second question, since one No is enough to close it.
		p.Run("key Escape");
		p.Run("click No");
		Assert.False(SubWindow.Instance().openPopUp);
		Assert.False(p.Done);
		p.Run("key Escape");
		p.Run("click Yes");
		Assert.True(p.Done);
	}

	[Fact]
	public void TutorialQuestionYesPagesToTheEndNoEndsAtOnce()
	{
		Player p = Start.Game();
		// With ezguiTutorial off, the tutorial runs as SubWindow popups that page through
		// initTutMsg.
		GameManager.Instance().ezguiTutorial = false;
		p.Run("tap StartButton");
		p.Run("tap SkipButton");
		Assert.True(SubWindow.Instance().nowTuto);
		p.Run("click Yes");
		string[] msg = GameManager.Instance().initTutMsg;
		for (int i = 0; i < msg.Length; i++)
		{
			Assert.True(SubWindow.Instance().nowTuto);
			p.Run("frames 1");
			// Each message shows as a label one frame after the previous Next.
			Assert.Contains("label: " + msg[i], p.Run("screen"));
			p.Run("click Next");
		}
		Assert.False(SubWindow.Instance().nowTuto);
		Assert.False(SubWindow.Instance().openPopUp);

		p = Start.Game();
		GameManager.Instance().ezguiTutorial = false;
		p.Run("tap StartButton");
		p.Run("tap SkipButton");
		p.Run("click No");
		Assert.False(SubWindow.Instance().nowTuto);
		Assert.False(SubWindow.Instance().openPopUp);
	}

	[Fact]
	public void QualityIndexOfForeignAndDomesticBooks()
	{
		Start.NewGame();
		var books = BookMarket.Instance().books;
		Book dom = books.First(b => b.serialNum == 1), frn = books.First(b => b.serialNum == 7);
		// The index is the integer average of the book's parts: (450+400+380)/3 = 410 for the
		// domestic book, and 2310/4 = 577 for the foreign one, so the .5 is dropped.
		Assert.Equal((450 + 400 + 380) / 3, dom.totalIndex);
		Assert.Equal((650 + 520 + 540 + 600) / 4, frn.totalIndex);
	}

	// The make window

	[Fact]
	public void NewBookIsReleasedWithItsRunAndItsFeeAndPrintingPaid()
	{
		Player p = Start.NewGame();
		long cash = Pub.cash;
		Book b = Make(p);
		Assert.False(SubWindow.Instance().openMakeWin);
		// A 1000-copy run costs the contract fee plus 2000000 for printing, and the printing cost
		// is also recorded in bookMakeCost.
		Assert.Equal(cash - b.contractFee - 2000000, Pub.cash);
		Assert.Equal(2000000, Pub.bookMakeCost);
		Assert.True(b.contracted);
		Assert.DoesNotContain(b, BookMarket.Instance().availableBooks);
		PassDaysWhile(() => !Pub.bookList.Contains(b));
		Assert.Equal(1000, b.publisherStock);
		Assert.False(b.printing);
		Assert.False(BookMakeLine.Instance().line1active);
	}

	[Fact]
	public void ReprintAddsItsRunToTheStock()
	{
		Player p = Start.NewGame();
		Book b = Make(p);
		PassDaysWhile(() => !Pub.bookList.Contains(b));
		Pub.cash = 100000000;
		p.Run("tap MakeBook1");
		p.Run("tap OwnBookList 0");
		p.Run("click Reprint");
		p.Run("select \"3000 copies\"");
		p.Run("click \"Start Printing\"");
		// A 3000-copy reprint costs 5400000 with no contract fee.
		Assert.Equal(100000000 - 5400000, Pub.cash);
		Assert.True(b.printing);
		PassDaysWhile(() => b.printing);
		Assert.Equal(4000, b.publisherStock);
		// The reprint adds 3000 to the 1000 in stock without listing the book twice.
		Assert.Equal(1, Pub.bookList.Count);
	}

	[Fact]
	public void TooLittleCashChangesNothing()
	{
		Player p = Start.NewGame();
		Pub.cash = 2999999;
		Book b = Make(p);
		Assert.Contains("label: Cash is not enough.", p.Run("screen"));
		Assert.Equal(2999999, Pub.cash);
		Assert.False(b.contracted);
		Assert.Empty(BookMarket.Instance().producingBooks);
		Assert.False(BookMakeLine.Instance().line1active);
		p.Run("click OK");
		p.Run("click Back");
		p.Run("click Reprint");
		// Reprint with no book chosen asks for one from the own book list.
		Assert.Contains("label: Choose a book to reprint in the own book list.", p.Run("screen"));
	}

	[Fact]
	public void StrategyCard2HalvesTheDays()
	{
		Player p = Start.NewGame();
		Pub.cash = 100000000;
		Pub.planStaffNum = 4;
		foreach (string c in new[] { "tap AdminButton", "select Business strategic card", "click Next Step", "select Shorten production time", "click Execute", "click OK", "click Close" })
			Assert.DoesNotMatch("^no ", p.Run(c));
		Assert.True(Pub.strCard[2].used);
		Make(p, "5000 copies");
		Assert.Equal(3, ((producingB)BookMarket.Instance().producingBooks[0]).day);
		Assert.Equal(3, BookMakeLine.Instance().lineday[0]);
	}

	// The ads window

	static Book AdsReady(Player p)
	{
		Book b = Make(p);
		PassDaysWhile(() => !Pub.bookList.Contains(b));
		GameManager.Instance().adsBonusBoostProb = 0;
		Pub.mania = 0;
		b.adType = AdsType.nochan;
		return b;
	}

	/// <summary>
	/// Expects 600 index points for 500man on TV with the genre bonus, costing 5000000. When the ad
	/// ends, the points and the count of running ads both return to their earlier values.
	/// </summary>
	[Fact]
	public void AdsIndexRisesByTheBudgetWithTheGenreBonusThenFallsBack()
	{
		Player p = Start.NewGame();
		Book b = AdsReady(p);
		Pub.cash = 100000000;
		float ads = b.adsIndex;
		p.Run("tap AdsButton");
		p.Run("select TV");
		p.Run("select \"500man won\"");
		p.Run("click Advertise");
		Assert.Equal(ads + 600, b.adsIndex, 3);
		Assert.Equal(100000000 - 5000000, Pub.cash);
		Assert.Equal(1, Pub.totalAdsCur);
		PassDaysWhile(() => b.advertised);
		Assert.Equal(ads, b.adsIndex, 3);
		Assert.Equal(0, Pub.totalAdsCur);
	}

	[Fact]
	public void AdsAreRefusedWithTooLittleCashOrWhileTheBooksAdRuns()
	{
		Player p = Start.NewGame();
		Book b = AdsReady(p);
		Pub.cash = 499999;
		p.Run("tap AdsButton");
		// With 499999 in cash the default ad is refused and the book is not advertised.
		p.Run("click Advertise");
		Assert.Contains("label: Cash is not enough.", p.Run("screen"));
		Assert.False(b.advertised);
		p.Run("click OK");

		// Internet does not match a novel: no bonus; sales stage 2 divides the points.
		Pub.cash = 100000000;
		b.salesStage = 2;
		float ads = b.adsIndex;
		p.Run("click Advertise");
		// At sales stage 2 the 50 points are divided by stage2AdsDevide, and the ad costs 500000.
		Assert.Equal(ads + 50f / GameManager.Instance().stage2AdsDevide, b.adsIndex, 3);
		ads = b.adsIndex;
		p.Run("tap AdsButton");
		p.Run("click Advertise");
		Assert.Contains("label: This book is already advertised.", p.Run("screen"));
		Assert.Equal(100000000 - 500000, Pub.cash);
		// A second ad for the same book is refused: cash, index and the running-ad count stay as
		// they were.
		Assert.Equal(ads, b.adsIndex);
		Assert.Equal(1, Pub.totalAdsCur);
	}
}
