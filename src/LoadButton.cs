/*
 * On a tap with no tutorial, window, chart or popup open, plays a sound and resumes the saved
 * level if one can be resumed.
 */
using UnityEngine;

public class LoadButton : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GetComponent<UIButton>().AddInputDelegate (Load);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Load (ref POINTER_INFO point)
	{
		if(SubWindow.Instance().nowTuto == false &&
		   SubWindow.Instance().openMakeWin == false && 
		   SubWindow.Instance().openAdsWin == false && 
		   SubWindow.Instance().openOrderWin == false && 
		   SubWindow2.Instance().openAdminWin == false && 
		   SubWindow2.Instance().openInfoWin == false && 
		   ChartManager.chartOpened == false && 
		   SubWindow.Instance().openPopUp == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				SoundManager.Instance().Play(SoundManager.Instance().generalBtnEffect);
				// Without a resumable save the sound still plays, but nothing loads.
				if (LevelSerializer.CanResume) {
					LevelSerializer.Resume();
				}
			}
		}
	}
}
