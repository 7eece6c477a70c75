/*
 * Main menu screen. Start builds gui_button objects from the inspector textures and fixed rects,
 * reads the sound and music settings from GameData, and starts ads. Each frame, Update has every
 * button check touches, and OnGUI draws them along with the sound and music toggles. Pressed
 * buttons call back into onClick by name, which loads a scene, opens the rate or more page, or
 * flips a GameData setting.
 */
using UnityEngine;

public class ui_MainMenu : MonoBehaviour,gui_button.ButtonClickEventListner,gui_toggle_button.ButtonClickEventListner1 {
	public Texture2D main_bg_tx;
	public Texture2D title_tx;
	public Texture2D play_tx;
	public Texture2D rate_tx;
	public Texture2D more_tx;
	public Texture2D exit_tx;
	public Texture2D play_p_tx;
	public Texture2D rate_p_tx;
	public Texture2D more_p_tx;
	public Texture2D exit_p_tx;
	public Texture2D storet_tx;
	public Texture2D store_p_tx;
	
	/// <summary>
	/// Layout is in a 1280x720 reference space; these rects go to gui_button as they are, while the
	/// two toggle rects are passed through CommonMethods.scaleRect in Start.
	/// </summary>
	Rect main_bg_rect=new Rect(0,0,1280,720);
	Rect title_rect=new Rect(263,89,760,286);
	Rect play_rect=new Rect(523,434,260,96);
	Rect store_rect=new Rect(555,548,197,74);
	Rect more_rect=new Rect(198,583,81,79);
	Rect rate_rect=new Rect(996,583,83,78);
	
	public GUIStyle soundon;
	public GUIStyle soundoff;
	Rect sound_on_rect=new Rect(51,465,141,48);
	
	public GUIStyle musicon;
	public GUIStyle musicoff;
	Rect music_on_rect=new Rect(1090,465,141,48);
	
	gui_button main_bg;
	gui_button title;
	gui_button play;
	gui_button rate;
	gui_button more;
	gui_button exit;
	gui_button store;
	
	gui_button[] Allbuttons;
	string[] AllbuttonsNames;
	
	public GameObject musicObj;
	
	bool printMsgs=true;

	// Use this for initialization
	void Start () {
		CommonMethods.scaleRect(ref sound_on_rect);
		CommonMethods.scaleRect(ref music_on_rect);

		main_bg=new gui_button(main_bg_tx,main_bg_rect,"main_bg");
		title=new gui_button(title_tx,title_rect,"title");
		play=new gui_button(play_tx,play_p_tx,play_rect,"play",this,true);
		rate=new gui_button(rate_tx,rate_p_tx,rate_rect,"rate",this,true);
		more=new gui_button(more_tx,more_p_tx,more_rect,"more",this,true);
		store=new gui_button(storet_tx,store_p_tx,store_rect,"store",this,true);
		
		// Array order is draw order in OnGUI, so the background goes first and everything else
		// lands on top of it.
		Allbuttons=new gui_button[]{main_bg,title,play,rate,more,store};
		
		// Settings must be read before the check below, which uses GameData.isMusic to decide
		// whether musicObj is active.
		GameData.getSound();
		GameData.getMusic();

		if(GameData.isMusic){
			musicObj.SetActive(true);
		}else{
			musicObj.SetActive(false);
		}

		AdsManager.GetInstance().InitiateAds();
	}
	
	
	/// <summary>
	/// Names match the strings given to gui_button in Start, plus "sound" and "music".
	/// </summary>
	public void onClick(string buttonName){
		if(buttonName.Equals("play")){
			// Load starts the activity indicator before the scene load; play goes to scene index 2
			// and store to index 1.
			Load();
			Application.LoadLevel(2);
		}else if(buttonName.Equals("store")){
			Load();
			Application.LoadLevel(1);
		}else if(buttonName.Equals("rate")){
			AdsManager.ShowRate();
		}else if(buttonName.Equals("more")){
			AdsManager.ShowMore();
		}else if(buttonName.Equals("exit")){
		}else if(buttonName.Equals("sound")){
			if(GameData.isSound){
				GameData.setSound(0);
			}else {
				GameData.setSound(1);
			}
		}else if(buttonName.Equals("music")){
			if(GameData.isMusic){
				GameData.setMusic(0);
			}else {
				GameData.setMusic(1);
				musicObj.SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){

		}
		
		//Touches              
		int i = 0;
		while (i < Allbuttons.Length) {
			Allbuttons[i].checkInputTouches();
			
			i++;
		}
	}
	void OnGUI(){
		int i = 0;
		while (i < Allbuttons.Length) {		
			Allbuttons[i].DrawTexture();
			i++;
		}
		
		// Each toggle draws the style for the current state; a click flips the GameData value, so
		// the other style is drawn on the next OnGUI pass.
		if(GameData.isSound){
			if(GUI.Button(sound_on_rect,string.Empty,soundon)){
				GameData.setSound(0);
			}
		}else{
			if(GUI.Button(sound_on_rect,string.Empty,soundoff)){
				GameData.setSound(1);
			}
		}
		
		if(GameData.isMusic){
			if(GUI.Button(music_on_rect,string.Empty,musicon)){
				GameData.setMusic(0);
				musicObj.SetActive(false);
			}
		}else{
			if(GUI.Button(music_on_rect,string.Empty,musicoff)){
				GameData.setMusic(1);
				musicObj.SetActive(true);
			}
		}
	}
	void OnEnable(){
	}

	/// <summary>
	/// Shows the large handheld spinner while the next scene loads.
	/// </summary>
	void Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
