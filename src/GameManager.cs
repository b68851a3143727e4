/*
 * Runs the publishing game's top-level flow as a single scene-wide manager. Unity's Start picks
 * the language table, lays out the screen for the device and then opens the title menu or starts
 * play at once. Update checks the static GameState each frame: only Playing advances the game
 * clock, refreshes the status window and animates the player image. Save and load progress comes
 * in through a static serializer callback that reads the shared static message table. The same
 * manager formats money in eok/man units, checks the cash and day goals for clear or game over,
 * grants the fifteen achievement rewards and keeps high-score records in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;
using System.Collections.Generic;

public class GameManager : MonoBehaviour { // adjust screen position in here.
	
	/// <summary>
	/// Active-language message table with nine slots, filled by SetLang from gmKor, gmEng or gmChi.
	/// It is static so the static serializer callback can read it. Slots hold, in order: load done,
	/// saved, game over, clear, loan left, the eok unit, the man unit, the new-record suffix and
	/// the quit prompt. Every entry is null until SetLang runs in Start.
	/// </summary>
	static string[] gmstr = new string[9]; 
	
	public bool nowDevelop; // developer mode on off
	
	public bool noTitle; // ignore title screen and starts right away
	
	public bool instantStory; // skip first story screen
	
	public bool ezguiStory;
	
	public bool ezguiTutorial;
	
	public bool ezguiStatus;
	
	public bool ezguiBookMake;
	
	public bool fastStart;
	
	/// <summary>
	/// When true, CheckAchieve returns at once and Start leaves demoMark shown.
	/// </summary>
	public bool freeVersion = false;
	public int freeVerGameMonth = 5;
	
	public int autoSaveInterval = 3; // autosaving interval in game-month. 
	
	public int adsBonusBoostProb = 10;
	
	public bool canPlayAfterEnd;
	
	// language setting, language related to count currency should be adjust in code
	public Language lang;
	
	/// <summary>
	/// Scale factor for images drawn at a 2.3 resolution, readable from any script without an
	/// instance.
	/// </summary>
	static public float fulladj = 2.3f; // most images are ran in 2.3 resol, adjust to fit real resol
	
	// just singleton, also for using on other scripts
	private static GameManager instance;
	
	public Color picker;  // test color. for coding
	
	// To use this class easily, it is a static variable
	public static GameState State;
	
	public int initialCash; // initial base cash val
	
	public int staffCost = 2500000; // Salary paid to non primary staffs
	
	public int designStaffDiscount = 2000000; // Discount of designer staffs
	public int designStaffFameBonus; // bonus fame provided to pub for every month having designer staff
	
	public int adminStaffManiaBonus; // bonus mania provided to pub for every month having administrator staff
	
	public int genStage2Point = 5000; // popularity point for generation change, minimal point for stage2
	public int genStage3Point = 20000; // popularity point for generation change, for stage3
	
	public int stage2AdsDevide = 3;
	public int stage3AdsDevide = 6; 
	
	/// <summary>
	/// Fame steps for the book-requirement levels; the current step is held in curFameLevel.
	/// </summary>
	public int[] bookReqFameInterval;
	public int curFameLevel = 1;
	
	public int dayToCompen = 6; // day to compensate tempDayCount at monthly evaluation
	
	public int deliveryFee = 5000; // delivery fee to bookstores for each book
	
	public int autoDealCostPerBook = 200; // auto dealing cost, paid at the end of game day.
	
	public int getFamePoint = 70; // fake popularity point giving randomly
	
	public int clearReqDay = 360; // game clear requirement : pass 1 year
		
	public int clearReqMonth = 18; // game clear requirement : accumulate 1.5 year
	
	/// <summary>
	/// Held as long because 20,000,000,000 is beyond int range. CheckClear and achievement 14
	/// compare cash against it.
	/// </summary>
	public long clearCash = 20000000000; // games clear requirement : cash of 20 billion won
			
	/// <summary>
	/// Korean message table. Its order must match gmstr's slot order, and each language table needs
	/// at least as many entries as gmstr, or SetLang's copy loop would index past the end of gmstr.
	/// </summary>
	private string[] gmKor = new string[9] {
		"로딩이 완료되었습니다.",
		"게임이 저장되었습니다.",
		"게임 목표를 달성하지 못하였습니다. 다음에 새로 도전해 주세요. 게임이 종료됩니다.",
		"게임 목표를 달성했습니다! 계속 플레이 하시겠습니까?(예기치않은 오류발생 가능하므로 비권장사항)",
		"자산은 게임 목표치를 달성했으나 대출금이 남아있습니다. 대출 상환을 해야 게임 클리어로 인정됩니다.",
		"억",
		"만",
		"일 만에 클리어! 게임 목표 달성 최단기간 기록을 경신했습니다!",
		"정말 게임을 끝내시겠습니까?"
	};
	
	private string[] gmEng = new string[9] {
		"Loading completed.",
		"Game saved.",
		"You didn't cleared game's goal. Try again at next time. Game ends.",
		"You achieved game's goal! Will you play continuously?(We can't guarantee there is no unexpected error when continue)",
		"You achieved game's goal but you have remaining loan. You should pay back all loans to clear game.",
		"eok",
		"man",
		"days taken at game clearing! Your record is new record!",
		"Do you really want to quit game?"
	};
	
	private string[] gmChi = new string[9] {
		"载入完成",
		"保存",
		"游戏结束。你没有达标。再试一次",
		"你已达标！要重玩一遍吗? (如重玩遇到问题，请关注微博“JZ工作室”向我们反馈问题)",
		"你达标了，但是贷款没有还清。你必须还清所有贷款才能完成任务",
		"亿",
		"万",
		"天达标！新记录诞生啦！",
		"确认退出游戏吗？"
	};
	
	/// <summary>
	/// Popup window cached in Start and used by RewardAchieve. Other methods call
	/// SubWindow.Instance() directly.
	/// </summary>
	private SubWindow sub;
	
	public string[] initTutMsg;
	
	public int msgFontSize;
	public int sysMsgSize;
	public int storyFontSize;
	public int statusFontSize;
	
	public Vector2 girlImgSize;
	public GUITexture girlImg;
	Rect girlSize;
	
	/// <summary>
	/// Set in AdjustScreen for narrow and wide screens. Nothing in this class ever sets them back
	/// to false.
	/// </summary>
	public static bool lowWidth;
	public static bool fullWidth;
	
	// player image animation
	public float imgChangeInterval = 0.2f;
	public float eyeChangeInterval = 1f;
	public float armSpeedChangeTime = 1f;
	public float eyeSpeedChangeTime = 7f;
	
	public Texture2D nightGirlImg;
	public Texture2D[] girlClosedEye;
	public Texture2D[] girlOpenedEye;
	
	// mIcon = emoticon while money, not image icon at the side of toolbar
	public float mIconMaxHeight = 80f;
	public float mIconSpeed = 60f;
	public float mIconBlurSpeed = 0.1f;
	public Texture2D moneyTex;
	public GUITexture moneyIcon;
	/// <summary>
	/// Inset of the rising money emoticon. ShowMoneyAnim rebuilds it each frame from mIconRise.
	/// </summary>
	Rect moneySize = new Rect(-61f, -29f, 110f, 110f);
	Color moneyC = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	float mIconRise = 0;
	float mIconAlpha = 0.5f;
	/// <summary>
	/// Starts the money animation when set. ShowMoneyAnim clears it once the icon has risen past
	/// mIconMaxHeight.
	/// </summary>
	public bool startMoneyAnimBool;
	
	/// <summary>
	/// Blocks the clear branch of CheckClear from running twice once the goal has been met.
	/// </summary>
	public bool gameCleared;
	public GameObject GotoMainBtn;
	/// <summary>
	/// Guards StartGame against a second press. ReturnToMain2 clears it so the title can start a
	/// game again.
	/// </summary>
	bool startPressed;
	
	// status window
	public GameObject ezStatusWin;
	public SpriteText cashText;
	public SpriteText monthText;
	public SpriteText dayText;
	public SpriteText timeTitleText;
	public SpriteText hourText;
	public SpriteText booknumText;
	public SpriteText fameText;
	public SpriteText maniaText;
	public SpriteText monthcostText;
	
	public UIButton TitleImage;
	public UIPanel panel;
	public bool showTutCheck;
	
	public GameObject statusWin;
	public GameObject officeWin;
	public GameObject playerImg;
	public GameObject mainBtns;
	public GameObject faxImg;
	public SpriteText testtext;
	public GameObject savOptHelp;
	/// <summary>
	/// Set by SetToInitial from the "First Run" PlayerPrefs key.
	/// </summary>
	bool firstRunning;
	
	public UIButton fax;
	public GameObject faxObj;
	public Vector3 somev;
	
	// variables for scoreboard & challenge system
	public int fastestDayToEnd = 0;
	public int dayToEnd = 0;
	public int highTotalSales = 0;
	public int highFame = 0;
	public int highMania = 0;
	
	/// <summary>
	/// achieveBool, achieveInt and rewardInt are parallel arrays indexed by achievement number 0 to
	/// 14. Each needs at least 15 entries, or CheckAchieve and RewardAchieve index out of range.
	/// </summary>
	public bool[] achieveBool;
	public int[] achieveInt;
	public int[] rewardInt;
	
	float StartTime;
	/// <summary>
	/// Grows by frame time while the state is GameClear.
	/// </summary>
	float EndTime;
	
	public OTSprite mainFrame;
	
	// Developer Local Variables
	
	public int testDay = 43;
	
	public int rtest1;
	public int rtest2;
	public int rtest3;
	
	
	
	//ui stuff
	public static bool nowload = false;
	public static bool nowsave = false;
	public static float progress = 0f;
	
	/// <summary>
	/// Set by the caller before a save so that a "Game saved" message shows when storing completes.
	/// It is cleared after that one message.
	/// </summary>
	public static bool SavebyBtn;
	
	public GameObject demoMark;
	
	public bool loadb1;
	public bool loadb2 = true;
	public bool loadb3;
	public bool loadb4 = true;	
	
	
	//events
	void OnEnable() {
    	// Subscribes the static progress handler. OnDisable removes it again, so a disabled or
    	// destroyed manager leaves no extra subscription behind.
    	LevelSerializer.Progress += HandleLevelSerializerProgress;
  	}

	void OnDisable() {
		LevelSerializer.Progress -= HandleLevelSerializerProgress;
	}

	/// <summary>
	/// Receives serializer progress for the "Loading" and "Storing" sections and mirrors it into
	/// the static nowload/nowsave/progress fields. A flag drops and a message shows only when
	/// complete is exactly 1. A load always reports completion; a save reports it only when
	/// SavebyBtn was set, and the handler then resets that flag.
	/// </summary>
	static void HandleLevelSerializerProgress(string section, float complete) {
		if (section == "Loading"){
			GameManager.nowload = true;
			GameManager.progress = complete;
			if (complete == 1 ){
				GameManager.nowload = false;
				MsgWindow.SystemMsg(gmstr[0], msgType.events);
			}
		}
		if (section == "Storing") {
			GameManager.nowsave = true;
			GameManager.progress = complete;
			if (complete == 1 ){
				GameManager.nowsave = false;
				if(GameManager.SavebyBtn){
					MsgWindow.SystemMsg(gmstr[1], msgType.events);
					GameManager.SavebyBtn = false;
				}
			}
		}
		Debug.Log(string.Format("Progress on {0} = {1:0.00%}", section, complete));
	}

	void OnGUI() {
		// Draws one IMGUI button per saved game listed under the current PlayerName. Clicking a
		// button loads that save.
		if (LevelSerializer.SavedGames.Count > 0)
		{
			foreach (var save in LevelSerializer.SavedGames[LevelSerializer.PlayerName])
			{
				if (GUILayout.Button(save.Caption))
				{
					save.Load();
				}
			}
		}
	}

	
	//normal unity stuff
	void OnLevelWasLoaded(int level) {
		if (level == 0) {
		}
	}
	void Awake() {
		// Keeps a single manager: a later copy destroys its own GameObject and returns, so the
		// first instance stays the one Instance() returns.
		if(instance != null && instance != this){
			Destroy(gameObject);
			return;
		}
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		// The order matters here. SetLang must fill gmstr before any message or money string is
		// built, and LoadHighStatics must run before any record comparison. During deserialization
		// the method stops before changing state, so the restored state is not overwritten.
		BookMarket.Instance().SetBooks();
		sub = SubWindow.Instance();
		
		AdjustScreen();
		
		StartTime =0;
		EndTime = 0;
		SetLang();
		if (!freeVersion) demoMark.SetActive(false);

		LoadHighStatics();
		
		if (LevelSerializer.IsDeserializing) {			
			return;
		}
		
		if(!noTitle){
			ChangeGameState(GameState.MainMenu);
		}
		else{ // skipping the title
			StartGame();
        }
	}
	/// <summary>
	/// Copies the chosen language's nine strings into the shared gmstr table. A lang value outside
	/// the three cases leaves gmstr as it was, which is null entries on first run.
	/// </summary>
	public void SetLang(){
		switch(lang){
		case Language.Korean:
			for(int i=0;i<gmKor.Length;i++){
				gmstr[i] = gmKor[i];
			}
			break;
		case Language.English:
			for(int i=0;i<gmEng.Length;i++){
				gmstr[i] = gmEng[i];
			}
			break;
		case Language.Chinese:
			for(int i=0;i<gmChi.Length;i++){
				gmstr[i] = gmChi[i];
			}
			break;
		}
	}
	
	/// <summary>
	/// The checks are independent, so several can apply on one device. Example: a 720 by 960 screen
	/// matches both the 715 to 725 width band and the 3:4 band, since 720 lies between 0.74 × 960 =
	/// 710.4 and 0.78 × 960 = 748.8.
	/// </summary>
	public void AdjustScreen(){
		if(Screen.width < 600){
			lowWidth = true;
			girlSize = new Rect(-18f, -50f, 150f, 150f);
			girlImg.pixelInset = girlSize;
		}
		
		// Narrow band of screen widths that gets fixed positions for the status and office
		// windows.
		if(Screen.width < 725 && Screen.width >= 715){
			statusWin.GetComponent<OTSprite>().position = new Vector2(38f, 1146f);
			officeWin.transform.position = new Vector3(590f, 974f);
			Debug.Log("screen 715~725 called");
		}
	
		if(Screen.width > Screen.height*0.74 && Screen.width < Screen.height*0.78){ // 3 : 4 screen
			TitleImage.width += 9f;
			TimeManager.Instance().backImg.size = new Vector2(962f, 1362f);
			Debug.Log("3 : 4 resol called");
		}
		
		if( Screen.width > 1000 ){
			fullWidth = true;
		}
				
		Debug.Log("cur screen width? "+Screen.width+" cur screen height? "+Screen.height);
	}

	// Update is called once per frame
	void Update () {
		// GetKey fires on every frame the key is held, so the quit popup is requested repeatedly
		// while Escape stays down.
		if(Input.GetKey(KeyCode.Escape)){
			SubWindow.Instance().PopupMsgQuit(gmstr[8]);
		}
		
		if(startMoneyAnimBool){
			ShowMoneyAnim();
		}
		
		#region Developer Test
		if(nowDevelop){
			if(Input.GetKeyDown("a")){
				Debug.Break();
			}
			if(Input.GetKeyDown("s")){
				Time.timeScale = 1.0f;
			}
			if(Input.GetKeyDown("[")){ // array books sales log
				// (key, value) = (day, each book sales for that day)
				foreach(KeyValuePair<int, int> singlePair in PublisherManager.Instance().myPub.bookList[1].DailySalesBS){
					Debug.Log("day "+ singlePair.Key + " / sales "+singlePair.Value);
				}
			}
			if(Input.GetKeyDown("d")){
				ReturnToMain();
			}
			if(Input.GetKeyDown("f")){
				Vector2 frameSize = mainFrame.size;
				frameSize.x = Screen.width*0.2f;
				mainFrame.size = frameSize;
			}
			if(Input.GetKeyDown("g")){
				ChartManager.Instance().StartChart("line", "month");
			}
			if(Input.GetKeyDown("t")){
				ChartManager.Instance().StartChart("bar", "month");
			}
			if(Input.GetKeyDown("y")){
				ChartManager.Instance().StartChart("line", "week");
			}
			if(Input.GetKeyDown("h")){
				TimeManager.Instance().gameDayRecord = testDay;
				ChartManager.Instance().SetDefaultPeriod("day");
				ChartManager.Instance().EachBookSales(PublisherManager.Instance().myPub.bookList[0], "day");
			}
			if(Input.GetKeyDown("q")){
				PublisherManager.Instance().myPub.cash += 10000000;
			}
			if(Input.GetKeyDown("w")){
				PublisherManager.Instance().myPub.cash += 10000000000;
			}
			if(Input.GetKeyDown("e")){
				SubWindow2.Instance().fundBool[0] = true;
				SubWindow2.Instance().fundBool[1] = true;
				SubWindow2.Instance().fundBool[2] = true;
				SubWindow2.Instance().fundBool[3] = true;
			}
			if(Input.GetKeyDown("r")){
				// Grants reward 0 without setting achieveBool[0], so CheckAchieve can grant it
				// again later.
				RewardAchieve(0);
			}
			if(Input.GetKeyDown("j")){
				TimeManager.Instance().royaltyTest(rtest1, rtest2, rtest3);
			}
			if(Input.GetKeyDown("k")){
				// Writes a serializer checkpoint together with the book-making line's own state;
				// the "l" key restores both in the same pairing.
				LevelSerializer.Checkpoint();
				BookMakeLine.Instance().SaveState();
			}
			if(Input.GetKeyDown("l") && LevelSerializer.CanResume){
				LevelSerializer.Resume();
				BookMakeLine.Instance().LoadState();
			}
			if(Input.GetKeyDown("u")){
				Debug.Log(State);
				Debug.Log("subwindow1's pub cash is " + SubWindow.Instance().pub.cash.ToString());
				Debug.Log("subwindow2's pub cash is " + SubWindow2.Instance().pub.cash.ToString());
				Debug.Log("publishermanager's pub cash is " + PublisherManager.Instance().myPub.cash.ToString());
			}
			if(Input.GetKeyDown("i")){
				PublisherManager.Instance().myPub.cash -= 10000000;
			}
			if(Input.GetKeyDown("o")){
				HelpScript.Instance().ToggleHelp();
			}
			if(Input.GetKeyDown("p")){
				TimeManager.Instance().gameMonth ++;
			}
			if(Input.GetKeyDown("z")){
				TimeManager.Instance().gameDay ++;
			}
			if(Input.GetKeyDown("x")){
				startMoneyAnimBool = true;
			}
			if(Input.GetKeyDown("c")){
				PublisherManager.Instance().myPub.Fame += 1000;
			}
			if(Input.GetKeyDown("v")){
				PublisherManager.Instance().myPub.bookList[0].pubRecOrder += 500000;
			}
			if(Input.GetKeyDown("b")){
				PublisherManager.Instance().myPub.bookList[0].publisherStock += 1000000;
			}
			if(Input.GetKeyDown("n")){
				Debug.Log("pub's total ads are "+PublisherManager.Instance().myPub.totalAdsCur);
			}
		}
		#endregion
		
		//Game State
		switch(State){
		case GameState.Starting:
			break;
		case GameState.Playing:
			// Time Manage called
			TimeManager.Instance().UpdateTime();
			
			if(ezguiStatus){
				UpdateEzStatus();
			}
		
			// player img anim
			UpdatePlayerAnim();
			break;
		case GameState.GameOver:
		case GameState.GameClear:
			if(State == GameState.GameClear){
				EndTime += Time.deltaTime;
			}
			break;
		}
	}



	//access methods
	public static GameManager Instance(){
		return instance;
	}
	// ChangeGameState
	public void ChangeGameState(GameState S){
		switch(S){
		case GameState.MainMenu:
			ScoreManager.Instance().SetScore(0);
			break;
		case GameState.Starting:
			Time.timeScale = 1.0f;
			break;
		case GameState.Playing:
			Time.timeScale = 1.0f;
			break;
		case GameState.Paused:
			Time.timeScale = 0;
			break;
		case GameState.GameOver:
			break;
		case GameState.GameClear:
			break;
		}
		State = S;
	}
	public static GameState GetGameState(){
		return State;
	}
	
	public void PauseGame(){
		ChangeGameState(GameState.Paused);
	}
	
	public void ResumeGame(){
		ChangeGameState(GameState.Playing);
	}
	
	
	
	public void ReturnToMain(){
		// Reloads the current scene, rebuilding every scene object from scratch.
		Application.LoadLevel(Application.loadedLevel);
	}
	// no Reaching initialization, less load
	public void ReturnToMain2(){		
		GameObject[] gos = GameObject.FindGameObjectsWithTag("soundfx");
		foreach(GameObject go in gos){ // Destory all soundfx on scenes
			go.GetComponent<AudioSource>().Stop();
			Destroy(go);
		}
		
		panel.gameObject.SetActive(true);
		panel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
						
		ChangeGameState(GameState.MainMenu);		
		StartCoroutine(SoundManager.Instance().PlayNextBGM());
		startPressed = false;
	}
	
	/// <summary>
	/// Runs once per title visit because of startPressed. It dismisses the title panel and hides
	/// the in-game GUI. Without fastStart it disables the book-making line and starts the story:
	/// the ezgui story, the full story, or the second part when instantStory is set. With fastStart
	/// it hides the story panel and jumps to the next part.
	/// </summary>
	public void StartGame(){
		Debug.Log("first " + LevelSerializer.SavedGames.Count);
		
		if(!startPressed){
			startPressed = true;
			GotoMainBtn.SetActive(false);
			panel.StartTransition(UIPanelManager.SHOW_MODE.DismissBack);
			// With a title shown, only the title's collider is disabled so it stops taking
			// presses. Without one, the whole panel is switched off at once.
			if(!noTitle){
				TitleImage.gameObject.GetComponent<BoxCollider>().enabled = false;
				Debug.Log("no Title box collider disabled");
			}else{
				panel.gameObject.SetActive(false);
			}
			TurnOffGUI();
			
			if(!fastStart){
				BookMakeLine.Instance().DisableAll();

				if( ezguiStory ){
					StoryScript.Instance().ezStory();
				}else{
					StoryScript.Instance().OffStoryScene();
					if(!instantStory){
						StoryScript.Instance().StartStoryF();
					}else{
						StoryScript.Instance().StartStory2();
					}
				}
			}else{
				StoryScript.Instance().storyPanelManager.SetActive(false);
				StoryScript.Instance().NextPart();
			}
			
			SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
		}
	}
	

	
	// local user interface control
	public void TurnOnEzStatus(){
		ezStatusWin.SetActive(true);
	}
	public void TurnOffEzStatus(){
		ezStatusWin.SetActive(false);
	}	
	
	
	// resize long int money measurement into easy Hangul reading
	public string ReturnAllStr(int amt){
		return ReturnAllStr((long)amt);
	}
	/// <summary>
	/// Scratch fields shared by every ReturnAllStr call and overwritten each time.
	/// </summary>
	string bill;
	string mill;
	string remain;
	/// <summary>
	/// Splits an amount into eok (10^8) and man (10^4) groups, using unit names from gmstr[5] and
	/// gmstr[6]. The branch depends on the length of the decimal string. Example: 1234567890 has 10
	/// characters, giving 12 eok, then 34567890 left gives 3456 man and 7890, shown as "12eok
	/// 3456man 7890" with the active units. 56789 has 5 characters and gives "5man 6789". Anything
	/// shorter is returned as plain digits.
	/// </summary>
	public string ReturnAllStr(long amt){
		string returnStr;
		returnStr = amt.ToString();
		if(returnStr.Length >= 9){ // eok man man
			long billnum = amt/100000000;
			bill = billnum + gmstr[5] + " ";
			long tmpAmt = amt - (billnum*100000000);
			long millnum = tmpAmt/10000;
			mill = millnum + gmstr[6] + " ";
			remain = (tmpAmt - millnum*10000).ToString();
			returnStr = bill + mill + remain;
		} else if (returnStr.Length < 9 && returnStr.Length >= 5){ // man man
			long millnum = amt/10000;
			mill = millnum + gmstr[6] + " ";
			remain = (amt - millnum*10000).ToString();
			returnStr = mill + remain;
		} else { // under man
			returnStr = amt.ToString();
		}
		return returnStr;
	}
	/// <summary>
	/// Scratch fields for ReturnSimpleStr, separate from those of ReturnAllStr.
	/// </summary>
	string bill2;
	string mill2;
	// value into String in Hangul representation as approximate
	public string ReturnSimpleStr(float amt){
		return ReturnSimpleStr((long)amt);
	}
	public string ReturnSimpleStr(int amt){
		return ReturnSimpleStr((long)amt);
	}
	/// <summary>
	/// Rounded form of ReturnAllStr: it keeps only the eok and man counts, drops the remainder
	/// below 10,000 and leaves out a zero eok or man part. Example: 123456789 gives "1eok 2345man".
	/// 1200000000 gives "12eok " with a trailing space, since the man part is zero and empty. 56789
	/// gives "5man".
	/// </summary>
	public string ReturnSimpleStr(long amt){
		string returnStr;
		returnStr = amt.ToString();
		if(returnStr.Length >= 9){ // eok man man
			long billnum = amt/100000000;
			if(billnum !=0){		
				bill2 = billnum + gmstr[5] + " ";
			}else{
				bill2 = string.Empty;
			}
			long tmpAmt = amt - (billnum*100000000);
			long millnum = tmpAmt/10000;
			if(millnum != 0){				
				mill2 = millnum + gmstr[6];
			}else{
				mill2 = string.Empty;
			}
			returnStr = bill2 + mill2;
		} else if (returnStr.Length < 9 && returnStr.Length >= 5){ // man man
			long millnum = amt/10000;
			mill2 = millnum + gmstr[6];
			returnStr = mill2;
		} else { // under man
			returnStr = amt.ToString();
		}
		return returnStr;
	}
	/// <summary>
	/// Called every Playing frame when ezguiStatus is on. It pushes the publisher's cash, monthly
	/// cost, date, hour, book count, fame and mania into the status texts. The formatted cash is
	/// also stored in myPub.cashStr for other readers.
	/// </summary>
	public void UpdateEzStatus(){
		string cashStr = ReturnSimpleStr(PublisherManager.Instance().myPub.cash);
		string monthlyCostStr = ReturnSimpleStr(PublisherManager.Instance().myPub.monthlyCost);
		PublisherManager.Instance().myPub.cashStr = cashStr;
		cashText.Text = cashStr;
		monthText.Text = TimeManager.Instance().gameMonth.ToString();
		dayText.Text = TimeManager.Instance().gameDay.ToString();
		
		// The leading [#RRGGBB] tag colours the text: green during work hours and dark blue
		// outside them.
		if (TimeManager.NowWorkTime){
			hourText.Text = "[#00F220]" + TimeManager.Instance().gameHour.ToString();
			if(TimeManager.gameMorningFlag){
				timeTitleText.Text = "[#00F220]AM : \t";
			}else{
				timeTitleText.Text = "[#00F220]PM : \t";
			}
		}else{
			hourText.Text = "[#00046E]" + TimeManager.Instance().gameHour.ToString();
			if(TimeManager.gameMorningFlag){
				timeTitleText.Text = "[#00046E]AM : \t";
			}else{
				timeTitleText.Text = "[#00046E]PM : \t";
			}
		}
		booknumText.Text = PublisherManager.Instance().myPub.bookNum.ToString();
		fameText.Text = PublisherManager.Instance().myPub.Fame.ToString();
		maniaText.Text = PublisherManager.Instance().myPub.mania.ToString();
		monthcostText.Text = monthlyCostStr;
	}
	
	public void SaveLoad(){
		// Does nothing while a load is in progress, so a restore cannot start a second load or
		// save on top of itself.
		if (LevelSerializer.IsDeserializing) {
			return; // do nothing
		}else{
			// do ordinary thing
			SaveStartStatus();
		}
	}
	
	/// <summary>
	/// Loads every save listed under the current PlayerName when any save exists, one after
	/// another. Otherwise it writes a first save called "StartingGame".
	/// </summary>
	public void SaveStartStatus(){
		if (LevelSerializer.SavedGames.Count > 0)
		{
			foreach (var save in LevelSerializer.SavedGames[LevelSerializer.PlayerName])
			{
				Debug.Log(save.Caption);
				save.Load();
			}
		}
		else
		{
			LevelSerializer.SaveGame("StartingGame");
		}
		Debug.Log("second " + LevelSerializer.SavedGames.Count);
	}
	
	/// <summary>
	/// TurnOnGUI and TurnOffGUI switch the same six groups, so any group added to one must also be
	/// added to the other.
	/// </summary>
	public void TurnOnGUI(){ // personal GUI set except world objects
		statusWin.SetActive(true);
		savOptHelp.SetActive(true);
		TurnOnEzStatus();
		officeWin.SetActive(true);
		mainBtns.SetActive(true);
		faxImg.SetActive(true);
	}
	
	public void TurnOffGUI(){
		statusWin.SetActive(false);
		savOptHelp.SetActive(false);
		TurnOffEzStatus();
		officeWin.SetActive(false);
		mainBtns.SetActive(false);
		faxImg.SetActive(false);
	}
	
	/// <summary>
	/// Coroutine that hides the title panel after 1.5 seconds. WaitForSeconds runs on scaled time,
	/// so it will not finish while timeScale is 0.
	/// </summary>
	public IEnumerator DeactivateTitle(){
		yield return new WaitForSeconds(1.5f);
		panel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Brings a restored game straight into play. It hides the title and story panels, clears the
	/// loading flag and runs SGame. The book-making line's own state is loaded last, after SGame
	/// has enabled the line.
	/// </summary>
	public void OnDeserialized() {
		panel.gameObject.SetActive(false);
		StoryScript.Instance().storyPanelManager.SetActive(false);
		nowload = false;
		
		SGame();
		Debug.Log("GM's OnDeserialized called");
		
		BookMakeLine.Instance().LoadState();
    }
	/// <summary>
	/// Puts the game into play: it shows the in-game GUI, shows an ad, hides the title, switches to
	/// Playing and enables the book-making line. With showTutCheck set, it writes 0 to "First Run"
	/// first, so SetToInitial treats this run as a first run.
	/// </summary>
	public void SGame(){
		TurnOnGUI();
		BaiduMobAdsManager.Getinstance().ShowAd();
		panel.gameObject.SetActive(false);
		GotoMainBtn.SetActive(false);
		ChangeGameState(GameState.Playing);
		BookMakeLine.Instance().EnableAll();
		StartCoroutine(SoundManager.Instance().PlayNextBGM());	
		
		if(showTutCheck){
			PlayerPrefs.SetInt("First Run", 0);
		}
		SetToInitial();
		Debug.Log("GM's SGame called");
	}
	
	/// <summary>
	/// Reads "First Run": 0 or a missing key means first run. A missing key is then set to 1, so
	/// the next session is not treated as a first run.
	/// </summary>
	public void SetToInitial(){
		if(PlayerPrefs.HasKey("First Run")){
			if(PlayerPrefs.GetInt("First Run") == 0){
				firstRunning = true;
			}else{
				firstRunning = false;
			}
		}else{
			firstRunning = true;
			PlayerPrefs.SetInt("First Run", 1);
		}
	}

	
	public void OrderRecEffect(){ // 팩스 숨쉬기 이펙트 
		Shake.Do(faxObj, somev, 6f, 1.5f, 0f, null, null); // 작은 fax 가로 흔들림 효과
		SoundManager.Instance().Play(SoundManager.Instance().faxEffect, false); // 팩스 수신음
	}
	
	public void SaveGame(){
	}
	
	public void LoadGame(){
	}

	/// <summary>
	/// Updates each of four records when it is beaten or still 0, since 0 means no record yet. Days
	/// to clear counts as better when lower; total sales, fame and mania count as better when
	/// higher. Each new record is written to PlayerPrefs, and only a new fastest day gets an
	/// in-game message.
	/// </summary>
	public void SetHighStatics(){
		dayToEnd = TimeManager.Instance().gameDayRecord;
		if(dayToEnd < fastestDayToEnd || fastestDayToEnd == 0){
			fastestDayToEnd = dayToEnd;
			PlayerPrefs.SetInt("Fastest Day", dayToEnd);
			MsgWindow.SystemMsg(dayToEnd + gmstr[7], msgType.news);
		}
		if(PublisherManager.Instance().myPub.bookSaleUntilNow > highTotalSales || highTotalSales == 0){
			highTotalSales = PublisherManager.Instance().myPub.bookSaleUntilNow;
			PlayerPrefs.SetInt("Highest Book Sale", PublisherManager.Instance().myPub.bookSaleUntilNow);
			Debug.Log("bookSaleUntilNow record! "+PublisherManager.Instance().myPub.bookSaleUntilNow);
		}
		if(PublisherManager.Instance().myPub.Fame > highFame || highFame == 0){
			highFame = PublisherManager.Instance().myPub.Fame;
			PlayerPrefs.SetInt("Highest Fame", PublisherManager.Instance().myPub.Fame);
			Debug.Log("high fame record! "+PublisherManager.Instance().myPub.Fame);
		}	
		if(PublisherManager.Instance().myPub.mania > highMania || highMania == 0){
			highMania = PublisherManager.Instance().myPub.mania;
			PlayerPrefs.SetInt("Highest Mania", PublisherManager.Instance().myPub.mania);
			Debug.Log("high mania record! "+PublisherManager.Instance().myPub.mania);
		}
	}
	/// <summary>
	/// Loads the records SetHighStatics writes. Missing keys leave the inspector values in place.
	/// </summary>
	public void LoadHighStatics(){ // called at start
		if (PlayerPrefs.HasKey("Fastest Day")){
			fastestDayToEnd = PlayerPrefs.GetInt("Fastest Day");
		}
		if (PlayerPrefs.HasKey("Highest Book Sale")){
			highTotalSales = PlayerPrefs.GetInt("Highest Book Sale");
		}
		if (PlayerPrefs.HasKey("Highest Fame")){
			highFame = PlayerPrefs.GetInt("Highest Fame");
		}
		if (PlayerPrefs.HasKey("Highest Mania")){
			highMania = PlayerPrefs.GetInt("Highest Mania");
		}
	}
	
	public void GameReset(){
	}
	
	/// <summary>
	/// Two checks that exclude each other by day count. Past clearReqDay with cash below clearCash,
	/// the game-over popup shows. At or before that day with cash at or above clearCash, the game
	/// clears only when no loans remain. The clear runs once because of gameCleared, but the loan
	/// reminder shows on every call that still finds loans. Example: with clearReqDay 360, day 361
	/// and 19 eok in cash ends the game.
	/// </summary>
	public void CheckClear(){
		if(TimeManager.Instance().gameDayRecord > clearReqDay && PublisherManager.Instance().myPub.cash < clearCash){
			// Game Over
			SoundManager.Instance().Play(SoundManager.Instance().gameoverEffect, false);
			SubWindow.Instance().PopupMsgGoToMain(gmstr[2]);
		}
		if(PublisherManager.Instance().myPub.cash >= clearCash && !gameCleared && TimeManager.Instance().gameDayRecord <= clearReqDay){ // if Cash reaches 200 eok
			if(PublisherManager.Instance().myPub.loanList.Count == 0){ // all loan has been paidback success
				SetHighStatics();
				SubWindow.Instance().PopupEnding(gmstr[3]);
				SoundManager.Instance().Play(SoundManager.Instance().victoryEffect, false);
				gameCleared = true;
				GotoMainBtn.SetActive(true);
			}else{ // loans remains
				SubWindow.Instance().PopupMsgFunc(gmstr[4]);
			}
		}
	}
	
	
	/// <summary>
	/// Each achievement sets its flag before granting its reward, so each one fires at most once.
	/// Indices 0 to 3 compare total sales with achieveInt × 10,000. Indices 4 to 7 compare mania
	/// with achieveInt directly. Indices 8 to 11 pass when any single book's salesVol reaches
	/// achieveInt × 10,000.
	/// </summary>
	public void CheckAchieve(){
		if(freeVersion)return;
		if(!achieveBool[0] && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[0]*10000){
			achieveBool[0] = true;
			RewardAchieve(0);
		}
		if(!achieveBool[1] && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[1]*10000){
			achieveBool[1] = true;
			RewardAchieve(1);
		}
		if(!achieveBool[2] && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[2]*10000){
			achieveBool[2] = true;
			RewardAchieve(2);
		}
		if(!achieveBool[3] && PublisherManager.Instance().myPub.bookSaleUntilNow >= achieveInt[3]*10000){
			achieveBool[3] = true;
			RewardAchieve(3);
		}
		if(!achieveBool[4] && PublisherManager.Instance().myPub.mania >= achieveInt[4]){
			achieveBool[4] = true;
			RewardAchieve(4);
		}
		if(!achieveBool[5] && PublisherManager.Instance().myPub.mania >= achieveInt[5]){
			achieveBool[5] = true;
			RewardAchieve(5);
		}
		if(!achieveBool[6] && PublisherManager.Instance().myPub.mania >= achieveInt[6]){
			achieveBool[6] = true;
			RewardAchieve(6);
		}
		if(!achieveBool[7] && PublisherManager.Instance().myPub.mania >= achieveInt[7]){
			achieveBool[7] = true;
			RewardAchieve(7);
		}
		// The loop stops at the first book that qualifies, so one book earns the reward only once.
		if(!achieveBool[8]){
			for(int i=0; i<PublisherManager.Instance().myPub.bookList.Count; i++){
				if(PublisherManager.Instance().myPub.bookList[i].salesVol >= achieveInt[8]*10000){
					achieveBool[8] = true;
					RewardAchieve(8);
					break;
				}
			}
		}
		if(!achieveBool[9]){
			for(int i=0; i<PublisherManager.Instance().myPub.bookList.Count; i++){
				if(PublisherManager.Instance().myPub.bookList[i].salesVol >= achieveInt[9]*10000){
					achieveBool[9] = true;
					RewardAchieve(9);
					break;
				}
			}
		}
		if(!achieveBool[10]){
			for(int i=0; i<PublisherManager.Instance().myPub.bookList.Count; i++){
				if(PublisherManager.Instance().myPub.bookList[i].salesVol >= achieveInt[10]*10000){
					achieveBool[10] = true;
					RewardAchieve(10);
					break;
				}
			}
		}
		if(!achieveBool[11]){
			for(int i=0; i<PublisherManager.Instance().myPub.bookList.Count; i++){
				if(PublisherManager.Instance().myPub.bookList[i].salesVol >= achieveInt[11]*10000){
					achieveBool[11] = true;
					RewardAchieve(11);
					break;
				}
			}
		}
		// Indices 12 to 14 use fixed limits in the code, not achieveInt: 1 eok within 50 days, 10
		// eok within 100 days, and clearCash with no loans within 200 days. achieveInt for these
		// indices is used only in RewardAchieve's messages.
		if(!achieveBool[12] && TimeManager.Instance().gameDayRecord <= 50 && PublisherManager.Instance().myPub.cash >= 100000000){
			achieveBool[12] = true;
			RewardAchieve(12);
		}
		if(!achieveBool[13] && TimeManager.Instance().gameDayRecord <= 100 && PublisherManager.Instance().myPub.cash >= 1000000000){
			achieveBool[13] = true;
			RewardAchieve(13);
		}
		if(!achieveBool[14] && TimeManager.Instance().gameDayRecord <= 200 && PublisherManager.Instance().myPub.cash >= clearCash && PublisherManager.Instance().myPub.loanList.Count == 0){
			achieveBool[14] = true;
			RewardAchieve(14);
		}
	}
	
	#region rewardMsg
	/// <summary>
	/// Plays the reward sound, applies the reward for the given achievement number and shows a
	/// popup in the current language. Any language other than Korean and English gets the Chinese
	/// text. Indices 3, 7, 11 and 14 change no value and only announce a badge. A number outside 0
	/// to 14 plays the sound and does nothing else.
	/// </summary>
	public void RewardAchieve(int num){
		SoundManager.Instance().Play(SoundManager.Instance().rewardAchieveEffect, false);
		switch(num){
		case 0:
			PublisherManager.Instance().myPub.Fame += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("총 판매량 "+ achieveInt[num]+"만권을 달성했습니다! 보상으로 출판사 명성치가 "+rewardInt[num]+" 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved total sales volume of "+ achieveInt[num] + " ten thousand! As reward, publisher's fame increased by " + rewardInt[num]+".");				
			}else{ // chi
				sub.PopupMsgFunc("你的总销售量达到"+ achieveInt[num] +"万! 奖励知名度 "+rewardInt[num]);
			}
			break;
		case 1:
			PublisherManager.Instance().myPub.staffLimit += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("총 판매량 "+ achieveInt[num]+"만권을 달성했습니다! 보상으로 최대고용가능 직원수가 "+rewardInt[num]+" 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved total sales volume of "+ achieveInt[num]+" ten thousand! As reward, publisher's staff limit increased by "+rewardInt[num] +".");				
			}else{ // chi
				sub.PopupMsgFunc("你的总销售量达到"+ achieveInt[num] +"万! 员工上限增加 "+rewardInt[num]);
			}
			break;
		case 2:
			PublisherManager.Instance().myPub.cash += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("총 판매량 "+ achieveInt[num]+"만권을 달성했습니다! 보상으로 자산이 "+ReturnSimpleStr(rewardInt[num])+"원 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved total sales volume of "+ achieveInt[num]  +" ten thousand! As reward, publisher's cash increased by "+ReturnSimpleStr(rewardInt[num])+" won.");				
			}else{ // chi
				sub.PopupMsgFunc("你的总销售量达到"+ achieveInt[num] +"万! 现金增加 "+ReturnSimpleStr(rewardInt[num])+"元");
			}
			break;
		case 3:
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("총 판매량 "+ achieveInt[num]+"만권을 달성했습니다! 보상으로 트로피 배지를 획득했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved total sales volume of "+ achieveInt[num]+" ten thousand! As reward, you earned trophy badge.");				
			}else{ // chi
				sub.PopupMsgFunc("你的总销售量达到"+ achieveInt[num]+"万! 获得赢家勋章.");
			}
			break;
		case 4:
			PublisherManager.Instance().myPub.Fame += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("매니아수 "+ achieveInt[num] +"명을 달성했습니다! 보상으로 출판사 명성치가 "+rewardInt[num]+" 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved "+ achieveInt[num] +" mania number. As reward, publisher's fame increased by "+rewardInt[num]+".");				
			}else{ // chi
				sub.PopupMsgFunc("你获得了"+ achieveInt[num] +"个粉丝。奖励知名度"+rewardInt[num]+"点");
			}
			break;
		case 5:
			PublisherManager.Instance().myPub.cash += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("매니아수 "+ achieveInt[num] + "명을 달성했습니다! 보상으로 자산이 "+ReturnSimpleStr(rewardInt[num])+ "원 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved "+ achieveInt[num] +" mania number. As reward, publisher's cash increased by "+ReturnSimpleStr(rewardInt[num])+ " won.");				
			}else{ // chi
				sub.PopupMsgFunc("你获得了"+ achieveInt[num] +"个粉丝。奖励现金"+ReturnSimpleStr(rewardInt[num])+"元");
			}
			break;
		case 6:
			// Adds the reward to the ad index of every book the publisher has at this moment.
			// Books added later do not get it.
			for (int i =0; i<PublisherManager.Instance().myPub.bookList.Count; i++){
				PublisherManager.Instance().myPub.bookList[i].adsIndex += rewardInt[num];
			}
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("매니아수 "+achieveInt[num]+"명을 달성했습니다! 보상으로 모든 책의 광고지수가 "+rewardInt[num]+" 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved "+ achieveInt[num] +" mania number. As reward, all book's ads index increased by "+rewardInt[num]+".");				
			}else{ // chi
				sub.PopupMsgFunc("你获得了"+ achieveInt[num] +"个粉丝。增加所有图书的广告指数"+rewardInt[num]);
			}
			break;
		case 7:
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("매니아수 "+achieveInt[num]+"명을 달성했습니다! 보상으로 매니아 배지를 획득했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved "+achieveInt[num]+" mania number. As reward, you earned mania badge.");				
			}else{ // chi
				sub.PopupMsgFunc("你获得了"+achieveInt[num]+" 个粉丝。奖励大V勋章。");
			}
			break;
		case 8:
			PublisherManager.Instance().myPub.cash += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("책 1권의 판매량 "+achieveInt[num]+"만권을 달성했습니다! 보상으로 자산이 "+ReturnSimpleStr(rewardInt[num])+"원 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 1 book's sales volume of "+achieveInt[num] +" ten thousand! As reward, publisher's cash increased by "+ReturnSimpleStr(rewardInt[num]) +" won.");				
			}else{ // chi
				sub.PopupMsgFunc("单本销量达到"+achieveInt[num]+"万! 奖励现金"+ReturnSimpleStr(rewardInt[num])+"元");
			}
			break;
		case 9:
			PublisherManager.Instance().myPub.mania += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("책 1권의 판매량 "+achieveInt[num] +"만권을 달성했습니다! 보상으로 매니아수가 "+rewardInt[num] + "명 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 1 book's sales volume of "+achieveInt[num]+" ten thousand! As reward, publisher's mania increased by "+rewardInt[num]+".");				
			}else{ // chi
				sub.PopupMsgFunc("单本销量达到"+achieveInt[num]+"万! 奖励粉丝"+rewardInt[num]);
			}
			break;
		case 10:
			PublisherManager.Instance().myPub.Fame += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("책 1권의 판매량 "+achieveInt[num] +"만권을 달성했습니다! 보상으로 출판사 명성치가 "+rewardInt[num]+" 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 1 book's sales volume of "+achieveInt[num]+" ten thousand! As reward, publisher's fame increased by "+rewardInt[num]+".");				
			}else{ // chi
				sub.PopupMsgFunc("单本销量达到"+achieveInt[num]+"万! 奖励知名度"+rewardInt[num]);
			}
			break;
		case 11:
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc("책 1권의 판매량 "+achieveInt[num]+"만권을 달성했습니다! 보상으로 스타 배지를 획득했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 1 book's sales volume of "+achieveInt[num]+" ten thousand! As reward, you earned star badge.");				
			}else{ // chi
				sub.PopupMsgFunc("单本销量达到"+achieveInt[num]+"万! 奖励明星勋章");
			}
			break;
		case 12:
			PublisherManager.Instance().myPub.cash += rewardInt[num];
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc(""+achieveInt[num] +"일 내에 자산 1억원을 달성했습니다! 보상으로 자산이 "+ReturnSimpleStr(rewardInt[num])+"원 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 1 eok won within "+achieveInt[num]+" days! As reward, publisher's cash increased by "+ReturnSimpleStr(rewardInt[num])+" won.");				
			}else{ // chi
				sub.PopupMsgFunc("在 "+achieveInt[num]+" 天内盈利1亿元! 奖励现金"+ReturnSimpleStr(rewardInt[num])+"元");
			}
			break;
		case 13:
			for (int i =0; i<PublisherManager.Instance().myPub.bookList.Count; i++){
				PublisherManager.Instance().myPub.bookList[i].adsIndex += rewardInt[num];
			}
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc(""+achieveInt[num]+"일 내에 자산 10억원을 달성했습니다! 보상으로 모든 책의 광고지수가 "+rewardInt[num]+" 증가했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 10 eok won within "+achieveInt[num]+" days! As reward, publisher's all book's ads index increased by "+rewardInt[num]+".");				
			}else{ // chi
				sub.PopupMsgFunc("在 "+achieveInt[num]+" 天内盈利10亿元! 增加所有图书的广告指数"+rewardInt[num]);
			}
			break;
		case 14:
			if(lang == Language.Korean){ // kor
				sub.PopupMsgFunc(""+achieveInt[num]+"일 내에 자산 100억원을 달성했습니다! 보상으로 정복자 배지를 획득했습니다.");				
			}else if(lang == Language.English){ // eng
				sub.PopupMsgFunc("You achieved 100 eok won within "+achieveInt[num]+" days! As reward, you earned conqueror badge.");
			}else{ // chi
				sub.PopupMsgFunc("在"+achieveInt[num]+"天内盈利100亿元! 奖励霸气勋章。");
			}
			break;
		}
	}
	#endregion
	
	
	/// <summary>
	/// Called each frame while startMoneyAnimBool is set. The icon moves up by mIconSpeed pixels
	/// per second and fades by mIconBlurSpeed alpha per second. When its y passes mIconMaxHeight,
	/// the rise, alpha and texture are reset and the flag is cleared. With the default values of
	/// 60, 80 and 0.1, y goes from -29 past 80 after about 1.8 seconds, when alpha is near 0.32.
	/// </summary>
	public void ShowMoneyAnim(){
		moneyIcon.texture = moneyTex;
		moneySize = new Rect(-61f, -29f + mIconRise, 110f, 110f);
		mIconRise += Time.deltaTime*mIconSpeed;
		moneyIcon.pixelInset = moneySize;

		moneyC = new Color (0.5f, 0.5f, 0.5f, mIconAlpha);
		mIconAlpha -= Time.deltaTime*mIconBlurSpeed;
		moneyIcon.color = moneyC;
		if(moneySize.y > mIconMaxHeight){
			mIconRise=0;
			mIconAlpha=0.5f;
			moneyIcon.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
			moneyIcon.texture = null;
			startMoneyAnimBool = false;
		}
	}
	
	
	
	#region playeranim
	/// <summary>
	/// Index into the open-eye frames. It wraps at girlOpenedEye.Length, and girlClosedEye is
	/// indexed with it too, so girlClosedEye must be at least as long.
	/// </summary>
	byte imgNum = 0;
	float milestone;
	float milestone2;
	float milestone3;
	float milestone4;
	/// <summary>
	/// Four timers run independently during work hours. The first steps through the open-eye frames
	/// every imgChangeInterval. The second picks a new interval of 0.1 to 0.3 seconds every
	/// armSpeedChangeTime. The third shows a closed-eye frame every eyeChangeInterval, and that
	/// frame stays until the next frame step. The fourth picks a new eye interval of 0.5 to 4
	/// seconds every eyeSpeedChangeTime. Outside work hours the night image is shown.
	/// </summary>
	public void UpdatePlayerAnim(){
		if(TimeManager.NowWorkTime){ // Work time Aniamtion
			milestone +=Time.deltaTime;
			if(milestone > imgChangeInterval){
				milestone = 0f;
				girlImg.texture = girlOpenedEye[imgNum];
				if (imgNum == girlOpenedEye.Length-1){
					imgNum = 0;
				}else{
					imgNum ++;
				}
			}
			milestone2 +=Time.deltaTime;
			if(milestone2 > armSpeedChangeTime){
				milestone2 = 0f;
				imgChangeInterval = UnityEngine.Random.Range(0.1f, 0.3f);
			}
			milestone3 +=Time.deltaTime;
			if(milestone3 > eyeChangeInterval){
				milestone3 = 0f;
				// imgNum has already moved on after the last frame step, so the closed-eye frame
				// shown is the one at the next index.
				girlImg.texture = girlClosedEye[imgNum];
			}
			milestone4 +=Time.deltaTime;
			if(milestone4 > eyeSpeedChangeTime){
				milestone4 = 0f;
				eyeChangeInterval = UnityEngine.Random.Range(0.5f, 4f);
			}
		}else{ // Sleep mode animation
			girlImg.texture = nightGirlImg;
		}
	}
	#endregion
}

/// <summary>
/// SetLang and RewardAchieve select the text tables by this value.
/// </summary>
public enum Language { Korean, English, Chinese }

/// <summary>
/// Only MainMenu, Starting, Playing and Paused change Time.timeScale or the score in
/// ChangeGameState.
/// </summary>
public enum GameState { MainMenu, Starting, Playing, Paused, GameOver, GameClear }
