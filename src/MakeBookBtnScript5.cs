using UnityEngine;

public class MakeBookBtnScript5 : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GetComponent<UIButton>().AddInputDelegate(MakeBookOpen);
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void MakeBookOpen(ref POINTER_INFO point)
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
				// The guard requires openMakeWin to be false, so this toggle always sets it to
				// true.
				SubWindow.Instance().openMakeWin = !SubWindow.Instance().openMakeWin;

				SubWindow.Instance().openAdsWin = false;
				SubWindow.Instance().openOrderWin = false;
				SubWindow2.Instance().openAdminWin = false;
				SubWindow2.Instance ().openInfoWin = false;
				SoundManager.Instance ().Play (SoundManager.Instance().makeBookBtnEffect);

				// Set before SetBookMakeList, so anything that call reads from curMakeLine already
				// sees 5.
				BookMakeLine.Instance().curMakeLine = 5;

				SubWindow.Instance().SetBookMakeList();

			}
		}

	}

}
