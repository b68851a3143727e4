/*
 * Checks the game clock and what hangs on it. This covers hours, days, weeks and months in
 * TimeManager, month-end costs and royalties, fame popups, autosave and the bookstores' orders. It
 * also covers game clear and game over, the status bar, two animations and the free version's
 * limits. Each test starts a new game, moves time with Run("seconds"/"frames"), Tm.PassDay or
 * Days, and reads the singletons' fields or the screen text. Publish makes one book through the
 * make window so a test can count its stock, sales and orders; Admin opens one admin page and
 * picks a cell.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Start;

/// <summary>The clock, the bookstores' orders, the game's end, the status bar and the paid features.</summary>
public class ClockTests
{
	static TimeManager Tm => TimeManager.Instance();
	static GameManager Gm => GameManager.Instance();
	static string Msgs => string.Join("\n", MsgWindow.Instance().msgList);

	/// <summary>
	/// A frame is run first so the screen command reports the GUI drawn in it.
	/// </summary>
	static string Shown(Player p)
	{
		p.Run("frames 1");
		return p.Run("screen");
	}

	// The first book through the make window: 1000 copies, in stock once the 3 print days pass.
	static Book Publish(Player p)
	{
		p.Run("tap MakeBook1");
		p.Run("click New Book");
		p.Run("frames 1");
		p.Run("click Start Printing");
		// Single fails the test unless this book is the publisher's only one.
		Days(4);
		return Pub.bookList.Single();
	}

	static void Admin(Player p, string page, string cell)
	{
		p.Run("tap AdminButton");
		p.Run("select " + page);
		p.Run("click Next Step");
		p.Run("select " + cell);
	}

	[Fact]
	public void NightHoursRunFourTimesFasterThanWorkHoursAndDaysMakeWeeksAndMonths()
	{
		Player p = Start.NewGame();
		// The hours below count from the new day that PassDay starts.
		Tm.PassDay();
		int day = Tm.gameDay, work = Tm.workHour;
		// One night second gives 6 hours and half a second 3 more; the next second yields a single
		// hour at the slower work pace, and workHour counts it.
		p.Run("seconds 1");
		Assert.Equal(6, Tm.gameHour);
		p.Run("seconds 0.5");
		Assert.Equal(9, Tm.gameHour);
		p.Run("seconds 1");
		Assert.Equal(10, Tm.gameHour);
		Assert.True(TimeManager.NowWorkTime);
		Assert.Equal(work + 1, Tm.workHour);

		p.Run("seconds 8");
		// Eight more seconds end the day; the next day's label is Wed.
		Assert.Equal(day + 1, Tm.gameDay);
		Assert.Equal("Wed", TimeManager.todayDateStr);

		// Week 1 lasts through day 7 and month 1 through day 30; the day after each moves the
		// record on, and gameDay goes back to 1.
		Days(7 - Tm.gameDayRecord);
		Assert.Equal(1, Tm.gameWeekRecord);
		Days(1);
		Assert.Equal(2, Tm.gameWeekRecord);
		Days(30 - Tm.gameDay);
		Assert.Equal(1, Tm.gameMonth);
		Days(1);
		Assert.Equal(2, Tm.gameMonth);
		Assert.Equal(1, Tm.gameDay);
	}

	[Fact]
	public void SpeedButtonSetsTheWorkHoursPaceUnlessAPopupShows()
	{
		Player p = Start.NewGame();
		// Each tap switches workTimeSpeed between 6 and 12; a popup on screen blocks the toggle
		// until OK closes it.
		p.Run("tap SpeedToggle");
		Assert.Equal(6f, Tm.workTimeSpeed);
		p.Run("tap SpeedToggle");
		Assert.Equal(12f, Tm.workTimeSpeed);
		Tm.PassDay();
		p.Run("seconds 1.5");
		p.Run("seconds 1");
		Assert.Equal(12, Tm.gameHour);

		SubWindow.Instance().PopupMsgFunc("wait");
		p.Run("tap SpeedToggle");
		Assert.Equal(12f, Tm.workTimeSpeed);
		p.Run("click OK");
		p.Run("tap SpeedToggle");
		Assert.Equal(6f, Tm.workTimeSpeed);
	}

	[Fact]
	public void MonthEndPaysStorageStaffAndOfficeLessTheCostCut()
	{
		Player p = Start.NewGame();
		Book b = Publish(p);
		Pub.totalStaffNum = 1;
		// Daily salary is staffCost / 30 in integer division; month end pays it for each unpaid
		// workday.
		int perDay = Pub.staffCost / 30;
		// The loop runs once with no cut and once with a 20% cut, which gives back 20% of each of
		// the three costs.
		for (int cut = 0; cut <= 20; cut += 20)
		{
			Pub.costReduction = cut;
			Days(30 - Tm.gameDay);
			long cash = Pub.cash, staff = Pub.totalStaffWorkDayUnpaid * perDay;
			// Storage is 30 won per copy held, so 1000 copies cost 30,000, or 24,000 with the 20%
			// cut.
			long storage = 30 * b.publisherStock, office = 300000;
			Days(1);
			Assert.Equal(cash - storage + storage * cut / 100 - staff + staff * cut / 100 - office + office * cut / 100, Pub.cash);
			Assert.Contains("For book's storage costs, " + (storage - storage * cut / 100) + " won", Msgs);
			// After the payment the unpaid workday count is back at 1.
			Assert.Equal(1, Pub.totalStaffWorkDayUnpaid);
		}
	}

	[Fact]
	public void RoyaltiesAreNoticedOnDay60AndPaidWithTheMonthSinceOnDay90()
	{
		Player p = Start.NewGame();
		Book b = Publish(p);
		b.salesVol = b.salesVolForRoyalty = 4000;
		Days(60 - Tm.gameDayRecord);
		long cash = Pub.cash;
		Days(1);
		// On day 61 only storage (30,000) and office (300,000) go out; the royalty is only
		// announced.
		Assert.Equal(cash - 30000 - 300000, Pub.cash);
		// 4000 × 12000 × 6% = 2,880,000, less the 1,000,000 advance, is 1,880,000, shown as
		// 188man.
		Assert.Contains("Royalty payment until now is 188man won", Msgs);

		b.salesVol = b.salesVolForRoyalty = 5000;
		Days(90 - Tm.gameDayRecord);
		cash = Pub.cash;
		Days(1);
		// 5000 × 12000 × 6% = 360만, less the 100만 advance.
		Assert.Equal(cash - 30000 - 300000 - 2600000, Pub.cash);
		// After day 91 the advance is used up, the sales paid for are recorded as 5000 and the
		// notice counter is reset.
		Assert.Equal(0, b.contractFeeRemaining);
		Assert.Equal(5000, b.salesVolRoyRec);
		Assert.Equal(0, Pub.royaltyNotice);
	}

	[Fact]
	public void EachFameLevelIncludingTheLastPopsUpOnce()
	{
		Player p = Start.NewGame();
		const string Fame = "Fame increased, so there are new books you can contract.";
		// Fame 60 reaches level 2; its popup shows once and not again the next day.
		Pub.Fame = 60;
		Days(1);
		Assert.Contains(Fame, Shown(p));
		Assert.Equal(2, Gm.curFameLevel);
		p.Run("click OK");
		Days(1);
		Assert.DoesNotContain(Fame, Shown(p));

		// The last threshold (200) gets its popup, then no more.
		Pub.Fame = 250;
		Days(1);
		Assert.Contains(Fame, Shown(p));
		// Fame past the last threshold sets reachMax, which stops further popups.
		Assert.True(Tm.reachMax);
		p.Run("click OK");
		Days(1);
		Assert.False(SubWindow.Instance().openPopUp);
	}

	[Fact]
	public void AutosaveEveryTenDays()
	{
		Player p = Start.NewGame();
		Days(8);
		// Nothing is saved before day 10.
		Assert.False(LevelSerializer.CanResume);
		// The old message shows that the save clears the message list.
		MsgWindow.SystemMsg("old", msgType.etc);
		Days(1);
		Assert.Equal(10, Tm.gameDayRecord);
		Assert.True(LevelSerializer.CanResume);
		Assert.Empty(MsgWindow.Instance().msgList);
	}

	[Fact]
	public void BookstoresOrderAt9SellFromTheirStockAndReorderByFax()
	{
		Player p = Start.NewGame();
		Book b = Publish(p);
		// The test expects the first order to be at least startOrder; after 1.6 seconds the day's
		// 9 o'clock order has run.
		b.startOrder = 100;
		Vector3 fax = Gm.faxObj.transform.position;
		p.Run("seconds 1.6");
		Assert.True(b.firstOrder);
		Assert.True(b.orderDaily >= 100);
		// With nothing in the bookstores nothing sells, and the publisher receives three days of
		// orders at once.
		Assert.Equal(0, b.salesVolDaily);
		Assert.Equal(0, b.DailySalesBS[Tm.gameDayRecord]);
		Assert.Equal(3 * b.orderDaily, b.pubRecOrder);
		Assert.Contains(b.pubRecOrder + " copies orders are received", Msgs);
		// The fax moves for some frames after the order and is back in place two seconds later.
		bool shook = false;
		for (int i = 0; i < 5; i++)
		{
			shook |= !Gm.faxObj.transform.position.Equals(fax);
			p.Run("frames 1");
		}
		Assert.True(shook);
		p.Run("seconds 2");
		Assert.Equal(fax, Gm.faxObj.transform.position);

		int order = b.pubRecOrder;
		b.storeStock = 10000;
		Tm.PassDay();
		p.Run("seconds 1.6");
		// With 10000 copies in the bookstores, the day's sales equal orderDaily and come out of
		// storeStock. They add to the publisher's total and bring no new order.
		Assert.Equal(b.orderDaily, b.salesVolDaily);
		Assert.Equal(10000 - b.orderDaily, b.storeStock);
		Assert.Equal(b.salesVol, Pub.bookSaleUntilNow);
		Assert.Equal(order, b.pubRecOrder);

		// The fax opens the orders; a delivery on day 7 counts in week 1.
		Tm.PassDay();
		p.Run("tap Fax");
		Assert.True(SubWindow.Instance().openOrderWin);
		p.Run("click Deliver");
		Tm.PassDay();
		// Delivered orders count in WeeklySales, while WeeklySalesBS is the sum of the bookstore
		// sales of days 1 to 7.
		Assert.Equal(order, b.WeeklySales[1]);
		Assert.Equal(Enumerable.Range(1, 7).Sum(d => b.DailySalesBS[d]), b.WeeklySalesBS[1]);
	}

	[Fact]
	public void ClearNeedsNoLoanAndKeepsTheRecords()
	{
		// A temporary prefs file lets a later game read the record back.
		string prefs = Path.GetTempFileName();
		Player p = Start.NewGame(prefs: prefs);
		Tm.gameDayRecord = 250;
		// Enough cash alone doesn't clear the game while any loan is open.
		Pub.cash = Gm.clearCash;
		Pub.loanList.Add(new Loan());
		Days(1);
		Assert.Contains("you have remaining loan", Shown(p));
		Assert.False(Gm.gameCleared);
		p.Run("click OK");

		Pub.loanList.Clear();
		Days(1);
		Assert.Contains("You achieved game's goal!", Shown(p));
		Assert.True(Gm.gameCleared);
		Assert.True(Gm.GotoMainBtn.activeSelf);
		// Day 252 is 250 plus the refused day plus the clearing day.
		Assert.Equal(252, PlayerPrefs.GetInt("Fastest Day"));
		Assert.Contains("252days taken at game clearing!", Msgs);

		// A new game on the same prefs file loads the fastest-day record.
		Start.Game(prefs: prefs);
		Assert.Equal(252, Gm.fastestDayToEnd);
	}

	[Fact]
	public void TimeRunningOutEndsTheGame()
	{
		Player p = Start.NewGame();
		// The last allowed day passes with no popup; the day after ends the game, and two frames
		// after OK the state is MainMenu.
		Tm.gameDayRecord = Gm.clearReqDay - 1;
		Days(1);
		Assert.False(SubWindow.Instance().openPopUp);
		Days(1);
		Assert.Contains("You didn't cleared game's goal.", Shown(p));
		p.Run("click OK");
		p.Run("frames 2");
		Assert.Equal(GameState.MainMenu, GameManager.State);
		Assert.True(Gm.panel.gameObject.activeSelf);
	}

	[Fact]
	public void AchievementsRewardOnce()
	{
		Player p = Start.NewGame();
		// Total sales of 3,000,000 meet the first three sales goals at once: fame +50, staff limit
		// +1 and 30,000,000 won.
		Pub.bookSaleUntilNow = 3000000;
		long cash = Pub.cash;
		Days(1);
		Assert.Equal(new[] { true, true, true, false }, Gm.achieveBool.Take(4));
		Assert.Equal(10 + 50, Pub.Fame);
		Assert.Equal(3, Pub.staffLimit);
		Assert.Equal(cash + 30000000, Pub.cash);
		Assert.Contains("You achieved total sales volume of 20 ten thousand!", Shown(p));

		// On the next day fame and staff limit don't rise again.
		Pub.cash = 100000000;
		Days(1);
		Assert.Equal(110000000, Pub.cash);
		Assert.Equal(60, Pub.Fame);
		Assert.Equal(3, Pub.staffLimit);
	}

	[Fact]
	public void StatusBarShowsMoneyDateAndTheHourByItsColour()
	{
		Player p = Start.NewGame();
		Pub.cash = 123456789;
		Pub.mania = 5;
		string s = Shown(p);
		// 123,456,789 shows as 1eok 2345man: one 100,000,000 and 2345 × 10,000, with the last 6789
		// left out.
		foreach (string t in new[] { "CashText: SpriteText 1eok 2345man", "MonthText: SpriteText 1", "DayText: SpriteText 1",
			"FameText: SpriteText 10", "ManiaText: SpriteText 5", "MonthCostText: SpriteText 30man", "BookNumText: SpriteText 0" })
			Assert.Contains(t, s);
		// The hour title carries a colour tag along with AM or PM.
		Assert.Equal("[#00046E]AM : \t", Gm.timeTitleText.Text);

		Tm.PassDay();
		// 4.2 seconds into the new day reaches 1 PM, shown in green, with the day counter at 2.
		p.Run("seconds 4.2");
		Assert.Equal("[#00F220]1", Gm.hourText.Text);
		Assert.Equal("[#00F220]PM : \t", Gm.timeTitleText.Text);
		Assert.Contains("DayText: SpriteText 2", p.Run("screen"));
	}

	[Fact]
	public void MoneyIconRisesFadesAndGoes()
	{
		Player p = Start.NewGame();
		// nowDevelop enables the x key, which starts the money icon. The icon rises above its
		// start at y -29 and fades; after 2 seconds its texture is cleared and the animation flag
		// is off.
		Gm.nowDevelop = true;
		p.Run("key x");
		p.Run("frames 10");
		Assert.Same(Gm.moneyTex, Gm.moneyIcon.texture);
		Assert.True(Gm.moneyIcon.pixelInset.y > -29f);
		Assert.True(Gm.moneyIcon.color.a < 0.5f);
		p.Run("seconds 2");
		Assert.Null(Gm.moneyIcon.texture);
		Assert.False(Gm.startMoneyAnimBool);
	}

	[Fact]
	public void PlayerSleepsAtNightAndBlinksAtWork()
	{
		Player p = Start.NewGame();
		// At night the girl shows the night texture; in work hours she takes turns among the open-
		// and closed-eye textures.
		Assert.Same(Gm.nightGirlImg, Gm.girlImg.texture);
		Tm.PassDay();
		p.Run("seconds 2");
		var seen = new System.Collections.Generic.HashSet<Texture>();
		for (int i = 0; i < 60; i++)
		{
			p.Run("frames 1");
			seen.Add(Gm.girlImg.texture);
		}
		Assert.True(seen.Count > 1);
		Assert.All(seen, t => Assert.Contains(t, Gm.girlOpenedEye.Concat(Gm.girlClosedEye)));
	}

	[Fact]
	public void FreeVersionEndsInItsLastMonthAndRefusesThePaidFeatures()
	{
		Player p = Start.NewGame(freeVersion: true);
		// In the free version the speed toggle isn't active and the demo mark shows.
		Assert.Equal("SpeedToggle: not active", p.Run("tap SpeedToggle"));
		Assert.True(Gm.demoMark.activeSelf);

		p.Run("tap InfoButton");
		p.Run("click Sales Information");
		Assert.Contains("This chart can be seen at only in paid version.", Shown(p));
		// The sales chart is refused and infoStep doesn't reach 4.
		Assert.NotEqual(4, SubWindow2.Instance().infoStep);
		p.Run("click OK");
		p.Run("click Close");

		// Four planners rule out a staff shortage as the reason for the refusal.
		Pub.planStaffNum = 4;
		Admin(p, "Business strategic card", "Mania bonus");
		p.Run("click Execute");
		Assert.Contains("This feature is usable only in paid version.", Shown(p));
		Assert.False(Pub.strCard[3].used);
		p.Run("click OK");
		p.Run("click Close");

		foreach (string lender in new[] { "14 and Cash", "Underworld" })
		{
			Admin(p, "Fund", lender);
			p.Run("click Next Step");
			p.Run("click Loan");
			Assert.Contains("This loan can't be used in free version.", Shown(p));
			p.Run("click OK");
			p.Run("click Close");
		}
		Assert.Empty(Pub.loanList);

		// Large mania and sales win no achievement in the free version.
		Pub.mania = 5000;
		Pub.bookSaleUntilNow = 5000000;
		Tm.gameMonth = Gm.freeVerGameMonth;
		// One day past the free version's last month ends it: the state is GameOver, the clock
		// stops, and OK returns to MainMenu.
		Days(30 - Tm.gameDay + 1);
		Assert.DoesNotContain(true, Gm.achieveBool);
		Assert.Contains("Free version's gameplay ends here.", Shown(p));
		Assert.Equal(GameState.GameOver, GameManager.State);
		int hour = Tm.gameHour;
		p.Run("seconds 1");
		Assert.Equal(hour, Tm.gameHour);
		p.Run("click OK");
		p.Run("frames 2");
		Assert.Equal(GameState.MainMenu, GameManager.State);
	}
}
