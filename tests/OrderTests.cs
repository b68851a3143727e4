/*
 * Drives a fresh game through the Admin and Fax screens and through TimeManager.PassDay to check
 * loans, order delivery, auto-deal and late-order cancellation against the publisher's cash, stock
 * and monthly cost. Publish puts books straight into Pub without printing them, and Income
 * recomputes the expected earnings, so each assertion compares cash taken before an action with
 * cash after it. Every test begins with Start.NewGame, which resets the game's statics, so books,
 * loans and cash do not carry over from one test to the next.
 */
using UnityEngine;
using Xunit;
using static Start;

/// <summary>Orders (the Fax window, auto-deal, late and cancelled orders) and the monthly costs.</summary>
public class OrderTests
{
	// A published book (price 12000 for the first, supply ratio 70) with its stock and an open order.
	static Book Publish(int stock, int order)
	{
		// The index is the number of books already published, so successive calls in one test take
		// successive entries of booksByLevel, and adding the book to bookList at the end moves the
		// next call on.
		Book b = BookMarket.Instance().booksByLevel[Pub.bookList.Count];
		BookMarket.Instance().BookSetting(b);
		b.publisherStock = stock;
		// The publisher-wide stock is raised by the same amount, so the per-book stock and
		// Pub.bookStock agree, as the delivery tests require (both 958 after 42 of 1000 go out).
		Pub.bookStock += stock;
		b.pubRecOrder = order;
		Pub.bookList.Add(b);
		return b;
	}

	/// <summary>
	/// Expected earnings for n copies: n × price × supplyRatio / 100, for example 42 × 12000 × 70 /
	/// 100 = 352800. The cast makes the product long before multiplying, so large runs cannot
	/// overflow int.
	/// </summary>
	static long Income(Book b, int n)
	{
		return (long)n * b.price * b.supplyRatio / 100;
	}

	static void Hire(Player p, string work)
	{
		p.Run("tap AdminButton");
		p.Run("click Next Step");
		p.Run("select " + work);
		// The Hire click is asserted because a missing button would otherwise leave the test
		// without staff and fail later on a confusing cash total.
		Assert.Equal("clicked Hire", p.Run("click Hire"));
		p.Run("click OK");
		p.Run("click Close");
	}

	[Fact]
	public void ALoanAddsItsMonthlyPayToTheMonthlyCostUntilRepaid()
	{
		Player p = Start.NewGame();
		p.Run("tap AdminButton");
		p.Run("select Fund management");
		p.Run("click Next Step");
		p.Run("select 14Dimension Bank");
		p.Run("click Next Step");
		Assert.Equal("clicked Loan", p.Run("click Loan"));
		p.Run("click OK");
		// Exactly one loan must exist after the single Loan click; Assert.Single also hands it
		// back for its monthPay.
		Loan ln = Assert.Single(Pub.loanList);
		Assert.True(ln.monthPay > 0);
		TimeManager.Instance().PassDay();
		// One frame lets the screen redraw after the day passes, so MonthCostText shows the new
		// total.
		p.Run("frames 1");
		Assert.Equal(300000 + ln.monthPay, Pub.monthlyCost);
		// The on-screen figure goes through the game's own ReturnSimpleStr, so the test does not
		// depend on how it abbreviates large numbers.
		Assert.Contains("MonthCostText: SpriteText " + GameManager.Instance().ReturnSimpleStr(300000 + ln.monthPay), p.Run("screen"));

		p.Run("select Redemption");
		p.Run("click Next Step");
		Assert.Equal("clicked Repay", p.Run("click Repay"));
		p.Run("click OK");
		TimeManager.Instance().PassDay();
		// After repayment the monthly cost falls back to the base 300000 that a fresh game starts
		// with.
		Assert.Equal(300000, Pub.monthlyCost);
	}

	[Fact]
	public void DeliveringFromTheFaxWindowEarnsTheIncomeAndMovesTheStock()
	{
		Player p = Start.NewGame();
		Book b = Publish(1000, 42);
		long cash = Pub.cash;
		p.Run("tap Fax");
		// The Fax label shows the order, stock, days late and the auto-deal flag before anything
		// is delivered.
		Assert.Contains("label: " + b.Name + " - Ordered 42, Stock 1000, Days late 0, Auto-deal Off", p.Run("screen"));
		Assert.Equal("clicked Deliver", p.Run("click Deliver"));

		// Each delivery earns its income and costs a fixed 5000, in this case 352800 − 5000 for 42
		// copies.
		Assert.Equal(cash + Income(b, 42) - 5000, Pub.cash);
		Assert.Equal(Income(b, 42), b.profitPub);
		Assert.Equal(958, b.publisherStock);
		Assert.Equal(958, Pub.bookStock);
		Assert.Equal(0, b.pubRecOrder);
		Assert.Equal(42, b.storeStock);
		Assert.Equal(42, b.salesVolPub);
		// The day's sales are recorded under the current gameDayRecord index.
		Assert.Equal(42, b.DailySales[TimeManager.Instance().gameDayRecord]);
		Assert.True(b.orderDealed);
		// The Fax list refreshes one frame after the delivery, when the last order is gone.
		p.Run("frames 1");
		Assert.Contains("There are no orders.", p.Run("screen"));
	}

	[Fact]
	public void AShortStockIsDeliveredInPartThenAnEmptyStockGivesAPopup()
	{
		Player p = Start.NewGame();
		Book b = Publish(30, 50);
		long cash = Pub.cash;
		p.Run("tap Fax");
		p.Run("click Deliver");
		Assert.Equal(cash + Income(b, 30) - 5000, Pub.cash);
		Assert.Equal(0, b.publisherStock);
		// With 30 in stock against an order of 50, only 30 go out, 20 remain on order, and the
		// book is marked partly delivered rather than dealt.
		Assert.Equal(20, b.pubRecOrder);
		Assert.Equal(30, b.storeStock);
		Assert.True(b.partDelivered);
		Assert.False(b.orderDealed);

		cash = Pub.cash;
		// A second delivery with no stock left opens a popup instead and must leave cash and the
		// open order untouched.
		p.Run("click Deliver");
		p.Run("frames 1");
		Assert.Contains("There is no stock of this book.", p.Run("screen"));
		Assert.Equal("clicked OK", p.Run("click OK"));
		Assert.False(SubWindow.Instance().openPopUp);
		Assert.Equal(cash, Pub.cash);
		Assert.Equal(20, b.pubRecOrder);
	}

	[Fact]
	public void AutoDealDeliversAtTheDayEndAndCostsPerCopyWithoutAdminStaff()
	{
		Player p = Start.NewGame();
		Book b = Publish(1000, 40);
		p.Run("tap Fax");
		Assert.Equal("clicked Auto-deal On/Off", p.Run("click Auto-deal On/Off"));
		Assert.True(b.autoDealOrder);
		// Switching auto-deal on does not deliver anything at once; the 40 copies stay on order
		// until the day ends.
		Assert.Equal(40, b.pubRecOrder);

		long cash = Pub.cash;
		TimeManager.Instance().PassDay();
		Assert.Equal(0, b.pubRecOrder);
		Assert.Equal(960, b.publisherStock);
		Assert.False(b.delayed);
		// Without admin staff, auto-deal adds autoDealCostPerBook for every copy on top of the
		// 5000 delivery fee, so 40 copies cost 40 times that.
		Assert.Equal(cash + Income(b, 40) - 5000 - 40 * GameManager.Instance().autoDealCostPerBook, Pub.cash);
	}

	[Fact]
	public void OneAdminStaffAutoDealsFiveTitlesFreeAndTheSixthPays()
	{
		Player p = Start.NewGame();
		Hire(p, "Management work");
		long cash = Pub.cash, income = 0;
		// Six books with orders of 10 to 15 copies; each has 100 in stock, so all orders can be
		// filled.
		for (int i = 0; i < 6; i++)
		{
			Book b = Publish(100, 10 + i);
			b.autoDealOrder = true;
			income += Income(b, 10 + i);
		}
		TimeManager.Instance().PassDay();
		Assert.All(Pub.bookList, b => Assert.Equal(0, b.pubRecOrder));
		// One admin staff covers five titles, so only the sixth order, 15 copies, pays the
		// per-copy cost, while all six pay the 5000 fee.
		Assert.Equal(cash + income - 6 * 5000 - 15 * GameManager.Instance().autoDealCostPerBook, Pub.cash);
	}

	[Fact]
	public void AnOrderLeftEightDaysIsCancelledWithTenPercentOfItsValuePaid()
	{
		Player p = Start.NewGame();
		Book b = Publish(0, 100);
		b.autoDealOrder = true; // no stock: nothing can go out
		Pub.Fame = 50;
		long cash = Pub.cash;
		// Seven days pass with nothing deliverable: the order stays open, counts seven late days,
		// fame drops by 7 from 50 to 43, and cash is unchanged.
		for (int i = 0; i < 7; i++) TimeManager.Instance().PassDay();
		Assert.Equal(100, b.pubRecOrder);
		Assert.True(b.delayed);
		Assert.Equal(7, b.delayedDay);
		Assert.Equal(43, Pub.Fame);
		Assert.Equal(cash, Pub.cash);

		TimeManager.Instance().PassDay();
		Assert.Equal(0, b.pubRecOrder);
		Assert.Equal(0, b.delayedDay);
		// On the eighth day the order is cancelled, the delay count resets, and a tenth of the
		// order's income is paid out; for 100 copies at 12000 and ratio 70 that is 840000 / 10 =
		// 84000.
		Assert.Equal(cash - Income(b, 100) / 10, Pub.cash);
		p.Run("frames 1");
		Assert.Contains(b.Name + "'s order was not delivered for 8 days and was cancelled", p.Run("screen"));
	}
}
