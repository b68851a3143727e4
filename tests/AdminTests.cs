/*
 * Drives the admin window through the Player's text commands and checks the publisher's figures in
 * Pub after each step. Admin starts every test on a fresh paid game, skips the opening and
 * tutorial and opens the window. Do runs commands, and Says checks the Notice popup's text and
 * clicks OK, so each action that pops up a notice needs a Says before the next command. Hire and
 * Borrow wrap the clicks for one staff hire or one loan and end with that check.
 */
using System.Linq;
using Xunit;
using static Start;

/// <summary>The admin window (SubWindow2, opened by AdminButton): staff, strategy cards, prices, office, funds.</summary>
public class AdminTests
{
	// A new paid game with the admin window open on its menu.
	static Player Admin()
	{
		Player p = Start.Game();
		foreach (string c in new[] { "tap StartButton", "tap SkipButton", "tap TutNo", "tap AdminButton" }) Do(p, c);
		return p;
	}

	/// <summary>
	/// A reply beginning with "no " fails the test at the command that got it, not at a later
	/// assertion.
	/// </summary>
	static void Do(Player p, params string[] cmds)
	{
		foreach (string c in cmds) Assert.DoesNotMatch("^no ", p.Run(c));
	}

	// Asserts that the popup on top says text, then closes it.
	static void Says(Player p, string text)
	{
		// The popup shows in GUI.Drawn only after a frame has been drawn; its label is expected on
		// the line right after the Notice window's title.
		p.Run("frames 1");
		Assert.Contains("window: Notice\nlabel: " + text, string.Join("\n", UnityEngine.GUI.Drawn));
		Do(p, "click OK");
	}

	static void Hire(Player p, string kind, string answer)
	{
		// Expects the hiring page to be selected already; the kind is picked from the list on the
		// next step.
		Do(p, "click \"Next Step\"", "select \"" + kind + "\"", "click Hire");
		Says(p, answer);
	}

	[Fact]
	public void HiringEachKindOfStaffAndTheRefusals()
	{
		Player p = Admin();
		Do(p, "select \"[Hiring staff]\"");
		Hire(p, "Editing work", "Editing staff was hired.");
		Assert.Equal(1, Pub.editStaffNum);
		// One editor raises the number of books that can be made at once to 2 and shows a second
		// make button.
		Assert.Equal(2, Pub.maxMakeNum);
		Assert.Contains("MakeBook2: UIButton base_", p.Run("screen"));
		// The monthly cost is the staff salaries plus the office's monthly cost.
		Assert.Equal(Pub.staffCost + Pub.officeCostMonthly, Pub.monthlyCost);
		Hire(p, "Design work", "Design staff was hired.");
		// The starting office holds two staff, so the third hire is refused and no count changes.
		Hire(p, "Marketing work", "Your staff's number reached maximum acceptance of office.");
		Assert.Equal(0, Pub.salesStaffNum);
		Assert.Equal(2, Pub.totalStaffNum);

		// Raising the limit by hand lets the per-division cap be reached before the office's.
		Pub.staffLimit = 15;
		Hire(p, "Management work", "Management staff was hired.");
		Hire(p, "Business plan work", "Business plan staff was hired.");
		// One management staff brings totalAdminCur to 5.
		Assert.Equal(new[] { 1, 1, 1, 0, 1, 5 }, new[] { Pub.editStaffNum, Pub.designStaffNum, Pub.adminStaffNum, Pub.salesStaffNum, Pub.planStaffNum, Pub.totalAdminCur });
		for (int i = 0; i < 4; i++) Hire(p, "Marketing work", "Marketing staff was hired.");
		// Four marketers fill the division, so the fifth is refused even though the office has
		// room for 15.
		Hire(p, "Marketing work", "You can hire up to 4 staffs per each work division.");
		Assert.Equal(4, Pub.salesStaffNum);
		Assert.Equal(8, Pub.totalStaffNum);
		// 8 staff = 1 editing + 1 design + 1 management + 4 marketing + 1 business plan.
		Assert.Equal(8 * Pub.staffCost + Pub.officeCostMonthly, Pub.monthlyCost);
	}

	[Fact]
	public void StrategyCardNeedsPlannersAndCoolsDown()
	{
		Player p = Admin();
		// With no business plan staff the card is refused and isn't marked used.
		Do(p, "select \"[Business strategic card]\"", "click \"Next Step\"", "select \"Increase staff's ability\"", "click Execute");
		Says(p, "You can't execute this card because of short business plan staff");
		Assert.False(Pub.strCard[1].used);

		Do(p, "click Cancel", "select \"[Hiring staff]\"");
		Hire(p, "Management work", "Management staff was hired.");
		Hire(p, "Business plan work", "Business plan staff was hired.");
		// One planner is enough for "Increase staff's ability" but not for "Shorten production".
		Do(p, "select \"[Business strategic card]\"", "click \"Next Step\"", "select \"Shorten production\"", "click Execute");
		Says(p, "You can't execute this card because of short business plan staff");
		Do(p, "select \"Increase staff's ability\"", "click Execute");
		Says(p, "Increase staff's ability strategic card start execution.");
		// While it runs, the card doubles totalAdminCur from 5 to 10.
		Assert.Equal(10, Pub.totalAdminCur);
		Do(p, "click \"Next Step\"", "click Execute");
		Says(p, "This strategic card is already in execution.");

		// The effect lasts 30 days: still on after 29, ended after the 30th with totalAdminCur
		// back at 5. The card then stays used for another 30 days before it can run again.
		Days(29);
		Assert.Equal(10, Pub.totalAdminCur);
		Days(1);
		Assert.True(Pub.strCard[1].effectEnd);
		Assert.Equal(5, Pub.totalAdminCur);
		Assert.True(Pub.strCard[1].used);
		Days(30);
		Assert.False(Pub.strCard[1].used);
		Do(p, "click Execute");
		Says(p, "Increase staff's ability strategic card start execution.");
		Assert.Equal(10, Pub.totalAdminCur);
	}

	[Fact]
	public void SupplyRatioAndPricesOfOneBookAndOfAllAreCappedAtTwiceTheAverage()
	{
		Player p = Admin();
		Book garden = BookMarket.Instance().books[0], coding = BookMarket.Instance().books[1];
		Pub.bookList.Add(garden);
		Pub.bookList.Add(coding);
		// Garden starts at 12000 with average 12000, Coding at 18000 with average 20000, so their
		// caps are 24000 and 40000.
		Assert.Equal(new[] { 12000, 12000, 18000, 20000 }, new[] { garden.price, garden.averagePrice, coding.price, coding.averagePrice });

		Do(p, "select \"[Price and\"", "click \"Next Step\"", "select Garden", "click \"Price change\"", "select +80%", "click Change");
		// 12000 × 1.8 = 21600; a second +80% would give 38880 but stops at 24000, twice the
		// average.
		Says(p, "Garden of Wind's price changed to 21600 won.");
		Do(p, "click \"Price change\"", "select +80%", "click Change");
		Says(p, "Garden of Wind's price changed to 24000 won.");
		Assert.Equal(24000, garden.price);

		Do(p, "select Coding", "click \"Supply ratio change\"", "select 50%", "click Change");
		Says(p, "First Steps in Coding's supply ratio changed to 50%.");
		// Changing one book's ratio leaves the other book and shareRatio at 70; the batch sets all
		// three to 40.
		Assert.Equal(new[] { 70, 50, 70 }, new[] { garden.supplyRatio, coding.supplyRatio, Pub.shareRatio });
		Do(p, "click \"Supply ratio batch\"", "select 40%", "click Change");
		Says(p, "All book's supply ratio changed to 40%.");
		Assert.Equal(new[] { 40, 40, 40 }, new[] { garden.supplyRatio, coding.supplyRatio, Pub.shareRatio });

		Do(p, "click \"All published\"", "select +80%", "click Change");
		Says(p, "All book's price changed by 80%");
		// Coding 18000 × 1.8 = 32400, under its 40000 cap; Garden is already at its cap and stays
		// at 24000. Halving then gives 12000 and 16200.
		Assert.Equal(new[] { 24000, 32400 }, new[] { garden.price, coding.price });
		Do(p, "click \"All published\"", "select -50%", "click Change");
		Says(p, "All book's price changed by -50%");
		Assert.Equal(new[] { 12000, 16200 }, new[] { garden.price, coding.price });
	}

	[Fact]
	public void OfficeUpgradeRaisesFameStaffLimitAndCostUntilCashRunsShort()
	{
		Player p = Admin();
		Do(p, "select \"[Office upgrade]\"", "click \"Next Step\"", "click Confirm");
		// Cash goes from 5,000,000 to 3,000,000, so the upgrade costs 2,000,000. Fame goes from 10
		// to 30, and the 800,000 office cost is the whole monthly cost since no staff are hired.
		Says(p, "Office was upgraded! Publisher's fame increased by 20");
		Assert.Equal(new long[] { 2, 30, 5, 800000, 800000, 3000000 },
			new long[] { Pub.officeLevel, Pub.Fame, Pub.staffLimit, Pub.officeCostMonthly, Pub.monthlyCost, Pub.cash });
		Do(p, "click \"Next Step\"", "click Confirm");
		// A second upgrade is refused and changes neither the level nor the cash.
		Says(p, "You can't upgrade because of lack of cash.");
		Assert.Equal(2, Pub.officeLevel);
		Assert.Equal(3000000, Pub.cash);
	}

	[Fact]
	public void StockDisposalPaysThirtyPercentOnceAMonthEvenForALargeStock()
	{
		Player p = Admin();
		Book b = BookMarket.Instance().books[0];
		Pub.bookList.Add(b);
		b.publisherStock = Pub.bookStock = 1000;
		Pub.averageBookPrice = 12000;
		long cash = Pub.cash;

		Do(p, "select \"[Fund management]\"", "click \"Next Step\"", "select \"Book stock disposal\"", "click \"Next Step\"", "click Confirm");
		// 1000 copies × 12000 average price × 30% = 3,600,000, which the message shows as 360man.
		Says(p, "All book's stock was disposed and received 360man won as payment.");
		Assert.Equal(cash + 3600000, Pub.cash);
		Assert.Equal(0, b.publisherStock);
		Assert.Equal(0, Pub.bookStock);
		Do(p, "click \"Next Step\"", "click Confirm");
		Says(p, "Disposal of all book's stock can only be executed once in a month.");
		Assert.Equal(cash + 3600000, Pub.cash);

		// The once-a-month flag clears at the month's end.
		Days(30);
		Assert.False(Pub.usedBookDisposal);
		// 150,000 books at 15,000 overflow an int product.
		b.publisherStock = Pub.bookStock = 150000;
		Pub.averageBookPrice = 15000;
		cash = Pub.cash;
		Do(p, "click \"Next Step\"", "click Confirm");
		Says(p, "All book's stock was disposed and received ");
		// 150,000 × 15,000 = 2,250,000,000, beyond int's 2,147,483,647; 30% of it is 675,000,000,
		// and the range allows for rounding.
		Assert.InRange(Pub.cash - cash, 674990000, 675010000);
	}

	static void Borrow(Player p, string lender, string amount, string answer)
	{
		// A frame is drawn after Next Step so the amount list exists before a choice; a null
		// amount skips the choice, as for a lender whose loan is still open.
		Do(p, "select \"" + lender + "\"", "click \"Next Step\"", "frames 1");
		if (amount != null) Do(p, "select \"" + amount + "\"");
		Do(p, "click Loan");
		Says(p, answer);
	}

	[Fact]
	public void LoansFromEachLenderEarlyRepaymentAndMonthlyCollection()
	{
		Player p = Admin();
		Do(p, "select \"[Fund management]\"", "click \"Next Step\"");
		// Assets: cash 5,000,000 + fame 10 × 10,000; the bank offers half or 90%.
		Borrow(p, "14Dimension Bank", "4,590,000", "Loan is approved and cash is deposited.");
		// 5,000,000 + 4,590,000.
		Assert.Equal(9590000, Pub.cash);
		// A second loan from the same bank is refused while the first is open.
		Borrow(p, "14Dimension Bank", null, "The loan is already given.");
		Assert.Equal(9590000, Pub.cash);
		// 9,690,000 is the cash after the first loan, 9,590,000, plus fame 10 × 10,000.
		Borrow(p, "14Dimension savings Bank", "9,690,000", "Loan is approved and cash is deposited.");
		Borrow(p, "14 and Cash", "3000man", "Loan is approved and cash is deposited.");
		// The expected fame, 10 less 20 and 50, is -60 after these loans.
		Assert.Equal(10 - 20 - 50, Pub.Fame);
		long cash = Pub.cash;
		Borrow(p, "Underworld", "5000man won", "Loan is approved and cash is deposited excluding 5% interest paid in advance.");
		// 50,000,000 less 5% interest paid up front is 47,500,000.
		Assert.Equal(cash + 47500000, Pub.cash);
		// lentAmount keeps the full 50,000,000 for Underworld, not the sum received.
		Assert.Equal(new long[] { 4590000, 9690000, 30000000, 50000000 }, Pub.loanList.Select(l => l.lentAmount));
		Assert.Equal(411187, Pub.loanList[0].monthPay);
		// fundBool has one flag per lender, set while that lender's loan is open.
		Assert.True(SubWindow2.Instance().fundBool.All(f => f));

		cash = Pub.cash;
		Do(p, "select Redemption", "click \"Next Step\"", "frames 1", "select \"14 and Cash\"", "click Repay");
		Says(p, "<b><color=#BB00FF>14 and Cash</color></b>");
		// Repaying the 30,000,000 loan early costs 2,100,000 more, 7% of it, and clears that
		// lender's flag.
		Assert.Equal(cash - 30000000 - 2100000, Pub.cash);
		Assert.False(SubWindow2.Instance().fundBool[2]);

		// The monthly repayments, with the messages in Chinese.
		GameManager.Instance().lang = Language.Chinese;
		// After 29 days no instalment is taken and three loans remain; the 30th day takes every
		// loan's monthPay and the office cost together.
		Days(29);
		Assert.Equal(3, Pub.loanList.Count);
		cash = Pub.cash;
		Days(1);
		Assert.Equal(cash - Pub.loanList.Sum(l => l.monthPay) - Pub.officeCostMonthly, Pub.cash);
		// Each loan then has 11 months left.
		Assert.All(Pub.loanList, l => Assert.Equal(11, l.remainingMonth));
		Assert.Contains(MsgWindow.Instance().msgList, m => m.StartsWith("瑞士银行的贷款"));
		Assert.Contains(MsgWindow.Instance().msgList, m => m.StartsWith("地下钱庄的贷款"));

		// The bank's loan repaid to its end frees the bank for a new loan.
		Loan bank = Pub.loanList[0];
		// With both counters at 1, the next day pays the last instalment.
		bank.remainingMonth = bank.dayCheck = 1;
		Days(1);
		Assert.True(bank.refunded);
		Assert.Contains("瑞士银行的贷款已全部偿还。", MsgWindow.Instance().msgList);
		GameManager.Instance().lang = Language.English;
		Borrow(p, "14Dimension Bank", null, "Loan is approved and cash is deposited.");
		Assert.True(SubWindow2.Instance().fundBool[0]);
	}
}
