using UnityEngine;

public class StartBtnScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{	
		GetComponent<UIButton>().AddInputDelegate(StartGame);
	}

	// Update is called once per frame
	void Update()
	{

	}
	
	public void StartGame(ref POINTER_INFO point)
	{
		// No tutorial or panel checks; every tap goes to StoryScript.StartBtn.
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			StoryScript.Instance ().StartBtn ();
		}
	}
}
