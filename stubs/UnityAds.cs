// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): only the members that AdsManager calls.
// A video is ready once the SDK is initialised; showing it prints it.
using UnityEngine;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Debug.Log("UnityAds initialize " + appId);
		}

		public static bool isReady()
		{
			return initialized;
		}

		public static void Show(string zoneId, object options)
		{
			Debug.Log("UnityAds show video");
		}
	}
}
