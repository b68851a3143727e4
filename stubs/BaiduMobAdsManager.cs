// Stand-in for the BaiduMobAds ad SDK's manager: a plain stand-in that fetches and shows no ad, it
// only notes each call in strLog.
public class BaiduMobAdsManager
{
	static BaiduMobAdsManager instance;
	public string strLog = "";

	public static BaiduMobAdsManager Getinstance()
	{
		if (instance == null) instance = new BaiduMobAdsManager();
		return instance;
	}

	public void ShowAd() { strLog += "ShowAd called (no ad in the stand-in)\n"; }
	public void CloseAd() { strLog += "CloseAd called\n"; }
}
