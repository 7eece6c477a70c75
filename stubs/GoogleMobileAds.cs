// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api, GoogleMobileAds.Common): only the
// members that AdsManager calls. A loaded banner shows and hides; a loaded interstitial shows.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common {

	static class AdClient {
		public static void Print(string line)
		{
			UnityEngine.Debug.Log("AdMob " + line);
		}
	}
}

namespace GoogleMobileAds.Api {

	public enum AdPosition { Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public Builder AddKeyword(string keyword)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		readonly string adUnitId;
		bool loaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdClient.Print("banner loaded " + adUnitId);
		}

		public void Show()
		{
			if (loaded) {
				AdClient.Print("banner shown");
			}
		}

		public void Hide()
		{
			if (loaded) {
				AdClient.Print("banner hidden");
			}
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			// The real SDK loads over the network, asynchronously, and may fail. This stub marks
			// the ad loaded at once, so IsLoaded is true right after LoadAd.
			loaded = true;
			AdClient.Print("interstitial loaded " + adUnitId);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			AdClient.Print("interstitial shown");
		}
	}
}
