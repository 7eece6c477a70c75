// Stand-in for the Heyzap ads SDK: only the members that AdsManager calls.
// A fetched incentivized tag is available until shown; showing it reports the completed view.
using System.Collections.Generic;
using UnityEngine;

public class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options)
	{
		Debug.Log("Heyzap start " + publisherId);
	}
}

public class HZIncentivizedAd {
	public delegate void AdDisplayListener(string state, string tag);

	static readonly HashSet<string> available = new HashSet<string>();
	static AdDisplayListener listener;

	public static void setDisplayListener(AdDisplayListener displayListener)
	{
		listener = displayListener;
	}

	public static void fetch(string tag)
	{
		available.Add(tag);
		Debug.Log("Heyzap incentivized fetched " + tag);
	}

	public static bool isAvailable(string tag)
	{
		return available.Contains(tag);
	}

	public static void show(string tag)
	{
		if (available.Remove(tag)) {
			Debug.Log("Heyzap incentivized shown " + tag);
			if (listener != null) {
				listener("incentivized_result_complete", tag);
			}
		}
	}
}

public class HZInterstitialAd {
	public static void show(string tag)
	{
		Debug.Log("Heyzap interstitial shown " + tag);
	}
}
