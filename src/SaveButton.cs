/*
 * Saves on a tap when no tutorial, window, chart, popup, pause or game stop is active: it stores
 * the book-making state, marks the save as made by the button, then takes a level checkpoint.
 */
using UnityEngine;

public class SaveButton : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GetComponent<UIButton>().AddInputDelegate (Save);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Save (ref POINTER_INFO point)
	{
		if(SubWindow.Instance().nowTuto == false &&
		   SubWindow.Instance().openMakeWin == false && 
		   SubWindow.Instance().openAdsWin == false && 
		   SubWindow.Instance().openOrderWin == false && 
		   SubWindow2.Instance().openAdminWin == false && 
		   SubWindow2.Instance().openInfoWin == false && 
		   ChartManager.chartOpened == false && 
		   SubWindow.Instance().openPopUp == false &&
		   SubWindow.Instance ().pauseTime == false &&
		   TimeManager.Instance ().stopGame == false) 
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect);
				
				// Both steps come before Checkpoint, so the saved state and the SavebyBtn flag are
				// in place when the checkpoint runs.
				BookMakeLine.Instance ().SaveState ();
				GameManager.SavebyBtn = true;
				LevelSerializer.Checkpoint ();
			}
		}
	}
}
