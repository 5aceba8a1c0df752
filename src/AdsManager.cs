/*
 * A single persistent ad object. The first copy to wake keeps itself across scene loads and starts
 * the mobile ads SDK with the app ID from ConsoliAds, and later copies destroy themselves. Each
 * banner load first destroys the current banner, then creates a new top smart banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {
	
	private BannerView bannerView;
	private static AdsManager _instance;

	private void Awake()
	{
		if (_instance == null) 
		{ 
			_instance = this;
			DontDestroyOnLoad (this.gameObject);
			initializeAds ();
		} 
		else if(_instance != this)
		{
			Destroy (this.gameObject);   
		} 
	}
	/// <summary>
	/// Finds a copy in the scene if no Awake has set one yet. That path never calls initializeAds.
	/// Returns null when no copy exists.
	/// </summary>
	public static AdsManager Instance
	{
		get
		{
			if(_instance == null) 
			{
				_instance = FindObjectOfType<AdsManager>();
				if(_instance)
				{
					if(_instance.gameObject) DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance;
		}
	}

	public void initializeAds()
	{
		MobileAds.Initialize(ConsoliAds.Instance.adIDList.gpAdmobAppID);
	}

	public void HideAdmobBanner()
	{
		if (bannerView != null)
			bannerView.Destroy ();
	}
	 

	public void LoadAdmobBanner()
	{
		// Any previous banner is destroyed first, so HideAdmobBanner leaves none on screen.
		HideAdmobBanner ();
		bannerView = new BannerView (ConsoliAds.Instance.adIDList.gpAdmobBannerAdUnitID, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder ()
			.Build ();
		bannerView.LoadAd (request);
	}
}
