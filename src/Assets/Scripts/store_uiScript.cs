/*
 * Runs an in-game store screen with three tabs (guns, melee, supplies) and numbered pages inside
 * each tab, using Unity's immediate-mode GUI. Start loads ownership, ammo, medkit and upgrade
 * state from GameData, derives prices and weapon stats in populateData, and builds the gui_button
 * and gui_bar widgets. Each frame, Update polls the interactive buttons, which report clicks to
 * onClick by name, and OnGUI draws the current tab and page. Buying goes through
 * buyAndAddButtonsAccordingToPageNumber, which picks the item from mTabNumber and mPageNumber,
 * charges mUserCoins, writes the change to GameData and recomputes prices and stats. A purchase
 * the player cannot afford opens the free-coin dialog.
 */
using UnityEngine;

public class store_uiScript : MonoBehaviour, gui_button.ButtonClickEventListner
{
	/// <summary>
	/// Only gates the print calls in the purchase handler; LoadData switches it off, so the
	/// messages appear only if that assignment is removed.
	/// </summary>
	private bool printMsgs = true;
	/// <summary>
	/// One-based page inside the current tab. Tab 1 uses pages 1 to 6 and tabs 2 and 3 use pages 1
	/// to 2; onClick wraps the value inside those ranges and resets it to 1 on every tab change.
	/// </summary>
	private int mPageNumber = 1;
	/// <summary>
	/// Selects the tab: 1 is guns, 2 is melee, 3 is supplies. OnGUI and the purchase handler both
	/// branch on it.
	/// </summary>
	private int mTabNumber = 1;
	/// <summary>
	/// Ownership flags. They choose between the normal and the locked ("_l") picture and decide
	/// which of the unlock, upgrade and ammo buttons are enabled. The initial values are replaced
	/// by GameData.haveWeapon in LoadData.
	/// </summary>
	private bool m4_equipped;
	private bool m1911_equipped = true;
	private bool katana_equipped;
	private bool knife_equipped;
	private bool sniper_equipped;
	private bool AK47_equipped;
	private bool shotgun_equipped;
	private bool mp5_equipped;
	private bool armor_equipped;
	/// <summary>
	/// Upgrade level per item, read from GameData.WeaponLevel and raised by one on each successful
	/// buy. Drawing disables the upgrade button once a level reaches 5, and populateData scales
	/// prices and stats from these levels.
	/// </summary>
	private int m4_upgrade_lvl;
	private int m1911_upgrade_lvl;
	private int katana_upgrade_lvl;
	private int knife_upgrade_lvl;
	private int sniper_upgrade_lvl;
	private int AK47_upgrade_lvl;
	private int shotgun_upgrade_lvl;
	private int mp5_upgrade_lvl;
	private int armor_upgrade_lvl;
	/// <summary>
	/// Local copy of the player's coin balance. LoadData overwrites this starting value from
	/// GameData.getCoins before the first frame. Every purchase subtracts here and also passes the
	/// negative amount to GameData.setCoins, so the two stay in step.
	/// </summary>
	private int mUserCoins = 99890000;
	/// <summary>
	/// Item prices. populateData recomputes all of them from ownership and upgrade level, so these
	/// initial values only hold until LoadData runs.
	/// </summary>
	private int m4_price = 600;
	private int m1911_price = 150;
	private int katana_price = 100;
	private int knife_price = 50;
	private int sniper_price = 800;
	private int AK47_price = 500;
	private int shotgun_price = 300;
	private int mp5_price = 400;
	/// <summary>
	/// Ammo, medkit and supply prices. populateData resets them to fixed values; they do not depend
	/// on upgrade level.
	/// </summary>
	private int ammo_m4_price = 90;
	private int ammo_m19_price = 30;
	private int health_price = 110;
	private int food_n_water_price = 120;
	private int ammo_sniper_price = 150;
	private int ammo_ak47_price = 120;
	private int ammo_shotgun_price = 100;
	private int ammo_mp5_price = 90;
	private int armor_price = 500;
	/// <summary>
	/// Local ammo and medkit counts, shown on the labels and compared with each weapon's max ammo
	/// to disable the ammo button.
	/// </summary>
	private int ammo_m4_count;
	private int ammo_m19_count;
	private int health_count;
	private int ammo_sniper_count;
	private int ammo_ak47_count;
	private int ammo_shotgun_count;
	private int ammo_mp5_count;
	/// <summary>
	/// Weapon stats shown as bars and labels. populateData rewrites each one as a base value times
	/// a factor that depends on the upgrade level.
	/// </summary>
	private int m4_bulletsPerClip = 30;
	private int m4_maxAmmo = 1000;
	private int m4_damage = 35;
	private float m4_range = 100f;
	private float m4_fireRate = 0.101f;
	private int AK47_bulletsPerClip = 30;
	private int AK47_maxAmmo = 1000;
	private int AK47_damage = 30;
	private float AK47_range = 100f;
	private float AK47_fireRate = 0.101f;
	private int mp5_bulletsPerClip = 30;
	private int mp5_maxAmmo = 1000;
	private int mp5_damage = 27;
	private float mp5_range = 100f;
	private float mp5_fireRate = 0.097f;
	private int sniper_bulletsPerClip = 10;
	private int sniper_maxAmmo = 500;
	private int sniper_damage = 200;
	private float sniper_range = 300f;
	private float sniper_fireRate = 0.175f;
	private int shotgun_bulletsPerClip = 7;
	private int shotgun_maxAmmo = 999;
	private int shotgun_damage = 30;
	private float shotgun_range = 100f;
	private float shotgun_fireRate = 1f;
	private int m19_bulletsPerClip = 15;
	private int m19_maxAmmo = 500;
	private int m19_damage = 20;
	private float m19_range = 75f;
	private float m19_fireRate = 0.097f;
	private int katana_damage = 100;
	private float katana_fireRate = 0.575f;
	private int knife_damage = 35;
	private float knife_fireRate = 0.575f;
	private int armor_damage = 100;
	/// <summary>
	/// True while the free-coin dialog is open. It is set by the free-coin button and by any
	/// purchase that fails for lack of coins, and cleared by the watch and cancel buttons.
	/// </summary>
	private bool isFreeCoin;
	public AudioClip pickupSound;
	public AudioClip fullSound;
	private GUIStyle itemLabelStyle;
	public GUISkin mSkin;
	private GUIStyle style;
	private GUIStyle style1;
	public Texture2D bg_tab1_tx;
	public Texture2D bg_free_coin_tx;
	public Texture2D bg_tab2_tx;
	public Texture2D bg_tab3_tx;
	public Texture2D icon_money_tx;
	public Texture2D free_coin_button_tx;
	public Texture2D free_coin_button_p_tx;
	public Texture2D btn_back_tx;
	public Texture2D btn_back_p_tx;
	public Texture2D btn_play_tx;
	public Texture2D btn_play_p_tx;
	public Texture2D btn_next_p_tx;
	public Texture2D btn_next_tx;
	public Texture2D btn_prev_p_tx;
	public Texture2D btn_prev_tx;
	public Texture2D tab_button_guns_tx;
	public Texture2D tab_button_melee_tx;
	public Texture2D tab_button_supply_tx;
	public Texture2D tab_button_guns_p_tx;
	public Texture2D tab_button_melee_p_tx;
	public Texture2D tab_button_supply_p_tx;
	public Texture2D watch_button_tx;
	public Texture2D cancel_button_tx;
	public Texture2D watch_button_p_tx;
	public Texture2D cancel_button_p_tx;
	public Texture2D btn_unlock_tx;
	public Texture2D btn_ammo_tx;
	public Texture2D btn_unlock_p_tx;
	public Texture2D btn_ammo_p_tx;
	public Texture2D btn_upgrade_tx;
	public Texture2D btn_upgrade_p_tx;
	public Texture2D text_price_tx;
	public Texture2D text_critical_tx;
	public Texture2D text_ammo_tx;
	public Texture2D text_range_tx;
	public Texture2D text_firerate_tx;
	public Texture2D text_clip_tx;
	public Texture2D sniper_tx;
	public Texture2D AK47_tx;
	public Texture2D shotgun_tx;
	public Texture2D mp5_tx;
	public Texture2D m4_tx;
	public Texture2D m1911_tx;
	public Texture2D katana_tx;
	public Texture2D knife_tx;
	public Texture2D health_tx;
	public Texture2D armor_tx;
	public Texture2D grenade_tx;
	public Texture2D food_tx;
	public Texture2D water_tx;
	public Texture2D icon_critical_tx;
	public Texture2D icon_ammo_tx;
	public Texture2D icon_range_tx;
	public Texture2D icon_clip_tx;
	public Texture2D icon_firerate_tx;
	public Texture2D sniper_l_tx;
	public Texture2D AK47_l_tx;
	public Texture2D shotgun_l_tx;
	public Texture2D mp5_l_tx;
	public Texture2D m4_l_tx;
	public Texture2D m1911_l_tx;
	public Texture2D katana_l_tx;
	public Texture2D knife_l_tx;
	public Texture2D health_l_tx;
	public Texture2D armor_l_tx;
	public Texture2D grenade_l_tx;
	public Texture2D food_l_tx;
	public Texture2D water_l_tx;
	public Texture2D bar_0_tx;
	public Texture2D bar_1_tx;
	public Texture2D bar_2_tx;
	public Texture2D bar_3_tx;
	public Texture2D bar_4_tx;
	public Texture2D bar_5_tx;
	/// <summary>
	/// Layout rectangles in a 1280 by 720 design space. Only the label rectangles are passed to
	/// CommonMethods.scaleRect in Start; the rest go to the gui_button and gui_bar constructors as
	/// they are.
	/// </summary>
	private Rect bg_rect = new Rect(0f, 0f, 1280f, 720f);
	private Rect tab_button_guns_rect = new Rect(810f, 27f, 106f, 53f);
	private Rect tab_button_melee_rect = new Rect(918f, 27f, 106f, 53f);
	private Rect tab_button_supply_rect = new Rect(1025f, 27f, 115f, 53f);
	private Rect icon_money_rect = new Rect(540f, 30f, 61f, 30f);
	private Rect text_money_rect = new Rect(650f, 26f, 72f, 28f);
	private Rect free_coin_button_rect = new Rect(540f, 30f, 30f, 30f);
	private Rect btn_back_rect = new Rect(18f, 556f, 91f, 88f);
	private Rect btn_play_rect = new Rect(1171f, 556f, 91f, 88f);
	private Rect btn_next_rect = new Rect(1172f, 296f, 94f, 94f);
	private Rect btn_prev_rect = new Rect(10f, 296f, 94f, 94f);
	private Rect video_dlg_bg_rect = new Rect(373f, 208f, 538f, 303f);
	private Rect watch_button_rect = new Rect(468f, 443f, 156f, 58f);
	private Rect cancel_button_rect = new Rect(658f, 443f, 156f, 58f);
	private Rect btn_unlock_rect = new Rect(655f, 558f, 133f, 52f);
	private Rect btn_ammo_rect = new Rect(795f, 558f, 133f, 52f);
	private Rect text_price_rect = new Rect(204f, 411f, 60f, 27f);
	private Rect val_price_rect = new Rect(380f, 410f, 80f, 31f);
	private Rect icon_critical_rect = new Rect(188f, 80f, 218f, 123f);
	private Rect bar_critical_rect = new Rect(197f, 182f, 185f, 32f);
	private Rect text_critical_rect = new Rect(204f, 443f, 94f, 27f);
	private Rect val_critical_rect = new Rect(380f, 442f, 49f, 27f);
	private Rect icon_ammo_rect = new Rect(608f, 80f, 218f, 123f);
	private Rect bar_ammo_rect = new Rect(617f, 182f, 185f, 32f);
	private Rect text_ammo_rect = new Rect(204f, 570f, 66f, 27f);
	private Rect val_ammo_rect = new Rect(380f, 570f, 41f, 27f);
	private Rect icon_range_rect = new Rect(398f, 237f, 218f, 123f);
	private Rect bar_range_rect = new Rect(407f, 339f, 185f, 32f);
	private Rect text_range_rect = new Rect(203f, 538f, 70f, 27f);
	private Rect val_range_rect = new Rect(380f, 538f, 59f, 27f);
	private Rect icon_clip_rect = new Rect(398f, 80f, 218f, 123f);
	private Rect bar_clip_rect = new Rect(407f, 182f, 185f, 32f);
	private Rect text_clip_rect = new Rect(204f, 507f, 97f, 27f);
	private Rect val_clip_rect = new Rect(380f, 507f, 26f, 27f);
	private Rect icon_firerate_rect = new Rect(188f, 237f, 218f, 123f);
	private Rect bar_firerate_rect = new Rect(197f, 339f, 185f, 32f);
	private Rect text_firerate_rect = new Rect(204f, 476f, 104f, 25f);
	private Rect val_firerate_rect = new Rect(380f, 475f, 80f, 27f);
	/// <summary>
	/// Each item picture has one rectangle, shared by its normal and locked textures.
	/// </summary>
	private Rect AK47_rect = new Rect(709f, 274f, 417f, 247f);
	private Rect m4_rect = new Rect(707f, 274f, 419f, 253f);
	private Rect m1911_rect = new Rect(823f, 274f, 291f, 234f);
	private Rect mp5_rect = new Rect(750f, 274f, 384f, 259f);
	private Rect shotgun_rect = new Rect(654f, 274f, 467f, 265f);
	private Rect sniper_rect = new Rect(654f, 274f, 467f, 265f);
	private Rect katana_rect = new Rect(735f, 274f, 376f, 190f);
	private Rect knife_rect = new Rect(757f, 274f, 330f, 196f);
	private Rect health_rect = new Rect(848f, 274f, 273f, 227f);
	private Rect armor_rect = new Rect(830f, 274f, 270f, 253f);
	private Rect grenade_rect = new Rect(849f, 274f, 279f, 230f);
	private Rect food_rect = new Rect(843f, 274f, 231f, 230f);
	private Rect water_rect = new Rect(855f, 274f, 240f, 233f);
	/// <summary>
	/// Widgets built in Start. Those given this as listener report clicks to onClick under the name
	/// passed to their constructor. The others are only drawn.
	/// </summary>
	private gui_button bg_tab1;
	private gui_button bg_tab2;
	private gui_button bg_tab3;
	private gui_button bg_free_coin;
	private gui_button btn_back;
	private gui_button btn_back_p;
	private gui_button btn_play;
	private gui_button btn_play_p;
	private gui_button btn_next_p;
	private gui_button btn_next;
	private gui_button btn_prev_p;
	private gui_button btn_prev;
	private gui_button tab_button_guns;
	private gui_button tab_button_melee;
	private gui_button tab_button_supply;
	private gui_button icon_money;
	private gui_button free_coin_button;
	private gui_button watch_button;
	private gui_button cancel_button;
	private gui_button btn_unlock;
	private gui_button btn_upgrade;
	private gui_button btn_ammo;
	private gui_button icon_critical;
	private gui_button icon_ammo;
	private gui_button icon_range;
	private gui_button icon_clip;
	private gui_button icon_firerate;
	private gui_button text_price;
	private gui_button text_critical;
	private gui_button text_ammo;
	private gui_button text_range;
	private gui_button text_firerate;
	private gui_button text_clip;
	private gui_button sniper;
	private gui_button AK47;
	private gui_button shotgun;
	private gui_button m4;
	private gui_button m1911;
	private gui_button mp5;
	private gui_button katana;
	private gui_button knife;
	private gui_button health;
	private gui_button food;
	private gui_button water;
	private gui_button armor;
	private gui_button grenade;
	private gui_button sniper_l;
	private gui_button AK47_l;
	private gui_button shotgun_l;
	private gui_button m4_l;
	private gui_button m1911_l;
	private gui_button mp5_l;
	private gui_button katana_l;
	private gui_button knife_l;
	private gui_button health_l;
	private gui_button food_l;
	private gui_button water_l;
	private gui_button armor_l;
	private gui_button grenade_l;
	/// <summary>
	/// Five-step stat bars. Each one receives a value from barValues, normally 0 to 5.
	/// </summary>
	private gui_bar bar_critical;
	private gui_bar bar_firerate;
	private gui_bar bar_clip;
	private gui_bar bar_range;
	private gui_bar bar_ammo;

	/// <summary>
	/// Unity calls this once before the first Update and OnGUI. LoadData runs first so coins,
	/// ownership, prices and stats are ready before anything is drawn.
	/// </summary>
	private void Start()
	{
		LoadData();

		// GUI.Label takes its rectangle directly, so the label rectangles are scaled here to fit
		// the actual screen.
		CommonMethods.scaleRect(ref text_money_rect);
		CommonMethods.scaleRect(ref val_ammo_rect);
		CommonMethods.scaleRect(ref val_clip_rect);
		CommonMethods.scaleRect(ref val_critical_rect);
		CommonMethods.scaleRect(ref val_firerate_rect);
		CommonMethods.scaleRect(ref val_price_rect);
		CommonMethods.scaleRect(ref val_range_rect);

		bg_tab1 = new gui_button(bg_tab1_tx, bg_rect, "bg1");
		bg_tab2 = new gui_button(bg_tab2_tx, bg_rect, "bg2");
		bg_tab3 = new gui_button(bg_tab3_tx, bg_rect, "bg3");
		bg_free_coin = new gui_button(bg_free_coin_tx, video_dlg_bg_rect, "bg_free_coin");
		icon_money = new gui_button(icon_money_tx, icon_money_rect, "icon_money");

		// Interactive buttons take a normal and a pressed texture plus this as click listener.
		// Their names are the strings onClick compares against.
		free_coin_button = new gui_button(free_coin_button_tx, free_coin_button_p_tx, free_coin_button_rect, "free_coin_button", this, true);
		tab_button_guns = new gui_button(tab_button_guns_tx, tab_button_guns_p_tx, tab_button_guns_rect, "tab_button_guns", this, true);
		tab_button_melee = new gui_button(tab_button_melee_tx, tab_button_melee_p_tx, tab_button_melee_rect, "tab_button_melee", this, true);
		tab_button_supply = new gui_button(tab_button_supply_tx, tab_button_supply_p_tx, tab_button_supply_rect, "tab_button_supply", this, true);
		watch_button = new gui_button(watch_button_tx, watch_button_p_tx, watch_button_rect, "watch_button", this, true);
		cancel_button = new gui_button(cancel_button_tx, cancel_button_p_tx, cancel_button_rect, "cancel_button", this, true);
		// The unlock and upgrade buttons share the name "btn_buy" and btn_unlock_rect. Clicking
		// either one takes the same purchase path, which marks the item owned and raises its
		// level. Which of the two is enabled depends on ownership.
		btn_unlock = new gui_button(btn_unlock_tx, btn_unlock_p_tx, btn_unlock_rect, "btn_buy", this, true);
		btn_upgrade = new gui_button(btn_upgrade_tx, btn_upgrade_p_tx, btn_unlock_rect, "btn_buy", this, true);
		btn_ammo = new gui_button(btn_ammo_tx, btn_ammo_p_tx, btn_ammo_rect, "btn_ammo", this, true);

		icon_critical = new gui_button(icon_critical_tx, icon_critical_rect, "icon_critical");
		icon_ammo = new gui_button(icon_ammo_tx, icon_ammo_rect, "icon_ammo");
		icon_range = new gui_button(icon_range_tx, icon_range_rect, "icon_range");
		icon_clip = new gui_button(icon_clip_tx, icon_clip_rect, "icon_clip");
		icon_firerate = new gui_button(icon_firerate_tx, icon_firerate_rect, "icon_firerate");

		// Each bar receives six textures, bar_0 to bar_5, one for each value barValues can return
		// in the normal range.
		bar_critical = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_critical_rect, "bar_critical");
		bar_firerate = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_firerate_rect, "bar_firerate");
		bar_clip = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_clip_rect, "bar_clip");
		bar_range = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_range_rect, "bar_range");
		bar_ammo = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_ammo_rect, "bar_ammo");

		sniper = new gui_button(sniper_tx, sniper_rect, "sniper");
		AK47 = new gui_button(AK47_tx, AK47_rect, "AK47");
		shotgun = new gui_button(shotgun_tx, shotgun_rect, "shotgun");
		mp5 = new gui_button(mp5_tx, mp5_rect, "mp5");
		m4 = new gui_button(m4_tx, m4_rect, "m4");
		m1911 = new gui_button(m1911_tx, m1911_rect, "m1911");
		katana = new gui_button(katana_tx, katana_rect, "katana");
		knife = new gui_button(knife_tx, knife_rect, "knife");
		health = new gui_button(health_tx, health_rect, "health");
		armor = new gui_button(armor_tx, armor_rect, "armor");
		grenade = new gui_button(grenade_tx, grenade_rect, "grenade");
		food = new gui_button(food_tx, food_rect, "food");
		water = new gui_button(water_tx, water_rect, "water");

		// Locked variants use the same rectangles and names as the normal pictures. The Draw*Item
		// methods draw one or the other depending on ownership.
		sniper_l = new gui_button(sniper_l_tx, sniper_rect, "sniper");
		AK47_l = new gui_button(AK47_l_tx, AK47_rect, "AK47");
		shotgun_l = new gui_button(shotgun_l_tx, shotgun_rect, "shotgun");
		mp5_l = new gui_button(mp5_l_tx, mp5_rect, "mp5");
		m4_l = new gui_button(m4_l_tx, m4_rect, "m4");
		m1911_l = new gui_button(m1911_l_tx, m1911_rect, "m1911");
		katana_l = new gui_button(katana_l_tx, katana_rect, "katana");
		knife_l = new gui_button(knife_l_tx, knife_rect, "knife");
		health_l = new gui_button(health_l_tx, health_rect, "health");
		armor_l = new gui_button(armor_l_tx, armor_rect, "armor");
		grenade_l = new gui_button(grenade_l_tx, grenade_rect, "grenade");
		food_l = new gui_button(food_l_tx, food_rect, "food");
		water_l = new gui_button(water_l_tx, water_rect, "water");

		btn_back = new gui_button(btn_back_tx, btn_back_p_tx, btn_back_rect, "btn_back", this, true);
		btn_play = new gui_button(btn_play_tx, btn_play_p_tx, btn_play_rect, "btn_play", this, true);
		btn_next = new gui_button(btn_next_tx, btn_next_p_tx, btn_next_rect, "btn_next", this, true);
		btn_prev = new gui_button(btn_prev_tx, btn_prev_p_tx, btn_prev_rect, "btn_prev", this, true);

		text_price = new gui_button(text_price_tx, text_price_rect, "text_price");
		text_critical = new gui_button(text_critical_tx, text_critical_rect, "text_critical");
		text_ammo = new gui_button(text_ammo_tx, text_ammo_rect, "text_ammo");
		text_range = new gui_button(text_range_tx, text_range_rect, "text_range");
		text_firerate = new gui_button(text_firerate_tx, text_firerate_rect, "text_firerate");
		text_clip = new gui_button(text_clip_tx, text_clip_rect, "text_clip");

		// Copies the first three custom styles of mSkin, so the skin must define at least three.
		// Font sizes follow screen height: on a 720-pixel screen they are 29, 36 and 43 (0.04,
		// 0.05 and 0.06 of 720, rounded).
		itemLabelStyle = new GUIStyle(mSkin.customStyles[0]);
		itemLabelStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.04f);
		style = new GUIStyle(mSkin.customStyles[1]);
		style.fontSize = Mathf.RoundToInt(Screen.height * 0.05f);
		style1 = new GUIStyle(mSkin.customStyles[2]);
		style1.fontSize = Mathf.RoundToInt(Screen.height * 0.06f);
	}

	/// <summary>
	/// Polls every interactive button once per frame. Click callbacks come out of these
	/// checkInputTouches calls, not out of OnGUI.
	/// </summary>
	private void Update()
	{
		btn_back.checkInputTouches();
		btn_play.checkInputTouches();
		btn_next.checkInputTouches();
		btn_prev.checkInputTouches();
		free_coin_button.checkInputTouches();
		// The watch and cancel buttons respond only while the free-coin dialog is open. Their flag
		// is set before they are polled below, so it takes effect in the same frame.
		watch_button.isDisabled = cancel_button.isDisabled = !isFreeCoin;
		tab_button_guns.checkInputTouches();
		tab_button_melee.checkInputTouches();
		tab_button_supply.checkInputTouches();
		watch_button.checkInputTouches();
		cancel_button.checkInputTouches();
		// The upgrade, unlock and ammo buttons are polled with the isDisabled flags that the last
		// OnGUI pass set for the page shown.
		btn_upgrade.checkInputTouches();
		btn_unlock.checkInputTouches();
		btn_ammo.checkInputTouches();
	}

	/// <summary>
	/// Draws the active tab first and the shared header and navigation buttons after it, so those
	/// appear on top. The free-coin dialog is drawn last so it covers everything else.
	/// </summary>
	private void OnGUI()
	{
		if (mTabNumber == 1)
		{
			DrawTab1();
		}
		else if (mTabNumber == 2)
		{
			DrawTab2();
		}
		else if (mTabNumber == 3)
		{
			DrawTab3();
		}

		icon_money.DrawTexture();
		free_coin_button.DrawTexture();
		// Shows the local coin copy, which is updated at once on each purchase.
		GUI.Label(text_money_rect, mUserCoins + " $", style1);
		btn_back.DrawTexture();
		btn_play.DrawTexture();
		btn_next.DrawTexture();
		btn_prev.DrawTexture();

		if (isFreeCoin)
		{
			FreeCoins();
		}
	}

	/// <summary>
	/// Each tab draws the buttons for the other two tabs but not its own. The guns tab uses all
	/// five stat icons.
	/// </summary>
	public void DrawTab1()
	{
		bg_tab1.DrawTexture();
		tab_button_melee.DrawTexture();
		tab_button_supply.DrawTexture();
		icon_critical.DrawTexture();
		icon_ammo.DrawTexture();
		icon_range.DrawTexture();
		icon_clip.DrawTexture();
		icon_firerate.DrawTexture();
		DrawGunsItem(mPageNumber);
	}

	/// <summary>
	/// Melee items show only damage and fire rate, so only those two icons are drawn.
	/// </summary>
	public void DrawTab2()
	{
		bg_tab2.DrawTexture();
		tab_button_guns.DrawTexture();
		tab_button_supply.DrawTexture();
		icon_critical.DrawTexture();
		icon_firerate.DrawTexture();
		DrawMeleeItem(mPageNumber);
	}

	/// <summary>
	/// The supply tab shows no stat icons here; the armor page draws its own damage icon.
	/// </summary>
	public void DrawTab3()
	{
		bg_tab3.DrawTexture();
		tab_button_guns.DrawTexture();
		tab_button_melee.DrawTexture();
		DrawSupplyItem(mPageNumber);
	}

	/// <summary>
	/// Pages 1 to 6 show the m1911, shotgun, mp5, AK47, m4 and sniper. The unlock, upgrade and ammo
	/// buttons are shared by all pages, so every case sets all three isDisabled flags before
	/// drawing. Update then uses those flags on the next poll.
	/// </summary>
	public void DrawGunsItem(int page)
	{
		switch (page)
		{
			case 1:
				// Owned: unlock is off, ammo is available until the count reaches max ammo, and
				// upgrade is available below level 5. Not owned: the locked picture is shown and
				// only unlock is available.
				if (m1911_equipped)
				{
					btn_unlock.isDisabled = true;
					m1911.DrawTexture();
					btn_ammo.isDisabled = ammo_m19_count >= m19_maxAmmo;
					btn_upgrade.isDisabled = m1911_upgrade_lvl >= 5;
				}
				else
				{
					m1911_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
					btn_ammo.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
				text_price.DrawTexture();
				// Each bar compares the current stat with a per-weapon reference through
				// barValues. At upgrade level 0 the factor is 0.6, damage is (int)(20*0.6)=12, and
				// 12/20*5=3 gives a bar of 3.
				DrawBar(bar_critical, barValues(20f, m19_damage));
				DrawBar(bar_ammo, barValues(500f, m19_maxAmmo));
				DrawBar(bar_range, barValues(75f, m19_range));
				DrawBar(bar_clip, barValues(15f, m19_bulletsPerClip));
				DrawBar(bar_firerate, barValues(0.097f, m19_fireRate));
				GUI.Label(val_price_rect, m1911_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, m19_damage + " %", style);
				text_firerate.DrawTexture();
				// Fire rate is a float, so the label prints the full value, for example 0.0582 at
				// level 0 (0.097*0.6).
				GUI.Label(val_firerate_rect, m19_fireRate + " s/f", style);
				text_clip.DrawTexture();
				GUI.Label(val_clip_rect, m19_bulletsPerClip.ToString(), style);
				text_range.DrawTexture();
				GUI.Label(val_range_rect, m19_range + " M", style);
				text_ammo.DrawTexture();
				GUI.Label(val_ammo_rect, ammo_m19_count.ToString(), style);
				break;

			case 2:
				if (shotgun_equipped)
				{
					btn_unlock.isDisabled = true;
					shotgun.DrawTexture();
					btn_ammo.isDisabled = ammo_shotgun_count >= shotgun_maxAmmo;
					btn_upgrade.isDisabled = shotgun_upgrade_lvl >= 5;
				}
				else
				{
					shotgun_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
					btn_ammo.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
				text_price.DrawTexture();
				// The reference values here (25, 300, 7, 1) are the bases populateData multiplies,
				// not the field initialisers. For example, maxAmmo at level 0 is
				// (int)(300*0.6)=180, giving 180/300*5=3.
				DrawBar(bar_critical, barValues(25f, shotgun_damage));
				DrawBar(bar_ammo, barValues(300f, shotgun_maxAmmo));
				DrawBar(bar_range, barValues(100f, shotgun_range));
				DrawBar(bar_clip, barValues(7f, shotgun_bulletsPerClip));
				DrawBar(bar_firerate, barValues(1f, shotgun_fireRate));
				GUI.Label(val_price_rect, shotgun_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, shotgun_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, shotgun_fireRate + " s/f", style);
				text_clip.DrawTexture();
				GUI.Label(val_clip_rect, shotgun_bulletsPerClip.ToString(), style);
				text_range.DrawTexture();
				GUI.Label(val_range_rect, shotgun_range + " M", style);
				text_ammo.DrawTexture();
				GUI.Label(val_ammo_rect, ammo_shotgun_count.ToString(), style);
				break;

			case 3:
				if (mp5_equipped)
				{
					btn_unlock.isDisabled = true;
					mp5.DrawTexture();
					btn_ammo.isDisabled = ammo_mp5_count >= mp5_maxAmmo;
					btn_upgrade.isDisabled = mp5_upgrade_lvl >= 5;
				}
				else
				{
					mp5_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
					btn_ammo.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
				DrawBar(bar_critical, barValues(30f, mp5_damage));
				// mp5 draws text_price after the bars rather than before. The drawn result is the
				// same because the widgets do not overlap.
				DrawBar(bar_ammo, barValues(1000f, mp5_maxAmmo));
				DrawBar(bar_range, barValues(100f, mp5_range));
				DrawBar(bar_clip, barValues(30f, mp5_bulletsPerClip));
				DrawBar(bar_firerate, barValues(0.097f, mp5_fireRate));
				text_price.DrawTexture();
				GUI.Label(val_price_rect, mp5_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, mp5_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, mp5_fireRate + " s/f", style);
				text_clip.DrawTexture();
				GUI.Label(val_clip_rect, mp5_bulletsPerClip.ToString(), style);
				text_range.DrawTexture();
				GUI.Label(val_range_rect, mp5_range + " M", style);
				text_ammo.DrawTexture();
				GUI.Label(val_ammo_rect, ammo_mp5_count.ToString(), style);
				break;

			case 4:
				if (AK47_equipped)
				{
					btn_unlock.isDisabled = true;
					AK47.DrawTexture();
					btn_ammo.isDisabled = ammo_ak47_count >= AK47_maxAmmo;
					btn_upgrade.isDisabled = AK47_upgrade_lvl >= 5;
				}
				else
				{
					AK47_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
					btn_ammo.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
				text_price.DrawTexture();
				DrawBar(bar_critical, barValues(30f, AK47_damage));
				DrawBar(bar_ammo, barValues(1000f, AK47_maxAmmo));
				DrawBar(bar_range, barValues(100f, AK47_range));
				DrawBar(bar_clip, barValues(30f, AK47_bulletsPerClip));
				DrawBar(bar_firerate, barValues(0.101f, AK47_fireRate));
				GUI.Label(val_price_rect, AK47_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, AK47_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, AK47_fireRate + " s/f", style);
				text_clip.DrawTexture();
				GUI.Label(val_clip_rect, AK47_bulletsPerClip.ToString(), style);
				text_range.DrawTexture();
				GUI.Label(val_range_rect, AK47_range + " M", style);
				text_ammo.DrawTexture();
				GUI.Label(val_ammo_rect, ammo_ak47_count.ToString(), style);
				break;

			case 5:
				if (m4_equipped)
				{
					btn_unlock.isDisabled = true;
					m4.DrawTexture();
					btn_ammo.isDisabled = ammo_m4_count >= m4_maxAmmo;
					btn_upgrade.isDisabled = m4_upgrade_lvl >= 5;
				}
				else
				{
					m4_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
					btn_ammo.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
				text_price.DrawTexture();
				DrawBar(bar_critical, barValues(35f, m4_damage));
				DrawBar(bar_ammo, barValues(1000f, m4_maxAmmo));
				DrawBar(bar_range, barValues(100f, m4_range));
				DrawBar(bar_clip, barValues(30f, m4_bulletsPerClip));
				DrawBar(bar_firerate, barValues(0.101f, m4_fireRate));
				GUI.Label(val_price_rect, m4_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, m4_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, m4_fireRate + " s/f", style);
				text_clip.DrawTexture();
				GUI.Label(val_clip_rect, m4_bulletsPerClip.ToString(), style);
				text_range.DrawTexture();
				GUI.Label(val_range_rect, m4_range + " M", style);
				text_ammo.DrawTexture();
				GUI.Label(val_ammo_rect, ammo_m4_count.ToString(), style);
				break;

			case 6:
				if (sniper_equipped)
				{
					btn_unlock.isDisabled = true;
					sniper.DrawTexture();
					btn_ammo.isDisabled = ammo_sniper_count >= sniper_maxAmmo;
					btn_upgrade.isDisabled = sniper_upgrade_lvl >= 5;
				}
				else
				{
					sniper_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
					btn_ammo.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
				text_price.DrawTexture();
				DrawBar(bar_critical, barValues(200f, sniper_damage));
				DrawBar(bar_ammo, barValues(500f, sniper_maxAmmo));
				DrawBar(bar_range, barValues(300f, sniper_range));
				DrawBar(bar_clip, barValues(10f, sniper_bulletsPerClip));
				DrawBar(bar_firerate, barValues(0.175f, sniper_fireRate));
				GUI.Label(val_price_rect, sniper_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, sniper_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, sniper_fireRate + " s/f", style);
				text_clip.DrawTexture();
				GUI.Label(val_clip_rect, sniper_bulletsPerClip.ToString(), style);
				text_range.DrawTexture();
				GUI.Label(val_range_rect, sniper_range + " M", style);
				text_ammo.DrawTexture();
				GUI.Label(val_ammo_rect, ammo_sniper_count.ToString(), style);
				break;
		}
	}

	/// <summary>
	/// Page 1 is the knife and page 2 is the katana. Neither sets or draws btn_ammo, so the flag
	/// keeps the value from the last gun page drawn.
	/// </summary>
	public void DrawMeleeItem(int page)
	{
		switch (page)
		{
			case 1:
				if (knife_equipped)
				{
					btn_unlock.isDisabled = true;
					knife.DrawTexture();
					btn_upgrade.isDisabled = knife_upgrade_lvl >= 5;
				}
				else
				{
					knife_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				// Knife damage at level 0 is (int)(35*0.6)=21, giving 21/35*5=3. Fire rate is
				// always 0.575 times the same factor, so its bar also reads 3 at level 0.
				DrawBar(bar_critical, barValues(35f, knife_damage));
				DrawBar(bar_firerate, barValues(0.575f, knife_fireRate));
				text_price.DrawTexture();
				GUI.Label(val_price_rect, knife_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, knife_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, knife_fireRate + " s/f", style);
				break;

			case 2:
				if (katana_equipped)
				{
					btn_unlock.isDisabled = true;
					katana.DrawTexture();
					btn_upgrade.isDisabled = katana_upgrade_lvl >= 5;
				}
				else
				{
					katana_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				DrawBar(bar_critical, barValues(100f, katana_damage));
				DrawBar(bar_firerate, barValues(0.575f, katana_fireRate));
				text_price.DrawTexture();
				GUI.Label(val_price_rect, katana_price + " $", style);
				text_critical.DrawTexture();
				GUI.Label(val_critical_rect, katana_damage + " %", style);
				text_firerate.DrawTexture();
				GUI.Label(val_firerate_rect, katana_fireRate + " s/f", style);
				break;
		}
	}

	/// <summary>
	/// Page 1 is the medkit and page 2 is the armor. The medkit can be bought again and again, so
	/// its unlock button is always enabled and the count only chooses the picture.
	/// </summary>
	public void DrawSupplyItem(int page)
	{
		switch (page)
		{
			case 1:
				if (health_count > 0)
				{
					health.DrawTexture();
				}
				else
				{
					health_l.DrawTexture();
				}
				btn_unlock.isDisabled = false;
				btn_upgrade.isDisabled = true;
				btn_unlock.DrawTexture();
				text_price.DrawTexture();
				GUI.Label(val_price_rect, health_price + " $", style);
				break;

			case 2:
				// Armor has an upgrade path like the weapons, with damage as its only stat. It has
				// no ammo, so btn_ammo is neither set nor drawn here.
				if (armor_equipped)
				{
					btn_unlock.isDisabled = true;
					armor.DrawTexture();
					btn_upgrade.isDisabled = armor_upgrade_lvl >= 5;
				}
				else
				{
					armor_l.DrawTexture();
					btn_unlock.isDisabled = false;
					btn_upgrade.isDisabled = true;
				}
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				icon_critical.DrawTexture();
				DrawBar(bar_critical, barValues(100f, armor_damage));
				text_price.DrawTexture();
				text_critical.DrawTexture();
				GUI.Label(val_price_rect, armor_price + " $", style);
				// This label has no space before the percent sign, unlike the weapon labels.
				GUI.Label(val_critical_rect, armor_damage + "%", style);
				break;
		}
	}

	/// <summary>
	/// Thin wrapper that passes the computed step to the bar.
	/// </summary>
	public void DrawBar(gui_bar bar, int val)
	{
		bar.DrawTexture(val);
	}

	/// <summary>
	/// Maps a stat onto the bar's 0 to 5 scale. It computes current divided by the reference max,
	/// times 5, then rounds to the nearest integer. For example, 12 out of 20 gives 3. Stats above
	/// the reference give values above 5, and a reference of 0 would divide by zero.
	/// </summary>
	private int barValues(float max, float current)
	{
		float ratio = current / max * 5f;
		return Mathf.RoundToInt(ratio);
	}

	/// <summary>
	/// Click callback from the gui_button instances, keyed by the name each button was given in
	/// Start. Navigation, tab and dialog names are handled here. Every other name, which means
	/// "btn_buy" and "btn_ammo", goes to the purchase handler.
	/// </summary>
	public void onClick(string buttonName)
	{
		if (buttonName.Equals("btn_next"))
		{
			mPageNumber++;
			// Wraps forward from the last page to 1: after page 6 in the guns tab, or after page 2
			// in the melee and supply tabs.
			if (mTabNumber == 1 && mPageNumber > 6)
			{
				mPageNumber = 1;
			}
			else if ((mTabNumber == 2 || mTabNumber == 3) && mPageNumber > 2)
			{
				mPageNumber = 1;
			}
			playClickSound();
		}
		else if (buttonName.Equals("btn_prev"))
		{
			mPageNumber--;
			// Wraps backward from page 1 to the last page of the current tab, which is 6 or 2.
			if (mTabNumber == 1 && mPageNumber < 1)
			{
				mPageNumber = 6;
			}
			else if ((mTabNumber == 2 || mTabNumber == 3) && mPageNumber < 1)
			{
				mPageNumber = 2;
			}
			playClickSound();
		}
		else if (buttonName.Equals("btn_back"))
		{
			// Shows the platform's loading indicator, then loads the scene at build index 0. The
			// page sound call runs after the load request.
			Load();
			Application.LoadLevel(0);
			playClickSound();
		}
		else if (buttonName.Equals("btn_play"))
		{
			// Same as back, but loads the scene at build index 2.
			Load();
			Application.LoadLevel(2);
			playClickSound();
		}
		else if (buttonName.Equals("tab_button_guns"))
		{
			// Changing tab always resets the page to 1, so the page never falls outside the new
			// tab's smaller range.
			mTabNumber = 1;
			mPageNumber = 1;
			playClickSound();
		}
		else if (buttonName.Equals("tab_button_melee"))
		{
			mTabNumber = 2;
			mPageNumber = 1;
			playClickSound();
		}
		else if (buttonName.Equals("tab_button_supply"))
		{
			mTabNumber = 3;
			mPageNumber = 1;
			playClickSound();
		}
		else if (buttonName.Equals("free_coin_button"))
		{
			isFreeCoin = true;
			playClickSound();
		}
		else if (buttonName.Equals("watch_button"))
		{
			// Requests the rewarded ad, closes the dialog and copies the balance back from
			// GameData. The balance is read right after the request, so the copy shows whatever
			// GameData holds at that moment.
			AdsManager.ShowRewardedAd();
			isFreeCoin = false;
			mUserCoins = GameData.getCoins();
			playClickSound();
		}
		else if (buttonName.Equals("cancel_button"))
		{
			isFreeCoin = false;
			playClickSound();
		}
		else
		{
			buyAndAddButtonsAccordingToPageNumber(buttonName);
		}
	}

	/// <summary>
	/// Chooses the item from the current tab and page and spends coins on it. For each item, a buy
	/// or upgrade first checks mUserCoins against the current price. It then marks the item owned,
	/// raises its level, writes the level through GameData.buyWeapon, charges the coins locally and
	/// in GameData, and calls populateData to refresh prices and stats. If coins are short it plays
	/// the failure sound, which also opens the free-coin dialog.
	/// </summary>
	private void buyAndAddButtonsAccordingToPageNumber(string buttonName)
	{
		bool isBuy = buttonName.Equals("btn_buy");
		bool isAmmo = buttonName.Equals("btn_ammo");

		if (mTabNumber == 1)
		{
			switch (mPageNumber)
			{
				case 1:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " m1911 buy/add button clicked");
						}
						if (mUserCoins >= m1911_price)
						{
							playBuySound();
							m1911_equipped = true;
							mUserCoins -= m1911_price;
							// The level rises on the first purchase too. Buying an unowned m1911
							// for 150 sets level 1, so the next upgrade costs
							// (int)(150*(0.4+0.1*2))=90.
							m1911_upgrade_lvl++;
							GameData.buyWeapon(GameData.MI911, m1911_upgrade_lvl);
							GameData.setCoins(-m1911_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					else if (isAmmo)
					{
						if (printMsgs)
						{
							print(buttonName + " ammo_m19 buy/add button clicked");
						}
						if (mUserCoins >= ammo_m19_price)
						{
							playBuySound();
							// A single m1911 ammo purchase adds 30 rounds. This handler does not
							// cap the count; the ammo button is disabled once the count reaches
							// max ammo.
							ammo_m19_count += 30;
							mUserCoins -= ammo_m19_price;
							GameData.setAmmo(GameData.AMMO_MI911, 30);
							GameData.setCoins(-ammo_m19_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				case 2:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " shotgun buy/add button clicked");
						}
						if (mUserCoins >= shotgun_price)
						{
							playBuySound();
							shotgun_equipped = true;
							mUserCoins -= shotgun_price;
							shotgun_upgrade_lvl++;
							GameData.buyWeapon(GameData.SHORTGUN, shotgun_upgrade_lvl);
							GameData.setCoins(-shotgun_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					else if (isAmmo)
					{
						if (printMsgs)
						{
							print(buttonName + " ammo_shotgun buy/add button clicked");
						}
						if (mUserCoins >= ammo_shotgun_price)
						{
							playBuySound();
							// A shotgun ammo purchase adds 21 rounds. The mp5, AK47, m4 and sniper
							// purchases add 90.
							ammo_shotgun_count += 21;
							mUserCoins -= ammo_shotgun_price;
							GameData.setAmmo(GameData.AMMO_SHORTGUN, 21);
							GameData.setCoins(-ammo_shotgun_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				// Cases are matched by value, so this one's position in the switch does not
				// matter: page 4 is the AK47, as in DrawGunsItem.
				case 4:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " AK47 buy/add button clicked");
						}
						if (mUserCoins >= AK47_price)
						{
							playBuySound();
							AK47_equipped = true;
							mUserCoins -= AK47_price;
							AK47_upgrade_lvl++;
							GameData.buyWeapon(GameData.AK47, AK47_upgrade_lvl);
							GameData.setCoins(-AK47_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					else if (isAmmo)
					{
						if (printMsgs)
						{
							print(buttonName + " ammo_ak47 buy/add button clicked");
						}
						if (mUserCoins >= ammo_ak47_price)
						{
							playBuySound();
							ammo_ak47_count += 90;
							mUserCoins -= ammo_ak47_price;
							GameData.setAmmo(GameData.AMMO_AK47, 90);
							GameData.setCoins(-ammo_ak47_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				case 3:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " mp5 buy/add button clicked");
						}
						if (mUserCoins >= mp5_price)
						{
							playBuySound();
							mp5_equipped = true;
							mUserCoins -= mp5_price;
							mp5_upgrade_lvl++;
							GameData.buyWeapon(GameData.MP5, mp5_upgrade_lvl);
							GameData.setCoins(-mp5_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					else if (isAmmo)
					{
						if (printMsgs)
						{
							print(buttonName + " ammo_mp5 buy/add button clicked");
						}
						if (mUserCoins >= ammo_mp5_price)
						{
							playBuySound();
							ammo_mp5_count += 90;
							mUserCoins -= ammo_mp5_price;
							GameData.setAmmo(GameData.AMMO_MP5, 90);
							GameData.setCoins(-ammo_mp5_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				case 5:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " m4 buy/add button clicked");
						}
						if (mUserCoins >= m4_price)
						{
							playBuySound();
							m4_equipped = true;
							mUserCoins -= m4_price;
							m4_upgrade_lvl++;
							GameData.buyWeapon(GameData.M4, m4_upgrade_lvl);
							GameData.setCoins(-m4_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					else if (isAmmo)
					{
						if (printMsgs)
						{
							print(buttonName + " ammo_m4 buy/add button clicked");
						}
						if (mUserCoins >= ammo_m4_price)
						{
							playBuySound();
							ammo_m4_count += 90;
							mUserCoins -= ammo_m4_price;
							GameData.setAmmo(GameData.AMMO_M4, 90);
							GameData.setCoins(-ammo_m4_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				case 6:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " sniper buy/add button clicked");
						}
						if (mUserCoins >= sniper_price)
						{
							playBuySound();
							sniper_equipped = true;
							mUserCoins -= sniper_price;
							sniper_upgrade_lvl++;
							GameData.buyWeapon(GameData.SINPER_AK47, sniper_upgrade_lvl);
							GameData.setCoins(-sniper_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					else if (isAmmo)
					{
						if (printMsgs)
						{
							print(buttonName + " ammo_sniper buy/add button clicked");
						}
						if (mUserCoins >= ammo_sniper_price)
						{
							playBuySound();
							ammo_sniper_count += 90;
							mUserCoins -= ammo_sniper_price;
							GameData.setAmmo(GameData.AMMO_SINPER_AK47, 90);
							GameData.setCoins(-ammo_sniper_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;
			}
		}
		else if (mTabNumber == 2)
		{
			// Melee items have no ammo, so only the buy path is handled on this tab.
			switch (mPageNumber)
			{
				case 1:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " knife buy/add button clicked");
						}
						if (mUserCoins >= knife_price)
						{
							playBuySound();
							knife_equipped = true;
							mUserCoins -= knife_price;
							knife_upgrade_lvl++;
							GameData.buyWeapon(GameData.KNIFE, knife_upgrade_lvl);
							GameData.setCoins(-knife_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				case 2:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " katana buy/add button clicked");
						}
						if (mUserCoins >= katana_price)
						{
							playBuySound();
							katana_equipped = true;
							mUserCoins -= katana_price;
							katana_upgrade_lvl++;
							GameData.buyWeapon(GameData.KATANA, katana_upgrade_lvl);
							GameData.setCoins(-katana_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;
			}
		}
		else if (mTabNumber == 3)
		{
			switch (mPageNumber)
			{
				case 1:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " health buy/add button clicked");
						}
						if (mUserCoins >= health_price)
						{
							playBuySound();
							// Medkits are counted, not owned. Each purchase adds 1 locally and
							// passes 1 to GameData.setMediKit.
							health_count++;
							mUserCoins -= health_price;
							GameData.setMediKit(GameData.MEDI_KIT, 1);
							GameData.setCoins(-health_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;

				case 2:
					if (isBuy)
					{
						if (printMsgs)
						{
							print(buttonName + " armor buy/add button clicked");
						}
						if (mUserCoins >= armor_price)
						{
							playBuySound();
							// Armor uses the weapon ownership and level calls in GameData under
							// the ARMOR key.
							armor_equipped = true;
							mUserCoins -= armor_price;
							armor_upgrade_lvl++;
							GameData.buyWeapon(GameData.ARMOR, armor_upgrade_lvl);
							GameData.setCoins(-armor_price);
							populateData();
						}
						else
						{
							playFailedSound();
						}
					}
					break;
			}
		}
	}

	/// <summary>
	/// The sound plays only when the clip is assigned and GameData.isSound is on. PlayOneShot lets
	/// overlapping sounds play together.
	/// </summary>
	private void playBuySound()
	{
		if (pickupSound != null && GameData.isSound)
		{
			audio.PlayOneShot(pickupSound);
		}
	}

	/// <summary>
	/// Besides the failure sound, this sets isFreeCoin, so any purchase the player cannot afford
	/// opens the free-coin dialog on the next OnGUI.
	/// </summary>
	private void playFailedSound()
	{
		if (fullSound != null && GameData.isSound)
		{
			audio.PlayOneShot(fullSound);
		}
		isFreeCoin = true;
	}

	private void playClickSound()
	{
	}

	/// <summary>
	/// Copies all persisted store state from GameData into the local fields, then derives prices
	/// and stats. It must run before the first draw, because the Draw methods read only the local
	/// fields.
	/// </summary>
	private void LoadData()
	{
		mUserCoins = GameData.getCoins();
		printMsgs = false;

		m4_equipped = GameData.haveWeapon(GameData.M4);
		m1911_equipped = GameData.haveWeapon(GameData.MI911);
		katana_equipped = GameData.haveWeapon(GameData.KATANA);
		knife_equipped = GameData.haveWeapon(GameData.KNIFE);
		sniper_equipped = GameData.haveWeapon(GameData.SINPER_AK47);
		AK47_equipped = GameData.haveWeapon(GameData.AK47);
		shotgun_equipped = GameData.haveWeapon(GameData.SHORTGUN);
		mp5_equipped = GameData.haveWeapon(GameData.MP5);
		armor_equipped = GameData.haveWeapon(GameData.ARMOR);

		ammo_m4_count = GameData.getAmmo(GameData.AMMO_M4);
		ammo_m19_count = GameData.getAmmo(GameData.AMMO_MI911);
		ammo_sniper_count = GameData.getAmmo(GameData.AMMO_SINPER_AK47);
		ammo_ak47_count = GameData.getAmmo(GameData.AMMO_AK47);
		ammo_shotgun_count = GameData.getAmmo(GameData.AMMO_SHORTGUN);
		ammo_mp5_count = GameData.getAmmo(GameData.AMMO_MP5);
		health_count = GameData.getMediKit(GameData.MEDI_KIT);

		m4_upgrade_lvl = GameData.WeaponLevel(GameData.M4);
		m1911_upgrade_lvl = GameData.WeaponLevel(GameData.MI911);
		katana_upgrade_lvl = GameData.WeaponLevel(GameData.KATANA);
		knife_upgrade_lvl = GameData.WeaponLevel(GameData.KNIFE);
		sniper_upgrade_lvl = GameData.WeaponLevel(GameData.SINPER_AK47);
		AK47_upgrade_lvl = GameData.WeaponLevel(GameData.AK47);
		shotgun_upgrade_lvl = GameData.WeaponLevel(GameData.SHORTGUN);
		mp5_upgrade_lvl = GameData.WeaponLevel(GameData.MP5);
		armor_upgrade_lvl = GameData.WeaponLevel(GameData.ARMOR);

		populateData();
	}

	/// <summary>
	/// Recomputes prices and stats from ownership and upgrade levels. Each purchase calls it, so
	/// the next draw shows the new values. An owned item's price is base*(0.4+0.1*(level+1)),
	/// truncated to an integer; an unowned item costs its base. For example, an owned m4 at level 1
	/// costs (int)(600*0.6)=360.
	/// </summary>
	private void populateData()
	{
		m4_price = m4_equipped ? (int)(600f * (0.4f + 0.1f * (m4_upgrade_lvl + 1))) : 600;
		m1911_price = m1911_equipped ? (int)(150f * (0.4f + 0.1f * (m1911_upgrade_lvl + 1))) : 150;
		katana_price = katana_equipped ? (int)(100f * (0.4f + 0.1f * (katana_upgrade_lvl + 1))) : 100;
		knife_price = knife_equipped ? (int)(50f * (0.4f + 0.1f * (knife_upgrade_lvl + 1))) : 50;
		sniper_price = sniper_equipped ? (int)(800f * (0.4f + 0.1f * (sniper_upgrade_lvl + 1))) : 800;
		AK47_price = AK47_equipped ? (int)(500f * (0.4f + 0.1f * (AK47_upgrade_lvl + 1))) : 500;
		shotgun_price = shotgun_equipped ? (int)(300f * (0.4f + 0.1f * (shotgun_upgrade_lvl + 1))) : 300;
		mp5_price = mp5_equipped ? (int)(400f * (0.4f + 0.1f * (mp5_upgrade_lvl + 1))) : 400;
		// Armor's base is 400 here, so after LoadData the field's initial 500 is never shown.
		armor_price = armor_equipped ? (int)(400f * (0.4f + 0.1f * (armor_upgrade_lvl + 1))) : 400;

		ammo_m4_price = 90;
		ammo_m19_price = 30;
		health_price = 110;
		ammo_sniper_price = 150;
		ammo_ak47_price = 120;
		ammo_shotgun_price = 100;
		ammo_mp5_price = 90;

		// Stat factor is 0.5+0.1*(level+1): 0.6 at level 0 and 1.0 at level 4. Integer stats are
		// truncated, so at level 0 the m4 has a clip of (int)(30*0.6)=18 and max ammo of 600.
		float m4Factor = 0.5f + 0.1f * (m4_upgrade_lvl + 1);
		m4_bulletsPerClip = (int)(30f * m4Factor);
		m4_maxAmmo = (int)(1000f * m4Factor);
		m4_damage = (int)(35f * m4Factor);
		m4_range = (int)(100f * m4Factor);
		// Fire rate uses the same factor, so it grows with each level.
		m4_fireRate = 0.101f * m4Factor;

		float ak47Factor = 0.5f + 0.1f * (AK47_upgrade_lvl + 1);
		AK47_bulletsPerClip = (int)(30f * ak47Factor);
		AK47_maxAmmo = (int)(1000f * ak47Factor);
		AK47_damage = (int)(30f * ak47Factor);
		AK47_range = (int)(100f * ak47Factor);
		AK47_fireRate = 0.101f * ak47Factor;

		float mp5Factor = 0.5f + 0.1f * (mp5_upgrade_lvl + 1);
		mp5_bulletsPerClip = (int)(30f * mp5Factor);
		mp5_maxAmmo = (int)(1000f * mp5Factor);
		mp5_damage = (int)(27f * mp5Factor);
		mp5_range = (int)(100f * mp5Factor);
		mp5_fireRate = 0.097f * mp5Factor;

		float sniperFactor = 0.5f + 0.1f * (sniper_upgrade_lvl + 1);
		sniper_bulletsPerClip = (int)(10f * sniperFactor);
		sniper_maxAmmo = (int)(500f * sniperFactor);
		sniper_damage = (int)(200f * sniperFactor);
		sniper_range = (int)(300f * sniperFactor);
		sniper_fireRate = 0.175f * sniperFactor;

		float shotgunFactor = 0.5f + 0.1f * (shotgun_upgrade_lvl + 1);
		shotgun_bulletsPerClip = (int)(7f * shotgunFactor);
		shotgun_maxAmmo = (int)(300f * shotgunFactor);
		shotgun_damage = (int)(25f * shotgunFactor);
		shotgun_range = (int)(100f * shotgunFactor);
		shotgun_fireRate = 1f * shotgunFactor;

		float m1911Factor = 0.5f + 0.1f * (m1911_upgrade_lvl + 1);
		m19_bulletsPerClip = (int)(15f * m1911Factor);
		m19_maxAmmo = (int)(500f * m1911Factor);
		m19_damage = (int)(20f * m1911Factor);
		m19_range = (int)(75f * m1911Factor);
		m19_fireRate = 0.097f * m1911Factor;

		float katanaFactor = 0.5f + 0.1f * (katana_upgrade_lvl + 1);
		katana_damage = (int)(100f * katanaFactor);
		katana_fireRate = 0.575f * katanaFactor;

		float knifeFactor = 0.5f + 0.1f * (knife_upgrade_lvl + 1);
		knife_damage = (int)(35f * knifeFactor);
		knife_fireRate = 0.575f * knifeFactor;

		armor_damage = (int)(100f * (0.5f + 0.1f * (armor_upgrade_lvl + 1)));
	}

	/// <summary>
	/// Draws the dialog background and its two buttons on top of the store. Update enables those
	/// buttons only while isFreeCoin is true.
	/// </summary>
	private void FreeCoins()
	{
		bg_free_coin.DrawTexture();
		watch_button.DrawTexture();
		cancel_button.DrawTexture();
	}

	/// <summary>
	/// Starts the large loading spinner through Handheld before a scene change. Nothing in this
	/// class stops it.
	/// </summary>
	private void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
