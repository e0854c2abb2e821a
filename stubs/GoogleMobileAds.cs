// Stand-in for the Google Mobile Ads (AdMob) service: no network and no real ad. LoadAd loads an
// interstitial at once; Show prints one line where the ad would play and uses it up; Destroy releases it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Destroy () { loaded = false; }
		public void Show ()
		{
			if (loaded)
				Console.WriteLine ("ad: AdMob interstitial " + adUnitId);
			loaded = false;
		}
	}
}
