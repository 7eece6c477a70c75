// Stand-in for the Leadbolt AppTracker SDK for Android: only the members that AdsManager calls.
using UnityEngine;

public class AppTrackerAndroid {
	public static void startSession(string apiKey)
	{
		Debug.Log("Leadbolt session " + apiKey);
	}

	public static void loadModule(string placement)
	{
		Debug.Log("Leadbolt show " + placement);
	}

	public static void loadModuleToCache(string placement)
	{
		Debug.Log("Leadbolt cache " + placement);
	}
}
