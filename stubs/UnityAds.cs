// Stand-in for the Unity Ads service: no network and no real ad. Show prints one line where the ad
// would play and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static void Initialize (string gameId, bool testMode) { }
		public static void Show (string placementId, ShowOptions options)
		{
			Console.WriteLine ("ad: Unity Ads video");
			options.resultCallback (ShowResult.Finished);
		}
	}
}
