/*
 * Runs the store screen. Start loads the coin count, shows the current item, builds the label
 * style and shows an ad. OnGUI then draws the background, title and coin total on every GUI pass.
 * On_ButtonUp acts on a button's name: it cycles through the items, opens or closes the free-coin
 * panel, or loads another scene.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Store is the Store Screen of the Game
/// Main stuff of the store screen goes here
/// </summary>
public class Store : MonoBehaviour
{

	public Texture2D txbackground;
	public Texture2D txtitle;
	public GUISkin mSkin;

	private GUIStyle style1;

	/// <summary>
	/// navigate indexes entries 0 to 9 directly, so this array needs at least ten entries.
	/// </summary>
	public GameObject[] items;
	public int currentItem;
	public GameObject freeCoinScreen;

	void Start ()
	{
		GameData.getCoins ();
		navigate ();

		// Copies the skin's third custom style so that changing its font size leaves the shared
		// skin unchanged. The size is 6% of screen height, so a 1080-pixel screen gives 64.8,
		// rounded to 65.
		style1 = new GUIStyle (mSkin.customStyles [2]);
		style1.fontSize = Mathf.RoundToInt (Screen.height * 0.06f);
		AdsManager.ShowAd();
	}


	void Update ()
	{
	}

	void OnGUI ()
	{
		if (txbackground) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), txbackground);
		}
		if (txtitle) {
			GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.1f, Screen.width * 0.6f,
				Screen.height * 0.2f), txtitle);

		}
		GUI.Label (new Rect (Screen.width * 0.46f, Screen.height * 0.015f, Screen.width * 0.17f,
			Screen.height * 0.12f),GameData.userTotalCoins+"", style1);
	}

	/// <summary>
	/// On_s the button up.
	/// </summary>
	/// <param name="buttonName">Button name.</param>
	private void On_ButtonUp (string buttonName)
	{
		// Navigation wraps around: with ten items, NEXT from 9 goes to 0 and PREV from 0 goes to
		// 9.
		if (buttonName == "NEXT") {
			Debug.Log (buttonName);
			currentItem++;
			if (currentItem >= items.Length) {
				currentItem = 0; 
			}
			navigate ();
		}
		if (buttonName == "PREV") {
			Debug.Log (buttonName);
			currentItem--;
			if (currentItem < 0) {
				currentItem = items.Length - 1; 
			}
			navigate ();

		}
		// Hides the banner and starts the activity indicator before loading scene 2; BACK does the
		// same for scene 0.
		if (buttonName == "PLAY") {
			AdsManager.HideAdMobBanner ();
			Load ();
			Application.LoadLevel (2);
		}

		if (buttonName == "BACK") {
			AdsManager.HideAdMobBanner ();
			Load ();
			Application.LoadLevel (0);
		}

		if (buttonName == "FREE_COINS") {
			freeCoinScreen.SetActive(true);
		}

		// Starts the rewarded ad and closes the panel right away, without waiting for the ad to
		// finish.
		if (buttonName == "VIDEO") {
			AdsManager.ShowRewardedAd();
			freeCoinScreen.SetActive(false);
		}

		
		if (buttonName == "CANCEL") {
			freeCoinScreen.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the current item and hides the others.
	/// </summary>
	private void navigate(){
		// Turns off the first ten items, then turns on only the one at currentItem.
		items [0].SetActive (false);
		items [1].SetActive (false);
		items [2].SetActive (false);
		items [3].SetActive (false);
		items [4].SetActive (false);
		items [5].SetActive (false);
		items [6].SetActive (false);
		items [7].SetActive (false);
		items [8].SetActive (false);
		items [9].SetActive (false);
		items [currentItem].SetActive (true);
		
	}

	/// <summary>
	/// Load this instance.
	/// </summary>
	private void Load ()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	}

	public string GetBadgeString (int badgeNum)
	{
		// Pads the number to six digits with leading zeros, so 42 becomes "000042" and -42 becomes
		// "-000042".
		return String.Format ("{0:000000}", badgeNum);
	}

}
