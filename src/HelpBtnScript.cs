/*
 * Toggles help on a tap, with a click sound, only while no tutorial, window, chart, popup or time
 * pause is active.
 */
using UnityEngine;

public class HelpBtnScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{		
		GetComponent<UIButton>().AddInputDelegate(HelpOpen);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void HelpOpen(ref POINTER_INFO point)
	{
		if(SubWindow.Instance().nowTuto == false &&
		   SubWindow.Instance().openMakeWin == false && 
		   SubWindow.Instance().openAdsWin == false && 
		   SubWindow.Instance().openOrderWin == false && 
		   SubWindow2.Instance().openAdminWin == false && 
		   SubWindow2.Instance().openInfoWin == false && 
		   ChartManager.chartOpened == false && 
		   SubWindow.Instance().openPopUp == false &&
		   SubWindow.Instance ().pauseTime == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				SoundManager.Instance().Play(SoundManager.Instance().simpleBtnEffect);

				// nowHelp is not in the guard, so the same button can also toggle help back.
				HelpScript.Instance().ToggleHelp();
			}	
		}
	}
}
