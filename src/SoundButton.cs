/*
 * Switches sound on or off from a toggle button, but only while no tutorial, help, window, chart,
 * popup, game stop or time pause is active.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIStateToggleBtn>().AddInputDelegate(Sound);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void Sound(ref POINTER_INFO point)
	{
		// Unlike the effect button's guard, this one also requires pauseTime to be false.
		if(SubWindow.Instance ().nowTuto == false && 
		   SubWindow.Instance ().openMakeWin == false && 
		   SubWindow.Instance ().openAdsWin == false && 
		   SubWindow.Instance ().openOrderWin == false && 
		   SubWindow2.Instance ().openAdminWin == false && 
		   HelpScript.Instance ().nowHelp == false && 
		   SubWindow2.Instance ().openInfoWin == false && 
		   ChartManager.chartOpened == false && 
		   !SubWindow.Instance ().openPopUp && 
		   !TimeManager.Instance().stopGame && 
		   !SubWindow.Instance ().pauseTime)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				// The current state chooses the opposite setting: "SoundOn" turns sound off and
				// "SoundOff" turns it on; other states are ignored.
				if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "SoundOn")
				{
					SoundManager.Instance ().SoundTurnOnOff(false);
				}
				
				else if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "SoundOff")
				{
					SoundManager.Instance ().SoundTurnOnOff(true);
				}
			}			
		}
	}
}
