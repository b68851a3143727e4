/*
 * Runs the opening story and the first-run tutorial. The story can appear in an OnGUI box that
 * types each sStr paragraph letter by letter through StartStory, in the same box with whole
 * paragraphs after StartStory2, or on EZGUI panels driven by ezStory, NextBtn and SkipBtn. These
 * paths share storyNum and reach NextPart, which posts a language-specific hint, calls
 * GameManager.SGame and, unless fastStart is set, offers the tutorial. The tutorial steps through
 * TutMsg with msgNum, and StartBtn asks for confirmation when a save can be resumed.
 */
using UnityEngine;
using System.Collections;

public class StoryScript : MonoBehaviour {

	static StoryScript instance;
	SubWindow sub;
	GameManager gm;
	
	bool partbool;
	byte storyNum;
	string storyLabel;
	bool showStory;

	bool onePartEnd;

	public AudioClip sound;
	public GameObject nextButton;
	public GameObject skipButton;
	public GameObject[] storyPanels;

	bool instantMode;

	public static bool nowStory;

	public GUISkin gskin;
	public GUIStyle storyStyle1;

	public GameObject eztutpanel;
	public GameObject storyPanelManager;
	public SpriteText[] panelText;
	public SpriteText[] tutpanelText;
	/// <summary>
	/// textBool and panelText are indexed by storyNum, so each needs at least as many entries as
	/// sStr; textBool marks paragraphs already written into their panel.
	/// </summary>
	public bool[] textBool;

	byte msgNum;
	byte imgNum;
	string[] sStrKor={"주인공은 10대의 어린 소녀다.\n힘든 가정 현실과 경쟁만 강요하는 학교교육에 진절머리가 난다. 그렇게 열심히 공부해도 늘 수중엔 돈이 부족하고 현실은 힘들게만 느껴진다.\n그런 소녀에게 유일한 안식처는 책이었다. 지옥과도 같은 현실에서 벗어나 책을 통해 다른 세계를 엿보는 것은 늘 즐거움이었다. 그러면 부모님은 항상 닦달하기만 했다. 국영수 입시공부 책을 봐야지 지금 무슨 책을 보고 있냐는 식이었다.",
	"그리고 평소에 마음을 두고 있던 남자친구는 자신에게 눈길도 주지 않는다. 더 예쁘고 잘난 여자에게만 마음을 쏟고 있다. \n소녀도 이쁘게 꾸미고 싶고 하지만, 거기에도 돈이 든다. \n\n그러던 어느날 갑자기 부모님이 돌아가셨다. 원래 가난했던 집안이라 남겨진 유산은 단지 500만원 뿐. 이제 소녀는 스스로 살아나가야 하는 입장이 됐다.",
	"드디어 소녀는 결심을 한다. \n\n [#0011FF]그래 이대로 살수는 없다. \n내가 좋아하는 책으로 나는 2년 안에 성공할 것이다. \n그런데 지금까지는 책을 읽기만 했는데, 책을 만들려면 어떻게 해야 하는거지?\n\n[#FF0084]여러가지로 소녀의 머리는 복잡해져만 간다. \n아 누가 좀 가르쳐 줬으면...",
	"하고 생각하는 그 찰나, 메이커의 음성이 들려온다. \n\n[#1DE602][일어나라... 일어나라 소녀여. 네가 항상 힘들때마다 네 손에 쥐어진 이 단말기를 보렴. 이 단말기로 넌 누구보다 쉽게 책을 만들 수 있단다.]\n\n[#FF0084]메이커의 특별한 도움으로 소녀는 이제 신화를 써내려가고자 한다. 부모님이 남기신 유산은 생활비를 제외한 여유자금 500만원. 소녀는 이 돈으로 출판업을 시작하게 된다. 소녀가 성공할지 여부는 당신 손에 달렸다."};
	
	//Sentences
	string[] sStr={"你是一个来自普通工薪家庭的女高中生,\n家境一般,不喜欢上学,因为学校的竞争让交朋友也变成了一场分数斗争. 你勤奋学习,但是总感觉无法改变现状.\n书籍是让你唯一感到慰藉的朋友. 徜徉在书卷的意境中可以让你忘却这残酷的现实.但是父母希望你多读一些更有用的书......那些高考参考资料.",
	"你暗恋的男孩子从没有注意过你.他总是被时髦的女孩子簇拥着.\n你也想好好妆扮, 但是你的零用钱买不起化妆品和漂亮的衣服.\n\n突然有一天最残酷的事情发生了, 你的父母在车祸中丧生! 虽然保险公司和肇事方给了你500万元的赔偿, 但是从此以后你形单影只.",
	"最后你下定决心.\n\n [#0011FF]我要改变我的生活!\nI 我要成为一名出色的图书出版商.\n以前虽然我读书很多, 但是从没有出版过图书, 我该怎么做呢?\n\n[#FF0084]你摸索了很久.\n我需要指导......",
	"这时, 耳边想起一个声音.\n\n[#1DE602][打起精神......女孩. 无论何时遇到困难,看一下你手上的手机. 这部手机可以让你用更容易的方法成为出版商.]\n\n[#FF0084]有了这个神奇的帮手,你开始了写作生涯,启动资金是500万元.如何使用这笔钱来创业呢? 你的成败在此一搏."};
	
	public float letterPauseTime = 0.2f;
	public float partInterval =3;
	/// <summary>
	/// Computed once from the screen size when the component is created: 5% in, 40% down, 75% wide
	/// and 50% tall, e.g. (64, 288, 960, 360) on 1280x720.
	/// </summary>
	private Rect storyRect = new Rect(Screen.width*0.05f, Screen.height*0.4f, Screen.width*0.75f, Screen.height*0.5f);
	
	
	string[] TutMsgKor={"\n\n\n튜토리얼(게임 간략 설명)\n을 보시겠습니까?",
		"이 게임의 목적은 18개월내에 위의 현금 자산을 200억원으로 불리는 것입니다. ",
		"위의 월, 일, AM이 게임내의 현재 시간입니다. 시간은 자동으로 계속 흐르며, 게임의 저장은 10일마다 자동으로 됩니다.",
		"매 30일이 지날때마다 월별비용을 지불해야 합니다. 자산이 마이너스가 되지 않도록 주의해 주세요.",
		"[책만들기]\n\n하단의 라인은 책을 만드는 메뉴입니다. 새 책을 만들거나 이미 보유하고 있는 책을 인쇄할 수 있습니다.",
		"[주문처리]\n\n책을 출간한후 주문이 들어오면 배송을 해야 합니다. 옆의 팩스 아이콘을 터치하고 배송을 클릭하면 됩니다.",
		"[광고관리]\n\n광고를 하면 책을 더욱 많이 팔 수 있습니다. 책의 장르에 맞는 광고를 선택하면 더욱 효과가 커집니다.",
		"더 자세한 내용은 헬프를 참고하세요. \n바로 밑의 바를 터치하여 책을 한권 만들면서 시작하면 됩니다."};
	
	string[] TutMsg={"\n\n\n需要新手引导吗?",
	"游戏的最终目标是在18个月内盈利200亿元.",
	"上方窗口是游戏内的时间, 包括月, 天, AM/PM. 每10个游戏天会自动保存你的游戏进度.",
	"每30天要支付当月账单, 即本月费用. 不要让现金数变为负数.",
	"[生产图书]\n\n下方的绿条是图书生产线. 你可以用它来制作新书或再印老书.",
	"[订单进度]\n\n图书出版后, 你要根据订单的需求出货. 点击传真按钮, 再点击出货.",
	"[广告]\n\n通过发布广告可以销售更多的书籍. 选择适合图书类型的广告渠道会增加广告效果.",
	"更多详情可以查看'帮助'.\n点击下方的长条制作图书."};
	
	void Awake()
	{
		// A duplicate destroys itself and returns before touching instance, so the first copy
		// stays registered; Instance() returns null until some StoryScript has woken.
		if( instance != null && instance != this )
		{
			Destroy( this.gameObject );
			return;
		}
		instance = this;
	}

	public static StoryScript Instance()
	{
		return instance;
	}

	// Use this for initialization
	void Start () {
		sub = SubWindow.Instance();
		gm = GameManager.Instance();
		eztutpanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		GUI.skin = gskin;
		
		if(GameManager.lowWidth)
		{
			storyStyle1.fontSize=GameManager.Instance().storyFontSize;
			
		}
		if(showStory)
		{
			// The button above the box ends the story at once through NextPart, whatever paragraph
			// is showing.
			if (GUI.Button (new Rect (storyRect.x + storyRect.width/2 - 60, storyRect.y - 80, Screen.width * 0.15f , Screen.width * 0.1f), "넘기기"))
			{
				NextPart();
			}
			GUI.BeginGroup(storyRect);
			
			GUI.Box( new Rect(0,0,storyRect.width, storyRect.height), string.Empty );
			
			GUI.Label(new Rect(30,20,storyRect.width-40,storyRect.height-20), storyLabel, storyStyle1);
			
			GUI.EndGroup();

			// In typing mode the Next button below stays greyed out until the current paragraph is
			// fully typed; instant mode leaves GUI.enabled untouched.
			if(!instantMode)
			{
				if(onePartEnd)
				{
					GUI.enabled=true;
				}else
				{
					GUI.enabled=false;
				}
			}
			if (GUI.Button (new Rect (storyRect.x + storyRect.width/2 -60, storyRect.y + storyRect.height, 120 , 70), "다음"))
			{
				// On the last paragraph (storyNum 3 of the four), Next ends the story instead of
				// advancing past the array.
				if((storyNum+1) == sStr.Length)
				{
					NextPart();
				}else
				{
					NextStory();
				}
			}
		}
	}
	
	public IEnumerator StartStory()
	{
		showStory = true;
		onePartEnd = false;
		// Appends one character per letterPauseTime to storyLabel, so a 100-character paragraph at
		// 0.2 s takes 20 s; callers must clear storyLabel first.
		for( int i = 0; i < sStr[storyNum].Length; i++ )
		{
			storyLabel += sStr[storyNum][i];
			yield return new WaitForSeconds(letterPauseTime);
		}
		
		onePartEnd =true;
		yield return new WaitForSeconds(partInterval);

		// After partInterval the story advances by itself, unless NextPart has cleared nowStory in
		// the meantime.
		if (nowStory==true)
		{
			if((storyNum+1) == sStr.Length)
			{
				NextPart();
			}else
			{
				NextStory();
			}
		}
	}

	public void NextStory()
	{
		if(!instantMode)
		{
			// The string form of StopCoroutine only stops coroutines started by name, which is why
			// StartStory is started as a string both here and in StartStoryF.
			StopCoroutine("StartStory");
			// Clearing before incrementing matters because StartStory appends to storyLabel rather
			// than replacing it.
			storyLabel = string.Empty;
			storyNum++;
			StartCoroutine("StartStory");
		}else
		{
			storyNum++;
			storyLabel=sStr[storyNum];
		}
	}

	public void StartStoryF()
	{
		StartCoroutine("StartStory");
		nowStory = true;
	}
	
	public void StartStory2()
	{
		showStory= true;
		nowStory =true;
		storyLabel=sStr[storyNum];
		instantMode= true;
	}

	public void ezStory()
	{
		storyPanelManager.SetActive(true);
		OnStoryScene();
		// Each paragraph is written into its panel only once per run; the first one also makes its
		// panel slide in, and storyNum then moves on to the next paragraph.
		if( textBool[storyNum]==false)
		{
			textBool[storyNum]=true;
			panelText[storyNum].Text =sStr[storyNum]; 
			if(storyNum == 0)
			{
				storyPanels[storyNum].GetComponent<UIPanel>().StartTransition(UIPanelManager.SHOW_MODE.SHOW_UP);
			}

			if(storyNum < sStr.Length)
			{
				storyNum += 1;
			}
		}
	}

	public void SkipBtn()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		OffStoryScene();
		NextPart();
		for(int i = 0; i <sStr.Length; i++)
		{
			textBool[i]= false;
		}
		storyNum = 0;
	}

	public void NextBtn()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		// storyNum equals sStr.Length only after ezStory has filled every paragraph, e.g. 4 after
		// the fourth press; the press after that closes the panels, starts the game and resets
		// textBool and storyNum for a later run.
		if(storyNum == sStr.Length)
		{
			OffStoryScene();
			NextPart();
			for(int i = 0; i <sStr.Length; i++)
			{
				textBool[i]= false;
			}
			storyNum=0;
		}else
		{
			ezStory();
		}

	}

	public void OffStoryScene()
	{
		for(int i= 0; i<storyPanels.Length; i++)
		{
			storyPanels[i].SetActive(false);
		}

		nextButton.SetActive(false);
		skipButton.SetActive(false);

	}

	public void OnStoryScene()
	{
		nextButton.SetActive(true);
		skipButton.SetActive(true);
	}
	
	public void NextPart()
	{

		onePartEnd = false;
		
		showStory = false;
		nowStory = false;
		if(GameManager.Instance().lang == Language.Korean)
		{
			MsgWindow.SystemMsg("처음이면 밑의 녹색 바를 터치하여 새로 책을 한권 만드세요.", msgType.staff);
		}
		else if(GameManager.Instance().lang == Language.English)
		{
			MsgWindow.SystemMsg("If you first start this game, touch below green bar and produce one book.", msgType.staff);
		}
		else	
		{
			MsgWindow.SystemMsg("如果这时你首次体验游戏, 请点击下方的绿色横条来制作一部作品吧.", msgType.staff);
		}

		GameManager.Instance().SGame();
		// With fastStart set, no tutorial is offered; otherwise nowTuto is raised first, and
		// ezguiTutorial picks the EZGUI panel over the SubWindow popup.
		if(!GameManager.Instance().fastStart)
		{
			sub.nowTuto=true;
			if(!GameManager.Instance().ezguiTutorial)
			{
				SubWindow.Instance().PopupMsgTutCheck("튜토리얼을 보시겠습니까?");
			}else{
				ezTutStart();
			}
		}
		
	}

	public UIPanel tutpanel1;
	
	public GameObject tutyesBtn;
	public GameObject tutnoBtn;
	public GameObject tutnextBtn;
	public GUITexture tutTexture;

	public void ezTutStart()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		eztutpanel.SetActive(true);

		tutpanel1.StartTransition(UIPanelManager.SHOW_MODE.SHOW_UP);
		tutnextBtn.SetActive(false);
		// msgNum indexes both TutMsg and tutpanelText, so the panel needs one text per message;
		// ezTutStart shows the question at 0 and ezTutYes shows message 1.
		tutpanelText[msgNum].Text=TutMsg[msgNum];
		msgNum ++;
	}

	public void ezTutNo()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		eztutpanel.SetActive(false);
		msgNum=0;
		sub.nowTuto = false;
	}

	public void ezTutYes()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		tutyesBtn.SetActive(false);
		tutnoBtn.SetActive(false);
		tutnextBtn.SetActive(true);
		tutpanelText[msgNum].Text=TutMsg[msgNum];
		msgNum ++;
	}
	
	public void ezTutNext()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		// With eight messages, message 7 is the last one shown and clears tutTexture; the press
		// after that, at msgNum 8, closes the panel and resets the counters.
		if(msgNum == TutMsg.Length)
		{
			msgNum=0;
			imgNum =0;
			sub.nowTuto =false;
			eztutpanel.SetActive(false);
		}else
		{
			if(msgNum == TutMsg.Length-1)
			{
				tutTexture.texture = null;
			}
			tutpanelText[msgNum].Text=TutMsg[msgNum];
			msgNum++;
		}
	}

	//StartBtn
	public GameObject NewGameWin;
	public void StartBtn()
	{
		SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect, false);
		// When a saved game can be resumed, NewGameWin asks for confirmation at z 2 instead of
		// starting straight away.
		if ( LevelSerializer.CanResume )
		{
			//Show alert
			NewGameWin.SetActive(true);
			NewGameWin.transform.localPosition = new Vector3(0,0, 2.0f);
			
		}
		else
		{
			GameManager.Instance().StartGame();
		}
	}
	public void NewGameYes()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		// The loop just logs the caption of each save stored under LevelSerializer.PlayerName; the
		// game then starts the same way as when there is no save.
		foreach ( LevelSerializer.SaveEntry entry in LevelSerializer.SavedGames[ LevelSerializer.PlayerName ] )
		{
			Debug.Log(entry.Caption );
		}

		NewGameWin.SetActive(false);
		GameManager.Instance().StartGame();
	}

	public void NewGameNo()
	{
		SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect, false);
		NewGameWin.SetActive(false);
	}
}
