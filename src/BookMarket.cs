/*
 * Simulates the daily book market for the player's publisher. On a game morning at hour 9, Update
 * runs once for each of the publisher's books. MarketOrders turns the book's growing ads index
 * into a number of buyer rolls made by BookContentProcess. StoreSales fills that order from store
 * stock and then chains CheckStock/Reorder, CheckMania and AddFame. Reorders gather in
 * dailyOrderBooks until ShowDailyOrderMsg reports them in one localized message and clears the
 * list. Fame, mania and fractional-ads accumulators are fields shared by all books, so sales from
 * one book carry over into the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Xml = System.Xml.Serialization;

public class BookMarket : MonoBehaviour
{
	/// <summary>
	/// Singleton slot; Awake fills it with the first BookMarket and Instance creates one on demand.
	/// </summary>
	static BookMarket instance;
	public int todaySale;
	[DoNotSerialize]
	public Author[] authors;
	public ArrayList producingBooks = new ArrayList(); //Exclude the books are not sold in the market
	[DoNotSerialize]
	public List<Book> books = new List<Book>();
	[HideInInspector]
	public List<Book> booksByLevel = new List<Book>();
	[HideInInspector][SerializeField]
	public List<Book> availableBooks = new List<Book>();
	[DoNotSerialize]
	public List<Author> aut = new List<Author>();
	[DoNotSerialize]
	public List<Book> foreignBooks = new List<Book>(); //Exclude the books translated foreign.
	
	public Texture2D generalCover;
	private string[] bnames =
	{"asdfasdf", "안녕하세요.", "화폐전쟁", "secret", "실패하는 사람들의 7가지 습관", "다빈치", "미스터리 메써드", "육체개조훈련", "Unity3d 게임엔진",
	 "람타", "요요"};
	private string[] enames =
	{"Lee", "Kim", "Park", "Steve", "Kwon", "Wei", "Shin", "Loo", "Jhou", "Jang", "Shi", "Yang", "Weng", "Michael", "Wang", "Jung", "Ryu",
	 "Choi"};
	[SerializeField]Publisher pub;
	/// <summary>
	/// This one Author object supplies the author-fame term in every book's score, whichever author
	/// wrote the book.
	/// </summary>
	Author someAu = new Author();
	public float nochangeAds = 20;
	public float levelAdj = 30;
	public float miniAds = 1; //publisher's minimum marketing index
	public float maxAds = 500; //Marketing index limit
	public float natuAds = 10; //Natural increment of market ads index
	public float adsBoostRate = 0.3f;
	public int orderStage2Point = 500;
	public int orderStage3Point = 2000;
	[SerializeField]
	private bool checkbool = false;
	public List<Book> dailyOrderBooks = new List<Book> ();
	private int dailyOrderNum = 0;
	private int dailyOrderSort = 0;
	/// <summary>
	/// fameBar, authorFameBar and maniaBar hold leftover sales between calls and are shared across
	/// books.
	/// </summary>
	private int fameBar = 0;
	private int authorFameBar = 0;
	private int maniaBar = 0;
	private int bar2 = 0;
	private int maniaTrials = 0;
	private int cnum2 = 0;
	/// <summary>
	/// Scales the 0 to 100 final score into the success threshold in BookContentProcess.
	/// </summary>
	private float contentNum = 0.8f;
	private Author auth;
	public int maniaProbUp = 0;
	public int maniaSameGenreUp = 0;
	/// <summary>
	/// Fractional ads points carried over between MarketOrders calls, shared by all books.
	/// </summary>
	private float remainF = 0;

	void Awake ()
	{
		if(instance == null)
			instance = this;
		else if(instance != null && instance.gameObject != gameObject)
			Destroy(gameObject);
	}

	public static BookMarket Instance()
	{
		if(instance == null)
		{
			GameObject obj =  new GameObject("BookMarket");
			// AddComponent runs Awake at once, which sets instance, so the return below is not
			// null.
			obj.AddComponent<BookMarket>();
		}

		return instance;
	}

	/// <summary>
	/// Prepares every market book first, then runs the global setup steps that depend on those
	/// values.
	/// </summary>
	public void SetBooks()
	{
		for (int i = 0; i < books.Count; i++)
		{
			BookSetting(books[i]);
			SubWindow.Instance().CalculBookAverageIndex(books[i]);
		}
		
		Classes.Instance().SetupInitial();
		TimeManager.Instance().CalculPubAverageIndex();
		PublisherManager.Instance().CalculMonthlyCost();
		SetGenre();
	}

	public string RandChinaName()
	{
		int index = UnityEngine.Random.Range(0, enames.Length);
		
		return enames[index];
	}
	
	/// <summary>
	/// Localizes a book and derives its level-scaled ad limits; the Chinese branch picks random
	/// author and translator names.
	/// </summary>
	public void  BookSetting(Book b)
	{
		if (GameManager.Instance().lang == Language.Korean)
		{
		    b.genreStr = Classes.Genre[(int) b.genre];
		    b.colorStr = Classes.colorString[(int) b.color];
		}
		    
		else if (GameManager.Instance().lang == Language.English)
		{
		    b.genreStr = Classes.GenreEng[(int) b.genre];
		    b.colorStr = Classes.colorStringEng[(int) b.color];
		    b.Name = b.EnglishName;
			b.authorStr = b.authorStrEng;
			b.translator = b.translatorEng;
		}
		else
		{
		    b.genreStr = Classes.GenreChi[(int) b.genre];
		    b.colorStr = Classes.colorStringChi[(int) b.color];
		    b.Name = b.ChineseName;
		    b.authorStr = RandChinaName();
			b.translator = RandChinaName();
		}

		b.releaseDay = TimeManager.Instance().gameDayRecord;
		b.supplyRatio = pub.shareRatio;
		b.contractFeeRemaining = b.contractFee;

		// A level of 0 means unset and counts as level 1.
		if (b.bookLevel == 0)
			b.bookLevel = 1;

		// Each level above 1 adds levelAdj percent; with levelAdj 30 and level 3 the factor is
		// 1.6, so maxAds 500 becomes 800.
		b.minimumAds = miniAds + (miniAds * ((levelAdj * (b.bookLevel -1)) * 0.01f));
		b.maxAdsIndex = maxAds + maxAds * ((levelAdj * (b.bookLevel -1)) * 0.01f);
		b.naturalAdsLimit = natuAds + natuAds * ((levelAdj * (b.bookLevel -1)) * 0.01f);
		b.nochanAds = nochangeAds + nochangeAds * ((levelAdj * (b.bookLevel - 1)) * 0.01f);
		// A stage point of 0 means unset; it is filled from the level.
		if (b.stage2Point == 0)
		    b.stage2Point = b.bookLevel * GameManager.Instance().genStage2Point;
			
		if (b.stage3Point == 0)
		    b.stage3Point = b.bookLevel * GameManager.Instance().genStage3Point;

		// Stage 2 reads bookReqFameInterval[0], stage 3 reads [1], and lower stages need no fame.
		if (b.requiredFameStage >= 2)
		    b.requiredFame = GameManager.Instance().bookReqFameInterval[b.requiredFameStage - 2];

		else
		    b.requiredFame = 0;

		// The starting ads index sits above the level-scaled minimum.
		b.adsIndex = b.startAdsIndex + b.minimumAds;

		if (b.coverImage == null)
			b.coverImage = generalCover;
	}

	/// <summary>
	/// Refreshes only the genre and color labels of both the publisher's and the market's books;
	/// names stay unchanged.
	/// </summary>
	public void SetGenre()
	{
		foreach (Book b in pub.bookList)
		{
			if (GameManager.Instance().lang == Language.Korean)
			{
			    b.genreStr = Classes.Genre[(int) b.genre];
			    b.colorStr = Classes.colorString[(int) b.color];
			}
			    
			else if (GameManager.Instance().lang == Language.English)
			{
			    b.genreStr = Classes.GenreEng[(int) b.genre];
			    b.colorStr = Classes.colorStringEng[(int) b.color];
			}
			else
			{
			    b.genreStr = Classes.GenreChi[(int) b.genre];
			    b.colorStr = Classes.colorStringChi[(int) b.color];
			}
		}
		
		foreach (Book b in books)
		{
			if (GameManager.Instance().lang == Language.Korean)
			{
			    b.genreStr = Classes.Genre[(int) b.genre];
			    b.colorStr = Classes.colorString[(int) b.color];
			}
			    
			else if (GameManager.Instance().lang == Language.English)
			{
			    b.genreStr = Classes.GenreEng[(int) b.genre];
			    b.colorStr = Classes.colorStringEng[(int) b.color];
			}
			else
			{
			    b.genreStr = Classes.GenreChi[(int) b.genre];
			    b.colorStr = Classes.colorStringChi[(int) b.color];
			}
		}
	}

	void Start()
	{
		for (int i = 0; i < authors.Length; i++)
		{
			aut.Add(authors[i]);
		}

		// pub is read later by BookSetting for the supply ratio and by SetGenre for the book list.
		pub = PublisherManager.Instance().myPub;
		BookLevelList();
	}

	/// <summary>
	/// Books with a level outside 1 to 11 are left out. Each call appends again, so a second call
	/// would list each book twice.
	/// </summary>
	public void BookLevelList()
	{
		for (int i = 1; i <= 11; i++)
		{
			for (int j = 0; j < books.Count; j++)
			{
				if (books[j].bookLevel == i)
				{
					booksByLevel.Add(books[j]);
				}
			}
		}
		
		Debug.Log("Book ordering finished");
	}

	void Update()
	{
		if (TimeManager.gameMorningFlag)
		{
			if (TimeManager.Instance().gameHour == 9 && checkbool == false)
			{
				checkbool = true;
				foreach (Book book in PublisherManager.Instance().myPub.bookList)
				{
					if (book.firstOrder == false)
					{
						// startOrder is added only on a book's first order day.
						book.orderDaily = MarketOrders(book) + book.startOrder;
						book.firstOrder = true;
					}
					else
						book.orderDaily = MarketOrders(book);
					
					StoreSales(book);
					book.DailySalesBS[TimeManager.Instance().gameDayRecord] = book.salesVolDaily;

					Debug.Log(book.Name + " 's received order's volume is " + book.orderDaily);
					Debug.Log(book.Name + " 's bookstore's stock is " + book.storeStock);
				}

				ShowDailyOrderMsg();
			}
			
			if (TimeManager.Instance().gameHour == 10 && checkbool == true)
			{
				checkbool = false;
			}
		}
	}

	/// <summary>
	/// The message names the first reordered book and its copies, plus the number of books and
	/// total copies. The counters reset even when nothing was ordered.
	/// </summary>
	public void ShowDailyOrderMsg()
	{
		 foreach (Book book in dailyOrderBooks)
		{
			dailyOrderNum += book.reorderNum;
			dailyOrderSort++;
		}

		if (dailyOrderBooks.Count != 0)
		{
			if (GameManager.Instance().lang == Language.Korean)
			    MsgWindow.SystemMsg(dailyOrderBooks[0].Name + ", " + dailyOrderBooks[0].reorderNum
			                        + "권 포함 총 " + dailyOrderSort + "종, " + dailyOrderNum + "권의  주문이 들어왔습니다.",
			                        msgType.order);
			else if (GameManager.Instance().lang == Language.English)
					MsgWindow.SystemMsg(dailyOrderBooks[0].Name + ", " + dailyOrderBooks[0].reorderNum
					                    + " copies and total " + dailyOrderSort + " kinds, " 
					                    + dailyOrderNum + " copies orders are received.",
					                    msgType.order);
			else
				MsgWindow.SystemMsg(dailyOrderBooks[0].Name + ", " + dailyOrderBooks[0].reorderNum
				                    + " 份，共" + dailyOrderSort + "类, " + dailyOrderNum
				                    + "份订单发来了。",
				                    msgType.order);
		}

		dailyOrderNum = 0;
		dailyOrderSort = 0;
		dailyOrderBooks.Clear();
	}

	/// <summary>
	/// When stock falls short the rest becomes backlog; for example, stock 30 and order 50 sell 30,
	/// leave stock 0 and add 20 to orderLeft.
	/// </summary>
	public void StoreSales(Book b)
	{
		if (b.storeStock >= b.orderDaily)
		{
			b.storeStock -= b.orderDaily;
			b.salesVolDaily = b.orderDaily;
			b.salesVol += b.salesVolDaily;
		}
		else
		{
			// Storestock < dailyOrders
			int remainOrder = b.orderDaily - b.storeStock;
			b.salesVolDaily = b.storeStock;
			b.salesVol += b.salesVolDaily;
			b.storeStock = 0;
			b.orderLeft += remainOrder;
		}

		// A salesVol of exactly 500 leaves the stage unchanged, and the stage is never lowered
		// here.
		if (b.salesVol > orderStage2Point && b.salesVol < orderStage3Point)
			b.orderStage = 2; //stage2
		if (b.salesVol >= orderStage3Point)
			b.orderStage = 3; //stage3

		PublisherManager.Instance().myPub.bookSaleUntilNow += b.salesVolDaily;
		PublisherManager.Instance().myPub.bookSaleVolDay += b.salesVolDaily;

		b.DailySalesBS[TimeManager.Instance().gameDayRecord] = b.salesVolDaily;
		b.salesVolBSMonth += b.salesVolDaily;

		// CheckStock must follow the stock update above because its thresholds compare the reduced
		// stock.
		CheckStock(b);
		CheckMania(b);
		AddFame(b);
	}

	/// <summary>
	/// Each full 1000 sales past the bar adds 1 publisher fame while fame is at most 1000. For
	/// example, a bar of 900 plus 250 gives fame +1 and leaves 150. Each 300 sales adds 1 fame to
	/// the author whose Name matches authorStr.
	/// </summary>
	public void AddFame(Book b)
	{
		if (PublisherManager.Instance().myPub.Fame <= 1000)
		{
			fameBar += b.salesVolDaily;

			while (fameBar > 1000)
			{
					pub.Fame += 1;
					fameBar -= 1000;
			}
		}
		
		foreach (Author auth in authors)
		{
			if (b.authorStr == auth.Name && auth.Fame <= 1000)
			{
				authorFameBar += b.salesVolDaily;
				
				while (authorFameBar > 300)
				{
					auth.Fame += 1;
					authorFameBar -= 300;
				}
			}
		}
	}
	
	/// <summary>
	/// Every 100 sales is one trial. With averageBookIndex 700 the integer math gives 80 - (70 -
	/// 50) / 2 = 70 before bonuses, and a trial adds mania only if the roll exceeds it, which is 29
	/// chances in 100.
	/// </summary>
	public void CheckMania(Book b)
	{
		maniaBar += b.salesVolDaily;

		while (maniaBar > 100)
		{
			maniaTrials++;
			maniaBar -= 100;
		}

		while (maniaTrials > 0)
		{
			int rand = UnityEngine.Random.Range(0, 100);
			int maniaProb = 80 - ((PublisherManager.Instance().myPub.averageBookIndex/10 -50) / 2);
			maniaProb -= maniaProbUp;
			maniaProb -= maniaSameGenreUp;
			// The admin-staff bonus removes a percentage of the remaining probability; the floor
			// below keeps at least 5.
			maniaProb -= (int)(maniaProb * GameManager.Instance().adminStaffManiaBonus * PublisherManager.Instance().myPub.adminStaffNum * 0.01f);
			if (maniaProb < 5)
				maniaProb = 5;
			
			if (rand > maniaProb)
			{
				PublisherManager.Instance().myPub.mania += 1;
			}
			
			maniaTrials--;
		}
	}

	/// <summary>
	/// Reorders when stock falls to the backlog plus 1, 3 or 5 days of orders, by stage; reorderNow
	/// forces a reorder of the backlog alone.
	/// </summary>
	public void CheckStock(Book b)
	{
		if (b.reorderNow == false)
		{
			switch (b.orderStage)
			{
				case 1:
				    if (b.storeStock <= b.orderLeft + b.orderDaily * 1)
				        Reorder(b, 1);
				    break;
				case 2:
				    if (b.storeStock <= b.orderLeft + b.orderDaily * 3)
				        Reorder(b, 2);
				    break;
				case 3:
				    if (b.storeStock <= b.orderLeft + b.orderDaily * 5)
				        Reorder(b, 3);
				    break;
			}
		}
		else
		{
		    Reorder(b, 0);
		}
	}

	/// <summary>
	/// The amount is the backlog plus 2, 6 or 10 days of orders; for example, stage 2 with
	/// orderLeft 20 and orderDaily 15 gives 110.
	/// </summary>
	public void Reorder(Book b, int stage)
	{
		b.orderDealed = false;
		switch (stage)
		{
			case 0:
			    b.reorderNum = b.orderLeft;
			    break;
			case 1:
			    b.reorderNum = b.orderLeft + b.orderDaily*2;
			    break;
			case 2:
			    b.reorderNum = b.orderLeft + b.orderDaily*6;
			    break;
			case 3:
			    b.reorderNum = b.orderLeft + b.orderDaily*10;
			    break;
		}

		// A zero amount records nothing; otherwise the backlog moves into pubRecOrder, capped at
		// 1,000,000, and the book is queued for the daily message.
		if (b.reorderNum != 0)
		{
			b.pubRecOrder += b.reorderNum;
			b.orderLeft = 0;
			
			if (b.pubRecOrder > 1000000)
				b.pubRecOrder = 1000000;

			GameManager.Instance().OrderRecEffect();
			dailyOrderBooks.Add(b);
		}
	}

	/// <summary>
	/// adj compounds the ads index each day. A supplyRatio of 60 grows it 5%, while one above 70
	/// shrinks it.
	/// </summary>
	public int MarketOrders(Book target)
	{
		float adj = (70 - target.supplyRatio) * 0.005f;
		
		target.adsIndex += target.adsIndex * adj;
		int ads = Mathf.FloorToInt(target.adsIndex);
		// The dropped fraction builds up, and once it passes 1 one extra roll is made.
		remainF += (target.adsIndex - ads);
		if(remainF > 1)
		{
			ads += 1;
			remainF -= 1;
		}
		int sales = 0;
		for (int i = 0; i < ads; i++)
		{
			if (BookContentProcess(target))
				sales++;
		}
		
		return sales;
	}

	/// <summary>
	/// Returns whether one ad exposure becomes a sale; foreign books move part of the content
	/// weight to translation quality.
	/// </summary>
	public bool BookContentProcess(Book target)
	{
		int score = 0;
		int rand = UnityEngine.Random.Range(0, 100);
		if (target.foreignBook)
			score = (int)(PublisherManager.Instance().myPub.Fame * 0.15f) + (int)(someAu.Fame * 0.15f) + (int)(target.contentIndex * 0.3f) 
				+ (int)(target.translationIndex * 0.15f) + (int)(target.coverDesignIndex * 0.15f) + (int)(target.bodyDesignIndex * 0.1f)
					+ target.specialIndex;
		else
			score = (int)(PublisherManager.Instance().myPub.Fame * 0.15f) + (int)(someAu.Fame * 0.15f) + (int)(target.contentIndex * 0.45f)
				+ (int)(target.coverDesignIndex * 0.15f) + (int)(target.bodyDesignIndex * 0.1f) + target.specialIndex;

		// Price discount as a percent of the average; averagePrice 10000 and price 8000 give 20,
		// and half of that becomes priceScore 10.
		int price = (target.averagePrice - target.price) * 100 / target.averagePrice;
		int priceScore = 0 ;
		int requitedScore = (int)(score * 0.1f);
		if (price > 0)
		{
			priceScore = price / 2;
		}
		if (price < 0)
		{
			// Overpricing costs its full percent unless requitedScore is above 50. For example,
			// price -20 with requitedScore 70 becomes -20 + 20 * 20 / 100 = -16.
			if (requitedScore <= 50)
				priceScore = price;
			else
				priceScore = price + Mathf.Abs(price) * (requitedScore - 50) / 100;
		}

		int finalScore = priceScore + requitedScore;
		if (finalScore > 100) finalScore = 100;
		// A negative score becomes 5, not 0, so a sale is still possible.
		if (finalScore < 0) finalScore = 5;

		
		// With contentNum 0.8, a final score of 50 gives point 40, and a roll from 0 to 99
		// succeeds 41 times in 100.
		int point = (int)(finalScore * contentNum);
		
		if (rand <= point)
		    return true;
		else
		    return false;
	}
}
