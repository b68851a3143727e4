/*
 * Runs the in-game clock of a publishing simulation and, each time a game day ends, the day, week
 * and month bookkeeping on the player's publisher. UpdateTime turns real seconds into game hours
 * at a daytime or night-time speed. At hour 24 it calls PassDay, which resets the clock, runs
 * CheckDaily and moves the weekday on. CheckDaily updates authors, print jobs, ad indexes, loans,
 * strategy cards and sales totals on the cached pub. It then calls CheckMonthly on the 30th day,
 * CheckWeekly every seventh day and AutoSave on an interval; CheckMonthly charges costs and runs
 * CheckRoyalty per book. Start must have cached bm and pub, and SetLang filled gmstr, before the
 * first day passes.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeManager : MonoBehaviour {

	/// <summary>
	/// The first TimeManager to wake becomes the instance. Instance() creates one on demand when
	/// none exists.
	/// </summary>
	private static TimeManager instance;

	/// <summary>
	/// Day within the current month, from 1 to 30. CheckMonthly sets it back to 1.
	/// </summary>
	public int gameDay = 1;
	public int gameWeek = 1;
	public int gameMonth = 1;
	public int gameYear = 1;

	/// <summary>
	/// These record counters only grow. gameDayRecord times autosaves, weekly totals and royalty
	/// days. gameWeekRecord picks which seven daily sales keys CheckWeekly sums.
	/// </summary>
	public int gameDayRecord = 1;
	public int gameWeekRecord = 1;
	public int gameMonthRecord = 1;
	public int gameYearRecord = 1;

	/// <summary>
	/// Static, so the current weekday and its display strings are shared by every reader. NextDate
	/// advances them.
	/// </summary>
	private static Date todayDate;
	public static string todayDateStr;
	public static string todayDateStrKor;

	/// <summary>
	/// Real seconds accumulated while stopGame is false; GetCurTime returns it.
	/// </summary>
	public float curTime;
	[SerializeField]
	private float milestone;

	/// <summary>
	/// With hourRate 3, a work hour takes about 3/5 = 0.6 s and a night hour 3/20 = 0.15 s. Nine
	/// work hours and fifteen night hours make a game day of roughly 5.4 + 2.25 = 7.65 real
	/// seconds.
	/// </summary>
	private int hourRate=3;
	public float workTimeSpeed=5;
	public float nightTimeSpeed=20;

	public string weekday;

	/// <summary>
	/// 24-hour clock, 0 to 23, used for day/night speed, backgrounds and the day rollover. gameHour
	/// is the 12-hour display value.
	/// </summary>
	[SerializeField]
	private int gameHourForCalc;
	public int gameHour;
	
	/// <summary>
	/// True while gameHourForCalc is 0 to 12. Hour 12 therefore still counts as morning.
	/// </summary>
	public static bool gameMorningFlag = true;

	/// <summary>
	/// Each language array holds six message fragments in the same order. Callers index them
	/// through gmstr: 0 reprint finished, 1 ad ended, 2 fame level reached, 3 cost reduction
	/// applied, 4 clear check next month, 5 free version ended. The order must match across all
	/// three arrays.
	/// </summary>
	private string[] gmKor = 
	{
		"부가 제작 완료되어 입고되었습니다.",
		"의 광고가 종료되었습니다.",
		"명성이 증가하여 새로 계약할 수 있는 책이 늘어났습니다.",
		"전략 카드의 효과로 비용이 감소했습니다.",
		"다음달에 게임클리어 조건을 만족했는지 판정합니다.",
		"무료버전은 여기까지입니다. 유료버전을 구매하시면 게임이 끝날때까지 진행할 수 있으며 게임의 모든 기능(속도조절, 전략카드,업적보상,판매량차트등)을 이용할 수 있습니다." 
	};
	private string[] gmEng = 
	{
		"copies was produced and stocked.",
		"'s ad was terminated.",
		"Fame increased, so there are new books you can contract.",
		"By strategic card's effect, cost reduced.",
		"At next month, it will be decided whether game clear condition was fulfilled.",
		"Free version's gameplay ends here. With paid version, you can play until game ends and use all features.(Speed control, Strategic card, Achievement, Sales Chart)" 
	};
	private string[] gmChi = 
	{
		"书籍印刷完毕并入库。",
		"广告结束",
		"知名度增加，你可以去签订新书啦。",
		"卡牌生效，成本降低。",
		"下个月将要考核你是否完成了游戏目标。",
		"免费版本到此结束，你可以购买完整版使用完整功能达标。(速度控制,策略卡牌,成就,销售表)" 
	};

	/// <summary>
	/// Static buffer of the active language's fragments, filled by SetLang. No language array may
	/// be longer than six entries, or the copy overruns it.
	/// </summary>
	private static string[] gmstr=new string[6];

	/// <summary>
	/// A second TimeManager destroys its own GameObject, so only the first one keeps running the
	/// clock.
	/// </summary>
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else if(instance !=null && instance != this)
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		todayDate=Date.monday;
		todayDateStr="Mon";
		// bm and pub are cached once here. Other lines read PublisherManager.Instance().myPub
		// directly, and the two only agree while myPub stays the same object.
		bm=BookMarket.Instance();

		pub=PublisherManager.Instance().myPub;

		SetLang();
	}
	/// <summary>
	/// Copies the fragments for GameManager's current language into gmstr. A language outside the
	/// three cases leaves gmstr as it was. Call this again after the language changes.
	/// </summary>
	public void SetLang()
	{
		switch(GameManager.Instance().lang)
		{
		case Language.Korean:
				for(int i=0;i<gmKor.Length;i++)
				{
					gmstr[i]=gmKor[i];
				}
				break;

		case Language.English:
				for(int i=0;i<gmEng.Length;i++)
				{
					gmstr[i]=gmEng[i];
				}
				break;

		case Language.Chinese:
				for(int i=0;i<gmChi.Length;i++)
				{
					gmstr[i]=gmChi[i];
				}
				break;
		}
	}
	/// <summary>
	/// Chooses one of four backgrounds by hour: 12–14 uses index 1, 17–20 index 2, 21–5 index 3,
	/// and 6–11, 15 and 16 index 0. backExams needs at least four textures.
	/// </summary>
	public void ChangeBack()
	{
		if(gameHourForCalc>11&&gameHourForCalc<=14)
		{
			backImg.texture=backExams[1];
		}
		else if(gameHourForCalc>=17&&gameHourForCalc<=20)
		{
			backImg.texture=backExams[2];
		}
		else if(gameHourForCalc>=21||gameHourForCalc<6)
		{
			backImg.texture=backExams[3];
		}
		else
		{
			backImg.texture=backExams[0];
		}
	}
	/// <summary>
	/// When no instance exists, adding the component runs Awake, which assigns instance. The value
	/// returned is therefore the new component.
	/// </summary>
	public static TimeManager Instance()
	{
		if(instance==null)
		{
			GameObject go=new GameObject("TimeManager");
			go.AddComponent<TimeManager>();
		}
		return instance;
	}
	/// <summary>
	/// Advances the clock by one frame's deltaTime. At most one game hour can pass per call, and
	/// any overshoot past hourRate is dropped when milestone resets.
	/// </summary>
	public void UpdateTime(){

		if(!stopGame){
			curTime+=Time.deltaTime;
			ChangeBack();
			// Hours 18 through 8 are night and run at nightTimeSpeed. Hours 9 through 17 are work
			// time, count toward workHour and set the static NowWorkTime.
			if(gameHourForCalc>=18||gameHourForCalc<9)
			{
				milestone+=Time.deltaTime*nightTimeSpeed;
				NowWorkTime = false;
			}
			else
			{
				milestone+=Time.deltaTime*workTimeSpeed;
				NowWorkTime = true;
			}
			
			if(milestone>hourRate)
			{
				if(NowWorkTime)
				{
					workHour++;
				}
				milestone=0;
				gameHour++;
				gameHourForCalc++;
			}
			// PassDay sets the hour back to 0, so the morning check below then sets
			// gameMorningFlag to true.
			if(gameHourForCalc>=24)
			{
				PassDay();
			}
			if(gameHourForCalc>=0&&gameHourForCalc<13)
			{
				gameMorningFlag=true;
			}
			else
			{
				// gameHour climbs with gameHourForCalc, so at hour 13 it is 13 and becomes 1 here.
				// Later afternoon hours stay between 1 and 11.
				if(gameHour>=12)
					gameHour-=12;
				gameMorningFlag=false;
			}
		}
	}
	public float GetCurTime(){
		return curTime;
	}
	/// <summary>
	/// Clears the clock first so a new day starts at hour 0. PublisherManager processes daily
	/// orders before CheckDaily reads stock and sales, and the weekday only advances after all
	/// daily work is done.
	/// </summary>
	public void PassDay()
	{
		milestone=0;
		gameHourForCalc=0;
		gameHour=0;
		PublisherManager.Instance().DailyOrderCheck();

		CheckDaily();
		
		DayReset();
		NextDate();
	}
	public int workHour=0;
	private BookMarket bm;
	[SerializeField]
	public Publisher pub;

	private int autmania;

	/// <summary>
	/// Per-book scratch values, recomputed for each book inside CheckDaily's loop.
	/// </summary>
	private float adsBonus;
	private float minusNum;

	public OTSprite backImg;
	public Texture2D[] backExams;

	/// <summary>
	/// Static, so other classes can read whether the current hour is work time without holding the
	/// instance.
	/// </summary>
	public static bool NowWorkTime = false;

	private bool checkMinus=false;

	/// <summary>
	/// When true, UpdateTime does nothing: no real time, game hours or days accumulate.
	/// </summary>
	public bool stopGame=false;

	public UIStateToggleBtn soundBtn;

	public void CheckCashMinus()
	{

	}

	/// <summary>
	/// Performs one game day of bookkeeping. The steps run in this order: authors, print jobs, book
	/// stages and ads, storage estimate, cards, loans, sales, fame, then calendar counters.
	/// CheckMonthly runs before gameDayRecord is incremented, so its royalty timing sees the record
	/// value of the month's last day.
	/// </summary>
	public void CheckDaily()
	{
		CheckCashMinus();

		// writingDay counts up while an author is writing. The equality check also runs for
		// authors who are not writing. With writingTerm 3, the counter goes 1, 2, 3, and on the
		// third day it resets to 0 and writing stops.
		foreach(Author author in bm.authors)
		{
			if(author.nowWriting)
			{
				if(author.writingDay<author.writingTerm)
				{
					author.writingDay++;
				}
			}
			if(author.writingDay==author.writingTerm)
			{
				author.writingDay=0;
				author.nowWriting=false;
			}

		}
		// A job whose day is already 0 when this runs finishes today, so day 2 finishes on the
		// third call. Finished jobs are flagged removed and skipped afterwards, rather than being
		// taken out of producingBooks inside this loop.
		foreach(producingB prdB in bm.producingBooks)
		{
				if(!prdB.removed)
				{
					if(prdB.day>0)
					{
						prdB.day--;
					}
					else
					{
						// howmany 0 marks a new title. The starting order is mania plus 40% of
						// Fame, truncated: mania 50 and Fame 100 give 90. The book then joins
						// bookList, and the average index is recomputed. Any other howmany is a
						// reprint that only adds stock.
						if(prdB.howmany==0)
						{
							prdB.book.startOrder=(int)((PublisherManager.Instance().myPub.mania*1f
							+PublisherManager.Instance().myPub.Fame*0.4f));
							BookMarket.Instance().BookSetting(prdB.book);
							// A book still priced 0 takes averagePrice.
							if(prdB.book.price==0)
							{
								prdB.book.price=prdB.book.averagePrice;
							}
							prdB.book.supplyRatio=pub.shareRatio;
							prdB.book.orderStage=1;
							prdB.book.printing=false;
							PublisherManager.Instance().myPub.bookList.Add(prdB.book);
							PublisherManager.Instance().myPub.bookNum++;
							PublisherManager.Instance().myPub.Fame+=5;
							CalculPubAverageIndex();

							if(GameManager.Instance().lang == Language.Korean)
							{
								MsgWindow.SystemMsg(prdB.book.Name+", "+prdB.book.publisherStock
								+"부가 제작 완료되어 입고되었습니다.\n"
								+"책 가격은 "+prdB.book.price+"원으로, 서점으로의 공급율은 "+pub.shareRatio+"%"+"로 설정되었습니다.",msgType.events);
							}
							else if(GameManager.Instance().lang == Language.English)
							{
								MsgWindow.SystemMsg(prdB.book.Name+", "+prdB.book.publisherStock
								+" copies was produced and stocked, price set to "+prdB.book.price+" won, supply ratio to bookstore set to "+pub.shareRatio+"%",msgType.events);
							}
							else
							{
								MsgWindow.SystemMsg(prdB.book.Name+", "+prdB.book.publisherStock
								+" 书籍印刷完毕并入库，价格为 "+prdB.book.price+"元, 与书店的分成为"+pub.shareRatio+"%",msgType.events);
							}
						}
						else
						{
							prdB.book.publisherStock+=prdB.howmany;
							prdB.book.printing=false;
							if(prdB.book.partDelDayCheck)
								prdB.book.partDelDayCheck=false;
							MsgWindow.SystemMsg(prdB.book.Name+", "+prdB.howmany
							+gmstr[0],msgType.events);
						}
						
						prdB.removed=true;
					}
				}
		}
		BookMakeLine.Instance().DayPass();
		// bookStock is rebuilt from zero as the sum of every book's publisherStock. The local
		// total collects prices for the average below.
		pub.bookStock=0;
		int total=0;
		foreach(Book book in PublisherManager.Instance().myPub.bookList)
		{
			// Stage 2 covers salesVol above stage2Point up to stage3Point, and stage 3 anything
			// above that. Below stage2Point the stage is left unchanged, and nothing here lowers a
			// stage.
			if(book.salesVol>book.stage2Point&&book.salesVol<=book.stage3Point)
			{
				book.salesStage=2;
			}
			else if(book.salesVol>book.stage3Point)
			{
				book.salesStage=3;
			}
			pub.bookStock+=book.publisherStock;
			total+=book.price;

			book.howManyDayPassed++;
			// Example: mania 50, contentIndex 200, adsBoostRate 1 and bookLevel 3 give (0.5 + 2) ×
			// 1 × (1 + 1) = 5.0. Higher level books gain ads faster.
			adsBonus=(((PublisherManager.Instance().myPub.mania*0.01f)+(book.contentIndex*0.01f))
			*bm.adsBoostRate)*(1+((book.bookLevel-1)*0.5f));

			// Daily ad decay, larger for weak content and low level. With contentIndex 200 and
			// bookLevel 3 it is (800 × 0.01) + (7 × 0.1) = 8.7.
			minusNum=((1000-book.contentIndex)*0.01f)+((10-book.bookLevel)*0.1f);

			// Stage 3 books decay toward minimumAds whatever their ad type, except nochan books,
			// which fall through to the switch.
			if(book.salesStage==3&&book.adType!=AdsType.nochan)
			{
				if(book.adsIndex>book.minimumAds)
				{
					book.adsIndex-=minusNum;
				}
				if(book.adsIndex<book.minimumAds)
				{
					book.adsIndex=book.minimumAds;
				}				
			}
			else
			{
				switch(book.adType)
				{
				case AdsType.inc:
					// Up to naturalAdsLimit, the book gains a flat 0.1 plus the bonus. Above it,
					// only the bonus is added while the index is under maxAdsIndex, so the index
					// can end at most one bonus above maxAdsIndex.
					if(book.adsIndex<=book.naturalAdsLimit)
					{
						book.adsIndex+=0.1f;
						book.adsIndex+=adsBonus;
					}
					else if(book.adsIndex < book.maxAdsIndex)
					{
						book.adsIndex+=adsBonus;						
					}

					break;
				case AdsType.dec:
					if(book.adsIndex > book.minimumAds)
					{
						book.adsIndex-=minusNum;
						if(book.adsIndex<book.minimumAds)
						{
							book.adsIndex=book.minimumAds;
						}
					}
					break;
				// incdec rises in stage 1 and decays in stage 2. decinc below does the reverse.
				// Stage 3 never reaches these cases, because it takes the branch above.
				case AdsType.incdec:
					if(book.salesStage==1)
					{
						if(book.adsIndex < book.maxAdsIndex)
						{
							book.adsIndex+=adsBonus;
						}
					}
					else if(book.salesStage==2)
					{
						book.adsIndex-=minusNum;
						if(book.adsIndex<book.minimumAds)
						{
							book.adsIndex=book.minimumAds;
						}
					}
					break;
				case AdsType.rand:
					// Random.Range with floats can return either bound. The upper bound is
					// maxAdsIndex × 2 in stage 1 and maxAdsIndex in stage 2: with max 100, that is
					// 200 and 100.
					if(!book.advertised)
						book.adsIndex=Random.Range(book.minimumAds,book.maxAdsIndex/book.salesStage*2f);
					break;

				case AdsType.nochan:
					if(!book.advertised)
					{
						book.adsIndex=book.nochanAds;
					}
					break;

				case AdsType.decinc:
					if(book.salesStage==1)
					{
						book.adsIndex-=minusNum;
						if(book.adsIndex<book.minimumAds)
						{
							book.adsIndex=book.minimumAds;
						}
					}
					else if(book.salesStage==2)
					{
						if(book.adsIndex < book.maxAdsIndex)
						{
							book.adsIndex+=adsBonus;
						}
					}

					break;
				}

			}

			// Final floor, so no ad type leaves the index under minimumAds.
			if(book.adsIndex < book.minimumAds)
			{
				book.adsIndex=book.minimumAds;
			}

			// A running ad counts adsDay down by one per day. When it reaches 0, the ad's
			// increaseAmt is removed, a news message goes out and the publisher's active ad count
			// drops.
			if(book.advertised)
			{
				book.adsDay--;
				if(book.adsDay==0)
				{
					book.adsIndex-=book.increaseAmt;
					MsgWindow.SystemMsg(book.Name+gmstr[1],msgType.news);
					PublisherManager.Instance().myPub.totalAdsCur--;
					book.advertised=false;
				}
			}
		}
		// The guard prevents division by zero on an empty list. The integer division truncates, so
		// prices 1000 and 1001 average to 1000.
		if(pub.bookList.Count>0)
		{
			pub.averageBookPrice=total/pub.bookList.Count;
		}

		// This is only the monthly storage estimate shown from today's stock. CheckMonthly
		// computes and charges its own figure.
		pub.storageCostMonthly=(pub.storageCostPerBook * pub.bookStock);

		PublisherManager.Instance().CalculMonthlyCost();
		CheckStratCard();
		CheckLoan();
		CheckSales();
		CheckFame();
		CheckButton();


		// Day 30 triggers CheckMonthly, which sets gameDay back to 1, so the day after day 30 is
		// day 1 of the next month. Since gameDayRecord starts at 1, CheckMonthly always runs while
		// gameDayRecord is a multiple of 30.
		if(gameDay%30==0)
		{
			CheckMonthly();
		}
		else
		{
			gameDay++;
		}
		gameDayRecord++;

		// Each day adds one unpaid work day per staff member. CheckMonthly pays the accumulated
		// total and clears it.
		pub.totalStaffWorkDayUnpaid+=pub.totalStaffNum;

		// autoSaveInterval must be nonzero, because an integer modulo by zero throws.
		if(gameDayRecord%GameManager.Instance().autoSaveInterval==0)
		{
			AutoSave();
		}

		// This uses the already incremented record, so the seventh day gives (8 − 1) % 7 = 0.
		// Weekly totals therefore run at the end of days 7, 14, 21 and so on.
		if((gameDayRecord-1)%7==0)
		{
			CheckWeekly();
		}

		if(gameDay%90==0)
		{
			CheckQuarter();
		}

		// Achievements and the clear condition are checked last, after every counter for the day
		// is updated.
		GameManager.Instance().CheckAchieve();
		GameManager.Instance().CheckClear();
	}

	void Update()
	{
	}

	/// <summary>
	/// BookMakeLine saves its state before the LevelSerializer checkpoint is taken. The message log
	/// is cleared afterwards.
	/// </summary>
	public void AutoSave()
	{
		BookMakeLine.Instance().SaveState();
		LevelSerializer.Checkpoint();  
		MsgWindow.Instance().ClearMsg();
	}

	/// <summary>
	/// Only moves the button from "SoundOff" to state 0 when sound is on. It never changes the
	/// button in the other direction.
	/// </summary>
	public void CheckButton()
	{
		if(SoundManager.curSoundOn&&soundBtn.StateName=="SoundOff")
		{
			soundBtn.SetState(0);
		}
	}
	/// <summary>
	/// curFameLevel is 1-based: level n requires bookReqFameInterval[n-1]. Once the last level's
	/// threshold has had its popup, reachMax stops any further popups.
	/// </summary>
	public void CheckFame()
	{
		// The bound check keeps curFameLevel − 1 inside bookReqFameInterval. curFameLevel must be
		// at least 1. At most one level is gained per day: with thresholds [10, 30, 60], level 1
		// and Fame 35, today gives level 2 and tomorrow level 3.
		if(GameManager.Instance().curFameLevel<=GameManager.Instance().bookReqFameInterval.Length)
		{
			if(pub.Fame>=GameManager.Instance().bookReqFameInterval[GameManager.Instance().curFameLevel-1]&&!reachMax)
			{
				SubWindow.Instance().PopupMsgFunc(gmstr[2]);
				SoundManager.Instance().Play(SoundManager.Instance().magicEffect, false);
				if(GameManager.Instance().curFameLevel<GameManager.Instance().bookReqFameInterval.Length)
				{
					GameManager.Instance().curFameLevel++;
				}
				else
				{
					reachMax=true;
				}
			}
		}
	}
	public bool reachMax=false;

	/// <summary>
	/// Runs CheckRoyalty on a throwaway book priced 15000. It only computes on royalty days, and on
	/// a payment day it also charges pub.
	/// </summary>
	public void royaltyTest(int salesvol, int salesrec, int salesvolforroyal)
	{
		Book book = new Book();
		book.salesVol = salesvol;
		book.salesVolRoyRec = salesrec;
		book.salesVolForRoyalty = salesvolforroyal;
		book.price = 15000;
		CheckRoyalty(book);
	}

	/// <summary>
	/// Written by CheckRoyalty and read by PayRoyalty. PayRoyalty is only correct right after
	/// CheckRoyalty has set this for the same book.
	/// </summary>
	private int royalty;
	/// <summary>
	/// Royalty is tiered by cumulative copies: 6% for the first 5000, 7% up to 10000 and 8% beyond.
	/// salesVolRoyRec holds the copies already settled and salesVolForRoyalty the unsettled ones.
	/// Because CheckMonthly runs at records 30, 60, 90 and so on, months 2, 5, 8 give notices and
	/// months 3, 6, 9 payments.
	/// </summary>
	public void CheckRoyalty(Book b)
	{
		if(gameDayRecord%90==0||(gameDayRecord+30)%90==0)
		{
			royalty=0;
			if(b.salesVol>0&&b.salesVol<=5000)
			{
				royalty=(int)(b.salesVolForRoyalty*b.price*0.06f);
			}
			else if(b.salesVol>5000&&b.salesVol<=10000)
			{
				if(b.salesVolRoyRec>5000&&b.salesVolRoyRec<=10000)
				{
					royalty=(int)(b.salesVolForRoyalty*b.price*0.07f);
				}
				else if(b.salesVolRoyRec<=5000)
				{
					// Example: price 10000, 4000 settled and 2000 new (salesVol 6000). That gives
					// 1000 × 10000 × 0.06 = 600000 plus 1000 × 10000 × 0.07 = 700000, for 1300000.
					royalty=(int)((5000-b.salesVolRoyRec)*b.price*0.06f)
					+(int)((b.salesVolForRoyalty-(5000-b.salesVolRoyRec))*b.price*0.07f);
				}
			}
			else if(b.salesVol>10000)
			{
				if(b.salesVolRoyRec>5000&&b.salesVolRoyRec<=10000)
				{
					royalty=(int)((10000-b.salesVolRoyRec)*b.price*0.07f)
					+(int)((b.salesVolForRoyalty-(10000-b.salesVolRoyRec))*b.price*0.08f);
				}
				else if(b.salesVolRoyRec<=5000)
				{
					// Example: 4000 settled and 8000 new. This splits into 1000 copies at 6%, 5000
					// at 7%, and 8000 + 4000 − 10000 = 2000 at 8%.
					royalty=(int)((5000-b.salesVolRoyRec)*b.price*0.06f)
					+(int)((5000)*b.price*0.07f)
					+(int)((b.salesVolForRoyalty+b.salesVolRoyRec-10000)*b.price*0.08f);
				}
				else if(b.salesVolRoyRec>10000)
				{
					royalty=(int)(b.salesVolForRoyalty*b.price*0.08f);
				}
			}
			Debug.Log(b.Name+"'s Royalty is, "+royalty);

			if(royalty>0&&gameDayRecord%90==0)
			{
				PayRoyalty(b);
			}

			// The settled volume moves forward on payment days only, so the payment covers the
			// noticed amount plus the month since, and each copy is charged a royalty only once.
			if(gameDayRecord%90==0)
			{
				b.salesVolRoyRec+=b.salesVolForRoyalty;
				b.salesVolForRoyalty=0;
				pub.royaltyTotal+=royalty;
			}

			// royaltyNotice is a running total across every book processed this month. Each book's
			// message therefore reports the sum so far, net of each book's remaining advance.
			if((gameDayRecord+30)%90==0)
			{
				pub.royaltyNotice+=royalty;
				pub.royaltyNotice-=b.contractFeeRemaining;
				if(GameManager.Instance().lang==Language.Korean)
				{
					MsgWindow.SystemMsg("현재까지 모든 도서의 지불해야할 로열티 금액은 "+GameManager.Instance().ReturnSimpleStr(pub.royaltyNotice) +"원 입니다. 다음달에 이 비용에서 한달치의 비용을 더한 금액을 지불해야 합니다."
					,msgType.news);
				}
				else if(GameManager.Instance().lang==Language.English)
				{
					MsgWindow.SystemMsg("Royalty payment until now is "+GameManager.Instance().ReturnSimpleStr(pub.royaltyNotice)+" won. At next month, you will pay one month's royalty plus to this amount.",msgType.news);
				}
				else
				{
					MsgWindow.SystemMsg("截止到今天你的版权金为"+GameManager.Instance().ReturnSimpleStr(pub.royaltyNotice)+" 元。下个月你需要支付当月版权加上该部分金额。",msgType.news);
				}
			}			
		}
	}
	private int periodRoyalty;
	/// <summary>
	/// The remaining advance absorbs the royalty first. With royalty 1300000 and 500000 advance
	/// left, 800000 is paid and the advance drops to 0. With royalty 300000, nothing is paid and
	/// 200000 advance remains.
	/// </summary>
	public void PayRoyalty(Book b)
	{
		if(b.contractFeeRemaining!=0)
		{
			if(royalty>b.contractFeeRemaining)
			{
				periodRoyalty=royalty-b.contractFeeRemaining;
				b.contractFeeRemaining=0;
				pub.cash-=periodRoyalty;
				if(GameManager.Instance().lang==Language.Korean)
				{
					MsgWindow.SystemMsg(b.Name+" 도서의 이번 분기의 로열티로 "+GameManager.Instance().ReturnSimpleStr(periodRoyalty)+"(지불해야할 금액에서 선인세만큼 차감한 금액)원을 지불했습니다."
					,msgType.accounting);
				}
				else if(GameManager.Instance().lang==Language.English)
				{
					MsgWindow.SystemMsg("For "+b.Name+"'s royalty of this quarter, "+GameManager.Instance().ReturnSimpleStr(periodRoyalty)+"(Due amount minus contract fee paid in advance) was paid out."
					,msgType.accounting);
				}
				else
				{
					MsgWindow.SystemMsg("已支付该季度 "+b.Name+"的版权金"+GameManager.Instance().ReturnSimpleStr(periodRoyalty)+"元(已减去预付的金额)"
					,msgType.accounting);
				}

			}
			else
			{
				b.contractFeeRemaining-=royalty;
				if(GameManager.Instance().lang==Language.Korean)
				{
					MsgWindow.SystemMsg(b.Name+" 도서의 이번 분기의 로열티는 "+GameManager.Instance().ReturnSimpleStr(royalty)+" 원이며, 선인세로 미리 지불한 금액에서 차감합니다, 남은 선인세 금액은 "+GameManager.Instance().ReturnSimpleStr(b.contractFeeRemaining)+"원 입니다."
					,msgType.accounting);
				}
				else if(GameManager.Instance().lang==Language.English)
				{
					MsgWindow.SystemMsg(b.Name+"'s this quarter's royalty is "+GameManager.Instance().ReturnSimpleStr(royalty)+" won,this deducted from contracte fee paid in advance, remaining advance fee is "+GameManager.Instance().ReturnSimpleStr(b.contractFeeRemaining)+" won."
					,msgType.accounting);
				}
				else
				{
					MsgWindow.SystemMsg(b.Name+"的季度版权金是"+GameManager.Instance().ReturnSimpleStr(royalty)+" 元,扣除之前合同中预付的部分，剩下的金额为"+GameManager.Instance().ReturnSimpleStr(b.contractFeeRemaining)+"元。"
					,msgType.accounting);
				}
			}
		}
		else
		{
			pub.cash-=royalty;
			if(GameManager.Instance().lang==Language.Korean)
			{
				MsgWindow.SystemMsg(b.Name+" 도서의 이번 분기의 로열티로 "+GameManager.Instance().ReturnSimpleStr(royalty)+"원만큼 지불했습니다."
				,msgType.accounting);
			}
			else if(GameManager.Instance().lang==Language.English)
			{
				MsgWindow.SystemMsg(b.Name+"'s this quarter's royalty, "+GameManager.Instance().ReturnSimpleStr(royalty)+" won was paid out."
					,msgType.accounting);
			}
			else
			{
				MsgWindow.SystemMsg(b.Name+"的季度版权金"+GameManager.Instance().ReturnSimpleStr(royalty)+"元已支付。"
					,msgType.accounting);
			}
		}

		// Cleared after each book is paid, so the notice total starts again for the next cycle.
		pub.royaltyNotice=0;
	}
	public void CheckLoan()
	{
		if(pub.loanList.Count>0)
		{
			// Iterating a copy lets the loop remove entries from loanList. Null and refunded loans
			// are removed, so a loan finished today leaves the list on the following day.
			foreach(Loan l in pub.loanList.ToArray())
			{
				if(l !=null&&!l.refunded)
				{
					// Every 30 days the loan charges monthPay, counts down one month and reduces
					// remainingMoney by lentAmount / 12 in integer division.
					l.dayCheck--;

					if(l.dayCheck==0)
					{
						l.dayCheck=30;
						l.remainingMonth--;
						pub.cash-=l.monthPay;
						l.remainingMoney-=l.lentAmount/12;
						if(l.remainingMonth!=0)
						{
							if(l.number==4&&l.remainingMonth==11)
							{
								if(GameManager.Instance().lang==Language.Korean)
								{
									MsgWindow.SystemMsg(l.KorName+" 의 대출상환금으로 "+GameManager.Instance().ReturnSimpleStr(l.monthPay-l.lentAmount*0.05f)+"원을 지급합니다. 만기까지 "+l.remainingMonth+"개월 남았습니다."
								    ,msgType.accounting);
								}
								else if(GameManager.Instance().lang==Language.English)
								{
									MsgWindow.SystemMsg(l.Name+"'s repayment, "+GameManager.Instance().ReturnSimpleStr(l.monthPay-l.lentAmount*0.05f)+" won is paid out. Up to expiration, "+l.remainingMonth+"months remained."
								    ,msgType.accounting);
								}
								else 
								{
									MsgWindow.SystemMsg(l.ChiName+"的贷款"+GameManager.Instance().ReturnSimpleStr(l.monthPay-l.lentAmount*0.05f)+"元已偿还。距离最后偿还期限还有"+l.remainingMonth+"个月。"
								    ,msgType.accounting);
								}
							}
							else
							{
								if(GameManager.Instance().lang==Language.Korean)
								{
									MsgWindow.SystemMsg(l.KorName+" 의 대출상환금으로 "+GameManager.Instance().ReturnSimpleStr(l.monthPay)+"원을 지급합니다. 만기까지 "+l.remainingMonth+"개월 남았습니다.",msgType.accounting);
								}
								else if(GameManager.Instance().lang==Language.English)
								{
									MsgWindow.SystemMsg(l.Name+"'s repayment, "+GameManager.Instance().ReturnSimpleStr(l.monthPay)+" won is paid out. Up to expiration, "+l.remainingMonth+"months remained.",msgType.accounting);
								}
								else
								{
									MsgWindow.SystemMsg(l.ChiName+"的贷款"+GameManager.Instance().ReturnSimpleStr(l.monthPay)+"元已偿还。距离最后偿还期限还有"+l.remainingMonth+"个月。",msgType.accounting);
								}
							}
						}
						else
						{
							if(GameManager.Instance().lang==Language.Korean)
							{
								MsgWindow.SystemMsg(l.KorName+" 의 대출을 상환완료 했습니다.",msgType.accounting);
							}
							else if(GameManager.Instance().lang==Language.English)
							{
								MsgWindow.SystemMsg(l.Name+"'s loan was repaid completely.",msgType.accounting);
							}
							else
							{
								MsgWindow.SystemMsg(l.ChiName+"的贷款已全部偿还。",msgType.accounting);
							}
							// Frees this loan's slot in SubWindow2.fundBool, which is indexed by
							// number − 1.
							l.refunded=true;
							SubWindow2.Instance().fundBool[l.number-1]=false;
						}
					}
				}
				else
				{
					pub.loanList.Remove(l);
					Debug.Log(l.Name+" removed from loanList");
				}
			}
		}
	}

	/// <summary>
	/// A used card runs two daily countdowns. One is the effect timer, which undoes the card
	/// through ResetCard. The other is the cooldown, which makes the card usable again. With
	/// effectTime 3 and coolTime 10, the effect ends on day 3 and the card is available again on
	/// day 10; both timers are then restored for the next use.
	/// </summary>
	public void CheckStratCard()
	{
		foreach(StratCard card in pub.strCard)
		{
			if(card.used)
			{
				card.curCoolTime--;
				if(card.curCoolTime==0)
				{
					card.effectEnd=false;
					card.used=false;
					card.curCoolTime=card.coolTime;
				}
				if(card.curEffectTime>0&&!card.effectEnd)
				{
					card.curEffectTime--;
					if(card.curEffectTime==0)
					{
						card.effectEnd=true;
						ResetCard(card.num);
						card.curEffectTime=card.effectTime;
						if(GameManager.Instance().lang==Language.Korean)
						{
							MsgWindow.SystemMsg("전략카드 ("+card.korName+")의 효과가 끝났습니다.",msgType.news);
						}
						else if(GameManager.Instance().lang==Language.English)
						{
							MsgWindow.SystemMsg("Strategic card ("+card.Name+")'s effect was finished.",msgType.news);
						}
						else
						{
							MsgWindow.SystemMsg("卡牌("+card.Name+")的作用结束。",msgType.news);
						}
					}
				}
			}
		}
	}

	public void CheckQuarter()
	{

	}
	/// <summary>
	/// Undoes the effect of the card with this num. Card 1 restores the same base staff capacity as
	/// ResetStaff. Cards 5 and 7 read strCard by the same number, so a card's num must equal its
	/// position in strCard.
	/// </summary>
	private void ResetCard(int number)
	{
		switch(number)
		{
		case 0:
			foreach(Book b in pub.bookList)
			{
				b.totalIndex-=b.totIndexIncByCard;
				b.totIndexIncByCard=0;
			}
			break;
		case 1:
			pub.totalEditorCur=pub.editStaffNum*1;
			pub.totalDesignCur=pub.designStaffNum*1;
			pub.totalAdminCur=pub.adminStaffNum*5;
			pub.totalSalesCur=pub.salesStaffNum*1;
			break;
		case 2:

			break;
		case 3:

			break;
		case 4:

			break;
		case 5:
			pub.incomeMultiply-=(int)pub.strCard[5].effectAmount;
			break;
		case 6:
			foreach(Book b in pub.bookList)
			{
				b.adsIndex-=b.adsIndexIncByCard;
				b.adsIndexIncByCard=0;
			}
			break;
		case 7:
			pub.costReduction-=(int)pub.strCard[7].effectAmount;
			break;
		}
	}
	/// <summary>
	/// Accumulator for CalculPubAverageIndex, separate from CheckDaily's local total. It is zeroed
	/// after each use so the next call starts clean.
	/// </summary>
	int total;
	public void CalculPubAverageIndex()
	{
		if(PublisherManager.Instance().myPub.bookList.Count>0)
		{
			foreach(Book b in PublisherManager.Instance().myPub.bookList)
			{
				total+=b.totalIndex;
			}
			// Integer division: indexes 10 and 15 average to 12.
			PublisherManager.Instance().myPub.averageBookIndex=total/PublisherManager.Instance().myPub.bookList.Count;
		}

		total=0;
	}
	public void DayReset()
	{

	}

	/// <summary>
	/// Rolls today's sales into the month totals and zeroes the daily counters. CheckMonthly
	/// archives and clears the month totals.
	/// </summary>
	public void CheckSales()
	{
		pub.bookSaleVolMonth+=pub.bookSaleVolDay;
		pub.bookSaleVolDay=0;
		pub.bookSaleMoneyMonth+=pub.bookSaleMoneyDay;
		pub.bookSaleMoneyDay=0;
	}

	/// <summary>
	/// Week w covers daily keys 7w − 6 through 7w, so week 2 sums days 8 to 14. Missing days are
	/// first stored as 0, so the sums below can read all seven keys.
	/// </summary>
	public void CheckWeekly()
	{
		if(pub.bookList.Count>0)
		{
			foreach(Book b in pub.bookList)
			{
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7-6))
				{
					b.DailySalesBS[gameWeekRecord*7-6]=0;
				}
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7-5))
				{
					b.DailySalesBS[gameWeekRecord*7-5]=0;
				}
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7-4))
				{
					b.DailySalesBS[gameWeekRecord*7-4]=0;
				}
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7-3))
				{
					b.DailySalesBS[gameWeekRecord*7-3]=0;
				}
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7-2))
				{
					b.DailySalesBS[gameWeekRecord*7-2]=0;
				}
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7-1))
				{
					b.DailySalesBS[gameWeekRecord*7-1]=0;
				}
				if(!b.DailySalesBS.ContainsKey(gameWeekRecord*7))
				{
					b.DailySalesBS[gameWeekRecord*7]=0;
				}

				if(!b.DailySales.ContainsKey(gameWeekRecord*7-6))
				{
					b.DailySales[gameWeekRecord*7-6]=0;
				}
				if(!b.DailySales.ContainsKey(gameWeekRecord*7-5))
				{
					b.DailySales[gameWeekRecord*7-5]=0;
				}
				if(!b.DailySales.ContainsKey(gameWeekRecord*7-4))
				{
					b.DailySales[gameWeekRecord*7-4]=0;
				}
				if(!b.DailySales.ContainsKey(gameWeekRecord*7-3))
				{
					b.DailySales[gameWeekRecord*7-3]=0;
				}
				if(!b.DailySales.ContainsKey(gameWeekRecord*7-2))
				{
					b.DailySales[gameWeekRecord*7-2]=0;
				}
				if(!b.DailySales.ContainsKey(gameWeekRecord*7-1))
				{
					b.DailySales[gameWeekRecord*7-1]=0;
				}
				if(!b.DailySales.ContainsKey(gameWeekRecord*7))
				{
					b.DailySales[gameWeekRecord*7]=0;
				}


				b.WeeklySalesBS[gameWeekRecord]=b.DailySalesBS[gameWeekRecord*7-6]
				+b.DailySalesBS[gameWeekRecord*7-5]
				+b.DailySalesBS[gameWeekRecord*7-4]
				+b.DailySalesBS[gameWeekRecord*7-3]
				+b.DailySalesBS[gameWeekRecord*7-2]
				+b.DailySalesBS[gameWeekRecord*7-1]
				+b.DailySalesBS[gameWeekRecord*7];
				Debug.Log(b.Name+"'s weekly sales is "+b.WeeklySalesBS[gameWeekRecord]);

				b.WeeklySales[gameWeekRecord]=b.DailySales[gameWeekRecord*7-6]
				+b.DailySales[gameWeekRecord*7-5]
				+b.DailySales[gameWeekRecord*7-4]
				+b.DailySales[gameWeekRecord*7-3]
				+b.DailySales[gameWeekRecord*7-2]
				+b.DailySales[gameWeekRecord*7-1]
				+b.DailySales[gameWeekRecord*7];
			}
		}
		// Moving gameWeekRecord forward makes the next call sum the following seven days.
		gameWeek++;
		gameWeekRecord++;
		Debug.Log("game week is "+gameWeekRecord);
	}
	
	/// <summary>
	/// The order matters here. Staff capacity resets unless card 1 is active, so that card's boost
	/// survives the month change. Month sales are archived under gameMonth before the counters
	/// clear. Each book's royalty is checked. Storage, payroll and office costs are charged with
	/// any costReduction percentage. Finally the month advances.
	/// </summary>
	public void CheckMonthly()
	{	
		if(!pub.strCard[1].used)
		{
			ResetStaff();
		}
		if(pub.usedBookDisposal)
		{
			pub.usedBookDisposal=false;
		}
		pub.MonthlySalesVol.Add(gameMonth, pub.bookSaleVolMonth);
		pub.MonthlySalesVolMoney.Add(gameMonth, pub.bookSaleMoneyMonth);
		if(pub.bookSaleVolMonth>pub.highBookSaleMonth)
		{
			pub.highBookSaleMonth = pub.bookSaleVolMonth;
		}

		pub.bookSaleVolMonth=0;
		pub.bookSaleMoneyMonth=0;
		foreach(Book book in pub.bookList)
		{
			book.MonthlySales[gameMonth] = book.salesVolPubMonth;
			if(book.salesVolPubMonth > book.highSalesVolMonth)
			{
				book.highSalesVolMonth = book.salesVolPubMonth;
			}

			book.salesVolPubMonth=0;

			book.MonthlySalesBS[gameMonth] = book.salesVolBSMonth;
			book.salesVolBSMonth=0;
			CheckRoyalty(book);
		}
		int storage=pub.storageCostPerBook * pub.bookStock;
		if(pub.costReduction!=0)
		{
			// The reduction is an integer percentage. Storage per book 10 with 5000 books gives
			// 50000, and a 20% reduction leaves 40000.
			storage-=(storage*pub.costReduction)/100;
			MsgWindow.SystemMsg(gmstr[3],msgType.events);
		}
		
		pub.cash-=storage;
		pub.storageCostTotal+=(storage);

		if(GameManager.Instance().lang==Language.Korean)
		{
			MsgWindow.SystemMsg("책 보관창고비로 "+storage+"원을 지불했습니다.(권당"+pub.storageCostPerBook+"원)",msgType.etc);
		}
		else if(GameManager.Instance().lang==Language.English)
		{
			MsgWindow.SystemMsg("For book's storage costs, "+storage+" won was paid out.(Per 1 book, "+pub.storageCostPerBook+" won)",msgType.etc);
		}
		else
		{
			MsgWindow.SystemMsg("支付书籍的库存费用"+storage+"元。(每本"+pub.storageCostPerBook+"元)",msgType.etc);
		}

		if(pub.totalStaffNum!=0)
		{
			// Accumulated staff days times the daily cost. Three staff over a 30-day month give 90
			// × staffCostPerDay.
			int staffCost=pub.totalStaffWorkDayUnpaid*pub.staffCostPerDay;
			pub.totalStaffWorkDayUnpaid=0;
			if(pub.costReduction!=0)
			{
				staffCost-=(staffCost*pub.costReduction)/100;
				MsgWindow.SystemMsg(gmstr[3],msgType.events);
			}
			
			pub.cash-=staffCost;
			if(GameManager.Instance().lang==Language.Korean)
			{
				MsgWindow.SystemMsg("직원 인건비로 "+GameManager.Instance().ReturnSimpleStr(staffCost)+"원을 지불했습니다.",msgType.etc);
			}
			else if(GameManager.Instance().lang==Language.English)
			{
				MsgWindow.SystemMsg("For payroll costs, "+GameManager.Instance().ReturnSimpleStr(staffCost)+" won was paid out.",msgType.etc);
			}
			else
			{
				MsgWindow.SystemMsg("支付员工工资"+GameManager.Instance().ReturnSimpleStr(staffCost)+"元。",msgType.etc);
			}
		}

		int officeCost=pub.officeCostMonthly;
		if(pub.costReduction!=0)
		{
			officeCost-=(officeCost*pub.costReduction)/100;
			MsgWindow.SystemMsg(gmstr[3],msgType.events);
		}
		pub.cash-=officeCost;
		pub.officeCostTotal+=officeCost;
		if(GameManager.Instance().lang==Language.Korean)
		{
			MsgWindow.SystemMsg("사무실 임대 및 운영비로 "+GameManager.Instance().ReturnSimpleStr(officeCost)+"원을 지불했습니다.",msgType.etc);
		}
		else if(GameManager.Instance().lang==Language.English)
		{
			MsgWindow.SystemMsg("For office's rental and operating costs"+GameManager.Instance().ReturnSimpleStr(officeCost)+" won was paid out.",msgType.etc);
		}
		else
		{
			MsgWindow.SystemMsg("支付办公室租赁和行政费用"+GameManager.Instance().ReturnSimpleStr(officeCost)+"元。",msgType.etc);
		}

		// Fires one month before the clear check. A clearReqDay of 360 triggers the notice at
		// gameMonth 11.
		if(gameMonth*30==GameManager.Instance().clearReqDay-30)
		{
			MsgWindow.SystemMsg(gmstr[4],msgType.etc);
		}

		// In the free version, reaching freeVerGameMonth shows the message and switches the game
		// to GameOver.
		if(GameManager.Instance().freeVersion&&gameMonth==GameManager.Instance().freeVerGameMonth)
		{
			SubWindow.Instance().PopupMsgGoToMain(gmstr[5]);
			GameManager.Instance().ChangeGameState(GameState.GameOver);
		}
		Debug.Log("check monthly called, cur month is "+gameMonth);
		gameDay=1;
		gameMonth++;
		gameMonthRecord++;
	}

	/// <summary>
	/// Base monthly capacity is one unit per editor, designer and salesperson, and five per admin
	/// staff member.
	/// </summary>
	public void ResetStaff()
	{
		pub.totalEditorCur=pub.editStaffNum*1;
		pub.totalDesignCur=pub.designStaffNum*1;
		pub.totalAdminCur=pub.adminStaffNum*5;
		pub.totalSalesCur=pub.salesStaffNum*1;
	}
	
	/// <summary>
	/// Steps the weekday forward one day, with Sunday wrapping to Monday. Weekdays run separately
	/// from the 30-day months, so a month can start on any weekday.
	/// </summary>
	public void NextDate()
	{
		switch(todayDate)
		{
		case Date.monday:
			todayDate=Date.tuesday;
			todayDateStr="Tue";
			todayDateStrKor="화요일";
			break;
		case Date.tuesday:
			todayDate=Date.wednesday;
			todayDateStr="Wed";
			todayDateStrKor="수요일";
			break;
		case Date.wednesday:
			todayDate=Date.thursday;
			todayDateStr="Thu";
			todayDateStrKor="목요일";
			break;
		case Date.thursday:
			todayDate=Date.friday;
			todayDateStr="Fri";
			todayDateStrKor="금요일";
			break;
		case Date.friday:
			todayDate=Date.saturday;
			todayDateStr="Sat";
			todayDateStrKor="토요일";
			break;
		case Date.saturday:
			todayDate=Date.sunday;
			todayDateStr="Sun";
			todayDateStrKor="일요일";
			break;
		case Date.sunday:
			todayDate=Date.monday;
			todayDateStr="Mon";
			todayDateStrKor="월요일";
			break;	
		}
	}
}

/// <summary>
/// Declared in the order NextDate cycles through.
/// </summary>
public enum Date { monday, tuesday, wednesday, thursday, friday, saturday, sunday }
