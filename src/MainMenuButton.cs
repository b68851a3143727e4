using UnityEngine;

public class MainMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GetComponent<UIButton>().AddInputDelegate (MainMenu);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MainMenu (ref POINTER_INFO point)
	{
		// No tutorial or panel checks: any tap returns to the main menu.
		if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameManager.Instance ().ReturnToMain ();
		}
	}
}
