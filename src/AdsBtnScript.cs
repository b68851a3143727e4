/*
 * Toggles the ads window on a tap when neither tutorial nor story is active. It also closes the
 * order, make, admin and info windows, plays the button sound and puts away an open chart.
 */
using UnityEngine;

public class AdsBtnScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{	
		GetComponent<UIButton>().AddInputDelegate(AdsOpen);	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//광고
	public void AdsOpen(ref POINTER_INFO point)
	{
		if(SubWindow.Instance ().nowTuto == false && StoryScript.nowStory == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				// The other window flags are not in the guard, so a tap here switches straight
				// from any of them.
				SubWindow.Instance().openAdsWin = !SubWindow.Instance().openAdsWin;


				SubWindow.Instance().openOrderWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow2.Instance().openAdminWin = false;
				SubWindow2.Instance ().openInfoWin = false;
				
				SoundManager.Instance ().Play (SoundManager.Instance().generalBtnEffect);
				
				if(ChartManager.chartOpened == true)
				{
					ChartManager.chartOpened = false;
					ChartManager.Instance().PutAwayChart ();
				}
			}
		}
	}

}
