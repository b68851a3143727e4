/*
 * Sets the work time speed from a toggle button on taps made while no tutorial, help, window,
 * chart, popup, game stop or pause is active. In the free version the button's object is
 * deactivated.
 */
using UnityEngine;

public class SpeedAdjustBtn : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(GameManager.Instance().freeVersion)
		{
			this.gameObject.SetActive(false);
		}
		// Registered even when the object was just deactivated above.
		GetComponent<UIStateToggleBtn>().AddInputDelegate(Speed);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Speed(ref POINTER_INFO point)
	{
		if(SubWindow.Instance ().nowTuto == false && 
		   SubWindow.Instance ().openMakeWin == false && 
		   SubWindow.Instance ().openAdsWin == false && 
		   SubWindow.Instance ().openOrderWin == false && 
		   SubWindow2.Instance ().openAdminWin == false && 
		   HelpScript.Instance ().nowHelp == false && 
		   SubWindow2.Instance ().openInfoWin == false && 
		   ChartManager.chartOpened == false && 
		   SubWindow.Instance ().openPopUp == false && 
		   TimeManager.Instance ().stopGame == false && 
		   SubWindow.Instance ().pauseTime == false) 
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				// The state name picks the value: "1xSpeed" gives 6, "2xSpeed" gives 12 and
				// "4xSpeed" gives 3; any other name leaves the speed unchanged.
				if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "1xSpeed")
				{
					TimeManager.Instance().workTimeSpeed = 6f;
				}
				
				else if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "2xSpeed")
				{
					TimeManager.Instance().workTimeSpeed = 12f;
				}
				
				else if(this.gameObject.GetComponent<UIStateToggleBtn>().StateName == "4xSpeed")
				{
					TimeManager.Instance().workTimeSpeed = 3f;
				}
			}			
		}

	}
}
