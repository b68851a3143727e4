/*
 * Toggles the admin window on a tap, unless a tutorial or story is running. It also clears the
 * order, make, ads and info flags, so none of those windows stays open beside it, then plays the
 * button sound and puts away an open chart.
 */
using UnityEngine;

public class AdminBtnScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{	
		GetComponent<UIButton>().AddInputDelegate(AdminOpen);
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void AdminOpen(ref POINTER_INFO point)
	{
		if(SubWindow.Instance ().nowTuto == false && StoryScript.nowStory == false)
		{
			if(point.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				SubWindow2.Instance().openAdminWin = !SubWindow2.Instance().openAdminWin;

				SubWindow.Instance().openOrderWin = false;
				SubWindow.Instance().openMakeWin = false;
				SubWindow.Instance().openAdsWin = false;
				SubWindow2.Instance ().openInfoWin = false;

				SoundManager.Instance ().Play (SoundManager.Instance().generalBtnEffect);

				// Reset the static flag first, then put the chart away; a chart that is already
				// closed is left alone.
				if(ChartManager.chartOpened == true)
				{
					ChartManager.chartOpened = false;
					ChartManager.Instance().PutAwayChart ();
				}
			}
		}
	}
}
