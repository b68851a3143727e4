/*
 * Draws sales charts for the player's publisher with Orthello chart elements and an immediate-mode
 * GUI that moves between pages. StartChart fills ten periods for up to five books from the
 * publisher's book list. EachBookSales fills ten periods with two series for one book. Both write
 * their data, labels and a scaled axis maximum into the shared `chart` field, refresh it, and
 * tween it into view unless justRefresh is set. OnGUI buttons change pageNum, periodPage or the
 * period and then call those methods again with justRefresh true; PutAwayChart resets paging and
 * tweens the chart away. SetLang must run, as Start does, before any gmstr label is read.
 */
using UnityEngine;

public class ChartManager : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake; a later copy on another GameObject destroys its own GameObject.
	/// </summary>
	private static ChartManager instance;
	public OTBarChartElement barChart;
	public OTLineChartElement lineChart;
	/// <summary>
	/// Whichever of barChart or lineChart the last call chose; refresh, both tweens and
	/// PutAwayChart act on it, so it must be assigned before PutAwayChart runs.
	/// </summary>
	private OTDataChartElement chart;
	[SerializeField]
	private Publisher pub;
	
	/// <summary>
	/// Read only by LoadData; 1 picks the first demo set and any other value picks the second.
	/// </summary>
	private int dataset = 2;
	
	/// <summary>
	/// StartChart uses 50 entries, five per period at (period offset * 5 + book slot);
	/// EachBookSales uses 20, two per period.
	/// </summary>
	public float[] msForChart;
	public string[] bnForChart;

	/// <summary>
	/// One-based page of five books; page 2 covers bookList indices 5 to 9.
	/// </summary>
	private int pageNum = 1;

	public int absMaxValue = 1000000;
	/// <summary>
	/// Holds the scaled maximum only during a draw and is reset to absMaxValue after each refresh.
	/// </summary>
	private int setMaxValue;

	/// <summary>
	/// Set together with chartOpened when a chart opens and cleared in PutAwayChart.
	/// </summary>
	public static bool chartOn;

	private string curType;
	private string curPeriod;
	/// <summary>
	/// True while redrawing a chart that is already shown, so the move-in tween is skipped; cleared
	/// by PutAwayChart.
	/// </summary>
	private bool justRefresh;
	
	/// <summary>
	/// Zero-based block of ten periods; page 1 covers periods 11 to 20.
	/// </summary>
	private int periodPage;

	private bool eachBookChart;
	private Book curBook;

	public string eachBookType;
	
	public Vector3 chartPos;
	
		
	public GUISkin gskin;

	/// <summary>
	/// Gates every button drawn in OnGUI.
	/// </summary>
	public static bool chartOpened;

	/// <summary>
	/// Filled by SetLang; each language table below has 18 entries in the same index order.
	/// </summary>
	private string[] gmstr = new string[18];
				
	private string[] gmKor = new string[] {"월별 판매량",
											"주별 판매량",
											"월",
											"주",
											"일",
											"서점에서 독자들에게 판매한 수량",
											"서점에서 출판사에게 주문한 수량",
											"의 판매량 및 주문량",
											"책 선택으로 돌아가기",
											"이전 도서",
											"다음 도서",
											"일별",
											"주별",
											"월별",
											"표시기간 : ",
											"이전 시기",
											"다음 시기",
											"창닫기"
				};
				
	private string[] gmEng = new string[] {"Monthly sales",
											"Weekly sales",
											"Month",
											"Week",
											"Day",
											"Sales volume bookstore sold to customer",
											"Order quantity from bookstore to publisher",
											"'s sales, order",
											"Return to selecting book",
											"Previous Book",
											"Next Book",
											"Daily",
											"Weekly",
											"Monthly",
											"Period : ",
											"Previous time",
											"Next time",
											"Close"
				};
				
	private string[] gmChi = new string[] {"每月销售量",
											"每周销售量",
											"月",
											"周",
											"天",
											"图书是经过书店卖给读者的。",
											"书店发来的订单数量",
											"的销售量,订单",
											"返回到选择的图书",
											"上一本书",
											"下一本书",
											"每天",
											"每周",
											"每月",
											"时间: ",
											"上一个时间",
											"下一个时间",
											"关闭"
				};
	
	/// <summary>
	/// Copies the table for the current language into gmstr. A language outside these three cases
	/// leaves gmstr as it was, which is all nulls before the first call.
	/// </summary>
	public void SetLang() {
		switch(GameManager.Instance().lang) {
		case Language.Korean:
			for(int i = 0; i < gmKor.Length; i++) {
				gmstr[i] = gmKor[i];
			}
			break;
		case Language.English:
			for(int i = 0; i < gmEng.Length; i++) {
				gmstr[i] = gmEng[i];
			}
			break;
		case Language.Chinese:
			for(int i = 0; i < gmChi.Length; i++) {
				gmstr[i] = gmChi[i];
			}
			break;
		}
	}				
	
	public static ChartManager Instance() {
		return instance;
	}
	
	/// <summary>
	/// The first instance claims the static slot, and duplicates are removed with their GameObject.
	/// </summary>
	void Awake() {
		if(instance == null) {
			instance = this;
		}
		else if(instance != null) {
			if(instance.gameObject != this.gameObject) {
				Destroy(this.gameObject);
			}
		}
	}


	// Use this for initialization
	void Start () {
		pub = PublisherManager.Instance().myPub;
		// Starts the axis maximum at the fixed ceiling until a draw replaces it.
		setMaxValue = absMaxValue;
		SetLang();
	}
	
	
	/// <summary>
	/// type "line" or "bar" picks the chart, and any other value keeps the previous one. Only
	/// "month" and "week" fill new data; any other period refreshes whatever the chart already
	/// holds.
	/// </summary>
	public void StartChart(string type, string period) {
		
		Debug.Log("period page is " + periodPage);
		
		BookMakeLine.Instance().DisableAll();
		
		chartOpened = true;
		
		curType = type;
		curPeriod = period;
		chartOn = true;
		
		GameManager.Instance().savOptHelp.SetActive(false);		
		
		if(type == "line") chart = lineChart;
		else if(type == "bar") chart = barChart;
		
	 	if(period == "month") {
		
			msForChart = new float[50];
			bnForChart = new string[5];		
			// Example: with periodPage 1 and pageNum 2, i runs 11 to 20 and j maps to books 5 to
			// 9, so period 13 for slot 2 lands at (13 - 1 - 10) * 5 + 2 = 12.
			for(int i = 1 + (periodPage * 10); i <= 10 + (periodPage * 10); i++) {
				for(int j = 0; j < 5; j++) {
					int bookIndex = j + ((pageNum - 1) * 5);
					// Slots for books past the end of the list keep the 0 of the new array, and a
					// period with no key is written as 0.
					if(pub.bookList.Count > bookIndex) {
						Book book = pub.bookList[bookIndex];
						if(book.MonthlySalesBS.ContainsKey(i))
							msForChart[((i - 1 - (periodPage * 10)) * 5) + j] = book.MonthlySalesBS[i];
						else
							msForChart[((i - 1 - (periodPage * 10)) * 5) + j] = 0;
					}
				}
			}
			// Names of missing books become empty so the five legend entries stay aligned with the
			// data columns.
			for(int j = 0; j < 5; j++) {
				int bookIndex = j + ((pageNum - 1) * 5);
				if(pub.bookList.Count > bookIndex)
					bnForChart[j] = pub.bookList[bookIndex].Name;
				else
					bnForChart[j] = "";
			}
		
			chart.title = gmstr[0];
			chart.subTitle = gmstr[2];
			chart.chartData = msForChart;
			// The items name the periods that periodPage shows, 11 to 20 on its second page.
			chart.chartItems = new string[10];
			for(int i = 0; i < 10; i++) chart.chartItems[i] = "" + (periodPage * 10 + i + 1);
			chart.chartSubItems = bnForChart;
			
			
			int maxChartVal = (int)msForChart[0];
			int minChartVal = (int)msForChart[0];
			
			foreach(float value in msForChart) {
				if(value > maxChartVal) maxChartVal = (int)value;
				if(value < minChartVal) minChartVal = (int)value;
			}
			
			// The axis top is 130% of the largest value, truncated to an int: a maximum of 200
			// gives 260. When every value is 0 the axis falls back to 100 so it still has height.
			if(maxChartVal != 0) {
				 setMaxValue = (int)(maxChartVal * 1.3f);
				 chart.dataSettings.dataMax = setMaxValue;
				 chart.dataSettings.dataDivisions = 10f;
			}
			else {
				chart.dataSettings.dataMax = 100f;
				chart.dataSettings.dataDivisions = 10f;
			}
			
		}
		else if(period == "week") {
			
			msForChart = new float[50];
			bnForChart = new string[5];		
			
			for(int i = 1 + (periodPage * 10); i <= 10 + (periodPage * 10); i++) {
				for(int j = 0; j < 5; j++) {
					int bookIndex = j + ((pageNum - 1) * 5);
					if(pub.bookList.Count > bookIndex) {
						Book book = pub.bookList[bookIndex];
						if(book.WeeklySalesBS.ContainsKey(i))
							msForChart[((i - 1 - (periodPage * 10)) * 5) + j] = book.WeeklySalesBS[i];
						else
							msForChart[((i - 1 - (periodPage * 10)) * 5) + j] = 0;
					}
				}
			}
			for(int j = 0; j < 5; j++) {
				int bookIndex = j + ((pageNum - 1) * 5);
				if(pub.bookList.Count > bookIndex)
					bnForChart[j] = pub.bookList[bookIndex].Name;
				else
					bnForChart[j] = "";
			}
			
			
			chart.title = gmstr[1];
			chart.subTitle = gmstr[3];
			chart.chartData = msForChart;
			// The items name the periods that periodPage shows, 11 to 20 on its second page.
			chart.chartItems = new string[10];
			for(int i = 0; i < 10; i++) chart.chartItems[i] = "" + (periodPage * 10 + i + 1);
			chart.chartSubItems = bnForChart;
			
			
			int maxChartVal = (int)msForChart[0];
			int minChartVal = (int)msForChart[0];
			
			foreach(float value in msForChart) {
				if(value > maxChartVal) maxChartVal = (int)value;
				if(value < minChartVal) minChartVal = (int)value;
			}
			
			if(maxChartVal != 0) {
				 setMaxValue = (int)(maxChartVal * 1.3f);
				 chart.dataSettings.dataMax = setMaxValue;
				 chart.dataSettings.dataDivisions = 10f;
			}
			else {
				chart.dataSettings.dataMax = 100f;
				chart.dataSettings.dataDivisions = 10f;
			}
			
		}
		
		// Keeps a zero axis height from reaching Refresh.
		if(chart.dataSettings.dataMax == 0)	chart.dataSettings.dataMax = 100f;
		
		chart.dataSettings.dataMin = 0;
		chart.Refresh();
		
		// Restores the ceiling so the next draw starts from it.
		setMaxValue = absMaxValue;
		
		// Only the first opening tweens the chart to chartPos; paging and period changes set
		// justRefresh and redraw in place.
		if(!justRefresh) {
		 MovingChartToMain();
		}

	}
	
	/// <summary>
	/// Always uses the bar chart. For period offset k = i - 1 - periodPage * 10, slot 2k takes the
	/// BS dictionary value and slot 2k + 1 the plain one. Example: periodPage 0 and i = 3 fill
	/// slots 4 and 5. curBook and curPeriod are kept so OnGUI can redraw with the same book.
	/// </summary>
	public void EachBookSales(Book b, string period) {
		
		BookMakeLine.Instance().DisableAll();
		
		chartOpened = true;
		
		chartOn = true;
		
		GameManager.Instance().savOptHelp.SetActive(false);
		
		eachBookChart = true;
		
		chart = barChart;
		
		curBook = b;
		
		curPeriod = period;
		
		msForChart = new float[20];
		bnForChart = new string[2];
		
		for(int i = 1 + (periodPage * 10); i <= 10 + (periodPage * 10); i++) {
			
			// The switch runs once per period and sets the subtitle each time; an unknown period
			// leaves all 20 values at 0 and the subtitle unchanged.
			switch(period) {
				case "day" :
					if(b.DailySalesBS.ContainsKey(i))
						msForChart[(i - 1 - (periodPage * 10)) * 2] = b.DailySalesBS[i];
					else
						msForChart[(i - 1 - (periodPage * 10)) * 2] = 0;
				
					if(b.DailySales.ContainsKey(i)) 
						msForChart[((i - (periodPage * 10)) * 2) - 1] = b.DailySales[i];
					else
						msForChart[((i - (periodPage * 10)) * 2) - 1] = 0;
				
					chart.subTitle = gmstr[4];
					break;
				
				case "week" :
					if(b.WeeklySalesBS.ContainsKey(i))
						msForChart[(i - 1 - (periodPage * 10)) * 2] = b.WeeklySalesBS[i];
					else
						msForChart[(i - 1 - (periodPage * 10)) * 2] = 0;
				
					if(b.WeeklySales.ContainsKey(i)) 
						msForChart[((i - (periodPage * 10)) * 2) - 1] = b.WeeklySales[i];
					else
						msForChart[((i - (periodPage * 10)) * 2) - 1] = 0;
					
					chart.subTitle = gmstr[3];
					break;
					
				case "month" :
					if(b.MonthlySalesBS.ContainsKey(i))
						msForChart[(i - 1 - (periodPage * 10)) * 2] = b.MonthlySalesBS[i];
					else
						msForChart[(i - 1 - (periodPage * 10)) * 2] = 0;
						
					if(b.MonthlySales.ContainsKey(i)) 
						msForChart[((i - (periodPage * 10)) * 2) - 1] = b.MonthlySales[i];
					else
						msForChart[((i - (periodPage * 10)) * 2) - 1] = 0;
					
					chart.subTitle = gmstr[2];
					break;
			}
			
		}
		
		// Legend order matches the slot order: even slots hold the first series and odd slots the
		// second.
		bnForChart[0] = gmstr[5];
		bnForChart[1] = gmstr[6];
		

		chart.title = "" + b.Name + gmstr[7];
		chart.chartData = msForChart;
		chart.chartItems = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10"};
		chart.chartSubItems = bnForChart;
		
		int maxChartVal = (int)msForChart[0];
		int minChartVal = (int)msForChart[0];
			
		foreach(float value in msForChart) {
			if(value > maxChartVal) maxChartVal = (int)value;
			if(value < minChartVal) minChartVal = (int)value;
		}
		if(maxChartVal != 0) {
			 setMaxValue = (int)(maxChartVal * 1.3f);
			 chart.dataSettings.dataMax = setMaxValue;
			 chart.dataSettings.dataDivisions = 10f;
		}
		else {
			chart.dataSettings.dataMax = 100f;
			chart.dataSettings.dataDivisions = 10f;
		}	
		
		if(chart.dataSettings.dataMax == 0)	chart.dataSettings.dataMax = 100f;
		
		chart.dataSettings.dataMin = 0;
		chart.Refresh();
		setMaxValue = absMaxValue;
		
		if(!justRefresh) {
			MovingChartToMain();
		}
	}
	
	/// <summary>
	/// Moves every GameObject tagged "Line" to one fixed world position.
	/// </summary>
	public void adjustLinePos() {
		GameObject[] lines = GameObject.FindGameObjectsWithTag("Line");
		foreach(GameObject line in lines) {
			line.transform.position = new Vector3(-40f, 20f, 0f);
		}
	}
	
	/// <summary>
	/// Tweens the chart transform to chartPos over 0.8 seconds with circular ease-in-out.
	/// </summary>
	public void MovingChartToMain() {
		
		OTEase curEase = OTEasing.CircInOut;
		
		float inTime = 0.8f;
		
		new OTTween(chart.gameObject.transform, inTime, curEase).Tween("position", chartPos);
	}
	
	/// <summary>
	/// Shows the bar chart with LoadData's demo values rather than publisher data.
	/// </summary>
	public void CallChart() {		
		chart = barChart;
		LoadData();		
	}
	
	/// <summary>
	/// Resets both page counters so the next chart opens on the first books and the first period
	/// block, then tweens the chart to a fixed position at y 2000 and re-enables the book lines.
	/// </summary>
	public void PutAwayChart() {
		chartOpened = false;
		chartOn = false;
		GameManager.Instance().savOptHelp.SetActive(true);
		eachBookChart = false;
		pageNum = 1;
		periodPage = 0;
		
		OTEase curEase = OTEasing.CircInOut;
		
		float inTime = 0.8f;
		
		new OTTween(chart.gameObject.transform, inTime, curEase).Tween("position", new Vector3(323f, 2000f, 88f));
		
		
		justRefresh = false;
		
		BookMakeLine.Instance().EnableAll();
	}
	
	
	/// <summary>
	/// Fills fixed demo values by dataset, refreshes, and tweens the chart to its own fixed
	/// position rather than chartPos.
	/// </summary>
	private void LoadData() {
		
		if(dataset == 1) {
			chart.title = "Demo | Orthello " + ((chart == barChart)? "Bar" : "Line") + " Chart Element";
	    	chart.chartData = new float[] { 500, 1000, 2000, 3000, 4000, 5000 };
	    	chart.chartItems = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
		    chart.chartSubItems = new string[] { "웹사이트", "Store" };
		}
		else {							   
			chart.title = "Demo | Orthello " + ((chart == barChart)? "Bar" : "Line") + " Chart Element";
		    chart.chartData = new float[] { 5000, 10000, 20000, 30000, 40000, 50000, 23000, 27000 };
		    chart.chartItems = new string[] { "Website", "Store" };
		    chart.chartSubItems = new string[] { "2005", "2006", "2007", "2008", "2009", "2010" };
		}
		
		chart.Refresh();
		OTEase curEase = OTEasing.CircInOut;
		
		float inTime = 0.8f;
		
		new OTTween(chart.gameObject.transform, inTime, curEase).Tween("position", new Vector3(405f, 619f, 88f));
	}
	
	
	/// <summary>
	/// Period page chosen by SetDefaultPeriod; it keeps its last value when another period is
	/// passed in.
	/// </summary>
	private int defaultPage;
	private string dayStr;
	/// <summary>
	/// Range text shown under the single-book chart, rebuilt whenever periodPage or the period
	/// changes.
	/// </summary>
	private string showPeriod;
	
	/// <summary>
	/// Jumps to the period page holding the current game day. Day 25 gives page 25 / 10 = 2, shown
	/// as "21 ~ 30" plus the day label. Only "day" sets defaultPage; any other period reuses the
	/// previous value.
	/// </summary>
	public void SetDefaultPeriod(string period) {
	 	switch(period) {
		  	case "day": defaultPage = TimeManager.Instance().gameDayRecord / 10;break;
		}
		periodPage = defaultPage;
		Debug.Log("periodPage is " + periodPage);
		dayStr = gmstr[4];
		showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
	}

	
	public GUIStyle labelStyle1;
	
	/// <summary>
	/// Redraws the buttons every frame while chartOpened is true: book paging for the multi-book
	/// chart, or period switching for the single-book chart, followed by the period paging and
	/// close buttons. Sizes scale with the screen, and button heights use Screen.width.
	/// </summary>
	void OnGUI() {
		
		GUI.skin = gskin;
		
		if(chartOpened) {
			
			if(!eachBookChart) {
			 if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.84f, Screen.width*0.25f, Screen.width*0.08f), gmstr[8])) {
				PutAwayChart();
				// After the chart is put away, the flag reopens the info window.
				SubWindow2.Instance().openInfoWin = true;
			 }
			 if(GUI.Button(new Rect(Screen.width*0.2f, Screen.height*0.77f, Screen.width*0.17f, Screen.width*0.1f), gmstr[9])) {
			 	// pageNum never drops below 1.
			 	if(pageNum > 1) {
				 pageNum--;
				 justRefresh = true;
				 StartChart(curType, curPeriod);
				}
			 }
			 if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.77f, Screen.width*0.17f, Screen.width*0.1f), gmstr[10])) {
				// Advancing is allowed while books lie past this page. With 7 books, page 2 can be
				// reached and page 3 cannot.
				if(pageNum * 5 < pub.bookList.Count) {
				 pageNum++;
				 justRefresh = true;
				 StartChart(curType, curPeriod);
				}
			 }
			}
			else {
				if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.73f, Screen.width*0.25f, Screen.width*0.1f), gmstr[8])) {
				PutAwayChart();
				SubWindow2.Instance().openInfoWin = true;
				}
				// The period buttons keep periodPage and redraw; EachBookSales stores the new
				// curPeriod, so later period paging reads the matching record.
				if(GUI.Button(new Rect(Screen.width*0.2f, Screen.height*0.8f, Screen.width*0.15f, Screen.width*0.1f), gmstr[11])) {
				justRefresh = true;
				
				EachBookSales(curBook, "day");
				dayStr = gmstr[4];
				showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
				}
				if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.8f, Screen.width*0.15f, Screen.width*0.1f), gmstr[12])) {
				
				justRefresh = true;
				
				EachBookSales(curBook, "week");
				dayStr = gmstr[3];
				showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
				}
				if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.8f, Screen.width*0.15f, Screen.width*0.1f), gmstr[13])) {
				
				justRefresh = true;
				
				EachBookSales(curBook, "month");
				dayStr = gmstr[2];
				showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
				}
				GUI.Label(new Rect(Screen.width*0.52f, Screen.height*0.63f, Screen.width*0.6f, 70f), gmstr[14]+showPeriod, labelStyle1);
			}
			
			
			// periodPage stops at 0, and the redraw goes to whichever chart mode is active.
			if(GUI.Button(new Rect(Screen.width*0.2f, Screen.height*0.9f, Screen.width*0.17f, Screen.width*0.1f), gmstr[15])) {
				if(periodPage > 0) {
				 periodPage--;
				 justRefresh = true;
				 
				 if(!eachBookChart) {
					StartChart(curType, curPeriod);
				 }
				 else if(eachBookChart) {
					EachBookSales(curBook, curPeriod);
				 }
				 showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
				}
			}
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.9f, Screen.width*0.17f, Screen.width*0.1f), gmstr[16])) {
				
				
				// periodPage advances only while it is below record / 10. With gameDayRecord 25
				// the limit is 2, so pages 0 to 2 (days 1 to 30) can be reached.
				if(curPeriod == "day") {
				if(periodPage < TimeManager.Instance().gameDayRecord / 10) {
					 periodPage++;
					 justRefresh = true;
				 
					 if(!eachBookChart) {
						StartChart(curType, curPeriod);
					 }
					 else if(eachBookChart) {
						EachBookSales(curBook, curPeriod);
					 }
					 showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
				 }
				}
				// Weeks use gameWeekRecord as the limit.
				if(curPeriod == "week" ) {
				if(periodPage < TimeManager.Instance().gameWeekRecord / 10) {
					 periodPage++;
					 justRefresh = true;
				 
					 if(!eachBookChart) {
						StartChart(curType, curPeriod);
					 }
					 else if(eachBookChart) {
						EachBookSales(curBook, curPeriod);
					 }
					 showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
					}
				}
				// Months use gameMonthRecord as the limit.
				if(curPeriod == "month") {
				if(periodPage < TimeManager.Instance().gameMonthRecord / 10) {
					 periodPage++;
					 justRefresh = true;
				 
					 if(!eachBookChart) {
						StartChart(curType, curPeriod);
					 }
					 else if(eachBookChart) {
						EachBookSales(curBook, curPeriod);
					 }
					 showPeriod = ""+(periodPage*10+1)+" ~ "+((periodPage+1)*10)+""+dayStr;
					}
				}	
			}
			
			// Closes from either chart mode.
			if(GUI.Button(new Rect(Screen.width*0.8f, Screen.height*0.9f, Screen.width*0.15f, Screen.width*0.1f), gmstr[17])) {
				PutAwayChart();
				chartOpened = false;
			}
		}

	}
	
}
