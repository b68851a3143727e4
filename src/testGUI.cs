/*
 * Draws a log label and two buttons that show or close an ad through BaiduMobAdsManager.
 */
using UnityEngine;

public class testGUI : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnGUI()
	{
		float sw = 0;
		float sh = 400;

		GUI.Label (new Rect (sw, sh, 400, 100), BaiduMobAdsManager.Getinstance().strLog);
		// Rows step down by 50, so the label sits at 400, ShowAd at 450 and CloseAd at 500.
		sh += 50;

		if (GUI.Button (new Rect(sw,sh,100,50),"ShowAd")) {
			BaiduMobAdsManager.Getinstance().ShowAd();
		}
		sh += 50;

		if (GUI.Button (new Rect(sw,sh,100,50),"CloseAd")) {
			BaiduMobAdsManager.Getinstance().CloseAd();
		}
	}
}
