/*
 * Plays background music on this object's own AudioSource, choosing the clip from the current
 * GameManager.State, and starts short effects as separate objects. Start plays the first track.
 * After that, Update notices when the source has stopped and runs PlayNextBGM, which waits, fades
 * out, picks a new clip and restores the volume. Muting goes through that source's mute flag,
 * while curEffectOn decides whether Play creates effect objects at all.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {
	
	public AudioClip[] gameBGM;
	public AudioClip titleBGM;
	public AudioClip pausedBGM;
	private static SoundManager instance;
	public AudioClip simpleBtnEffect;
	public AudioClip generalBtnEffect;
	public AudioClip specialBtnEffect;
	public AudioClip cancelBtnEffect;
	public AudioClip makeBookBtnEffect;
	public AudioClip incLineEffect;
	public AudioClip notifyEffect;
	public AudioClip errorEffect;
	public AudioClip powerupEffect;
	public AudioClip magicEffect;
	public AudioClip gameoverEffect;
	public AudioClip victoryEffect;
	public AudioClip faxEffect;
	public AudioClip checkoutEffect;
	public AudioClip bookmadeEffect;
	public AudioClip rewardAchieveEffect;
	public AudioClip deliveryEndEffect;
	public AudioClip saveEffect;

	public static bool curSoundOn=true;
	public float globalBasicVol=0.8f;
	public bool curEffectOn;
	public float termBetweenMusic =0.2f;
	public float fadeOutTime = 0.5f;
	
	private bool playbool =false;
	private bool go= false;

	void Awake()
	{
		if( instance == null )
			instance = this;
		else if( instance != null && instance.gameObject != this.gameObject )
			Destroy( this.gameObject );
		DontDestroyOnLoad( this.gameObject );
	}
	
	public static SoundManager Instance()
	{
		if( instance == null ) 
		{
        	GameObject go = new GameObject( "SoundManager" );
        	go.AddComponent<SoundManager>();
		}
		return instance;
	}
	// Use this for initialization
	void Start () 
	{
		audio.volume = globalBasicVol;
		audio.clip = GetAudio();
		audio.loop = true;
		audio.Play();
		curEffectOn = true;
	}
	
	public AudioClip GetAudio()
	{
		switch(GameManager.State)
		{
		case GameState.MainMenu:
			return titleBGM;
		case GameState.Playing:
			// Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can
			// come out, and gameBGM must hold at least one clip.
			return gameBGM[ Random.Range(0, gameBGM.Length) ];

		case GameState.GameOver:
			return gameoverEffect;
		
		case GameState.GameClear:
			return victoryEffect;
		
		case GameState.Paused:
			return pausedBGM;
		
		default:
			return titleBGM;
		}
		
	}
	
	/// <summary>
	/// Flips only the source's mute flag and leaves curSoundOn and curEffectOn as they were, unlike
	/// SoundTurnOnOff.
	/// </summary>
	public void SoundToggle()
	{
		if (audio.mute==true)
		{
			audio.mute=false;
		}
		else
		{
			audio.mute=true;
		}
		Debug.Log("Sound toggle called");
	}

	public void SoundTurnOnOff(bool on)
	{
		if(on)
		{
			audio.mute=false;
			curSoundOn=true;
			curEffectOn = true;
		}
		else 
		{
			audio.mute=true;
			curSoundOn=false;
			curEffectOn= false;
		}
	}
	
	public void EffectTurnOnOff(bool on)
	{
		if(on)
		{
			curEffectOn=true;
		}
		else 
		{
			curEffectOn= false;
		}
	}

	public IEnumerator PlayNextBGM()
	{
		yield return new WaitForSeconds(termBetweenMusic);
		float restoreVol = audio.volume;
		yield return StartCoroutine(FadeOutSound(fadeOutTime));
		audio.Stop();
		if( GameManager.State != GameState.MainMenu	)
		{
			// Outside the main menu a track plays once, so its end makes Update start the next
			// pick; in the menu the title music loops.
			audio.loop = false;
		}else{
			audio.loop = true;
		}
		audio.clip = GetAudio();
		audio.volume = restoreVol;
		audio.Play();
		playbool = false;
	}

		
	void Update()
	{
		// playbool stops a second PlayNextBGM from starting on later frames while one is still
		// waiting or fading, and PlayNextBGM clears it when done.
		if ( !audio.isPlaying && playbool == false  && !Application.isLoadingLevel && GameManager.State != GameState.GameOver)
		{
			playbool = true;
			StartCoroutine( PlayNextBGM() );
		}
	}
	
	IEnumerator FadeOutSound( float seconds )
	{
		float vol = audio.volume;
		float startTime = Time.time;
		float endTime = Time.time + seconds;
		go = false;
		
		while( !go )
		{
			// Example: starting at 0.8 with 0.5 seconds, the volume is 0.4 after 0.25 s, and the
			// loop ends once it reaches 0.1, about 0.44 s in.
			audio.volume = Mathf.Lerp( vol, 0.0f, (Time.time - startTime)/(endTime - startTime) );
			
			if( audio.volume <= 0.1 )
			{
				go = true;
			}
			
			yield return null;
		}
	}

	public void Play(AudioClip a, bool loop = false)
	{
		if(curEffectOn)
		{
			SoundSource sound= new SoundSource(a, loop);
		}
	}
	
}
