/*
 * Toggles the info window on a tap outside tutorial and story. It also closes the order, make, ads
 * and admin windows, plays a sound and puts away an open chart.
 */
using UnityEngine;

public class InfoBtnScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{	
		GetComponent<UIButton>().AddInputDelegate(InfoOpen);
	}

	// Update is called once per frame
	void Update()
	{

	}
	
	public void InfoOpen(ref POINTER_INFO point)
	{
		if(SubWindow.Instance().nowTuto == false && StoryScript.nowStory == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				SubWindow2.Instance().openInfoWin = !SubWindow2.Instance().openInfoWin;

				SubWindow.Instance().openOrderWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow.Instance().openAdsWin = false;
				SubWindow2.Instance ().openAdminWin = false;

				// Reset on every tap, closing included, so the window always reopens at step 1.
				SubWindow2.Instance().infoStep = 1;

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
