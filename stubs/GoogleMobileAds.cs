// Stand-in of the Google Mobile Ads SDK (not the SDK itself): no ad is fetched; a loaded banner
// counts as showing until it is destroyed.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static string appId;

		public static void Initialize (string appId)
		{
			MobileAds.appId = appId;
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		public static readonly List<BannerView> Showing = new List<BannerView> ();
		public readonly string adUnitId;

		public BannerView (string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			if (!Showing.Contains (this))
				Showing.Add (this);
		}

		public void Destroy ()
		{
			Showing.Remove (this);
		}
	}
}
