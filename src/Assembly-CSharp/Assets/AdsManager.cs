/*
 * Rotates interstitial-style ads across several networks (AdMob, Heyzap, Unity Ads and Leadbolt's
 * AppTracker). Each ShowAd call steps a counter and saves it to PlayerPrefs. The class also drives
 * an AdMob bottom banner and a Heyzap rewarded video that pays coins. InitiateAds, reached through
 * the GetInstance singleton, loads the stored counter, creates the banner and interstitial and
 * starts each SDK. The static show and hide methods use the static bannerView and interstitial
 * fields set up there, so InitiateAds has to run first.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;

public class AdsManager{

	private string ADMOB_ID_BANNER = "YOUR_ADMOB_BANNER_ID";
	private string ADMOB_ID_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_ID";

	private string LEADBOLT_ID = "YOUR_LEADBOLT_ID";
	
	private string HEYZAP_ID = "YOUR_HEYZAP_ID";

	private string UNITY_APP_ID = "YOUR_UNITY_ADS_APP_ID";

	private static BannerView bannerView;	
	private static InterstitialAd interstitial;
	
	private static AdsManager instance;
	
	/// <summary>
	/// Position in the ShowAd rotation; -1 means no step has been taken yet, and the value is saved
	/// under AD_TO_SHOW.
	/// </summary>
	private static int adToShow= -1;
	private static bool isEnabled=true;

	private static HZIncentivizedAd.AdDisplayListener ap;

	 /// <summary>
	 /// Pays 50 coins only when the rewarded video reports completion; setCoins adds a delta, as
	 /// the store's negative price calls show.
	 /// </summary>
	 HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
		if (adState.Equals("incentivized_result_complete")) {
			GameData.setCoins(50);
		}
	};

	public static AdsManager GetInstance()  {			
		if(instance == null) {
			instance = new AdsManager ();
				
		}			
		return instance;
	}
	
	
	public void InitiateAds(){

		if (isEnabled)
		{
			adToShow = PlayerPrefs.GetInt ("AD_TO_SHOW", -1);
			
			RequestBanner();
			RequestInterstitial();
			
			HeyzapAds.start(HEYZAP_ID, HeyzapAds.FLAG_NO_OPTIONS);
			HZIncentivizedAd.setDisplayListener(listener); 
			HZIncentivizedAd.fetch("default");
			
			Advertisement.Initialize(UNITY_APP_ID, false);
			
			AppTrackerAndroid.startSession(LEADBOLT_ID);
			//cache modules
			AppTrackerAndroid.loadModuleToCache("inapp");
			AppTrackerAndroid.loadModuleToCache("video");
		}
	}
	
	public static void ShowBannerAd(){
		if (isEnabled)
		{
			bannerView.Hide();
			bannerView.Show();
		}
	}
	
	public static void ShowRewardedAd(){

		if (HZIncentivizedAd.isAvailable ("default")) {
			HZIncentivizedAd.show ("default");
		} 
		// Fetches again after every call, whether or not a video played, so one can be cached for
		// the next request; when none is available nothing plays this time.
		HZIncentivizedAd.fetch ("default");

    }

	public static void ShowAd(){

		if (isEnabled)
		{
			
			// Values past 8 wrap to -1, and no case matches -1, so one call in ten shows nothing:
			// after case 8 the counter becomes 9, the next call resets it to -1, skips the switch
			// and saves 0.
			if (adToShow > 8)
			{
				adToShow = -1;
			}
			
			switch (adToShow)
			{
			case 0:
				HZInterstitialAd.show("default");
				break;
				
			case 1:
				AppTrackerAndroid.loadModule("inapp");
				AppTrackerAndroid.loadModuleToCache("inapp");
				break;
				
			case 2:			
				AdsManager.ShowInterstitial();			
				break;
				
			case 3:			
				if (Advertisement.isReady())
				{
					Advertisement.Show(null, null);
				}
				else			
					HZInterstitialAd.show("default");	
				break;
				
				
			case 4:			
				AdsManager.ShowInterstitial();			
				break;
				
			case 5:		
				HZInterstitialAd.show("default");				
				break;
				
			case 6:
				AppTrackerAndroid.loadModule("video");
				AppTrackerAndroid.loadModuleToCache("video");
				break;

			case 7:			
				AdsManager.ShowInterstitial();			
				break;
				
			case 8:			
				if (Advertisement.isReady())
				{
					Advertisement.Show(null, null);
				}
				else
				AdsManager.ShowInterstitial();			
				break;
				
			}
			
			
			
			adToShow++;
			
			// Saved at once so the rotation resumes at the same step after a restart.
			PlayerPrefs.SetInt("AD_TO_SHOW", adToShow);
			PlayerPrefs.Save();
			
		}
	}
	
	public static void HideAdMobBanner(){
		if (isEnabled)
		{
			bannerView.Hide();
		}
	}
	
	private void RequestBanner()
	{
		// The banner is built only once and reused, with a fresh ad loaded into it on each call,
		// while the interstitial is replaced on every call.
		if(bannerView ==null)
			bannerView = new BannerView(ADMOB_ID_BANNER, AdSize.Banner, AdPosition.Bottom);
		
		// Create an empty ad request.
		bannerView.LoadAd(this.createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		// Create an empty ad request.
		interstitial = new InterstitialAd(ADMOB_ID_INTERSTITIAL);
		
		interstitial.LoadAd(this.createAdRequest());
	}
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.TagForChildDirectedTreatment(false)
				.Build();
	}
	
	/// <summary>
	/// Shows the interstitial.
	/// </summary>
	static void ShowInterstitial ()
	{
		// When the AdMob interstitial has not loaded, a Leadbolt in-app module is shown instead
		// and cached again.
		if (interstitial.IsLoaded() ) {
			interstitial.Show();
		}else {
			Debug.Log("Interstitial is not ready yet.");
			AppTrackerAndroid.loadModule("inapp");
			AppTrackerAndroid.loadModuleToCache("inapp");
		}
	}
	
	public static void ShowRate(){
		Application.OpenURL("market://details?id=com.examplestudio.mountain.sniper");
	}
	
	public static void ShowMore(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}
	
}
