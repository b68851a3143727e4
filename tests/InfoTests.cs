/*
 * Checks the info window's pages and the sales charts. Each test plays days with fixed morning
 * steps, then compares the screen text or ChartManager's chart data with the books' records.
 * Release puts market books into production so they come out at the day's end, and PlayTo advances
 * day by day. Sum and At read the per-day, per-week and per-month dictionaries with missing keys
 * as 0. Line-chart data holds five books per period, at (period − 1) × 5 + book; bar-chart data
 * holds bookstore sales then orders, at period × 2 − 2 and period × 2 − 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Start;

/// <summary>The info window (InfoButton, SubWindow2) and the sales charts (ChartManager).</summary>
public class InfoTests
{
	// The market's first n books come off the press at the end of today (TimeManager's release),
	// with stock to deliver and auto-deal on; storeStock is what the bookstores already hold.
	static void Release(int n, int storeStock = 0)
	{
		foreach (Book b in BookMarket.Instance().books.Take(n))
		{
			// 5000 copies of stock give the orders something to deliver.
			b.publisherStock = 5000;
			b.storeStock = storeStock;
			b.autoDealOrder = true;
			BookMarket.Instance().producingBooks.Add(new producingB { book = b });
		}
	}

	// Plays days up to the morning of the given day: the bookstores' 9 o'clock sales
	// (BookMarket), then the day's end (TimeManager.PassDay: deliveries, weeks, months).
	static void PlayTo(Player p, int day)
	{
		TimeManager t = TimeManager.Instance();
		// A large autosave interval keeps saves from running during the many played days.
		GameManager.Instance().autoSaveInterval = 1000;
		while (t.gameDayRecord < day)
		{
			// Setting the hour to 9 for one frame and then to 10 makes the 9 o'clock sales run
			// once for the day.
			t.gameHour = 9;
			p.Run("frames 1");
			t.gameHour = 10;
			p.Run("frames 1");
			t.PassDay();
		}
	}

	static int Sum(Dictionary<int, int> d, int from, int to)
	{
		// The range covers both ends: days 8 to 14 are seven keys.
		return Enumerable.Range(from, to - from + 1).Sum(i => d.TryGetValue(i, out int v) ? v : 0);
	}

	static int At(Dictionary<int, int> d, int i)
	{
		return d.TryGetValue(i, out int v) ? v : 0;
	}

	static ChartManager Chart { get { return ChartManager.Instance(); } }

	static void OpenSales(Player p)
	{
		p.Run("tap InfoButton");
		p.Run("click Sales Information");
	}

	[Fact]
	public void InfoButtonShowsTheGameTimeAndTheRecordsAndTogglesTheWindow()
	{
		Player p = Start.NewGame();
		GameManager gm = GameManager.Instance();
		gm.fastestDayToEnd = 412; gm.highTotalSales = 98765; gm.highFame = 321; gm.highMania = 54;
		PlayTo(p, 9);
		// While the tutorial runs the info button does nothing.
		SubWindow.Instance().nowTuto = true;
		p.Run("tap InfoButton");
		Assert.False(SubWindow2.Instance().openInfoWin);
		SubWindow.Instance().nowTuto = false;

		p.Run("tap InfoButton");
		string s = p.Run("screen");
		// Day 9 falls in week 2.
		Assert.Contains("label: Game time : 9 day, 2 week", s);
		foreach (string r in new[] { "Shortest period to clear : 412day", "Largest sales : 98765copies", "Best fame : 321", "Best mania number : 54" })
			Assert.Contains(r, s);
		// "Close 2" is the second button labelled Close.
		p.Run("click Close 2");
		Assert.False(SubWindow2.Instance().openInfoWin);
		p.Run("tap InfoButton");
		Assert.True(SubWindow2.Instance().openInfoWin);
		// A second tap on the button closes the window.
		p.Run("tap InfoButton");
		Assert.False(SubWindow2.Instance().openInfoWin);
	}

	[Fact]
	public void BookListShowsFiveBooksAPageAndEachBooksDetail()
	{
		Player p = Start.NewGame();
		Release(7);
		PlayTo(p, 3);
		List<Book> books = Pub.bookList;
		Assert.Equal(7, books.Count);
		p.Run("tap InfoButton");
		p.Run("click Book Information");
		string s = p.Run("screen");
		// Only the first five of the seven books are on page 1.
		for (int i = 0; i < 7; i++) Assert.Equal(i < 5, s.Contains(">" + books[i].Name + "<"));
		Assert.Contains("Total sales : " + books[0].salesVolPub + "<", s);
		Assert.Contains("Stock : " + books[0].publisherStock + "<", s);

		// Two Next Page clicks still show page 2, the last one, with books 6 and 7.
		p.Run("click Next Page");
		p.Run("click Next Page");
		s = p.Run("screen");
		for (int i = 0; i < 7; i++) Assert.Equal(i >= 5, s.Contains(">" + books[i].Name + "<"));
		Assert.Contains("label: 2Page", s);

		// The second Detail button on page 2 is books[6]; its details replace the list.
		p.Run("click \"Detail information\" 2");
		p.Run("frames 1");
		s = p.Run("screen");
		Book b = books[6];
		foreach (string v in new[] { b.Name, b.genreStr, b.authorStr, b.price + "won", b.supplyRatio + "%", b.pageNum.ToString(), b.colorStr, b.contentIndex.ToString() })
			Assert.Contains("label: <color=#000000>" + v + "</color>", s);
		Assert.DoesNotContain(">" + books[5].Name + "<", s);

		p.Run("click Previous Step");
		// Previous Step, then Previous Page, return to the list's first page.
		p.Run("click Previous Page");
		p.Run("frames 1");
		Assert.Contains(">" + books[0].Name + "<", p.Run("screen"));
	}

	[Fact]
	public void PublisherPageShowsThePublishersFigures()
	{
		Player p = Start.NewGame();
		Release(2);
		PlayTo(p, 33);
		p.Run("tap InfoButton");
		p.Run("click Publisher Information");
		string[] l = p.Run("screen").Split('\n');
		// The 22 values follow the first empty label, with their colour tags stripped.
		string[] v = l.Skip(System.Array.IndexOf(l, "label: ") + 1).Take(22).Select(x => x.Replace("label: <color=#000000>", "").Replace("</color>", "")).ToArray();
		GameManager gm = GameManager.Instance();
		long cost = Pub.officeCostTotal + Pub.deliveryCostTotal + Pub.storageCostTotal;
		// One month end has paid an office cost of 300,000.
		Assert.Equal(300000, Pub.officeCostTotal);
		Assert.Equal(new[] { Pub.Fame + "", "0person", "1", "2person", Pub.mania + "person", "2copies", gm.ReturnAllStr(Pub.bookStock) + "copies",
			gm.ReturnAllStr(Pub.bookSaleUntilNow) + "copies", gm.ReturnAllStr(Pub.bookList.Sum(b => b.MonthlySalesBS[1])) + "copies",
			gm.ReturnAllStr(Pub.highBookSaleMonth) + "copies", Pub.cashStr, gm.ReturnSimpleStr(cost), gm.ReturnSimpleStr(Pub.bookSaleMoneyUntilNow),
			gm.ReturnSimpleStr(Pub.bookSaleMoneyUntilNow - cost), "label: ", "0", "0", "0", "0", "30man", gm.ReturnSimpleStr(Pub.deliveryCostTotal + Pub.storageCostTotal), "0" }, v);
		Assert.True(Pub.bookSaleMoneyUntilNow > 0 && Pub.MonthlySalesVol[1] > 0);
	}

	[Fact]
	public void GoalsPageShowsEachGoalWithItsRewardAndTheBadgesWon()
	{
		Player p = Start.NewGame();
		bool[] won = GameManager.Instance().achieveBool;
		// Goals 0, 3 and 14 are set as won.
		won[0] = won[3] = won[14] = true;
		p.Run("tap InfoButton");
		p.Run("click Objective and Achievement");
		string s = p.Run("screen");
		foreach (string b in new[] { "conqBadge", "trophyBadge", "appleBadgeNone", "secretBadgeNone" })
			Assert.Contains("texture: " + b + "\n", s);
		// Each goal's line is followed by its reward and Yes or No.
		Assert.Contains("Total sales of 20 man copies\nlabel: Publisher's fame+50\nlabel: Yes\n", s);
		Assert.Contains("Total sales of 100 man copies\nlabel: Staff limit +1\nlabel: No\n", s);
		Assert.Contains("Total sales of 500 man copies\nlabel: Earn trophy badge\nlabel: Yes\n", s);
		Assert.Contains("Cash 100 eok won within 300 days\nlabel: Earn conqueror badge\nlabel: Yes\n", s);
		// 15 goals in all.
		Assert.Equal(15, s.Split('\n').Count(x => x == "label: Yes" || x == "label: No"));
		p.Run("click Previous Step");
		Assert.Equal(1, SubWindow2.Instance().infoStep);
	}

	[Fact]
	public void MonthlyChartOfAllBooksShowsEachBooksStoreSalesOfEachMonth()
	{
		Player p = Start.NewGame();
		Release(3, 100000);
		PlayTo(p, 31);
		OpenSales(p);
		p.Run("click Monthly sales of all books");
		// Opening a chart closes the info window.
		Assert.False(SubWindow2.Instance().openInfoWin);
		OTDataChartElement c = Chart.lineChart;
		Assert.Equal("Monthly sales", c.title);
		// Three books fill the five chart slots, with two empty names.
		Assert.Equal(Pub.bookList.Select(b => b.Name).Concat(new[] { "", "" }), c.chartSubItems);
		for (int j = 0; j < 3; j++)
		{
			Book b = Pub.bookList[j];
			// The one closed month is drawn and holds the month's daily sales.
			Assert.Equal(b.MonthlySalesBS[1], c.chartData[j]);
			Assert.Equal(Sum(b.DailySalesBS, 1, 30), b.MonthlySalesBS[1]);
			// Index 5 + j is the second month, not yet closed, so 0.
			Assert.Equal(0, c.chartData[5 + j]);
		}
		Assert.True(c.chartData[0] > 0);
	}

	[Fact]
	public void WeeklyChartOfAllBooksShowsEachBooksStoreSalesOfEachWeek()
	{
		Player p = Start.NewGame();
		Release(3, 100000);
		PlayTo(p, 15);
		OpenSales(p);
		p.Run("click Weekly sales of all books");
		OTDataChartElement c = Chart.lineChart;
		Assert.Equal("Weekly sales", c.title);
		Assert.Equal("Week", c.subTitle);
		for (int j = 0; j < 3; j++)
			for (int w = 1; w <= 3; w++)
			{
				Book b = Pub.bookList[j];
				// Weeks 1 and 2 are closed by day 15 and equal their seven daily sums; week 3 is
				// still open and shows 0.
				Assert.Equal(At(b.WeeklySalesBS, w), c.chartData[(w - 1) * 5 + j]);
				Assert.Equal(w < 3 ? Sum(b.DailySalesBS, w * 7 - 6, w * 7) : 0, c.chartData[(w - 1) * 5 + j]);
			}
		// chartData[5] is the first book's week 2.
		Assert.True(c.chartData[5] > 0);
	}

	[Fact]
	public void OneBooksChartShowsItsStoreSalesAndOrdersByDayWeekAndMonth()
	{
		Player p = Start.NewGame();
		PlayTo(p, 6);
		Release(2);
		PlayTo(p, 31);
		Book b = Pub.bookList[1];
		OpenSales(p);
		p.Run("select " + b.Name);
		p.Run("click Information");
		OTDataChartElement c = Chart.barChart;
		Assert.Equal(b.Name + "'s sales, order", c.title);
		Assert.Equal(new[] { "Sales volume bookstore sold to customer", "Order quantity from bookstore to publisher" }, c.chartSubItems);
		Assert.Equal("Day", c.subTitle);
		// The first daily page shows days 1 to 10.
		for (int d = 1; d <= 10; d++)
		{
			Assert.Equal(At(b.DailySalesBS, d), c.chartData[d * 2 - 2]);
			Assert.Equal(At(b.DailySales, d), c.chartData[d * 2 - 1]);
		}

		// The book came out at the end of day 6: its first orders were delivered on day 7, the
		// last day of week 1, which the week's total counts.
		Assert.True(b.DailySales[7] > 0);
		p.Run("click Weekly");
		Assert.Equal("Week", c.subTitle);
		// By day 31 weeks 1 to 4 are closed and week 5 is 0; the weekly orders equal WeeklySales.
		for (int w = 1; w <= 5; w++)
		{
			Assert.Equal(w < 5 ? Sum(b.DailySalesBS, w * 7 - 6, w * 7) : 0, c.chartData[w * 2 - 2]);
			Assert.Equal(w < 5 ? Sum(b.DailySales, w * 7 - 6, w * 7) : 0, c.chartData[w * 2 - 1]);
			Assert.Equal(At(b.WeeklySales, w), c.chartData[w * 2 - 1]);
		}

		p.Run("click Monthly");
		Assert.Equal("Month", c.subTitle);
		// Month 1's sales and orders come first, then month 2 as zeros.
		Assert.Equal(new float[] { b.MonthlySalesBS[1], b.MonthlySales[1], 0, 0 }, c.chartData.Take(4));
		Assert.Equal(Sum(b.DailySales, 1, 30), b.MonthlySales[1]);
	}

	[Fact]
	public void ABookReleasedAfterTheFirstWeekShowsItsLatestWeekAndDay()
	{
		Player p = Start.NewGame();
		PlayTo(p, 8);
		Release(1);
		PlayTo(p, 37);
		Book b = Pub.bookList[0];
		OpenSales(p);
		p.Run("click Weekly sales of all books");
		// For the book out on day 8, week 5 (days 29 to 35) is closed by day 37 and drawn at index
		// (5 − 1) × 5 = 20.
		Assert.True(b.WeeklySalesBS[5] > 0);
		Assert.Equal(b.WeeklySalesBS[5], Chart.lineChart.chartData[20]);

		p.Run("click Return to selecting book");
		p.Run("select " + b.Name);
		p.Run("click Information");
		// Three Next time clicks move the daily chart from days 1–10 to 31–40, so day 35 is at (35
		// − 31) × 2 = 8.
		for (int i = 0; i < 3; i++) p.Run("click Next time");
		Assert.True(b.DailySalesBS[35] > 0 && b.DailySales[35] > 0);
		Assert.Equal(new float[] { b.DailySalesBS[35], b.DailySales[35] }, Chart.barChart.chartData.Skip(8).Take(2));
	}

	[Fact]
	public void PreviousAndNextTimePageTheChartsTenPeriodsAtATimeUpToToday()
	{
		Player p = Start.NewGame();
		Release(1, 100000);
		PlayTo(p, 78);
		Book b = Pub.bookList[0];
		OpenSales(p);
		p.Run("click Weekly sales of all books");
		OTDataChartElement c = Chart.lineChart;
		// By day 78 eleven weeks are closed. The first Next time shows weeks 11 to 20 and the
		// second goes no further, so index 0 is week 11 and week 12 is 0.
		p.Run("click Next time");
		p.Run("click Next time");
		Assert.Equal(b.WeeklySalesBS[11], c.chartData[0]);
		Assert.Equal(0, c.chartData[5]);
		p.Run("click Previous time");
		p.Run("click Previous time");
		Assert.Equal(b.WeeklySalesBS[1], c.chartData[0]);
		// Back on weeks 1 to 10, week 10 is at (10 − 1) × 5 = 45.
		Assert.Equal(b.WeeklySalesBS[10], c.chartData[45]);

		p.Run("click Return to selecting book");
		p.Run("select " + b.Name);
		p.Run("click Information");
		c = Chart.barChart;
		p.Run("click Daily");
		// Eight clicks reach days 71 to 80: day 77 is at (77 − 71) × 2 = 12, and day 79 at 16 is 0
		// because it hasn't come yet.
		for (int i = 0; i < 8; i++) p.Run("click Next time");
		Assert.Contains("label: Period : 71 ~ 80Day", p.Run("screen"));
		Assert.Equal(new float[] { b.DailySalesBS[71], b.DailySales[71] }, c.chartData.Take(2));
		Assert.Equal(b.DailySalesBS[77], c.chartData[12]);
		Assert.Equal(0, c.chartData[16]);
		p.Run("click Previous time");
		// One step back shows days 61 to 70.
		Assert.Equal(b.DailySalesBS[61], c.chartData[0]);
	}

	[Fact]
	public void PreviousAndNextBookPageTheChartFiveBooksAndTheChoiceEightBooksAtATime()
	{
		Player p = Start.NewGame();
		Release(8);
		PlayTo(p, 9);
		List<Book> books = Pub.bookList;
		// The ninth book is added by hand and has no sales records.
		books.Add(new Book { Name = "Ninth" });
		OpenSales(p);
		p.Run("click Weekly sales of all books");
		OTDataChartElement c = Chart.lineChart;
		Assert.Equal(books.Take(5).Select(b => b.Name), c.chartSubItems);
		p.Run("click Next Book");
		p.Run("click Next Book");
		// Books 6 to 9 fill the second chart page with one empty slot; a second Next Book stays
		// there.
		Assert.Equal(books.Skip(5).Select(b => b.Name).Concat(new[] { "" }), c.chartSubItems);
		Assert.Equal(Enumerable.Range(5, 4).Select(j => (float)At(books[j].WeeklySalesBS, 1)).Concat(new float[] { 0 }), c.chartData.Take(5));
		p.Run("click Previous Book");
		p.Run("click Previous Book");
		Assert.Equal(books[0].Name, c.chartSubItems[0]);
		Assert.Equal(books[0].WeeklySalesBS[1], c.chartData[0]);

		p.Run("click Return to selecting book");
		p.Run("frames 1");
		// The book choice shows eight books: the eighth is listed, the ninth isn't.
		Assert.Contains(" | " + books[7].Name + "\n", p.Run("screen"));
		Assert.DoesNotContain("Ninth", p.Run("screen"));
		p.Run("click Next Book");
		p.Run("click Next Book");
		p.Run("frames 1");
		// Page 2 of the choice holds only the ninth book, already selected, so Information opens
		// its chart.
		Assert.Contains("grid: [Ninth] |  |", p.Run("screen"));
		p.Run("click Information");
		Assert.Equal("Ninth's sales, order", Chart.barChart.title);
		p.Run("click Return to selecting book");
		// One Previous Book returns the choice to its first page.
		p.Run("click Previous Book");
		p.Run("frames 1");
		Assert.Contains("grid: [" + books[0].Name + "] | " + books[1].Name, p.Run("screen"));
	}

	[Fact]
	public void ReturnGoesBackToTheBookChoiceAndCloseOrInfoButtonPutsTheChartAway()
	{
		Player p = Start.NewGame();
		Release(1);
		PlayTo(p, 3);
		OpenSales(p);
		p.Run("click Monthly sales of all books");
		p.Run("seconds 1");
		Assert.True(ChartManager.chartOpened);
		// While a chart is open the save/option/help buttons and the first make line are hidden.
		Assert.False(GameManager.Instance().savOptHelp.activeSelf);
		Assert.False(BookMakeLine.Instance().line1.activeSelf);

		// Return closes the chart and reopens the info window at the book choice (step 4). It
		// shows those objects again and parks the chart at y 2000.
		p.Run("click Return to selecting book");
		p.Run("seconds 1");
		Assert.False(ChartManager.chartOpened);
		Assert.True(SubWindow2.Instance().openInfoWin);
		Assert.Equal(4, SubWindow2.Instance().infoStep);
		Assert.True(GameManager.Instance().savOptHelp.activeSelf && BookMakeLine.Instance().line1.activeSelf);
		Assert.Equal(2000f, Chart.lineChart.transform.position.y);

		p.Run("click Information");
		// Close from a book chart puts away both the chart and the window, along with the paging
		// buttons.
		p.Run("click Close");
		p.Run("seconds 1");
		Assert.False(ChartManager.chartOpened || SubWindow2.Instance().openInfoWin);
		Assert.Equal(2000f, Chart.barChart.transform.position.y);
		Assert.DoesNotContain("button: Previous time", p.Run("screen"));

		OpenSales(p);
		p.Run("click Information");
		// The info button, pressed while a chart shows, puts the chart away and leaves the info
		// window open at its first step.
		p.Run("tap InfoButton");
		Assert.False(ChartManager.chartOpened);
		Assert.True(SubWindow2.Instance().openInfoWin);
		Assert.Equal(1, SubWindow2.Instance().infoStep);
	}
}
