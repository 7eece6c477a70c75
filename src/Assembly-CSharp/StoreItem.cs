using UnityEngine;
using System;

public class StoreItem : MonoBehaviour
{


	/// <summary>
	/// The item price.
	/// </summary>
	public int itemPrice;
	/// <summary>
	/// Name of the item.
	/// </summary>
	public string itemName;
	/// <summary>
	/// The have item.
	/// </summary>
	public bool haveItem = false;
	/// <summary>
	/// The button.
	/// </summary>
	public GameObject button;
	/// <summary>
	/// The m skin.
	/// </summary>
	public GUISkin mSkin;
	/// <summary>
	/// The style.
	/// </summary>
	private GUIStyle style;
	/// <summary>
	/// The pickup sound.
	/// </summary>
	public AudioClip pickupSound;
	/// <summary>
	/// The full sound.
	/// </summary>
	public AudioClip fullSound;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{

		// The medi kit is consumable, so its buy button stays active even when owned.
		haveItem = GameData.haveWeapon (itemName);

		if (haveItem && itemName != GameData.MEDI_KIT) {
			button.SetActive (false);
		}

		style = new GUIStyle (mSkin.customStyles [2]);
		style.fontSize = Mathf.RoundToInt (Screen.height * 0.07f);

	}


	void Update ()
	{
	}

	/// <summary>
	/// Raises the GU event.
	/// </summary>
	void OnGUI ()
	{
		// An unowned medi kit passes both checks and its price label is drawn twice in the same
		// rect.
		if (!haveItem) { 
			GUI.depth = -10;
			GUI.Label (new Rect (Screen.width * 0.64f, Screen.height * 0.43f, Screen.width * 0.17f, Screen.height * 0.12f),
			           string.Format ("${0}", itemPrice), style);
		}


		if (itemName == GameData.MEDI_KIT) {
			GUI.depth = -10;
			GUI.Label (new Rect (Screen.width * 0.64f, Screen.height * 0.43f, Screen.width * 0.17f, Screen.height * 0.12f),
			           string.Format ("${0}", itemPrice), style);

			// Shows how many medi kits are held.
			GUI.Label (new Rect (Screen.width * 0.50f, Screen.height * 0.53f, Screen.width * 0.17f, Screen.height * 0.12f),
			           string.Format ("+{0}", GameData.getMediKit (itemName)), style);
		}

		
	}

	/// <summary>
	/// Raises the buttonup event.
	/// </summary>
	/// <param name="buttonName">Button name.</param>
	private void On_ButtonUp(String buttonName){
		// Only the "BUY" button name acts.
		if (buttonName == "BUY") {
			// A balance equal to the price is enough. Coins are deducted only after the item is
			// granted.
			if (GameData.userTotalCoins >= itemPrice) {
					playBuySound ();
				if(itemName == GameData.MEDI_KIT){
					GameData.setMediKit(itemName,1);
					GameData.setCoins (-itemPrice);
				}else{
					haveItem=true;
					// setCoins receives a negative amount here to deduct the price.
					GameData.buyWeapon (itemName, 5);
					GameData.setCoins (-itemPrice);
					button.SetActive (false);
				}
			}else{
				playFailedSound();
			}
		}
	}

	/// <summary>
	/// Plays the failed sound.
	/// </summary>
	void playFailedSound(){
		if (this.fullSound!=null&&GameData.isSound) {
			// Needs an AudioSource on this object; base.audio is the legacy shortcut to it.
			base.audio.PlayOneShot (fullSound);
		}
	}

	/// <summary>
	/// Plaies the sound.
	/// </summary>
	void playBuySound ()
	{
		if (this.pickupSound!=null&&GameData.isSound) {
			base.audio.PlayOneShot (pickupSound);
		}

	}
}
