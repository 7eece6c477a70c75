/*
 * Keeps saved progress in static fields backed by PlayerPrefs and builds the weapon table from it.
 * Each get method reads a key, using a default when the key is absent, and caches the result in a
 * static field that other scripts read directly. Each set method writes the key and saves at once;
 * for coins, level and current weapon it then re-reads the key so the cache matches storage. Coins
 * are set from the cached total plus a delta, level and weapon index are stored as given, and
 * ammo, medikit and food keys add the delta to the stored count.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	 public static int userTotalCoins;
	 public static int currentLevel = 1;
	 public static int totalWeapons;
	 public static int currentWeapon;
	/// <summary>
	/// Slot index in weaponOrder to start with; UpdateTotalWeapons overwrites it with 2 or the
	/// saved current weapon.
	/// </summary>
	public static int firstWeapon = 1; //KNIFE default
	public static int backupWeapon = 1;
	/// <summary>
	/// Indexed by slot: 0 is unarmed and 1 to 8 hold the configured weapons, each with weaponNumber
	/// equal to its index.
	/// </summary>
	public static Weapon[] weaponOrder;
	/// <summary>
	/// Sets the length of weaponOrder; the switch fills only slots 0 to 8, so a larger value leaves
	/// the extra slots as fresh, unset Weapon objects.
	/// </summary>
	public static int maxWeapons = 9; //Incremental Guns Loop

	
 /* PlayerPref Strings */
	 public static string SOUND = "SOUND";
	 public static string MUSIC = "MUSIC";
	 public static string PLAYER_COINS = "PLAYER_COINS";
	 public static string CURRENT_LEVEL = "CURRENT_LEVEL";
	 public static string CURRENT_WEAPON = "CURRENT_WEAPON";
	
	 /// <summary>
	 /// Each weapon name doubles as its ownership key, where a stored value of 0 or more means
	 /// owned; each AMMO_ name keys a running ammo count.
	 /// </summary>
	 public static string KNIFE = "KNIFE";
	 public static string KATANA = "KATANA";	
	 public static string MI911 = "MI911"; 
	 public static string AMMO_MI911 = "AMMO_MI911";
	 public static string AK47 = "AK47";
	 public static string AMMO_AK47 = "AMMO_AK47";
	 public static string SINPER_AK47 = "SINPER_AK47"; 
	 public static string AMMO_SINPER_AK47 = "AMMO_SINPER_AK47";
	 public static string SHORTGUN = "SHORTGUN"; 
	 public static string AMMO_SHORTGUN = "AMMO_SHORTGUN";
	 public static string M4 = "M4";
	 public static string AMMO_M4 = "AMMO_M4";
	 public static string MP5 = "MP5";
	 public static string AMMO_MP5 = "AMMO_MP5";
	 public static string ARMOR = "ARMOR";
	 public static string MEDI_KIT = "MEDI_KIT"; //Player Health Item
	
	 public static int healthItem;
	 public static int foodItem;
	
	 public static bool isMusic = true;
	 public static bool isSound = true;
	 public static bool isArmor;
	
	 public static float armor_hitpoint;

    // Use this for initialization
    void Start(){

    }
	
	// Update is called once per frame
	void Update(){}
	
/* Get and Set All PlayerPref values */
	
	public static int getCoins()
	{
		userTotalCoins = PlayerPrefs.GetInt(PLAYER_COINS, 0); 
		return userTotalCoins;
	}
	
	public static void setCoins(int val)
	{
		// Builds the new total from the cached userTotalCoins, not from storage, so getCoins or
		// loadData must have run first; e.g. cache 120 and val -30 stores 90, and the final
		// getCoins refreshes the cache to 90.
		PlayerPrefs.SetInt(PLAYER_COINS, userTotalCoins + val);
		PlayerPrefs.Save();
		getCoins();
	} 
	
	public static int getLevel()
	{
		currentLevel = PlayerPrefs.GetInt(CURRENT_LEVEL, 1);
		return currentLevel;
	}
	
	public static void setLevel(int val)
	{
		// Stores the level as given, not as a delta; reads default to level 1.
		PlayerPrefs.SetInt(CURRENT_LEVEL, val);
		PlayerPrefs.Save();
		getLevel();
	}
	
	public static int getCurrentWeapon()
	{
		currentWeapon = PlayerPrefs.GetInt(CURRENT_WEAPON, 0);
		return currentWeapon;
	}
	
	public static void setCurrentWeapon(int val)
	{
				PlayerPrefs.SetInt(CURRENT_WEAPON, val);
		PlayerPrefs.Save();
		getCurrentWeapon();
	}
	
		
	public static bool haveWeapon(string weapon)
	{
		// MI911 reads with default 0 and every other key with default -1, so an MI911 that was
		// never bought counts as owned while any other unset weapon does not; a stored value below
		// 0 means not owned in both cases.
		if(weapon == MI911) 
		{ 
			if(PlayerPrefs.GetInt(weapon, 0) >= 0) { return true; }
			else { return false; }
		}
		else 
		{
			if(PlayerPrefs.GetInt(weapon, -1) >= 0) { return true; }
			else { return false; }
		}
	}

	public static void buyWeapon(string weapon, int val)
	{
		// Writes val as is, so haveWeapon reports the weapon owned only when val is 0 or more.
		PlayerPrefs.SetInt(weapon, val);
		PlayerPrefs.Save();
	}
	
	public static int WeaponLevel(string weapon)
	{
		
		// Ignores its argument, so every weapon and the armor get level 5 and each multiplier 0.5
		// + 0.1 * level below works out to about 1.0; stats then equal their base numbers, e.g.
		// knife damage 35.
		int weaponLevel = 5;
		return weaponLevel;
	}
	
	public static int getAmmo(string ammo)
	{
		return  PlayerPrefs.GetInt(ammo, 0);
		
	}
	
	public static void setAmmo(string ammo, int val)
	{
		// Adds val to the stored count, so a negative val spends ammo; unlike setCoins it starts
		// from the saved value, not from a cache.
		PlayerPrefs.SetInt(ammo, PlayerPrefs.GetInt(ammo, 0) + val);
		PlayerPrefs.Save();
	}
	
	public static int getMediKit(string health)
	{
		 healthItem = PlayerPrefs.GetInt(health, 0);
		return healthItem;
	}
	
	public static void setMediKit(string health, int val)
	{
		// Same add-to-stored pattern as setAmmo, under whatever key the caller passes, such as
		// MEDI_KIT.
		PlayerPrefs.SetInt(health, PlayerPrefs.GetInt(health, 0) + val); 
		PlayerPrefs.Save();
	}
	
	public static int getFoodItems(string food)
	{
		 foodItem = PlayerPrefs.GetInt(food, 0);
		return foodItem;
	}
	
	public static void setFoodItems(string food, int val)
	{
		PlayerPrefs.SetInt(food, PlayerPrefs.GetInt(food, 0) + val);
		PlayerPrefs.Save();
	}
	
	
/* Music Sounds Management */
	
	public static void getMusic()
	{
		// A missing key reads as 1, so music defaults on; any stored value other than 1 turns it
		// off.
		isMusic = PlayerPrefs.GetInt(MUSIC, 1) == 1 ? true : false;
		Debug.Log("getMusic=" + isMusic);
	}
	
	public static void setMusic(int val)
	{
		PlayerPrefs.SetInt(MUSIC, val);
		PlayerPrefs.Save();
		
		// Reads back after saving so isMusic matches what was stored, e.g. setMusic(2) leaves it
		// false.
		isMusic = PlayerPrefs.GetInt(MUSIC, 1) == 1 ? true : false;
		Debug.Log("setMusic=" + isMusic);
	}
	
	public static void getSound()
	{
		isSound = PlayerPrefs.GetInt(SOUND, 1) == 1 ? true : false;
		Debug.Log("getSound=" + isSound);
	}
	
	public static void setSound(int val)
	{
		PlayerPrefs.SetInt(SOUND, val);
		PlayerPrefs.Save();
		
		isSound = PlayerPrefs.GetInt(SOUND, 1) == 1 ? true : false;
		Debug.Log("setSound=" + isSound);
	}
	
	
	
	public static void loadData()
	{
		// Refreshes only the coin and level caches; the weapon, audio and armor fields are loaded
		// by their own methods.
		getCoins();
		getLevel();
	}
	
	public static void UpdateArmor()
	{
		isArmor = haveWeapon(GameData.ARMOR);
		// With the level fixed at 5 the factor is 1.0, and Mathf.Round gives 100 hit points.
		armor_hitpoint = Mathf.Round(100 *(0.5f + 0.1f * GameData.WeaponLevel(GameData.ARMOR)));
		Debug.Log("Armor" + isArmor);
	}
	
	public static void UpdateTotalWeapons()
	{
		//collects weapons
		totalWeapons = 0;

		weaponOrder = new Weapon[maxWeapons];

//Primary Weapon will be default Secondory

		if(getCurrentWeapon() == 0){ firstWeapon = 2; } //default weapon //MI911
		else { firstWeapon = currentWeapon; }
				
		// Slot 0 keeps a fresh Weapon with nothing set, and totalWeapons counts only the owned
		// weapons in slots 1 to 8.
		for(int i = 0; i < maxWeapons; i++){
			
			weaponOrder[i] = new Weapon();
			
			switch(i) { 
			case 0: //Unarmed
             break;
//Secondary Weapon
			case 1: //Knife
         		weaponOrder[i].weaponName = GameData.KNIFE;
		    	weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.KNIFE);
            	weaponOrder[i].weaponNumber = 1;
                // Melee setup: no ammo and a one-round clip, with a range of 2.0 kept as a float,
                // while the guns truncate their range to whole numbers.
                weaponOrder[i].ammo = 0;
             	weaponOrder[i].bulletsPerClip = 1;
     	        weaponOrder[i].bulletsToReload = 1;
               	weaponOrder[i].maxAmmo = 1000;
				weaponOrder[i].force = 300;
				weaponOrder[i].range = 2.0f;
				weaponOrder[i].damage = (int)(35 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.KNIFE)));
		        weaponOrder[i].fireRate = 0.5750f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.KNIFE));
            
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }

             break;
//Primary Weapon
             case 2: //MI911
			
				weaponOrder[i].weaponName = GameData.MI911;
				weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData. MI911);
				weaponOrder[i].weaponNumber = 2;
                weaponOrder[i].ammo = 500;
                
				weaponOrder[i].bulletsToReload = (int)(15 * (0.5f + 0.1f * GameData.WeaponLevel(GameData. MI911)));
				weaponOrder[i].force = 200;
				weaponOrder[i].bulletsPerClip = weaponOrder[i].bulletsToReload;
				weaponOrder[i].maxAmmo = (int)(500*(0.5f + 0.1f * GameData.WeaponLevel(GameData. MI911)));
				weaponOrder[i].damage = (int)(20 * (0.5f + 0.1f * GameData.WeaponLevel(GameData. MI911)));
		        weaponOrder[i].range = (int)(75 * (0.5f + 0.1f * GameData.WeaponLevel(GameData. MI911)));
				weaponOrder[i].fireRate = 0.097f * (0.5f + 0.1f * GameData.WeaponLevel(GameData. MI911));
             
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }
             break;
            case 3: //ShortGun
			
				weaponOrder[i].weaponName = GameData.SHORTGUN;
				weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.SHORTGUN);
				weaponOrder[i].weaponNumber = 3;
                weaponOrder[i].ammo = 300;
				// Reload amount stays fixed at 2 while the clip size scales with level, giving 7
				// at level 5.
				weaponOrder[i].bulletsToReload = 2;
				weaponOrder[i].force = 300;
				weaponOrder[i].bulletsPerClip = (int)(7 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SHORTGUN)));
				weaponOrder[i].maxAmmo = (int)(300*(0.5f + 0.1f * GameData.WeaponLevel(GameData.SHORTGUN)));
				weaponOrder[i].damage = (int)(25 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SHORTGUN)));
		        weaponOrder[i].range = (int)(100 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SHORTGUN)));
				weaponOrder[i].fireRate = 1f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SHORTGUN));
             
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }
             break;
            case 4: //MP5
         		weaponOrder[i].weaponName = GameData.MP5;
		    	weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.MP5);
            	weaponOrder[i].weaponNumber = 4;
                weaponOrder[i].ammo = 1000;
				weaponOrder[i].bulletsToReload = (int)(30 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.MP5)));
				weaponOrder[i].force = 750;
				weaponOrder[i].bulletsPerClip = weaponOrder[i].bulletsToReload;
				weaponOrder[i].maxAmmo = (int)(1000 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.MP5)));
				weaponOrder[i].damage = (int)(27 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.MP5)));
		        weaponOrder[i].range = (int)(100 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.MP5)));
				weaponOrder[i].fireRate = 0.097f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.MP5));
             
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }
             break; 
             case 5: //AK
			
				weaponOrder[i].weaponName = GameData.AK47;
				weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.AK47);
				weaponOrder[i].weaponNumber = 5;
                weaponOrder[i].ammo = 1000;
				weaponOrder[i].bulletsPerClip = (int)(30 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.AK47)));
				weaponOrder[i].maxAmmo = (int)(1000 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.AK47)));
				weaponOrder[i].damage = (int)(30 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.AK47)));
		        weaponOrder[i].range = (int)(100 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.AK47)));
				weaponOrder[i].fireRate = 0.101f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.AK47));
                weaponOrder[i].bulletsToReload = (int)(30 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.AK47)));
				weaponOrder[i].force = 250;
             
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }
             break;
             
             case 6: //M4
			
				weaponOrder[i].weaponName = GameData.M4;
				weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.M4);
				weaponOrder[i].weaponNumber = 6;
                weaponOrder[i].ammo = 1000;
				weaponOrder[i].bulletsPerClip = (int)(30 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.M4)));
				weaponOrder[i].bulletsToReload = (int)(30 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.M4)));
				weaponOrder[i].maxAmmo = (int)(1000 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.M4)));
				weaponOrder[i].damage = (int)(35 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.M4)));
				weaponOrder[i].force = 250;
		        weaponOrder[i].range = (int)(100 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.M4)));
				weaponOrder[i].fireRate = 0.101f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.M4));
             
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }
             break;
             
             case 7: //SINPER
			
				weaponOrder[i].weaponName = GameData.SINPER_AK47;
				weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.SINPER_AK47);
				weaponOrder[i].weaponNumber = 7;
                weaponOrder[i].ammo = 500;
				weaponOrder[i].bulletsPerClip = (int)(10 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SINPER_AK47)));
				weaponOrder[i].bulletsToReload = (int)(10 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SINPER_AK47)));
				weaponOrder[i].maxAmmo = (int)(500 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SINPER_AK47)));
				// Highest base damage and range in the table: 200 and 300 at level 5.
				weaponOrder[i].damage = (int)(200 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SINPER_AK47)));
		        weaponOrder[i].range = (int)(300 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SINPER_AK47)));
				weaponOrder[i].fireRate = 0.175f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.SINPER_AK47));
				weaponOrder[i].force = 250;
             
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }
             break;
			case 8: //Katana
         		weaponOrder[i].weaponName = GameData.KATANA;
		    	weaponOrder[i].haveWeapon = GameData.haveWeapon(GameData.KATANA);
            	weaponOrder[i].weaponNumber = 8;
                weaponOrder[i].ammo = 0;
             	weaponOrder[i].bulletsPerClip = 1;
     	        weaponOrder[i].bulletsToReload = 1;
               	weaponOrder[i].maxAmmo = 1000;
				weaponOrder[i].force = 600;
				weaponOrder[i].range = 2.0f;
				weaponOrder[i].damage = (int)(100 * (0.5f + 0.1f * GameData.WeaponLevel(GameData.KATANA)));
		        weaponOrder[i].fireRate = 0.5750f * (0.5f + 0.1f * GameData.WeaponLevel(GameData.KATANA));
            
	        	if(weaponOrder[i].haveWeapon){ totalWeapons++; }

             break;
				
             } //end switch statement

         } //end for


		// Must come after the loop because it reads the filled table: if the saved slot is not
		// owned, start on slot 2. The index comes straight from PlayerPrefs, so a saved value
		// outside 0 to 8 throws IndexOutOfRangeException here.
		if(!weaponOrder[getCurrentWeapon()].haveWeapon) { firstWeapon = 2; }
		

	} // end UpdateTotalWeapons
	
} // end Script
