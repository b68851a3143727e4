/*
 * Builds the game scene in code instead of loading a scene file. It reads GameData.json from the
 * application's base directory, creates one named GameObject per manager, and hands the
 * deserialised publisher, authors and books to PublisherManager and BookMarket. It then sets
 * GameManager's tuning values, creates the EZ GUI controls, and attaches each control's button
 * script. Lang and FreeVersion are static and must be set before Build runs, because Build copies
 * them into GameManager. FillDefaults comes only after all explicit wiring, so it blanks only the
 * fields still left null. The last steps hide everything except the title.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using static SceneKit;

/// <summary>
/// Scene "game": the host's part of loading the game's scene (a scene file is not written). One
/// GameObject per manager, the EZ GUI controls with their scripts, and the data from GameData.json.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Build reads this twice: it copies it into GameManager.lang, and it uses it to choose the
	/// tutorial lines.
	/// </summary>
	public static Language Lang = Language.Korean;
	public static bool FreeVersion;

	/// <summary>
	/// Shape of GameData.json as Json.NET maps it: fields are matched by key name, and a key
	/// missing from the file leaves its field null.
	/// </summary>
	class GameData
	{
		public Publisher publisher;
		public Author[] authors;
		public List<Book> books;
	}

	public static void Build()
	{
		// A missing or unreadable file throws here, before any GameObject has been created.
		string json = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "GameData.json"));
		GameData data = JsonConvert.DeserializeObject<GameData>(json);

		// The returned components are kept in locals so that the later steps can assign their
		// fields directly.
		GameManager gm = Add<GameManager>("GameManager");
		TimeManager tm = Add<TimeManager>("TimeManager");
		BookMarket market = Add<BookMarket>("BookMarket");
		PublisherManager pm = Add<PublisherManager>("PublisherManager");
		Add<Classes>("Classes");
		SubWindow sub = Add<SubWindow>("SubWindow");
		SubWindow2 sub2 = Add<SubWindow2>("SubWindow2");
		StoryScript story = Add<StoryScript>("StoryScript");
		HelpScript help = Add<HelpScript>("HelpScript");
		ChartManager chart = Add<ChartManager>("ChartManager");
		BookMakeLine line = Add<BookMakeLine>("BookMakeLine");
		Add<MsgWindow>("MsgWindow");
		// The AudioSource is added to the SoundManager object before the SoundManager component
		// itself.
		GameObject sound = Obj("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager sm = sound.AddComponent<SoundManager>();

		// The deserialised objects are handed over as references, and they replace the Publisher
		// that myPub is initialised with.
		pm.myPub = data.publisher;
		market.books = data.books;
		market.authors = data.authors;

		gm.lang = Lang;
		gm.freeVersion = FreeVersion;
		// PublisherManager.SetInitial copies this into myPub.cash when a new game starts.
		gm.initialCash = 5000000;
		gm.somev = new Vector3(5f, 0f, 0f); // the fax's small sideways shake
		gm.adminStaffManiaBonus = 10; // the staff texts: 10% boost to mania, 5% to fame
		gm.designStaffFameBonus = 5;
		gm.autoSaveInterval = 10; // help page 1: the game saves itself every 10 days
		gm.clearReqDay = 540; // 18 months
		// The chained assignment sets all three EZ GUI flags to true.
		gm.ezguiStory = gm.ezguiTutorial = gm.ezguiStatus = true;
		gm.bookReqFameInterval = new int[] { 50, 200 };
		// The three achievement arrays each have 15 entries.
		gm.achieveBool = new bool[15];
		gm.achieveInt = new int[] { 20, 100, 300, 500, 200, 1000, 2000, 5000, 5, 20, 50, 150, 60, 180, 300 };
		gm.rewardInt = new int[] { 50, 1, 30000000, 0, 50, 20000000, 30, 0, 10000000, 30, 200, 0, 10000000, 50, 0 };
		// Every language other than Korean, Chinese included, gets the English lines. SubWindow's
		// tutorial popup shows these lines one per page.
		gm.initTutMsg = Lang == Language.Korean
			? new string[] { "책을 만들고 주문을 처리해 18개월 안에 200억원을 모으세요.", "하단의 라인을 터치해 책을 만드세요.", "팩스를 터치해 주문을 배송하세요." }
			: new string[] { "Make books and deliver orders to reach 200 eok won within 18 months.", "Touch a line below to make a book.", "Touch the fax to deliver orders." };
		// Blanks fills each array with new placeholder objects named with a 1-based suffix, so
		// this line creates girlOpenedEye1 to girlOpenedEye3.
		gm.girlOpenedEye = Blanks<Texture2D>("girlOpenedEye", 3);
		gm.girlClosedEye = Blanks<Texture2D>("girlClosedEye", 3);
		tm.backExams = Blanks<Texture2D>("backExams", 4);
		sm.gameBGM = Blanks<AudioClip>("gameBGM", 2);
		pm.office2lvImg = Blanks<Texture2D>("office2lvImg", 2);
		pm.office3lvImg = Blanks<Texture2D>("office3lvImg", 2);
		pm.office4lvImg = Blanks<Texture2D>("office4lvImg", 2);
		pm.office5lvImg = Blanks<Texture2D>("office5lvImg", 2);

		// Title
		GameObject title = Obj("TitlePanel");
		gm.panel = title.AddComponent<UIPanel>();
		gm.TitleImage = Button("TitleImage", title);
		// Each button script goes on the button's own GameObject, not on the title panel.
		Button("StartButton", title).gameObject.AddComponent<StartBtnScript>();
		Button("LoadButton", title).gameObject.AddComponent<LoadButton>();

		// Status bar
		gm.statusWin = Add<OTSprite>("StatusWin").gameObject;
		gm.ezStatusWin = Obj("EzStatus");
		gm.cashText = Add<SpriteText>("CashText", gm.ezStatusWin);
		gm.monthText = Add<SpriteText>("MonthText", gm.ezStatusWin);
		gm.dayText = Add<SpriteText>("DayText", gm.ezStatusWin);
		gm.timeTitleText = Add<SpriteText>("TimeTitleText", gm.ezStatusWin);
		gm.hourText = Add<SpriteText>("HourText", gm.ezStatusWin);
		gm.booknumText = Add<SpriteText>("BookNumText", gm.ezStatusWin);
		gm.fameText = Add<SpriteText>("FameText", gm.ezStatusWin);
		gm.maniaText = Add<SpriteText>("ManiaText", gm.ezStatusWin);
		gm.monthcostText = Add<SpriteText>("MonthCostText", gm.ezStatusWin);

		// Save, help, menu and the toggles
		gm.savOptHelp = Obj("SaveOptHelp");
		Button("SaveButton", gm.savOptHelp).gameObject.AddComponent<SaveButton>();
		Button("HelpButton", gm.savOptHelp).gameObject.AddComponent<HelpBtnScript>();
		Button("MainMenuButton", gm.savOptHelp).gameObject.AddComponent<MainMenuButton>();
		// The sound toggle is kept in TimeManager.soundBtn, while the effect and speed toggles are
		// not stored in any field here. State names are passed in the order listed, so the speed
		// toggle gets three states.
		tm.soundBtn = Toggle("SoundToggle", gm.savOptHelp, "SoundOn", "SoundOff");
		tm.soundBtn.gameObject.AddComponent<SoundButton>();
		Toggle("EffectToggle", gm.savOptHelp, "EffectOn", "EffectOff").gameObject.AddComponent<EffectSoundBtn>();
		Toggle("SpeedToggle", gm.savOptHelp, "1xSpeed", "2xSpeed", "4xSpeed").gameObject.AddComponent<SpeedAdjustBtn>();

		// SubWindow2.mainoffImg and GameManager.officeWin refer to the same office sprite.
		sub2.mainoffImg = Add<OTSprite>("Office");
		gm.officeWin = sub2.mainoffImg.gameObject;
		gm.mainBtns = Obj("MainButtons");
		Button("AdsButton", gm.mainBtns).gameObject.AddComponent<AdsBtnScript>();
		Button("AdminButton", gm.mainBtns).gameObject.AddComponent<AdminBtnScript>();
		Button("InfoButton", gm.mainBtns).gameObject.AddComponent<InfoBtnScript>();
		// faxImg is the parent object, and fax and faxObj are the button inside it and that
		// button's GameObject.
		gm.faxImg = Obj("FaxImage");
		gm.fax = Button("Fax", gm.faxImg);
		gm.fax.gameObject.AddComponent<OrderBtnScript>();
		gm.faxObj = gm.fax.gameObject;

		// Production lines
		for (int i = 1; i <= 5; i++)
		{
			// BookMakeLine has separately named fields for each line, so they are set by name
			// through reflection. For example, i = 3 sets line3Day to the SpriteText on the
			// Line3Day object and bm3icon to the sprite on Line3Icon.
			GameObject l = Obj("Line" + i);
			UIButton b = Button("MakeBook" + i, l);
			// The script type is looked up by name, for example MakeBookBtnScript2 when i = 2. The
			// assembly-qualified name lets Type.GetType search GameManager's assembly rather than
			// only the calling one.
			b.gameObject.AddComponent(System.Type.GetType("MakeBookBtnScript" + i + ", " + typeof(GameManager).Assembly.FullName));
			Set(line, "line" + i, l);
			Set(line, "line" + i + "btn", b);
			Set(line, "line" + i + "Name", Add<SpriteText>("Line" + i + "Name", l));
			Set(line, "line" + i + "Day", Add<SpriteText>("Line" + i + "Day", l));
			Set(line, "line" + i + "Many", Add<SpriteText>("Line" + i + "Many", l));
			Set(line, "line" + i + "Bar", Add<UIProgressBar>("Line" + i + "Bar", l));
			Set(line, "bm" + i + "icon", Add<SimpleSprite>("Line" + i + "Icon", l));
		}
		// Each array has one slot per production line, five in all.
		line.lineday = new int[5];
		line.linecurday = new int[5];
		line.linebooks = new Book[5];

		// When an item is chosen, the scroll list invokes BookPrefabScript.SelectedBook by name.
		// SubWindow receives the same list and fills it in SetBookMakeList.
		UIScrollList list = Add<UIScrollList>("OwnBookList");
		BookPrefabScript bps = list.gameObject.AddComponent<BookPrefabScript>();
		bps.booklist = list;
		list.scriptWithMethodToInvoke = bps;
		list.methodToInvoke = "SelectedBook";
		sub.ownBookList = list;

		// Story and tutorial
		story.storyPanelManager = Obj("StoryPanels");
		story.storyPanels = new GameObject[4];
		story.panelText = new SpriteText[4];
		story.textBool = new bool[4];
		for (int i = 0; i < 4; i++)
		{
			// Each story panel is a SpriteText with its own UIPanel on the same object, and
			// storyPanels holds those objects.
			story.panelText[i] = Add<SpriteText>("StoryPanel" + (i + 1), story.storyPanelManager);
			story.panelText[i].gameObject.AddComponent<UIPanel>();
			story.storyPanels[i] = story.panelText[i].gameObject;
		}
		// These buttons call StoryScript methods by name: NextBtn and SkipBtn.
		story.nextButton = Button("NextButton", story.storyPanelManager, story, "NextBtn").gameObject;
		story.skipButton = Button("SkipButton", story.storyPanelManager, story, "SkipBtn").gameObject;

		story.eztutpanel = Obj("TutorialPanel");
		story.tutpanel1 = story.eztutpanel.AddComponent<UIPanel>();
		story.tutpanelText = new SpriteText[8];
		// Creates eight tutorial texts, TutText1 to TutText8, under the tutorial panel.
		for (int i = 0; i < 8; i++) story.tutpanelText[i] = Add<SpriteText>("TutText" + (i + 1), story.eztutpanel);
		story.tutyesBtn = Button("TutYes", story.eztutpanel, story, "ezTutYes").gameObject;
		story.tutnoBtn = Button("TutNo", story.eztutpanel, story, "ezTutNo").gameObject;
		story.tutnextBtn = Button("TutNext", story.eztutpanel, story, "ezTutNext").gameObject;

		story.NewGameWin = Obj("NewGameWin");
		Button("NewGameYes", story.NewGameWin, story, "NewGameYes");
		Button("NewGameNo", story.NewGameWin, story, "NewGameNo");

		// This button has no parent, so it sits at the root, and it calls
		// GameManager.ReturnToMain2.
		gm.GotoMainBtn = Button("GotoMain", null, gm, "ReturnToMain2").gameObject;

		help.helpGO = Obj("HelpPanel");
		help.helppanel1 = help.helpGO.AddComponent<UIPanel>();
		help.helppanelText = new SpriteText[13];
		// Creates thirteen help texts, HelpText1 to HelpText13.
		for (int i = 0; i < 13; i++) help.helppanelText[i] = Add<SpriteText>("HelpText" + (i + 1), help.helpGO);

		chart.barChart = Add<OTBarChartElement>("BarChart");
		chart.lineChart = Add<OTLineChartElement>("LineChart");

		UIBtnChangePanel panelBtn = Add<UIBtnChangePanel>("PanelButton");
		panelBtn.gameObject.AddComponent<BoxCollider>();
		panelBtn.gameObject.AddComponent<ButtonClickSound>();

		// Runs after every explicit assignment above, so only fields still null receive blanks. It
		// also covers sm.titleBGM and sm.pausedBGM, which the next line dereferences and which
		// nothing above assigns.
		FillDefaults();
		// Gives the two game tracks and the title and pause clips a length of 120 each.
		foreach (AudioClip music in new List<AudioClip>(sm.gameBGM) { sm.titleBGM, sm.pausedBGM }) music.length = 120;

		gm.TurnOffGUI(); // the title covers the game's controls until play starts
		// The story panels, the new-game question and the go-to-main button all start hidden.
		story.storyPanelManager.SetActive(false);
		story.NewGameWin.SetActive(false);
		gm.GotoMainBtn.SetActive(false);
	}

	/// <summary>
	/// Works like Button but for a multi-state toggle: it adds the same collider and stores the
	/// state names in the order given.
	/// </summary>
	static UIStateToggleBtn Toggle(string name, GameObject parent, params string[] states)
	{
		UIStateToggleBtn t = Add<UIStateToggleBtn>(name, parent);
		t.gameObject.AddComponent<BoxCollider>();
		t.stateNames = states;
		return t;
	}

	/// <summary>
	/// GetField(string) finds only public fields. A misspelt name makes it return null, and
	/// SetValue then throws a NullReferenceException.
	/// </summary>
	static void Set(object owner, string field, object value)
	{
		owner.GetType().GetField(field).SetValue(owner, value);
	}
}
