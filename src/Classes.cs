/*
 * Declares the data types of the publishing simulation: Publisher, with its counters, costs, staff
 * totals, books, five production lines, loans and strategy cards, plus Loan, StratCard and
 * BookLineInfo. The single-instance Classes component holds static genre and colour-name tables in
 * Korean, English and Chinese, where the same index gives the same entry in each language.
 * SetupInitial takes PublisherManager's publisher, resets each card's cooldown and effect timers,
 * copies the share ratio to every book, adds up stock and prices for an average, then passes
 * control to PublisherManager.SetInitial. Publisher, Loan and StratCard are marked Serializable so
 * Unity can show and store their public fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Publisher {

	public string Name;
	public bool initialSetup;
	public int Fame;
	/// <summary>
	/// Hidden from the inspector but still a public serialized field.
	/// </summary>
	[HideInInspector]
	public int calculFame;
	public int mania;
	public int employee;
	public int bookNum;
	public int bookStock;
	public int bookSaleUntilNow;
	public long bookSaleMoneyUntilNow;
	public int bookSaleVolDay;
	public long bookSaleMoneyDay;
	public int bookSaleVolMonth;
	public long bookSaleMoneyMonth;
	public int highBookSaleMonth;
	public int averageBookIndex;
	public int averageBookPrice;
	public long cash;
	public string cashStr;
	public int dailyProfit;
	public int monthlyProfit;
	public int weeklyProfit;
	public int profitUntilNow;
	
	public int officeCostMonthly;
	public int officeCostTotal;
	public long bookMakeCost;
	public long adsCostTotal;
	
	public int staffCostPerDay;
	public int totalStaffWorkDay;
	public int totalStaffWorkDayUnpaid;
	public long royaltyTotal;
	public int royaltyNotice;
	
	public int storageCostMonthly;
	public int storageCostTotal;

	public bool useDistributeAgency;
	public int deliveryCostDaily;
	public int deliveryCostMonthly;
	public int deliveryCostTotal;
	
	public int dailyCost;
	public int monthlyCost;
	public int weeklyCost;
	
	/// <summary>
	/// Both levels start at 1.
	/// </summary>
	public int level = 1;
	public int officeLevel = 1;
	
	public List<Book> bookList = new List<Book>();
	
	public bool hasManageStaff;
	public bool hasEditorStaff;

	public int totalEditorMax;
	public int totalEditorCur;
	public int editStaffNum;

	public int designStaffNum;
	public int totalDesignCur;
	
	public int adminStaffNum;
	public int totalAdminCur;
	
	public int salesStaffNum;
	public int totalSalesCur;

	public int totalAdsCur;

	public int planStaffNum;

	public int staffLimit;
	public int totalStaffNum;
	
	public int incomeMultiply;
	public int costReduction;
	
	//fixed cost per element
	public int officeCostLevel1 = 300000;
	
	/// <summary>
	/// A byte, so the value cannot exceed 255.
	/// </summary>
	public byte maxMakeNum = 1; //maximum number of makable book at the same time
	/// <summary>
	/// Copied into every book's supplyRatio by SetupInitial.
	/// </summary>
	public int shareRatio = 70;
	public int staffCost = 2500000;
	
	public int storageCostPerBook = 30;
	
	public int distributeLimit = 3000;
	
	public int distributeCostStatic = 300000;
	
	public int additionalDistCost = 70;
	
	public int monthLoanTotal;
	
	public List<StratCard> strCard = new List<StratCard>();
		
	public bool usedBookDisposal;
	
	public BookLineInfo line1Info;
	public BookLineInfo line2Info;
	public BookLineInfo line3Info;
	public BookLineInfo line4Info;
	public BookLineInfo line5Info;

	public List<Loan> loanList = new List<Loan>();
	
	/// <summary>
	/// Keyed by month number; Unity's built-in serializer does not store Dictionary fields, so
	/// these two exist only at runtime.
	/// </summary>
	public Dictionary<int, int> MonthlySalesVol = new Dictionary<int, int>();
	public Dictionary<int, long> MonthlySalesVolMoney = new Dictionary<int, long>();
}

/// <summary>
/// Not marked Serializable, so Unity does not serialize the five line fields of Publisher.
/// </summary>
public class BookLineInfo {
 
	public bool activated;
	public bool curMaking;
	public Book curMakingBook;
	public int howManyPrint;
	public int endDay;
	public int curDay;
}



[Serializable]
public class Loan {
	public string Name;
	public string KorName;
	public string ChiName;
	public int number;
	public long remainingMoney;
	public float interest;
	public float refInterest;
	public long lentAmount;
	public int monthPay;
	public bool refunded;
	
	/// <summary>
	/// A loan starts with 12 months to run and a day counter of 30.
	/// </summary>
	public int remainingMonth = 12;
	public int dayCheck = 30;
}

[Serializable]
public class StratCard {

	public string Name;
	public string korName;
	public int num;
	public bool paidItem;
	public bool paid;
	public bool used;
	public int coolTime;
	public int curCoolTime;
	public int effectTime;
	public int curEffectTime;
	public float effectAmount;
	public bool effectEnd;
}


public class Classes : MonoBehaviour {
	

	[SerializeField]
	private Publisher pub;

	/// <summary>
	/// Sum of book prices that SetupInitial adds to; it is not cleared between calls.
	/// </summary>
	private int totalp;
	
	private float timeg;
	private bool timebool;
	
	
	
	// private members
	private static Classes instance;
	
	/// <summary>
	/// Genre names in three languages; the three tables have 25 entries each in the same order.
	/// </summary>
	public static string[] Genre = new string[] {"소설",
												"시/에세이",
												"인문과학",
												"경제/경영",
												"사회과학",
												"자연과학",
												"기술공학",
												"역사/문화",
												"자기계발",
												"유아동",
												"초중고학습",
												"예술/대중문화",
												"여행",
												"가정/생활",
												"취미/스포츠",
												"잡지",
												"사전",
												"만화",
												"외국어",
												"수험서",
												"정부간행물",
												"대학교재",
												"요리",
												"건강",
												"컴퓨터/IT"};
												
	public static string[] GenreEng = new string[] {"Novel",
												"Poetry/Essay",
												"Cultural Science",
												"Economy/Administration",
												"Social Science",
												"Natural Science",
												"Technology",
												"History/Culture",
												"Self Education",
												"Children",
												"Middle Study",
												"Art/Public Culture",
												"Travel",
												"Home/Living",
												"Hobby/Sports",
												"Magazine",
												"Dictionary",
												"Cartoon",
												"Foreign Language",
												"Textbook",
												"Government",
												"University",
												"Cook",
												"Health",
												"Computer/IT"};
	
	public static string[] GenreChi = new string[] {"小说",
												"诗集/短文",
												"文化科学",
												"经济/管理",
												"社会科学",
												"自然科学",
												"科技",
												"历史/文化",
												"自我教育",
												"儿童",
												"中东教育",
												"艺术/公众文化",
												"旅行",
												"家庭/生活",
												"爱好/体育",
												"杂志",
												"字典",
												"动漫",
												"外语",
												"教科书",
												"政府",
												"大学",
												"厨艺",
												"健康",
												"计算机/IT"};
	
	/// <summary>
	/// Print colour names in three languages, three entries each, in the same order.
	/// </summary>
	public static string[] colorString = new string[] {"흑백",
														"2색컬러",
														"풀컬러"
														};
	
	public static string[] colorStringEng = new string[] {"Mono",
														"2 Color",
														"Full Color"
														};
	public static string[] colorStringChi = new string[] {"单色",
														"两色",
														"彩色"
														};
	
														
	/// <summary>
	/// Keeps the first component; a later one destroys its whole GameObject.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		   instance = this;
		else if(instance != null)
		{
			if(instance != this)
				Destroy (this.gameObject);
		}
	}
	
	
	void Start() {
		
		pub = PublisherManager.Instance().myPub;
		
	}
	


	
	/// <summary>
	/// Must run after PublisherManager has its publisher. It starts each strategy card with full
	/// cooldown and effect counters before book totals are computed.
	/// </summary>
	public void SetupInitial() {
		
		pub = PublisherManager.Instance().myPub;
		
		foreach(StratCard card in pub.strCard) {
		 	card.curCoolTime = card.coolTime;
			card.curEffectTime = card.effectTime;
		}
		
		foreach(Book b in pub.bookList) {
			b.supplyRatio = pub.shareRatio;

			// Adds to the existing bookStock rather than resetting it first.
			pub.bookStock += b.publisherStock;
			
			totalp += b.price;
		}
		
		// Skips the average for an empty list, which avoids a division by zero. The division is on
		// ints: prices 1000 and 1001 give 1000.
		if(pub.bookList.Count > 0) {
			Debug.Log("Pub's booklist count is " + pub.bookList.Count);
			pub.averageBookPrice = totalp / pub.bookList.Count;
		}
		
		// Runs last, so the publisher's stock and average price are already set.
		PublisherManager.Instance().SetInitial();
	}
	
	void Update() {
	}

  // Create a singleton of this class. Called by any other script using Classes.Instance()
	public static Classes Instance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("Classes");
			go.AddComponent<Classes>();
		}
		return instance;
	}
	
}
