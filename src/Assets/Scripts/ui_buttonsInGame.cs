/*
 * Runs the in-game touch HUD and the pause, game-over, level-finished and free-coin dialogs, all
 * drawn with Unity's immediate-mode GUI. Update turns each touch into an OnDown or OnUp call,
 * which hit-tests the button rects and writes hold or press flags into the player's InputControl.
 * OnGUI draws the coin counter and then picks one screen from the static flags isPause, isOver,
 * isFinish, isFree and isPlaying, checked in that order. Because those flags are static, any
 * script can raise a dialog and the flags outlive scene loads, so Start and OnEnable reset them
 * together with Time.timeScale. Init_gui_items must run in Start before touches or OnGUI use the
 * button items, and the Use*Item methods apply consumables to FPSPlayer with clamped amounts.
 */
using UnityEngine;

public class ui_buttonsInGame : MonoBehaviour {

	FPSPlayer FPSPlayerComponent;
	public GameObject enemyManager;
	public AudioClip drinkSound;
	public AudioClip foodSound;
	public AudioClip healthSound;
	public AudioClip fullSound;
	public int thirstToRemove = 50;
	public int healthToRestore = 5;
	public int hungerToRemove = 15;
	public float healthToAdd = 25f;
	public Transform player;

	public GameObject levelLoadFadeObj;
	public GameObject FinishedInstance;
	public GameObject OverInstance;
	
	public Texture2D tx_coin;

	public Texture2D tx_fireBtn;
	public Texture2D tx_aimBtn;
	public Texture2D tx_pickBtn;
	public Texture2D tx_pauseBtn;
	public Texture2D tx_reloadBtn;
	public Texture2D tx_healthBtn;
	public Texture2D tx_resumeBtn;
	public Texture2D tx_restartBtn;
	public Texture2D tx_homeBtn;

	public Texture2D tx_fireBtn_p;
	public Texture2D tx_aimBtn_p;
	public Texture2D tx_pickBtn_p;
	public Texture2D tx_pauseBtn_p;
	public Texture2D tx_reloadBtn_p;
	public Texture2D tx_healthBtn_p;
	public Texture2D tx_resumeBtn_p;
	public Texture2D tx_restartBtn_p;
	public Texture2D tx_homeBtn_p;
	public Texture2D tx_nextBtn;
	public Texture2D tx_nextBtn_p;
	public Texture2D tx_storeBtn;
	public Texture2D tx_storeBtn_p;
	
	public Texture2D tx_freeBtn;
	public Texture2D tx_freeBtn_p;
	public Texture2D tx_watchBtn;
	public Texture2D tx_watchBtn_p;
	public Texture2D tx_cancelBtn;
	public Texture2D tx_cancelBtn_p;

	public Texture2D tx_pauseBG;
	public Texture2D tx_OverBG;
	public Texture2D tx_finishBG;
	public Texture2D tx_freeBG;


	public Texture2D tx_weapon;
	public Texture2D tx_weapon_p;
	gui_item weapon;
	/// <summary>
	/// The weapon-switch and jump rects, like the other touch-button rects, go to gui_item unscaled
	/// in Init_gui_items.
	/// </summary>
	Rect weapon_rect=new Rect(1173,469,93,93);
	public Texture2D tx_jump;
	public Texture2D tx_jump_p;
	gui_item jump;
	Rect jump_rect=new Rect(993,469,93,93);

	/// <summary>
	/// These static flags are shared by every instance and by any script that sets them. A scene
	/// load does not reset them; only Start or OnEnable here do.
	/// </summary>
	public static bool isOver=false;
	public static bool isFree=false;
	public static bool isFinish=false;

	/// <summary>
	/// Coin icon and coin count positions; Init_gui_items rewrites them in place before first use.
	/// </summary>
	Rect coin_rect=new Rect(550,10,61,30); 
	Rect coin_rect1=new Rect(620,10,72,28);

	int width=800;
	int height=480;
	Rect fireBtn_rect=new Rect(1106,582,158,158);
	Rect pickBtn_rect=new Rect(9,350,93,93);
	Rect health_rect=new Rect(428,5,68,68);
	Rect healthBtn_rect=new Rect(425,5,68,68);
	Rect aimBtn_rect=new Rect(973,655,113,113);
	Rect pauseBtn_rect=new Rect(4,5,60,60);
	Rect reloadBtn_rect=new Rect(970,5,304,129);
	public static bool isPlaying=false;                                                                                                                                                   
	Rect dialogBG_rect=new Rect(257,143,769,433);
	Rect STORE_rect=new Rect(469,484,174,65);
	Rect MENU_rect=new Rect(289,484,174,65);
	Rect RESTART_rect=new Rect(649,484,174,65);
	Rect RESUME_rect=new Rect(829,484,174,65);
	Rect NEXT_rect=new Rect(829,484,174,65);

	Rect video_dlg_bg_rect=new Rect(373,208,538,303);
	Rect FREE_COIN_rect=new Rect(829,484,174,65);
	Rect WATCH_rect=new Rect(468,443,156,58);
	Rect CANCEL_rect=new Rect(658,443,156,58);

	/// <summary>
	/// Label rects for the weapons, one for each case of OnGUI's switch on GameData.currentWeapon.
	/// </summary>
	Rect KNIFE_rect=new Rect(1099,35,156,31);
	Rect katana_rect=new Rect(994,43,261,34);
	Rect sniper_rect=new Rect(982,14,274,76);

	Rect MP5_rect=new Rect(1089,19,166,71);
	Rect m1911_rect=new Rect(1136,17,115,72);
	Rect M4_rect=new Rect(1008,13,248,79);
	Rect AK47_rect=new Rect(998,20,259,70);
	Rect shotgun_rect=new Rect(993,26,262,54);

	gui_item fireBtn;
	gui_item aimBtn;
	gui_item pickBtn;
	GUIStyle pauseBtn;
	gui_item reloadBtn;
	GUIStyle healthBtn;
	GUIStyle resumeBtn;
	gui_item pause_restartBtn;
	gui_item pause_homeBtn;
	gui_item pause_storeBtn;
	GUIStyle storeBtn;
	GUIStyle nextBtn;
	GUIStyle restartBtn;
	GUIStyle homeBtn;
	GUIStyle watchBtn;
	GUIStyle freeBtn;
	GUIStyle cancelBtn;
	
	/// <summary>
	/// Indexed directly by GameData.currentWeapon values 1 to 8, so the array needs at least nine
	/// entries, and index 0 is never drawn.
	/// </summary>
	public Texture2D[] tx_weapons;

	InputControl InputComponent;
	public fps_joystick joystickObject ;
	/// <summary>
	/// When set, logs every touch phase as it is read.
	/// </summary>
	bool printMsgs=false;
	public GUISkin mSkin;
	GUIStyle style ;
	GUIStyle style1;
	bool mIsmouseDown;
	/// <summary>
	/// Frame number of the last per-frame reset in OnDown. Starting at -1 makes the first touch of
	/// any frame, frame 0 included, clear the holds left from the previous frame.
	/// </summary>
	int mDownFrame=-1;
	public static bool isPause=false;

	// Use this for initialization
	void Start () {
		// Reads the medkit count before the first OnGUI decides whether to show the health button.
		GameData.getMediKit(GameData.MEDI_KIT);

		// The FPSPlayer comes from the main camera's CameraKick, while InputControl comes from the
		// player field, so both links must be set in the scene.
		GameObject playerObj=Camera.main.transform.GetComponent<CameraKick>().playerObj;
		FPSPlayerComponent = playerObj.GetComponent<FPSPlayer>();

		//Global volume
		if(GameData.isSound){
			AudioListener.volume=1;
		}else{
			AudioListener.volume=0;
		}

		InputComponent=player.GetComponent<InputControl>();
		Init_gui_items();

		isPause=false;
		isOver=false;
		isFree=false;
		isFinish=false;
		isPlaying=true;
		Time.timeScale=1;

		// Font sizes follow screen height: on a 480-pixel screen the coin count gets 24 and the
		// medkit count gets 15.36 rounded to 15.
		style = new GUIStyle(mSkin.customStyles[1]);
		style.fontSize = Mathf.RoundToInt(Screen.height * 0.05f);

		style1 = new GUIStyle(mSkin.customStyles[0]);
		style1.fontSize = Mathf.RoundToInt(Screen.height * 0.032f);

	}

	/// <summary>
	/// Re-enabling the component resets the state again, since the static flags may still hold a
	/// dialog from before.
	/// </summary>
	void OnEnable(){
		isPause=false;
		isOver=false;
		isFree=false;
		isFinish=false;
		isPlaying=true;
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape pauses by stopping time, and on the next OnGUI the pause dialog replaces the HUD.
		if(Input.GetKeyDown(KeyCode.Escape)){
			isPause=true;
			Time.timeScale=0;
		}
		
		checkInputTouches();
	}

	void checkInputTouches(){
		// Each touch is handled on its own. A finger resting on a button reports Stationary every
		// frame, so OnDown runs for it again each frame and restores its hold after the per-frame
		// reset.
		for (int i = 0; i < Input.touchCount; ++i) {
			
			if(printMsgs){
				print("Touch "+i+Input.GetTouch(i).phase.ToString());
			}
			if (Input.GetTouch(i).phase == TouchPhase.Began||Input.GetTouch(i).phase == TouchPhase.Stationary ) {
				mIsmouseDown=true;
				OnDown(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position));
			}
			else if (Input.GetTouch(i).phase == TouchPhase.Moved){
				OnMove(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position));
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){
				mIsmouseDown=false;
				OnUp(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position));
			}
		}
		
	}


	/// <summary>
	/// Hit-tests one touch point against each touch button while playing. Fire and pick are holds
	/// rebuilt every frame. Aim toggles zoom once per press, because aimBtn.isPressed stays out of
	/// the per-frame reset and only OnUp clears it. Reload, weapon and jump set one-shot press
	/// flags.
	/// </summary>
	void OnDown( Vector3 pos)
	{
		// the frame's first touch clears what the last frame held
		if(mDownFrame!=Time.frameCount){
			mDownFrame=Time.frameCount;
			fireBtn.isPressed=pickBtn.isPressed=reloadBtn.isPressed=false;
			InputComponent.fireHold = InputComponent.useHold=InputComponent.pausePress=false;
		}

		if(isPlaying){
			if(fireBtn.mRect.Contains(pos) ){
				fireBtn.isPressed=true;
				InputComponent.fireHold = true;
				
			}
			
			if(aimBtn.mRect.Contains(pos) && !aimBtn.isPressed){
				aimBtn.isPressed=true;
				InputComponent.zoomHold = !InputComponent.zoomHold;
			}
			
			if(pickBtn.mRect.Contains(pos)){
				pickBtn.isPressed=true;
				InputComponent.useHold = true;
			}
			// Reload is ignored while time is stopped, as it is at timeScale 0 after pausing.
			if(reloadBtn.mRect.Contains(pos)&&Time.timeScale >0){
				InputComponent.reloadPress = true;
			}
			
			if(weapon.mRect.Contains(pos)){
				weapon.isPressed=true;
				InputComponent.selectNextPress = true;
			}
			if(jump.mRect.Contains(pos)){
				jump.isPressed=true;
				InputComponent.jumpPress=true;
			}
		}
	}
	void OnMove(Vector3 pos)
	{
	}
	/// <summary>
	/// Any ending touch releases every button and all four movement holds, not only the one under
	/// that finger. Fingers still down on fire or pick set their holds again on their next
	/// Stationary OnDown. The point is passed to the joystick first.
	/// </summary>
	void OnUp(Vector3 pos)
	{
		joystickObject.OnUp(pos);
		fireBtn.isPressed=aimBtn.isPressed=pickBtn.isPressed=reloadBtn.isPressed=false;
		InputComponent.fireHold = false;
		InputComponent.useHold=false;
		InputComponent.reloadPress = false;
		
		weapon.isPressed=false;
		InputComponent.selectNextPress = false;
		jump.isPressed=false;
		InputComponent.jumpPress=false;
		InputComponent.leftHold = false;
		InputComponent.rightHold = false;
		InputComponent.backHold = false;
		InputComponent.forwardHold = false;
	}

	/// <summary>
	/// The coin counter is drawn in every state, then exactly one screen. In the free-coin branch
	/// isOver is cleared, and isPlaying is left as it was.
	/// </summary>
	void OnGUI(){
		GUI.DrawTexture(coin_rect,tx_coin);
		GUI.Label(coin_rect1,""+GameData.userTotalCoins,style);
		
		// Pause has priority: if isPause and isOver are both true, the pause dialog shows.
		if(isPause){
			isPlaying=false;
			GamePaused();
		}else if(isOver){
			isPlaying=false;
			GameOver();
		}else if(isFinish){
			isPlaying=false;
			GameFinished();
		}else if(isFree){
			isOver=false;
			FreeCoins();
		}else if(isPlaying){
			
			DrawTexture(fireBtn);
			DrawTexture(aimBtn);
			DrawTexture(pickBtn);
			DrawTexture(reloadBtn);
			DrawTexture(weapon);
			DrawTexture(jump);
			
			// The pause button shows the pressed texture on hover, focus and press, as set in
			// Init_gui_items, and it stops time just as Escape does.
			if(GUI.Button(pauseBtn_rect,string.Empty,pauseBtn)){
				isPause=true;
				Time.timeScale=0;
			}
			
			// The health button and its "+count" label appear only while at least one medkit
			// remains.
			if(GameData.healthItem>0){
				if(GUI.Button(healthBtn_rect,string.Empty,healthBtn)){
					UseHealthItem();
				}
				GUI.Label(health_rect,"+"+GameData.healthItem,style1);
			}
			
			DrawTexture(reloadBtn);
			
			// Any value outside 1 to 8 draws no weapon label.
			switch(GameData.currentWeapon){
			case(1):
				GUI.DrawTexture(KNIFE_rect,tx_weapons[1]);
				break;
			case(2):
				GUI.DrawTexture(m1911_rect,tx_weapons[2]);
				break;
			case(3):
				GUI.DrawTexture(shotgun_rect,tx_weapons[3]);
				break;
			case(4):
				GUI.DrawTexture(MP5_rect,tx_weapons[4]);
				break;
			case(5):
				GUI.DrawTexture(AK47_rect,tx_weapons[5]);
				break;
			case(6):
				GUI.DrawTexture(M4_rect,tx_weapons[6]);
				break;
			case(7):
				GUI.DrawTexture(sniper_rect,tx_weapons[7]);
				break;
			case(8):
				GUI.DrawTexture(katana_rect,tx_weapons[8]);
				break;
			}
			
		}
		
	}
	/// <summary>
	/// Draws the pressed texture while the item's isPressed flag is set, otherwise the normal one.
	/// </summary>
	void DrawTexture(gui_item item){
		GUI.DrawTexture(item.mRect,item.isPressed?item.mTexturePressed:item.mTexture);
	}
	/// <summary>
	/// Rewrites the HUD and dialog rects in place through ref calls to CommonMethods.scaleRect,
	/// some with the extra true argument, so it must run before any of those rects is drawn or
	/// hit-tested. It then builds the touch items and the button styles. Each style shows the
	/// normal texture at rest and the _p texture on hover, focus and press.
	/// </summary>
	private void Init_gui_items(){
		CommonMethods.scaleRect(ref coin_rect,true);
		CommonMethods.scaleRect(ref coin_rect1,true);
		CommonMethods.scaleRect(ref health_rect,true);
		CommonMethods.scaleRect(ref healthBtn_rect,true);
		CommonMethods.scaleRect(ref pauseBtn_rect);
		CommonMethods.scaleRect(ref FREE_COIN_rect);
		CommonMethods.scaleRect(ref STORE_rect);
		CommonMethods.scaleRect(ref MENU_rect);
		CommonMethods.scaleRect(ref RESTART_rect);
		CommonMethods.scaleRect(ref RESUME_rect);
		CommonMethods.scaleRect(ref NEXT_rect);
		CommonMethods.scaleRect(ref WATCH_rect);
		CommonMethods.scaleRect(ref CANCEL_rect);
		CommonMethods.scaleRect(ref KNIFE_rect,true);
		CommonMethods.scaleRect(ref katana_rect,true);
		CommonMethods.scaleRect(ref sniper_rect,true);
		CommonMethods.scaleRect(ref MP5_rect,true);
		CommonMethods.scaleRect(ref m1911_rect,true);
		CommonMethods.scaleRect(ref M4_rect,true);
		CommonMethods.scaleRect(ref AK47_rect,true);
		CommonMethods.scaleRect(ref shotgun_rect,true);


		// The touch-button rects go to gui_item unscaled, with true as the last argument.
		fireBtn=new gui_item(tx_fireBtn,tx_fireBtn_p,fireBtn_rect,true);
		aimBtn=new gui_item(tx_aimBtn,tx_aimBtn_p,aimBtn_rect,true);
		pickBtn=new gui_item(tx_pickBtn,tx_pickBtn_p,pickBtn_rect,true);
		reloadBtn=new gui_item(tx_reloadBtn,tx_reloadBtn_p,reloadBtn_rect,true);

		weapon=new gui_item(tx_weapon,tx_weapon_p,weapon_rect,true);
		jump=new gui_item(tx_jump,tx_jump_p,jump_rect,true);

		pauseBtn=new GUIStyle();
		pauseBtn.normal.background=tx_pauseBtn;
		pauseBtn.hover.background=tx_pauseBtn_p;
		pauseBtn.focused.background=tx_pauseBtn_p;
		pauseBtn.active.background=tx_pauseBtn_p;
		
		resumeBtn=new GUIStyle();
		resumeBtn.normal.background=tx_resumeBtn;
		resumeBtn.hover.background=tx_resumeBtn_p;
		resumeBtn.focused.background=tx_resumeBtn_p;
		resumeBtn.active.background=tx_resumeBtn_p;
		
		restartBtn=new GUIStyle();
		restartBtn.normal.background=tx_restartBtn;
		restartBtn.hover.background=tx_restartBtn_p;
		restartBtn.focused.background=tx_restartBtn_p;
		restartBtn.active.background=tx_restartBtn_p;
		
		storeBtn=new GUIStyle();
		storeBtn.normal.background=tx_storeBtn;
		storeBtn.hover.background=tx_storeBtn_p;
		storeBtn.focused.background=tx_storeBtn_p;
		storeBtn.active.background=tx_storeBtn_p;
		
		homeBtn=new GUIStyle();
		homeBtn.normal.background=tx_homeBtn;
		homeBtn.hover.background=tx_homeBtn_p;
		homeBtn.focused.background=tx_homeBtn_p;
		homeBtn.active.background=tx_homeBtn_p;
		
		
		nextBtn=new GUIStyle();
		nextBtn.normal.background=tx_nextBtn;
		nextBtn.hover.background=tx_nextBtn_p;
		nextBtn.focused.background=tx_nextBtn_p;
		nextBtn.active.background=tx_nextBtn_p;
		
		watchBtn=new GUIStyle();
		watchBtn.normal.background=tx_watchBtn;
		watchBtn.hover.background=tx_watchBtn_p;
		watchBtn.focused.background=tx_watchBtn_p;
		watchBtn.active.background=tx_watchBtn_p;
		
		freeBtn=new GUIStyle();
		freeBtn.normal.background=tx_freeBtn;
		freeBtn.hover.background=tx_freeBtn_p;
		freeBtn.focused.background=tx_freeBtn_p;
		freeBtn.active.background=tx_freeBtn_p;
		
		cancelBtn=new GUIStyle();
		cancelBtn.normal.background=tx_cancelBtn;
		cancelBtn.hover.background=tx_cancelBtn_p;
		cancelBtn.focused.background=tx_cancelBtn_p;
		cancelBtn.active.background=tx_cancelBtn_p;
		
		healthBtn=new GUIStyle();
		healthBtn.normal.background=tx_healthBtn;
		healthBtn.hover.background=tx_healthBtn_p;
		healthBtn.focused.background=tx_healthBtn_p;
		healthBtn.active.background=tx_healthBtn_p;
	}

	/// <summary>
	/// Resume restores isPlaying and normal time and hides both result objects. Restart reloads the
	/// level while time is still stopped, and this component's Start in the reloaded level sets
	/// timeScale back to 1.
	/// </summary>
	void GamePaused(){
		DrawTexture(new gui_item(tx_pauseBG,tx_pauseBG,dialogBG_rect));
		if(GUI.Button(RESUME_rect,string.Empty,resumeBtn)){
			isPause=false;
			isPlaying=true;
			Time.timeScale=1;
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
		}
		if(GUI.Button(RESTART_rect,string.Empty,restartBtn)){
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(STORE_rect,string.Empty,storeBtn)){
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
			Application.LoadLevel("Shop");
		}
		if(GUI.Button(MENU_rect,string.Empty,homeBtn)){
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
			Application.LoadLevel("MainMenu");
		}
	}
	
	/// <summary>
	/// Both Next and Restart reload the current level.
	/// </summary>
	void GameFinished(){
		DrawTexture(new gui_item(tx_finishBG,tx_finishBG,dialogBG_rect));
		if(GUI.Button(RESTART_rect,string.Empty,restartBtn)){
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if(GUI.Button(NEXT_rect,string.Empty,nextBtn)){
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(STORE_rect,string.Empty,storeBtn)){
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
			Application.LoadLevel("Shop");
		}
		if(GUI.Button(MENU_rect,string.Empty,homeBtn)){
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
			Application.LoadLevel("MainMenu");
		}
	}
	/// <summary>
	/// Free switches to the free-coin dialog. isPause is already false here, since pause is checked
	/// first.
	/// </summary>
	void GameOver(){
		DrawTexture(new gui_item(tx_OverBG,tx_OverBG,dialogBG_rect));
		if(GUI.Button(FREE_COIN_rect,string.Empty,freeBtn)){
			isFree=true;
			isOver=false;
		}
		if(GUI.Button(RESTART_rect,string.Empty,restartBtn)){
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(STORE_rect,string.Empty,storeBtn)){
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
			Application.LoadLevel("Shop");
		}
		if(GUI.Button(MENU_rect,string.Empty,homeBtn)){
			FinishedInstance.SetActive(false);
			OverInstance.SetActive(false);
			Application.LoadLevel("MainMenu");
		}
	}
	/// <summary>
	/// Both buttons return to the game-over dialog. Watch first calls AdsManager.ShowRewardedAd,
	/// and this method does not wait for the ad to end.
	/// </summary>
	void FreeCoins(){
		DrawTexture(new gui_item(tx_freeBG,tx_freeBG,video_dlg_bg_rect));
		if(GUI.Button(CANCEL_rect,string.Empty,cancelBtn)){
			isOver=true;
			isFree=false;
		}
		if(GUI.Button(WATCH_rect,string.Empty,watchBtn)){
			AdsManager.ShowRewardedAd();
			isOver=true;
			isFree=false;
		}
	}
	/// <summary>
	/// Only acts when thirst is above zero and thirst is in use. Otherwise it plays fullSound and
	/// changes nothing.
	/// </summary>
	public void UseDrinkItem(){
		if(FPSPlayerComponent.thirstPoints > 0 && FPSPlayerComponent.usePlayerThirst){
			// Thirst never goes below zero: with 30 points and thirstToRemove 50, 30-50 is not
			// above zero, so -30 is passed. With exactly 50 points the else branch also passes
			// -50.
			if(FPSPlayerComponent.thirstPoints-thirstToRemove > 0){
				FPSPlayerComponent.UpdateThirst(-thirstToRemove);
			} else {
				FPSPlayerComponent.UpdateThirst(-FPSPlayerComponent.thirstPoints);
			}
			
			// Healing stops at the maximum: with 98 of 100 hit points and healthToRestore 5, 103
			// is not below 100, so only 2 is healed.
			if(FPSPlayerComponent.hitPoints+healthToRestore < FPSPlayerComponent.maximumHitPoints){
				FPSPlayerComponent.HealPlayer(healthToRestore);
			} else {
				FPSPlayerComponent.HealPlayer(FPSPlayerComponent.maximumHitPoints-FPSPlayerComponent.hitPoints);
			}
			
			if(drinkSound){
				AudioSource.PlayClipAtPoint(drinkSound, FPSPlayerComponent.transform.position,0.75f);
			}
		} else {
			if(fullSound){
				AudioSource.PlayClipAtPoint(fullSound, FPSPlayerComponent.transform.position,0.75f);
			}
		}
		
	}
	
	/// <summary>
	/// Acts only below maximum health. It heals the full healthToAdd with no clamp, lowers the
	/// stored medkit count by one, then calls getMediKit again, the same call Start makes. At full
	/// health no kit is used and fullSound plays.
	/// </summary>
	void UseHealthItem(){

		if(FPSPlayerComponent.hitPoints < FPSPlayerComponent.maximumHitPoints){
			FPSPlayerComponent.HealPlayer(healthToAdd);
			
			if(healthSound){
				AudioSource.PlayClipAtPoint(healthSound, FPSPlayerComponent.transform.position,0.75f);
			}
			
			
			GameData.setMediKit(GameData.MEDI_KIT,-1);
			
			GameData.getMediKit(GameData.MEDI_KIT);
		}else{
			if(fullSound){
				AudioSource.PlayClipAtPoint(fullSound, FPSPlayerComponent.transform.position,0.75f);
			}
		}
	}
	
	/// <summary>
	/// Works like UseDrinkItem but uses hunger, hungerToRemove and foodSound. For example, with 10
	/// hunger and hungerToRemove 15, -10 is passed and hunger stops at zero.
	/// </summary>
	public void UseFoodItem(){
		if(FPSPlayerComponent.hungerPoints > 0 && FPSPlayerComponent.usePlayerHunger){
			if(FPSPlayerComponent.hungerPoints-hungerToRemove > 0){
				FPSPlayerComponent.UpdateHunger(-hungerToRemove);
			} else {
				FPSPlayerComponent.UpdateHunger(-FPSPlayerComponent.hungerPoints);
			}
			
			if(FPSPlayerComponent.hitPoints+healthToRestore < FPSPlayerComponent.maximumHitPoints){
				FPSPlayerComponent.HealPlayer(healthToRestore);
			} else {
				FPSPlayerComponent.HealPlayer(FPSPlayerComponent.maximumHitPoints-FPSPlayerComponent.hitPoints);
			}
			
			if(foodSound){
				AudioSource.PlayClipAtPoint(foodSound, FPSPlayerComponent.transform.position,0.75f);
			}
		} else {
			if(fullSound){
				AudioSource.PlayClipAtPoint(fullSound, FPSPlayerComponent.transform.position,0.75f);
			}
		}
	}

}
