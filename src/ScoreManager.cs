/*
 * Keeps one persistent score holder: a running score, a per-stage score and a table of best scores
 * keyed by name. Other code reaches it through Instance(), which builds one on demand. The values
 * are then read or changed through plain get, add and set calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour {

	private static ScoreManager instance;
	private int Score;
	private int stageScore;
	private Dictionary< string, int > HighScores = new Dictionary< string, int >();

	private void Awake()
	{
		// make this object unique
		if( instance == null )
			instance = this;
		if( instance != null && instance != this )
			Destroy( gameObject );
		
		Score = 0;
		stageScore = 0;
		LoadHighScore();
		DontDestroyOnLoad( gameObject );
	}
	private void Start () 
	{
	}
	
	private void Update () {
	}
	
	public void ResetScore()
	{
		Score = 0;
		stageScore = 0;
	}
	/// <summary>
	/// AddComponent runs Awake at once, and Awake stores the new component in instance, so the
	/// freshly built object is the one returned.
	/// </summary>
	public static ScoreManager Instance()
	{
		if( instance == null ) 
		{
        	GameObject go = new GameObject( "ScoreManager" );
        	go.AddComponent<ScoreManager>();
		}
		
		return instance;
	}
	public int GetStageScore()
	{
		return stageScore;
	}
	public void AddStageScore(int s)
	{
		stageScore +=s;
	}
	
	public void SetStageScore(int s)
	{
		stageScore = s;
	}
	public int GetScore()
	{
		return Score;
	}
	
	public void AddScore(int _s)
	{
		Score += _s;
	}

	public void SetScore(int s)
	{
		Score = s;
	}
	
	public void LoadHighScore()
	{
	}
	/// <summary>
	/// Throws KeyNotFoundException for a name that SetHighScore has not stored.
	/// </summary>
	public int GetHighScore(string s)
	{
		return HighScores[s];
	}
	
	/// <summary>
	/// Stores the first score for a name, then only raises it.
	/// </summary>
	public void SetHighScore(string s, int score)
	{
		// Example: with 120 stored, a score of 90 leaves it at 120 and a score of 150 replaces it.
		if(!HighScores.ContainsKey(s) || HighScores[s] < score)
		{
			HighScores[s] = score;
		}
	}
	
}
