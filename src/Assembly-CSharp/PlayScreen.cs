/*
 * Draws the in-game HUD with OnGUI each frame, reading coins, ammo, level, remaining time and
 * enemy counts from the static GameData and GameManager state. Start scales the fixed layout rects
 * to the screen and builds label styles with fonts sized from screen height. It also sets the
 * master volume from the saved sound setting and hides the banner ad. OnEnable marks play as
 * running and unpaused.
 */
using UnityEngine;


/// <summary>
/// PlayScreen is the main play screen Behaviour of the Whole game
/// Mainly user interface stuff goes here
/// </summary>
public class PlayScreen : MonoBehaviour
{

    public AudioClip healthSound;
    public AudioClip fullSound;
	/// <summary>
	/// Layout rects are in 1280x800 reference pixels and are scaled once in Start.
	/// </summary>
	private Rect time_rect = new Rect(415, 15, 72, 28);
	private Rect coin_rect1=new Rect(680, 15, 72, 28);
	private Rect enemy_rect=new Rect(150, 15, 72, 28);

	private Rect lbl_ammo_rect=new Rect(1030, 94, 100, 100);
	
	public GameObject[] items;
	private  GUIStyle style;

	public GUISkin mSkin;

	private GUIStyle style1;

    void Start()
    {
		GameData.getMediKit (GameData.MEDI_KIT);
		// The default of 1 means sound is on when no setting has been saved yet.
		if(PlayerPrefs.GetInt(GameData.SOUND,1)==1){
			AudioListener.volume=1.0f;
		}else{
			AudioListener.volume=0.0f;
		}


		// On a 1920x1080 screen time_rect becomes x 622.5, y 20.25, width 108, height 37.8.
		CommonMethods.scaleRect (ref lbl_ammo_rect, true);
		CommonMethods.scaleRect (ref time_rect, true);
		CommonMethods.scaleRect (ref coin_rect1, true);
		CommonMethods.scaleRect (ref enemy_rect, true);

		// Styles are copied from the skin so resizing their fonts leaves the shared skin
		// unchanged; at 1080 pixels high this font is 43 and style1's is 76.
		style = new GUIStyle (mSkin.customStyles [1]);
		style.fontSize = Mathf.RoundToInt (Screen.height * 0.04f);

		style1 = new GUIStyle (mSkin.customStyles [0]);
		style1.fontSize = Mathf.RoundToInt (Screen.height * 0.07f);

		AdsManager.HideAdMobBanner ();

    }
    void OnEnable()
    {
        
		GameManager.isPlaying = true;
		GameManager.isPaused = false;
		AdsManager.HideAdMobBanner ();
    }
    void Update()
    {
		
    }
	void OnGUI()
	{
      
		// Lower depth draws this GUI in front of GUI with higher depth values.
		GUI.depth = -8;

		
		GUI.Label (this.coin_rect1, string.Empty+GameData.userTotalCoins.ToString (), style1);

		GUI.Label (this.lbl_ammo_rect,
		           GameManager.Clip + "/" + GameManager.AmmoPack + "\t\t LEVEL:" + GameData.currentLevel, style);
		
		// With 125.7 seconds left this reads "02 : 05".
		GUI.Label (this.time_rect, FloatToTime (GameManager.timeLeft, "#00:00"), style1);
		
		GUI.Label (this.enemy_rect, GameManager.enemyCount + "/" + GameManager.totalEnemies, style1);

	}


	/// <summary>
	/// time converter 
	/// </summary>
	/// <returns>The time.</returns>
	/// <param name="toConvert">To convert.</param>
	/// <param name="format">Format.</param>
	public string FloatToTime(float toConvert, string format)
	{
		// Unknown formats return "error"; the dotted keys still print a colon, so "00.0" for 5.37
		// gives "05:3".
		switch(format)
		{
		case "00.0":
			return string.Format("{0:00}:{1:0}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*10)%10));
		case "#0.0":
			return string.Format("{0:#0}:{1:0}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*10)%10));
		case "00.00":
			return string.Format("{0:00}:{1:00}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*100)%100));
		case "00.000":
			return string.Format("{0:00}:{1:000}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*1000)%1000));
		case "#00.000":
			return string.Format("{0:#00}:{1:000}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*1000)%1000));
		case "#0:00":
			// Minutes are not wrapped into hours: 3725 seconds gives "62:05".
			return string.Format("{0:#0}:{1:00}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60);
		case "#00:00":
			return string.Format("{0:#00} : {1:00}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60);
		case "0:00.0":
			return string.Format("{0:0}:{1:00}.{2:0}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60, Mathf.Floor((toConvert*10)%10));
		case "#0:00.0":
			return string.Format("{0:#0}:{1:00}.{2:0}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60, Mathf.Floor((toConvert*10)%10));
		case "0:00.00":
			return string.Format("{0:0}:{1:00}.{2:00}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60, Mathf.Floor((toConvert*100)%100));
		case "#0:00.00":
			return string.Format("{0:#0}:{1:00}.{2:00}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60, Mathf.Floor((toConvert*100)%100));
		case "0:00.000":
			return string.Format("{0:0}:{1:00}.{2:000}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60, Mathf.Floor((toConvert*1000)%1000));
		case "#0:00.000":
			return string.Format("{0:#0}:{1:00}.{2:000}", Mathf.Floor(toConvert/60), Mathf.Floor(toConvert)%60, Mathf.Floor((toConvert*1000)%1000));
		default:
			return "error";
		}
	}

	
}
