using UnityEngine;

public class BookMakeLine : MonoBehaviour 
{
	/// <summary>
	/// The single live component, registered in Awake and handed out by Instance().
	/// </summary>
	private static BookMakeLine instance;
	
	/// <summary>
	/// 1-based number (1 to 5) of the line that StartMakeR fills; the byte widens to the int that
	/// StartMake expects.
	/// </summary>
	public byte curMakeLine;
	
	public UIButton line1btn;
	public UIButton line2btn;
	public UIButton line3btn;
	public UIButton line4btn;
	public UIButton line5btn;
	
	
	public GameObject line1;
	public GameObject line2;
	public GameObject line3;
	public GameObject line4;
	public GameObject line5;
	
	
	public bool line1active;
	public bool line2active;
	public bool line3active;
	public bool line4active;
	public bool line5active;

	/// <summary>
	/// Target day count for each line, indexed by line number minus 1; ResetLine sets it to 0 when
	/// the line goes idle. Like linecurday, it needs at least five elements, because
	/// SetInitialState loops over indexes 0 to 4.
	/// </summary>
	public int[] lineday;
	/// <summary>
	/// Days already counted by DayPass for each line, using the same indexing as lineday.
	/// </summary>
	public int[] linecurday;
	public Book[] linebooks;
	
	public SpriteText line1Name;    
    public SpriteText line2Name;    
    public SpriteText line3Name;    
    public SpriteText line4Name;    
    public SpriteText line5Name;    
    /// <summary>
    /// serialNum of the book on each line; SaveState stores it and LoadState matches it against
    /// BookMarket's books to restore the name label.
    /// </summary>
    public int line1Serial;
	public int line2Serial;
	public int line3Serial;
	public int line4Serial;
	public int line5Serial;
	
    public SpriteText line1Day;    
    public SpriteText line2Day;    
    public SpriteText line3Day;    
    public SpriteText line4Day;    
    public SpriteText line5Day;    
    public SpriteText line1Many;    
    public SpriteText line2Many;    
    public SpriteText line3Many;    
    public SpriteText line4Many;    
    public SpriteText line5Many;    
	/// <summary>
	/// Copy count passed to StartMake for each line, saved under the "NLineMany" keys.
	/// </summary>
	public int line1ManyInt;
	public int line2ManyInt;
	public int line3ManyInt;
	public int line4ManyInt;
	public int line5ManyInt;
	
	
    public UIProgressBar line1Bar;    
    public UIProgressBar line2Bar;    
    public UIProgressBar line3Bar;    
    public UIProgressBar line4Bar;    
    public UIProgressBar line5Bar;    
	
	public SimpleSprite bm1icon;
	public SimpleSprite bm2icon;
	public SimpleSprite bm3icon;
	public SimpleSprite bm4icon;
	public SimpleSprite bm5icon;
	
	
	/// <summary>
	/// The nine frames of the icon animation, shown in order by ChangeTex and ChangeTex2 to
	/// ChangeTex5; bm9stage is also the resting icon of an idle line.
	/// </summary>
	public Texture2D bm1stage;
	public Texture2D bm2stage;
	public Texture2D bm3stage;
	public Texture2D bm4stage;
	public Texture2D bm5stage;
	public Texture2D bm6stage;
	public Texture2D bm7stage;
	public Texture2D bm8stage;
	public Texture2D bm9stage;
	public Texture2D bmstageTex;
	/// <summary>
	/// Frame currently chosen for each line's icon; Update pushes it to the matching bmNicon on
	/// every frame while that line animates.
	/// </summary>
	public Texture2D seltex;
	public Texture2D seltex2;
	public Texture2D seltex3;
	public Texture2D seltex4;
	public Texture2D seltex5;

 
	/// <summary>
	/// Seconds between animation frames; the bm9stage frame is held 2.5 times as long, so 0.2 gives
	/// a 0.5 s pause.
	/// </summary>
	public float changeInterval = 0.2f;
	public float milestone;
	
	public float milestone3;
	public float milestone4;
	public float milestone2;
	public float milestone5;
	
	
	public bool line2bought;
	public bool line3bought;
	public bool line4bought;
	public bool line5bought;
	
	/// <summary>
	/// Both start false, so the first Update runs whichever branch matches the current stopGame
	/// value.
	/// </summary>
	private bool btnsDeactivated;
	private bool btnsActivated;
	/// <summary>
	/// Index (0 to 8) of the next frame that each line's ChangeTex method will show.
	/// </summary>
	private int line1Frame;
	private int line3Frame;
	private int line2Frame;
	private int line4Frame;
	private int line5Frame;
	
	private void Awake()
	{
		// A second copy destroys its own GameObject and returns before it can replace the
		// registered instance.
		if ((instance != null) && (instance != this))
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
	}
	
	/// <summary>
	/// Returns null until some instance has run Awake.
	/// </summary>
	public static BookMakeLine Instance()
	{
		return instance;
	}	
	
	//初期化
	void Start () 
	{
		// All five line objects start hidden; EnableAll or SetInitialState shows them.
		DisableAll();
	}
    private void OnLevelWasLoaded(int level)
    {
    }
	//最初の設定
	public void SetInitialState()
	{
		Debug.Log("BML's SetInitial called");
		
		line1.active = true;
		line3.active = true;
		line2.active = true;
		line4.active = true;
		line5.active = true;
			
		// Clears both day arrays so that DayPass and LoadState begin from 0 of 0 days.
		for(int i = 0; i < 5; i++)
		{
			linecurday[i] = 0;
			lineday[i] = 0;
		}
		
		line1btn.controlIsEnabled = true;
		line1btn.SetState(UIButton.State.base_);
		bm1icon.SetTexture(bm9stage);

		line1Bar.Value = 0;
		line1Day.Text = "0 天";
        line1Many.Text = "0 本";
        line1Name.Text =  "印刷图书" ;
        line1btn.gameObject.GetComponent<Collider>().enabled = true;
        line1active = false;
        Debug.Log("BML's line1 called");
        
        line2btn.SetState(UIButton.State.disabled);
        bm2icon.SetTexture(bm9stage);

		line2Bar.Value = 0;
		line2Day.Text = "0 天";
        line2Many.Text = "0 本";
        line2Name.Text =  "聘用印刷员来增加生产线" ;
        line2btn.gameObject.GetComponent<Collider>().enabled = false;
        line2active = false;
        
        line3btn.SetState(UIButton.State.disabled);
        bm3icon.SetTexture(bm9stage);

		line3Bar.Value = 0;
		line3Day.Text = "0 天";
        line3Many.Text = "0 本";
        line3Name.Text =  "聘用印刷员来增加生产线" ;
        line3btn.gameObject.GetComponent<Collider>().enabled = false;
        line3active = false;
        
        line4btn.SetState(UIButton.State.disabled);
        bm4icon.SetTexture(bm9stage);

		line4Bar.Value = 0;
		line4Day.Text = "0 天";
        line4Many.Text = "0 本";
        line4Name.Text =  "聘用印刷员来增加生产线" ;
        line4btn.gameObject.GetComponent<Collider>().enabled = false;
        line4active = false;

        line5btn.SetState(UIButton.State.disabled);
        bm5icon.SetTexture(bm9stage);

		line5Bar.Value = 0;
		line5Day.Text = "0 天";
        line5Many.Text = "0 本";
        line5Name.Text =  "聘用印刷员来增加生产线" ;
        line5btn.gameObject.GetComponent<Collider>().enabled = false;
        line5active = false;
        
	}
	
	/// <summary>
	/// Saves to PlayerPrefs only the serials, copy counts and active flags, under keys such as
	/// "1LineSerial", "1LineMany" and "1LineActive". The day counters stay in the lineday and
	/// linecurday arrays.
	/// </summary>
	public void SaveState()
	{
		PlayerPrefs.SetInt("1LineSerial",line1Serial);
		PlayerPrefs.SetInt("2LineSerial",line2Serial);
		PlayerPrefs.SetInt("3LineSerial",line3Serial);
		PlayerPrefs.SetInt("4LineSerial",line4Serial);
		PlayerPrefs.SetInt("5LineSerial",line5Serial);
		
		PlayerPrefs.SetInt("1LineMany",line1ManyInt);
		PlayerPrefs.SetInt("2LineMany",line2ManyInt);
		PlayerPrefs.SetInt("3LineMany",line3ManyInt);
		PlayerPrefs.SetInt("4LineMany",line4ManyInt);
		PlayerPrefs.SetInt("5LineMany",line5ManyInt);
		
		// PlayerPrefs has no bool setter, so each flag is written as 1 or 0 and LoadState checks
		// it with == 1.
		if(line1active)
		{
			PlayerPrefs.SetInt("1LineActive",1);
		}
		else
		{
			PlayerPrefs.SetInt("1LineActive",0);
		}
		if(line2active)
		{
			PlayerPrefs.SetInt("2LineActive",1);
		}
		else
		{
			PlayerPrefs.SetInt("2LineActive",0);
		}
		if(line3active)
		{
			PlayerPrefs.SetInt("3LineActive",1);
		}
		else
		{
			PlayerPrefs.SetInt("3LineActive",0);
		}
		if(line4active)
		{
			PlayerPrefs.SetInt("4LineActive",1);
		}
		else
		{
			PlayerPrefs.SetInt("4LineActive",0);
		}
		if(line5active)
		{
			PlayerPrefs.SetInt("5LineActive",1);
		}
		else
		{
			PlayerPrefs.SetInt("5LineActive",0);
		}
		
		
		Debug.Log("1line serial " + line1Serial +" stored");
		Debug.Log("SaveState called");
	}
	
	/// <summary>
	/// Rebuilds the line UI from saved prefs, so BookMarket.Instance().books must already be
	/// filled. PlayerPrefs.GetInt returns 0 for a key that does not exist, so before any save every
	/// line reads as inactive with 0 copies.
	/// </summary>
	public void LoadState()
	{
		
		// Each book is checked against all five saved serials. A line whose serial matches no book
		// keeps its current name label, and a serial saved on several lines sets each of those
		// lines' labels.
		foreach(Book b in BookMarket.Instance().books)
		{
			if(b.serialNum == PlayerPrefs.GetInt("1LineSerial"))
			{
				line1Name.Text = b.Name ;
			}
			if(b.serialNum == PlayerPrefs.GetInt("2LineSerial"))
			{
				line2Name.Text = b.Name ;
			}
			if(b.serialNum == PlayerPrefs.GetInt("3LineSerial"))
			{
				line3Name.Text = b.Name ;
			}
			if(b.serialNum == PlayerPrefs.GetInt("4LineSerial"))
			{
				line4Name.Text = b.Name ;
			}
			if(b.serialNum == PlayerPrefs.GetInt("5LineSerial"))
			{
				line5Name.Text = b.Name ;
			}
		}
        
        line1Many.Text = PlayerPrefs.GetInt("1LineMany") + "本" ;
        line2Many.Text = PlayerPrefs.GetInt("2LineMany") + "本" ;
        line3Many.Text = PlayerPrefs.GetInt("3LineMany") + "本" ;
        line4Many.Text = PlayerPrefs.GetInt("4LineMany") + "本" ;
        line5Many.Text = PlayerPrefs.GetInt("5LineMany") + "本" ;
        
        // For an active line the bar is rebuilt as days done over days total (for example, 3 of 10
        // gives 0.3), using the arrays as they stand in memory. An inactive line goes through
        // ResetLine, which also chooses its print or hire label.
        if(PlayerPrefs.GetInt("1LineActive") == 1)
        {
        	line1active = true;
        	line1Bar.Value = (float)linecurday[0]/(float)lineday[0];
			line1btn.gameObject.GetComponent<Collider>().enabled = false;
		}
		else
		{
			line1active = false;
			ResetLine(1);
		}
		if(PlayerPrefs.GetInt("2LineActive") == 1)
        {
        	line2active = true;
        	line2Bar.Value = (float)linecurday[1]/(float)lineday[1];
			line2btn.gameObject.GetComponent<Collider>().enabled = false;
		}
		else
		{
			line2active = false;
			ResetLine(2);
		}
		if(PlayerPrefs.GetInt("3LineActive") == 1)
        {
        	line3active = true;
        	line3Bar.Value = (float)linecurday[2]/(float)lineday[2];
			line3btn.gameObject.GetComponent<Collider>().enabled = false;
		}
		else
		{
			line3active = false;
			ResetLine(3);
		}
		if(PlayerPrefs.GetInt("4LineActive") == 1)
        {
        	line4active = true;
        	line4Bar.Value = (float)linecurday[3]/(float)lineday[3];
			line4btn.gameObject.GetComponent<Collider>().enabled = false;
		}
		else
		{
			line4active = false;
			ResetLine(4);
		}
		if(PlayerPrefs.GetInt("5LineActive") == 1)
        {
        	line5active = true;
        	line5Bar.Value = (float)linecurday[4]/(float)lineday[4];
			line5btn.gameObject.GetComponent<Collider>().enabled = false;
		}
		else
		{
			line5active = false;
			ResetLine(5);
		}
		// SetLine runs last. For a line not flagged as bought, ResetLine leaves it disabled with
		// the hire prompt, and SetLine then re-enables it if maxMakeNum already reaches that line.
		SetLine();
        Debug.Log("Loadstate called");
	}

	/// <summary>
	/// Hides the five line objects through the legacy GameObject.active flag; no line state is
	/// changed.
	/// </summary>
	public void DisableAll()
	{
		Debug.Log("disableall called");
		line1.active = false;
		line3.active = false;
		line2.active = false;
		line4.active = false;
		line5.active = false;
	}
	/// <summary>
	/// Shows the lines again and calls SetLine so that unlock state follows the current maxMakeNum.
	/// </summary>
	public void EnableAll()
	{
		Debug.Log("enableall called");
		line1.active = true;
		line3.active = true;
		line2.active = true;
		line4.active = true;
		line5.active = true;
		SetLine();
	}
	
	/// <summary>
	/// Turns off input on all five buttons; Update calls this once when the game pauses.
	/// </summary>
	public void DeactAllBtn()
	{
		line1btn.controlIsEnabled= false;
		line2btn.controlIsEnabled= false;
		line3btn.controlIsEnabled= false;
		line4btn.controlIsEnabled= false;
		line5btn.controlIsEnabled= false;
	}
	public void ActAllBtn()
	{
		line1btn.controlIsEnabled= true;
		if(line2bought)
		{
			line2btn.controlIsEnabled= true;
		}
		if(line3bought)
		{
			line3btn.controlIsEnabled= true;
		}
		if(line4bought)
		{
			line4btn.controlIsEnabled= true;
		}
		if(line5bought)
		{
			line5btn.controlIsEnabled= true;
		}
		if(line1active)
		{
			line1btn.SetState(UIButton.State.disabled);
		}
		if(line2active)
		{
			line2btn.SetState(UIButton.State.disabled);
		}
		if(line3active)
		{
			line3btn.SetState(UIButton.State.disabled);
		}
		if(line4active)
		{
			line4btn.SetState(UIButton.State.disabled);
		}
		if(line5active)
		{
			line5btn.SetState(UIButton.State.disabled);
		}
	}

    //毎フレーム
    void Update () 
    {
        // Icons animate only while their line is active and TimeManager.NowWorkTime is true;
        // outside work time each icon freezes on its current frame.
        if(line1active && TimeManager.NowWorkTime)
        {
        	milestone = milestone + Time.deltaTime;
        		// Because && binds tighter than ||, the frame changes after changeInterval seconds
        		// on frames 1 to 8 and after changeInterval * 2.5 on bm9stage. With 0.2, one cycle
        		// is about 8 × 0.2 + 0.5 = 2.1 s, rounded to whole render frames.
        		if(milestone > changeInterval && seltex != bm9stage || milestone >
        			changeInterval * 2.5 && seltex == bm9stage)
        		{
        			milestone = 0;
        			ChangeTex();
        		}
        	// The texture is set on every frame, not only when it changes, so the icon always
        	// shows seltex while the line runs.
        	bm1icon.SetTexture(seltex);
        }
        if(line2active && TimeManager.NowWorkTime)
        {
        	milestone2 = milestone2 + Time.deltaTime;
        		if(milestone2 > changeInterval && seltex2 != bm9stage || milestone2 >
        			changeInterval * 2.5 && seltex2 == bm9stage)
        		{
        			milestone2 = 0;
        			ChangeTex2();
        		}
        	bm2icon.SetTexture(seltex2);
        }
        if(line3active && TimeManager.NowWorkTime)
        {
        	milestone3 = milestone3 + Time.deltaTime;
        		if(milestone3 > changeInterval && seltex3 != bm9stage || milestone3 >
        			changeInterval * 2.5 && seltex3 == bm9stage)
        		{
        			milestone3 = 0;
        			ChangeTex3();
        		}
        		
        	bm3icon.SetTexture(seltex3);
        }
        if(line4active && TimeManager.NowWorkTime)
        {
        	milestone4 = milestone4 + Time.deltaTime;
        		if(milestone4 > changeInterval && seltex4 != bm9stage || milestone4 >
        			changeInterval * 2.5 && seltex4 == bm9stage)
        		{
        			milestone4 = 0;
        			ChangeTex4();
        		}

        	bm4icon.SetTexture(seltex4);
        }
        if(line5active && TimeManager.NowWorkTime)
        {
        	milestone5 = milestone5 + Time.deltaTime;
        		if(milestone5 > changeInterval && seltex5 != bm9stage || milestone5 >
        			changeInterval * 2.5 && seltex5 == bm9stage)
        		{
        			milestone5 = 0;
        			ChangeTex5();
        		}
        		
        	bm5icon.SetTexture(seltex5);
        }
        // btnsDeactivated and btnsActivated latch each side of the pause edge, so DeactAllBtn and
        // ActAllBtn run once per change of stopGame instead of every frame.
        if(TimeManager.Instance().stopGame && !btnsDeactivated)
        {
        	btnsDeactivated = true;
        	btnsActivated = false;
        	DeactAllBtn();
        }
        if(!TimeManager.Instance().stopGame && !btnsActivated)
        {
        	btnsActivated = true;
        	btnsDeactivated = false;
        	ActAllBtn();
        }
    }
    
    public void ChangeTex()
    {
    	// Steps the line-1 animation through bm1stage..bm9stage and wraps back to 0 after the
    	// ninth frame. Any line1Frame value outside 0..8 matches no case and stops the animation.
    	// ChangeTex2..5 do the same for the other lines with their own counters.
    	switch (line1Frame)
    	{
    		case 0:
    			seltex = bm1stage;
    			line1Frame++;
    			break;
    		case 1:
    			seltex = bm2stage;
    			line1Frame++;
    			break;
    		case 2:
    			seltex = bm3stage;
    			line1Frame++;
    			break;
    		case 3:
    			seltex = bm4stage;
    			line1Frame++;
    			break;
    		case 4:
    			seltex = bm5stage;
    			line1Frame++;
    			break;
    		case 5:
    			seltex = bm6stage;
    			line1Frame++;
    			break;
    		case 6:
    			seltex = bm7stage;
    			line1Frame++;
    			break;
    		case 7:
    			seltex = bm8stage;
    			line1Frame++;
    			break;
    		case 8:
    			seltex = bm9stage;
    			line1Frame = 0;
    			break;
    	}
    }
    public void ChangeTex2()
    {
    	switch (line2Frame)
    	{
    		case 0:
    			seltex2 = bm1stage;
    			line2Frame++;
    			break;
    		case 1:
    			seltex2 = bm2stage;
    			line2Frame++;
    			break;
    		case 2:
    			seltex2 = bm3stage;
    			line2Frame++;
    			break;
    		case 3:
    			seltex2 = bm4stage;
    			line2Frame++;
    			break;
    		case 4:
    			seltex2 = bm5stage;
    			line2Frame++;
    			break;
    		case 5:
    			seltex2 = bm6stage;
    			line2Frame++;
    			break;
    		case 6:
    			seltex2 = bm7stage;
    			line2Frame++;
    			break;
    		case 7:
    			seltex2 = bm8stage;
    			line2Frame++;
    			break;
    		case 8:
    			seltex2 = bm9stage;
    			line2Frame = 0;
    			break;
    	}
    }    
    public void ChangeTex3()
    {
    	switch (line3Frame)
    	{
    		case 0:
    			seltex3 = bm1stage;
    			line3Frame++;
    			break;
    		case 1:
    			seltex3 = bm2stage;
    			line3Frame++;
    			break;
    		case 2:
    			seltex3 = bm3stage;
    			line3Frame++;
    			break;
    		case 3:
    			seltex3 = bm4stage;
    			line3Frame++;
    			break;
    		case 4:
    			seltex3 = bm5stage;
    			line3Frame++;
    			break;
    		case 5:
    			seltex3 = bm6stage;
    			line3Frame++;
    			break;
    		case 6:
    			seltex3 = bm7stage;
    			line3Frame++;
    			break;
    		case 7:
    			seltex3 = bm8stage;
    			line3Frame++;
    			break;
    		case 8:
    			seltex3 = bm9stage;
    			line3Frame = 0;
    			break;
    	}
    }    
    public void ChangeTex4()
    {
    	switch (line4Frame)
    	{
    		case 0:
    			seltex4 = bm1stage;
    			line4Frame++;
    			break;
    		case 1:
    			seltex4 = bm2stage;
    			line4Frame++;
    			break;
    		case 2:
    			seltex4 = bm3stage;
    			line4Frame++;
    			break;
    		case 3:
    			seltex4 = bm4stage;
    			line4Frame++;
    			break;
    		case 4:
    			seltex4 = bm5stage;
    			line4Frame++;
    			break;
    		case 5:
    			seltex4 = bm6stage;
    			line4Frame++;
    			break;
    		case 6:
    			seltex4 = bm7stage;
    			line4Frame++;
    			break;
    		case 7:
    			seltex4 = bm8stage;
    			line4Frame++;
    			break;
    		case 8:
    			seltex4 = bm9stage;
    			line4Frame = 0;
    			break;
    	}
    }
    public void ChangeTex5()
    {
    	switch (line5Frame)
    	{
    		case 0:
    			seltex5 = bm1stage;
    			line5Frame++;
    			break;
    		case 1:
    			seltex5 = bm2stage;
    			line5Frame++;
    			break;
    		case 2:
    			seltex5 = bm3stage;
    			line5Frame++;
    			break;
    		case 3:
    			seltex5 = bm4stage;
    			line5Frame++;
    			break;
    		case 4:
    			seltex5 = bm5stage;
    			line5Frame++;
    			break;
    		case 5:
    			seltex5 = bm6stage;
    			line5Frame++;
    			break;
    		case 6:
    			seltex5 = bm7stage;
    			line5Frame++;
    			break;
    		case 7:
    			seltex5 = bm8stage;
    			line5Frame++;
    			break;
    		case 8:
    			seltex5 = bm9stage;
    			line5Frame = 0;
    			break;
    	}
    }
    void OnGUI()
    {
    }
    
    public void SetLine()
    {
    	if(PublisherManager.Instance().myPub.maxMakeNum == 1)
    	{
			line2btn.SetState(UIButton.State.disabled);
			line2Name.Text = "聘用印刷员来增加生产线";
			line3btn.SetState(UIButton.State.disabled);
			line3Name.Text = "聘用印刷员来增加生产线";
			line4btn.SetState(UIButton.State.disabled);
			line4Name.Text = "聘用印刷员来增加生产线";
			line5btn.SetState(UIButton.State.disabled);
			line5Name.Text = "聘用印刷员来增加生产线";
    	}

    	// The !lineNactive check stops a line that is printing from losing its book name label or
    	// getting its button back.
    	if(PublisherManager.Instance().myPub.maxMakeNum >= 2 && !line2active)
    	{
    		line2btn.SetState(UIButton.State.base_);
			line2btn.gameObject.GetComponent<Collider>().enabled = true;        
			line2Name.Text =  "印刷图书" ;
		}
    	if(PublisherManager.Instance().myPub.maxMakeNum >= 3 && !line3active)
    	{
    		line3btn.SetState(UIButton.State.base_);
			line3btn.gameObject.GetComponent<Collider>().enabled = true;        
			line3Name.Text =  "印刷图书" ;
		}
    	if(PublisherManager.Instance().myPub.maxMakeNum >= 4 && !line4active)
    	{
    		line4btn.SetState(UIButton.State.base_);
			line4btn.gameObject.GetComponent<Collider>().enabled = true;        
			line4Name.Text =  "印刷图书" ;
		}
    	if(PublisherManager.Instance().myPub.maxMakeNum >= 5 && !line5active)
    	{
    		line5btn.SetState(UIButton.State.base_);
			line5btn.gameObject.GetComponent<Collider>().enabled = true;        
			line5Name.Text =  "印刷图书" ;
		}
    }
    
    public void IncreaseLine()
    {
    	if(PublisherManager.Instance().myPub.maxMakeNum < 5)
    	{
    		switch(PublisherManager.Instance().myPub.maxMakeNum)
    		{
    			case 1:
    				line2bought = true;
    				line2btn.SetState(UIButton.State.base_);
					line2btn.gameObject.GetComponent<Collider>().enabled = true;  
					// maxMakeNum is raised inside each case, after the switch has already picked
					// its branch, so a single call opens only one line.
					PublisherManager.Instance().myPub.maxMakeNum++;
					line2Name.Text =  "印刷图书" ;
					break;
    			case 2:
    				line3bought = true;
    				line3btn.SetState(UIButton.State.base_);
					line3btn.gameObject.GetComponent<Collider>().enabled = true;  
					PublisherManager.Instance().myPub.maxMakeNum++;
					line3Name.Text =  "印刷图书" ;
					break;
    			case 3:
    				line4bought = true;
    				line4btn.SetState(UIButton.State.base_);
					line4btn.gameObject.GetComponent<Collider>().enabled = true;   
					PublisherManager.Instance().myPub.maxMakeNum++;
					line4Name.Text =  "印刷图书" ;
					break;
    			case 4:
    				line5bought = true;
    				line5btn.SetState(UIButton.State.base_);
					line5btn.gameObject.GetComponent<Collider>().enabled = true;    
					PublisherManager.Instance().myPub.maxMakeNum++;
					line5Name.Text =  "印刷图书" ;
					break;
    		}
    		SoundManager.Instance().Play(SoundManager.Instance().incLineEffect,false);
    	}
    }
    
    /// <summary>
    /// Uses curMakeLine, which must already be set to 1 to 5 when this is called.
    /// </summary>
    public void StartMakeR(int day, Book b, string type, int many)
    {
    	StartMake(day, b, curMakeLine, type, many);
    }
    
    /// <summary>
    /// line is 1-based; both arrays are written before the switch, so 0 or a negative value fails
    /// on the array access. linecurday is not reset here, so the line relies on the 0 that
    /// ResetLine or SetInitialState left behind. The type argument is not read.
    /// </summary>
    public void StartMake(int day, Book b, int line, string type, int many)
    {
    	lineday[line - 1] = day;
    	linebooks[line - 1] =b;
    	switch (line)
    	{
    		case 1:
    			line1active = true;
    			line1btn.SetState(UIButton.State.disabled);
    			// Records the book's serial and copy count next to the labels so that SaveState
    			// can store them.
    			line1Name.Text = b.Name;
    			line1Serial = b.serialNum;
    			line1ManyInt = many;
    			// The day label starts at the full count; DayPass then lowers it to the number of
    			// days left.
    			line1Day.Text = day.ToString() + "天" ;
    			line1Many.Text = many.ToString() + " 印数" ;
    			line1Bar.Value = 0;
				// The collider is turned off and the button is set to disabled, so the busy line
				// cannot be clicked until ResetLine runs.
				line1btn.gameObject.GetComponent<Collider>().enabled = false;
    			break;
    		case 2:
    			line2active = true;
    			line2btn.SetState(UIButton.State.disabled);
    			line2Name.Text = b.Name;
    			line2Serial = b.serialNum;
    			line2ManyInt = many;
    			line2Day.Text = day.ToString() + "天" ;
    			line2Many.Text = many.ToString() + " 印数" ;
    			line2Bar.Value = 0;
				line2btn.gameObject.GetComponent<Collider>().enabled = false;
				break;
    		case 3:
    			line3active = true;
    			line3btn.SetState(UIButton.State.disabled);
    			line3Name.Text = b.Name;
    			line3Serial = b.serialNum;
    			line3ManyInt = many;
    			line3Day.Text = day.ToString() + "天" ;
    			line3Many.Text = many.ToString() + " 印数" ;
    			line3Bar.Value = 0;
				line3btn.gameObject.GetComponent<Collider>().enabled = false;
    			break;
    		case 4:
    			line4active = true;
    			line4btn.SetState(UIButton.State.disabled);
    			line4Name.Text = b.Name;
    			line4Serial = b.serialNum;
    			line4ManyInt = many;
    			line4Day.Text = day.ToString() + "天" ;
    			line4Many.Text = many.ToString() + " 印数" ;
    			line4Bar.Value = 0;
				line4btn.gameObject.GetComponent<Collider>().enabled = false;
    			break;
    		case 5:
    			line5active = true;
    			line5btn.SetState(UIButton.State.disabled);
    			line5Name.Text = b.Name;
    			line5Serial = b.serialNum;
    			line5ManyInt = many;
    			line5Day.Text = day.ToString() + "天" ;
    			line5Many.Text = many.ToString() + " 印数" ;
    			line5Bar.Value = 0;
				line5btn.gameObject.GetComponent<Collider>().enabled = false;
    			break;
    	}
    }
    
    public void ResetLine(int num)
    {
    	switch (num)
    	{
    		case 1:
    			line1btn.SetState(UIButton.State.base_);
    			linecurday[0] = 0;
    			lineday[0] = 0;
    			bm1icon.SetTexture(bm9stage);
				line1Bar.Value = 0;
				line1Day.Text = "0 天";
		   		line1Many.Text = "0 本";
		   		line1Name.Text =  "印刷图书" ;
		   		line1btn.gameObject.GetComponent<Collider>().enabled = true;
		   		line1active = false;
    			break;
    		case 2:
    			// Because of the bought flag, calling ResetLine on a line the player never
    			// unlocked does not make it printable.
    			if(line2bought)
    			{
    				line2btn.SetState(UIButton.State.base_);
    				linecurday[1] = 0;
    				lineday[1] = 0;
    				bm2icon.SetTexture(bm9stage);

					line2Bar.Value = 0;
					line2Day.Text = "0 天";
		   			line2Many.Text = "0 本";
		   			line2Name.Text =  "印刷图书" ;
		   			line2btn.gameObject.GetComponent<Collider>().enabled = true;
		   			line2active = false;
    			}
    			else
    			{
    				line2btn.SetState(UIButton.State.disabled);
    				bm2icon.SetTexture(bm9stage);

					line2Bar.Value = 0;
					line2Day.Text = "0 天";
		   			line2Many.Text = "0 本";
		   			line2Name.Text =  "聘用印刷员来增加生产线" ;
		   			line2btn.gameObject.GetComponent<Collider>().enabled = false;
    			}
    			break;
    		case 3:
    			if(line3bought)
    			{
    				line3btn.SetState(UIButton.State.base_);
    				linecurday[2] = 0;
    				lineday[2] = 0;
    				bm3icon.SetTexture(bm9stage);

					line3Bar.Value = 0;
					line3Day.Text = "0 天";
		   			line3Many.Text = "0 本";
		   			line3Name.Text =  "印刷图书" ;
		   			line3btn.gameObject.GetComponent<Collider>().enabled = true;
		   			line3active = false;
    			}
    			else
    			{
    				line3btn.SetState(UIButton.State.disabled);
    				bm3icon.SetTexture(bm9stage);

					line3Bar.Value = 0;
					line3Day.Text = "0 天";
		   			line3Many.Text = "0 本";
		   			line3Name.Text =  "聘用印刷员来增加生产线" ;
		   			line3btn.gameObject.GetComponent<Collider>().enabled = false;
    			}
    			break;
    		case 4:
    			if(line4bought)
    			{
    				line4btn.SetState(UIButton.State.base_);
    				linecurday[3] = 0;
    				lineday[3] = 0;
    				bm4icon.SetTexture(bm9stage);
    				
    				line4Bar.Value = 0;
					line4Day.Text = "0 天";
		   			line4Many.Text = "0 本";
		   			line4Name.Text =  "印刷图书" ;
		   			line4btn.gameObject.GetComponent<Collider>().enabled = true;
		   			line4active = false;
    			}
    			else
    			{
    				line4btn.SetState(UIButton.State.disabled);
    				bm4icon.SetTexture(bm9stage);

					line4Bar.Value = 0;
					line4Day.Text = "0 天";
		   			line4Many.Text = "0 本";
		   			line4Name.Text =  "聘用印刷员来增加生产线" ;
		   			line4btn.gameObject.GetComponent<Collider>().enabled = false;
    			}
									break;
    		case 5:
    			if(line5bought)
    			{
    				line5btn.SetState(UIButton.State.base_);
    				linecurday[4] = 0;
    				lineday[4] = 0;
    				bm5icon.SetTexture(bm9stage);

					line5Bar.Value = 0;
					line5Day.Text = "0 天";
		   			line5Many.Text = "0 本";
		   			line5Name.Text =  "印刷图书" ;
		   			line5btn.gameObject.GetComponent<Collider>().enabled = true;
		   			line5active = false;
    			}
    			else
    			{
    				line5btn.SetState(UIButton.State.disabled);
    				bm5icon.SetTexture(bm9stage);
    				line5Bar.Value = 0;
					line5Day.Text = "0 天";
		   			line5Many.Text = "0 本";
		   			line5Name.Text =  "聘用印刷员来增加生产线" ;
		   			line5btn.gameObject.GetComponent<Collider>().enabled = false;
    			}
    			break;
    	}
    }
    
    /// <summary>
    /// Moves every line forward one day. An active line whose counter is not yet at its target
    /// gains 1/lineday on the bar, its counter goes up, and the label shows the days left. For
    /// example, with lineday 4 the first four calls take the bar to about 1 and the label to "0天",
    /// and the fifth call finds 4 == 4 and resets the line. Every inactive line is reset on each
    /// call.
    /// </summary>
    public void DayPass()
    {
    	if(line1active)
    	{
    		if(linecurday[0] != lineday[0])
    		{
    			// 1f makes this a float division; with int / int the step would be 0 for any
    			// lineday above 1, and the bar would never move.
    			line1Bar.Value += 1f/lineday[0];
				linecurday[0]++;
				line1Day.Text = (lineday[0] - linecurday[0]).ToString() + "天" ;
				// The button is locked again each day, so it stays off even if something in
				// between turned it back on.
				line1btn.gameObject.GetComponent<Collider>().enabled = false;
				line1btn.SetState(UIButton.State.disabled);
				Debug.Log("line1 true called");
			}
			else
			{
				ResetLine(1);
				Debug.Log("line1 false called");
			}
		}
		else
		{
			// Resetting an idle line here reapplies its idle or hire state every day.
			ResetLine(1);
		}
    	if(line2active)
    	{
    		if(linecurday[1] != lineday[1])
    		{
    			line2Bar.Value += 1f/lineday[1];
				linecurday[1]++;
				line2Day.Text = (lineday[1] - linecurday[1]).ToString() + "天" ;
				line2btn.gameObject.GetComponent<Collider>().enabled = false;
				line2btn.SetState(UIButton.State.disabled);
			}
			else
			{
				ResetLine(2);
			}
		}
		else
		{
			ResetLine(2);
		}
    	if(line3active)
    	{
    		if(linecurday[2] != lineday[2])
    		{
    			line3Bar.Value += 1f/lineday[2];
				linecurday[2]++;
				line3Day.Text = (lineday[2] - linecurday[2]).ToString() + "天" ;
				line3btn.gameObject.GetComponent<Collider>().enabled = false;
				line3btn.SetState(UIButton.State.disabled);
				
			}
			else
			{
				ResetLine(3);
			}
		}
		else
		{
			ResetLine(3);
		}
    	if(line4active)
    	{
    		if(linecurday[3] != lineday[3])
    		{
    			line4Bar.Value += 1f/lineday[3];
				linecurday[3]++;
				line4Day.Text = (lineday[3] - linecurday[3]).ToString() + "天" ;
				line4btn.gameObject.GetComponent<Collider>().enabled = false;
				line4btn.SetState(UIButton.State.disabled);
				
			}
			else
			{
				ResetLine(4);
			}
		}
		else
		{
			ResetLine(4);
		}
    	if(line5active)
    	{
    		if(linecurday[4] != lineday[4])
    		{
    			line5Bar.Value += 1f/lineday[4];
				linecurday[4]++;
				line5Day.Text = (lineday[4] - linecurday[4]).ToString() + "天" ;
				line5btn.gameObject.GetComponent<Collider>().enabled = false;
				line5btn.SetState(UIButton.State.disabled);
				
				
			}
			else
			{
				ResetLine(5);
			}
		}
		else
		{
			ResetLine(5);
		}
    }
}
