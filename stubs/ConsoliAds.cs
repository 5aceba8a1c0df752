// Stand-in of the ConsoliAds ad SDK (not the SDK itself): nothing is fetched or shown; an
// interstitial is counted and logged, only while ads are not hidden.
using UnityEngine;

public class ConsoliAds
{
	public class AdIDList
	{
		// The ad network's published test ids, as settings.
		public string gpAdmobAppID = "ca-app-pub-3940256099942544~3347511713";
		public string gpAdmobBannerAdUnitID = "ca-app-pub-3940256099942544/6300978111";
	}

	static ConsoliAds instance;

	public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds ()); } }

	public bool hideAds;
	public AdIDList adIDList = new AdIDList ();
	public string moreFunURL = "https://example.com/more-games";
	public int interstitialsShown;

	public void ShowInterstitial (int sceneIndex)
	{
		if (hideAds)
			return;
		interstitialsShown++;
		Debug.Log ("Interstitial shown for place " + sceneIndex);
	}

	public string MoreFunURL ()
	{
		return moreFunURL;
	}
}
