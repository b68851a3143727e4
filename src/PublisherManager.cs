using UnityEngine;

/// <summary>
/// Holds the player's publisher (myPub) and the rules on its money: the monthly cost, delivering
/// the bookstores' orders, and the daily check of auto-dealt, late and cancelled orders.
/// </summary>
public class PublisherManager : MonoBehaviour {

	private static PublisherManager instance;

	public Publisher myPub = new Publisher();

	// Office pictures; SubWindow2 picks one at random when the office reaches that level.
	public Texture2D[] office2lvImg;
	public Texture2D[] office3lvImg;
	public Texture2D[] office4lvImg;
	public Texture2D[] office5lvImg;

	// The cancelled-order message: book name + [0] + compensation + [1].
	private string[] gmKor = 
	{
		" 도서의 주문이 8일 동안 배송되지 않아 취소되었습니다. 주문액의 10%인 ",
		"원을 손해배상으로 지불했습니다."
	};
	private string[] gmEng = 
	{
		"'s order was not delivered for 8 days and was cancelled. As compensation, ",
		" won (10% of the order) was paid out."
	};
	private string[] gmChi = 
	{
		"的订单超时8天被取消，你向书店赔偿了订单金额的10%，共",
		"元。"
	};

	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else if(instance != this)
		{
			Destroy(gameObject);
		}
	}

	public static PublisherManager Instance()
	{
		if(instance==null)
		{
			GameObject go=new GameObject("PublisherManager");
			go.AddComponent<PublisherManager>();
		}
		return instance;
	}

	/// <summary>
	/// A new game: the starting cash and the level 1 office (30만 a month, 2 staff).
	/// </summary>
	public void SetInitial()
	{
		myPub.cash=GameManager.Instance().initialCash;
		myPub.officeLevel=1;
		myPub.staffLimit=2;
		myPub.officeCostMonthly=myPub.officeCostLevel1;
		CalculMonthlyCost();
	}

	public void CalculMonthlyCost()
	{
		myPub.staffCostPerDay=myPub.staffCost/30;
		myPub.monthLoanTotal=0;
		foreach(Loan l in myPub.loanList)
		{
			if(l!=null&&!l.refunded)
				myPub.monthLoanTotal+=l.monthPay;
		}
		myPub.monthlyCost=myPub.totalStaffNum*myPub.staffCost+myPub.officeCostMonthly
		+myPub.storageCostMonthly+myPub.monthLoanTotal;
	}

	/// <summary>
	/// Sends as much of the book's order as the stock allows and returns the copies sent. Income is
	/// price × supplyRatio % per copy, raised by incomeMultiply %; each delivery costs deliveryFee.
	/// </summary>
	public int DeliverOrder(Book b)
	{
		int n=System.Math.Min(b.pubRecOrder,b.publisherStock);
		if(n<=0)
			return 0;
		b.publisherStock-=n;
		myPub.bookStock-=n;
		b.pubRecOrder-=n;
		b.storeStock+=n;
		b.salesVolPub+=n;
		b.salesVolPubMonth+=n;
		b.salesVolForRoyalty+=n;
		int day=TimeManager.Instance().gameDayRecord;
		int sold;
		b.DailySales.TryGetValue(day,out sold);
		b.DailySales[day]=sold+n;

		long income=(long)n*b.price*b.supplyRatio/100;
		income+=income*myPub.incomeMultiply/100;
		myPub.cash+=income;
		myPub.bookSaleMoneyDay+=income;
		myPub.bookSaleMoneyUntilNow+=income;
		b.profitPub+=income;
		myPub.cash-=GameManager.Instance().deliveryFee;
		myPub.deliveryCostTotal+=GameManager.Instance().deliveryFee;

		if(b.pubRecOrder==0)
		{
			b.orderDealed=true;
			b.delayed=false;
			b.delayedDay=0;
			b.partDelivered=false;
		}
		else
		{
			b.partDelivered=true;
			b.partDelDayCheck=true;
		}
		return n;
	}

	/// <summary>
	/// Runs at the end of each day. Auto-dealt orders are delivered; titles beyond the admin
	/// staff's capacity (totalAdminCur) pay autoDealCostPerBook a copy (help tip 6). An order still
	/// open is late: fame −1 a day, and on the 8th day it is cancelled and 10% of its value is paid
	/// (help page 12).
	/// </summary>
	public void DailyOrderCheck()
	{
		int autoTitles=0;
		foreach(Book b in myPub.bookList)
		{
			if(b.pubRecOrder<=0)
				continue;
			if(b.autoDealOrder)
			{
				int n=DeliverOrder(b);
				if(n>0&&++autoTitles>myPub.totalAdminCur)
				{
					int cost=n*GameManager.Instance().autoDealCostPerBook;
					myPub.cash-=cost;
					myPub.deliveryCostTotal+=cost;
				}
			}
			if(b.pubRecOrder>0)
			{
				b.delayed=true;
				b.delayedDay++;
				myPub.Fame--;
				if(b.delayedDay>=8)
				{
					long fine=(long)b.pubRecOrder*b.price*b.supplyRatio/100/10;
					myPub.cash-=fine;
					b.pubRecOrder=0;
					b.delayed=false;
					b.delayedDay=0;
					b.partDelivered=false;
					Language lang=GameManager.Instance().lang;
					string[] gmstr=lang==Language.Korean?gmKor:(lang==Language.English?gmEng:gmChi);
					MsgWindow.SystemMsg(b.Name+gmstr[0]+GameManager.Instance().ReturnSimpleStr(fine)+gmstr[1],msgType.order);
				}
			}
		}
	}
}
