/*
 * Toggles the order window on a tap outside tutorial and story. It also closes the ads, make,
 * admin and info windows, plays a sound and puts away an open chart.
 */
using UnityEngine;

public class OrderBtnScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GetComponent<UIButton>().AddInputDelegate(OrderOpen);
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OrderOpen(ref POINTER_INFO point)
	{
		if(SubWindow.Instance().nowTuto == false && StoryScript.nowStory == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				SubWindow.Instance().openOrderWin = !SubWindow.Instance().openOrderWin;

				SubWindow.Instance().openAdsWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow2.Instance().openAdminWin = false;
				SubWindow2.Instance ().openInfoWin = false;
				
				SoundManager.Instance ().Play (SoundManager.Instance().generalBtnEffect);
				
				// Clear the static flag before PutAwayChart; a chart that is already closed is
				// left alone.
				if(ChartManager.chartOpened == true)
				{
					ChartManager.chartOpened = false;
					ChartManager.Instance().PutAwayChart ();
				}
			}
		}
	}
}
