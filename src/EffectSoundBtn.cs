/*
 * Turns sound effects on or off from a toggle button, but only when no tutorial, help, window,
 * chart, popup or game stop is active.
 */
using UnityEngine;

public class EffectSoundBtn : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIStateToggleBtn>().AddInputDelegate(eSound);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void eSound(ref POINTER_INFO point)
	{
		if(SubWindow.Instance().nowTuto == false && SubWindow.Instance().openMakeWin == false && SubWindow.Instance().openAdsWin == false && SubWindow.Instance().openOrderWin == false && SubWindow2.Instance().openAdminWin == false && HelpScript.Instance ().nowHelp == false && SubWindow2.Instance ().openInfoWin == false && ChartManager.chartOpened == false && SubWindow.Instance().openPopUp == false && TimeManager.Instance().stopGame == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				// The current state picks the opposite setting: "EffectOn" turns effects off and
				// "EffectOff" turns them on; any other state does nothing.
				if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "EffectOn")
				{
					SoundManager.Instance ().EffectTurnOnOff(false);
				}
				
				else if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "EffectOff")
				{
					SoundManager.Instance ().EffectTurnOnOff(true);
				}
			}	
		}

	}
}
