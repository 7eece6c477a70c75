/*
 * Each test boots the game with Play.Start and feeds it commands in Program's syntax. A tap's X,Y
 * is measured from the top left, the same frame as the GUI rects, and "wait S" runs S×10 frames of
 * 0.1 s. The test then checks the saved ints through PlayerPrefs and GameData,
 * Application.loadedLevel, and the lines drawn and printed. GameData, GameManager and the
 * PlayerPrefs file are static state, so each test begins with Play.Start rather than relying on
 * what an earlier test left behind.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the scenes as the start builds them and the commands that it takes.
/// </summary>
public class JobTests {

	static int Coins()
	{
		return PlayerPrefs.GetInt(GameData.PLAYER_COINS, 0);
	}

	[Fact]
	public void MenuPlayOpensTheLevelAndStoreTheShop()
	{
		Play.Start();
		// The play button at 650,480 opens level 2. After returning to the menu, the shop button
		// at 650,585 opens level 1.
		Play.Do("tap 650 480");
		Assert.Equal(2, Application.loadedLevel);
		Play.Do("load 0", "tap 650 585");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuTogglesSoundAndMusicAndSavesThem()
	{
		Play.Start();
		GameObject music = Program.Find<ui_MainMenu>().musicObj;
		// Both toggles write 0 to PlayerPrefs at once, and tapping music again turns it back on
		// along with the music object.
		Play.Do("tap 120 490", "tap 1160 490");
		Assert.Equal(0, PlayerPrefs.GetInt(GameData.SOUND, 1));
		Assert.Equal(0, PlayerPrefs.GetInt(GameData.MUSIC, 1));
		Assert.False(music.activeSelf);
		Assert.True(Play.Drawn("button soundoff") && Play.Drawn("button musicoff"));
		Play.Do("tap 1160 490");
		Assert.True(GameData.isMusic && music.activeSelf);
	}

	[Fact]
	public void MenuRateAndMoreOpenTheStorePages()
	{
		Play.Start();
		Play.Do("tap 1037 620", "tap 238 620");
		Assert.True(Play.Printed("open market://details?id=com.examplestudio.mountain.sniper"));
		Assert.True(Play.Printed("open https://play.google.com/store/apps/developer?id=ExampleStudio"));
	}

	[Fact]
	public void ShopShowsEachTabsItemsWithStatsPriceAndCoins()
	{
		Play.Start();
		Play.Do("tap 650 585");
		// With no coins saved, the shop starts on the M1911 tab, showing its price of 150 and the
		// player's coins of 0.
		Assert.True(Play.Drawn("texture m1911_tx") && Play.Drawn("label 150 $") && Play.Drawn("label 0 $"));
		Assert.True(Play.Drawn("texture bar_5_tx") && Play.Drawn("label 82 M") && Play.Drawn("label 16 "));
		Play.Do("tap 1219 343");
		Assert.True(Play.Drawn("texture shotgun_l_tx") && Play.Drawn("label 300 $"));
		Play.Do("tap 971 53");
		Assert.True(Play.Drawn("texture knife_l_tx") && Play.Drawn("label 50 $"));
		Play.Do("tap 1082 53");
		Assert.True(Play.Drawn("texture health_l_tx") && Play.Drawn("label 110 $"));
	}

	[Fact]
	public void ShopUnlocksAWeapon()
	{
		Play.Start();
		// Coins are set before the first frame that reads them. The 1000-coin budget minus the 300
		// price leaves the 700 checked below.
		PlayerPrefs.SetInt(GameData.PLAYER_COINS, 1000);
		Play.Do("tap 650 585", "tap 1219 343");
		Assert.True(Play.Drawn("label 27 %"));
		Play.Do("tap 721 584");
		Assert.Equal(700, Coins());
		// After buying, the shotgun's key holds 6, which the GetInt default of -1 tells apart from
		// a key that was never written.
		Assert.Equal(6, PlayerPrefs.GetInt(GameData.SHORTGUN, -1));
		Assert.True(Play.Printed("sound pickupSound"));
		Assert.True(Play.Drawn("texture shotgun_tx") && Play.Drawn("label 330 $") && Play.Drawn("label 30 %") && Play.Drawn("label 700 $"));
	}

	[Fact]
	public void ShopSellsAmmoForAnOwnedGunAndKeepsIt()
	{
		Play.Start();
		PlayerPrefs.SetInt(GameData.PLAYER_COINS, 100);
		// Buying ammo for the starting gun costs 30 of the 100 coins and gives 30 rounds.
		// Reloading level 1 then shows the same count, so it was saved rather than kept only on
		// screen.
		Play.Do("tap 650 585", "tap 861 584");
		Assert.Equal(30, GameData.getAmmo(GameData.AMMO_MI911));
		Assert.Equal(70, Coins());
		Play.Do("load 1");
		Assert.True(Play.Drawn("label 30 380,570"));
	}

	[Fact]
	public void ShopSellsMedikitsAndArmorThatStaysBought()
	{
		Play.Start();
		PlayerPrefs.SetInt(GameData.PLAYER_COINS, 1000);
		// A medikit costs 110, so 1000 gives 890. The armor, at 400, then leaves 490.
		Play.Do("tap 650 585", "tap 1082 53", "tap 721 584");
		Assert.Equal(1, GameData.getMediKit(GameData.MEDI_KIT));
		Assert.Equal(890, Coins());
		Assert.True(Play.Drawn("texture health_tx"));
		Play.Do("tap 1219 343", "tap 721 584");
		Assert.Equal(490, Coins());
		Assert.True(GameData.haveWeapon(GameData.ARMOR));
		// Buying the armor again after a reload charges nothing, because it is already owned.
		Play.Do("load 1", "tap 1082 53", "tap 1219 343", "tap 721 584");
		Assert.True(Play.Drawn("texture armor_tx") && Play.Drawn("label 400 $"));
		Assert.Equal(490, Coins());
	}

	[Fact]
	public void ShopWithTooFewCoinsOffersFreeCoins()
	{
		Play.Start();
		// With 0 coins the buy fails with the full sound and opens the free-coins offer. Its
		// button at 546,472 grants 50 coins and closes it, and the one at 736,472 closes it with
		// no reward.
		Play.Do("tap 650 585", "tap 1219 343", "tap 721 584");
		Assert.True(Play.Printed("sound fullSound") && Play.Drawn("texture bg_free_coin_tx"));
		Play.Do("tap 546 472");
		Assert.Equal(50, Coins());
		Assert.True(Play.Drawn("label 50 $") && !Play.Drawn("texture bg_free_coin_tx"));
		Play.Do("tap 721 584", "tap 736 472");
		Assert.False(Play.Drawn("texture bg_free_coin_tx"));
		Assert.Equal(50, Coins());
	}

	[Fact]
	public void ShopGoesBackToTheMenuOrPlays()
	{
		Play.Start();
		// From the shop, the button at 63,600 goes back to the menu at level 0, and the one at
		// 1216,600 plays level 2.
		Play.Do("tap 650 585", "tap 63 600");
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("tap 650 585", "tap 1216 600");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelShowsCoinsAmmoLevelCountdownAndEnemies()
	{
		Play.Start();
		Play.Do("tap 650 480");
		Assert.True(Play.Drawn("label 0 680") && Play.Drawn("label 8/0\t\t LEVEL:1") && Play.Drawn("label 01 : 38") && Play.Drawn("label 5/5"));
		Play.Do("kill");
		Assert.True(Play.Drawn("label 4/5"));
	}

	[Fact]
	public void LevelSetsEnemiesTimeAndAmmoFromTheLevel()
	{
		Play.Start();
		// Setting the current level to 3 before pressing play makes the level load with level 3's
		// enemy quota, time and ammo.
		PlayerPrefs.SetInt(GameData.CURRENT_LEVEL, 3);
		Play.Do("tap 650 480");
		Assert.Equal(9, GameManager.totalEnemies);
		Assert.Equal(180f, Program.Find<GameManager>().timeDuration);
		Assert.Equal(10, GameManager.Clip);
		Assert.Equal(5, GameManager.AmmoPack);
	}

	[Fact]
	public void EnemiesSpawnEveryThreeSecondsUpToTheQuota()
	{
		Play.Start();
		// Spawns every three seconds: after 2.5 s no enemy has spawned, and one more second
		// crosses the three-second mark.
		Play.Do("tap 650 480", "wait 2.5");
		Assert.Empty(Play.Enemies());
		Play.Do("wait 1");
		EnemySpawner spawner = Program.Find<EnemySpawner>();
		GameObject enemy = Assert.Single(Play.Enemies());
		int kind = System.Array.FindIndex(spawner.enemyPrefabs, prefab => enemy.name == prefab.name + "(Clone)");
		// The enemy's first waypoint is the spawner waypoint at the same index as the prefab it
		// was cloned from.
		Assert.Same(spawner.wapoints[kind], enemy.GetComponent<AI>().firstWayPoint);
		Assert.Contains(enemy.transform.position.x, new[] { -20f, 20f });
		// Deactivating and reactivating the spawner clears its coroutines and calls OnEnable
		// again. After 13 more seconds the quota of 5 is reached and the spawner's own count has
		// run down to 0.
		spawner.gameObject.SetActive(false);
		spawner.gameObject.SetActive(true);
		Play.Do("wait 13");
		Assert.Equal(5, Play.Enemies().Count);
		Assert.Equal(0, spawner.totalEnemies);
	}

	[Fact]
	public void TouchButtonsSetThePlayersInputAndReleaseClearsIt()
	{
		Play.Start();
		Play.Do("tap 650 480");
		InputControl input = Program.Find<InputControl>();
		// The presses line up with the flags: fire, use, reload, select next and jump. A press
		// sets a flag and the release clears it.
		string[] presses = { "1185 595", "55 356", "1120 60", "1219 464", "1039 464" };
		System.Func<bool>[] flags = { () => input.fireHold, () => input.useHold, () => input.reloadPress, () => input.selectNextPress, () => input.jumpPress };
		for (int i = 0; i < presses.Length; i++) {
			Play.Do("press " + presses[i]);
			Assert.True(flags[i]());
			Play.Do("release " + presses[i]);
			Assert.False(flags[i]());
		}
		// Zoom toggles on a tap, and a press held half a second before release leaves it set.
		Play.Do("tap 1029 640");
		Assert.True(input.zoomHold);
		Play.Do("tap 1029 640");
		Assert.False(input.zoomHold);
		Play.Do("press 1029 640", "wait 0.5", "release 1029 640");
		Assert.True(input.zoomHold);
		// Two fingers land at once, one on fire and one at 100,644, and fire stays held while both
		// stay down.
		Play.Fingers(TouchPhase.Began, 1185, 595, TouchPhase.Began, 100, 644);
		Play.Fingers(TouchPhase.Stationary, 1185, 595, TouchPhase.Stationary, 100, 644);
		Assert.True(input.fireHold);
	}

	[Fact]
	public void JoystickMovesTheFourWaysAndReleaseStops()
	{
		Play.Start();
		// The joystick is pressed at 100,580. Moving 30 up sets forward, 85 right sets right, 40
		// down sets back and 90 left sets left, each clearing the direction before it.
		Play.Do("tap 650 480", "press 100 580", "move 100 550");
		InputControl input = Program.Find<InputControl>();
		Assert.True(input.forwardHold && !input.rightHold);
		Play.Do("move 185 582");
		Assert.True(input.rightHold && !input.forwardHold);
		Play.Do("move 100 620");
		Assert.True(input.backHold && !input.rightHold);
		Play.Do("move 10 582");
		Assert.True(input.leftHold && !input.backHold);
		Play.Do("release 10 582");
		Assert.False(input.leftHold || input.forwardHold || input.rightHold || input.backHold);
		Play.Do("press 100 580");
		// Two fingers move at once: the joystick finger keeps steering while the fire finger
		// begins and ends, and releasing the fire finger does not clear the joystick's direction.
		Play.Fingers(TouchPhase.Moved, 100, 550, TouchPhase.Began, 1185, 595);
		Play.Fingers(TouchPhase.Moved, 185, 582, TouchPhase.Stationary, 1185, 595);
		Assert.True(input.rightHold && !input.forwardHold);
		Play.Fingers(TouchPhase.Stationary, 185, 582, TouchPhase.Ended, 1185, 595);
		Play.Fingers(TouchPhase.Stationary, 185, 582);
		Assert.True(input.rightHold);
	}

	[Fact]
	public void PauseResumesRestartsOrLeaves()
	{
		Play.Start();
		// The pause button at 34,35 freezes the time scale. In the dialog, 916 resumes, 736
		// restarts level 2 with a fresh timeSinceLevelLoad, 556 opens the shop (level 1) and 376
		// returns to the menu (level 0).
		Play.Do("tap 650 480", "tap 34 35");
		Assert.True(ui_buttonsInGame.isPause && Time.timeScale == 0 && Play.Drawn("texture tx_pauseBG"));
		Play.Do("tap 916 516");
		Assert.True(!ui_buttonsInGame.isPause && Time.timeScale == 1);
		Play.Do("wait 5", "key escape", "tap 736 516");
		Assert.True(Application.loadedLevel == 2 && Time.timeSinceLevelLoad < 1 && !ui_buttonsInGame.isPause);
		Play.Do("key escape", "tap 556 516");
		Assert.Equal(1, Application.loadedLevel);
		Play.Do("tap 1216 600", "key escape", "tap 376 516");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TimeRunsOutIntoTheGameOverDialog()
	{
		Play.Start();
		// A wait of 100 s lets the level's countdown reach zero and opens the game-over dialog.
		Play.Do("tap 650 480", "wait 100");
		Assert.True(ui_buttonsInGame.isOver && Time.timeScale == 0 && Play.Drawn("texture tx_OverBG"));
		// The button at 916,516 opens the free-coins offer. Taking it grants 50 coins, and
		// declining it returns to the game-over dialog without coins.
		Play.Do("tap 916 516");
		Assert.True(Play.Drawn("texture tx_freeBG"));
		Play.Do("tap 546 472");
		Assert.Equal(50, Coins());
		Assert.True(Play.Drawn("texture tx_OverBG"));
		Play.Do("tap 916 516", "tap 736 472");
		Assert.True(Play.Drawn("texture tx_OverBG") && Coins() == 50);
		Play.Do("tap 736 516");
		Assert.True(Application.loadedLevel == 2 && !ui_buttonsInGame.isOver && Time.timeScale == 1);
		Play.Do("wait 13");
		// After a restart, 13 s of play gives four enemies, one for each three-second step inside
		// that time.
		Assert.Equal(4, Play.Enemies().Count);
		Play.Do("wait 90", "tap 376 516");
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("tap 650 480", "wait 100", "tap 556 516");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void KillingEveryEnemyCompletesTheLevel()
	{
		Play.Start();
		// After five kills, completion is not yet shown 2.5 s later but is after 3.5 s. At that
		// point the saved level has already moved to 2.
		Play.Do("tap 650 480", "kill", "kill", "kill", "kill", "kill", "wait 2.5");
		Assert.False(ui_buttonsInGame.isFinish);
		Play.Do("wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt(GameData.CURRENT_LEVEL, 1));
		Assert.True(ui_buttonsInGame.isFinish && Play.Drawn("texture tx_finishBG"));
		Assert.True(Play.Drawn("button tx_nextBtn 829,484") && Play.Drawn("button tx_restartBtn 649,484"));
		Play.Do("tap 916 516");
		// "Next" at 916,516 starts level 2 with a quota of 7. Clearing it and leaving through the
		// menu button saves level 3.
		Assert.Equal(7, GameManager.totalEnemies);
		Assert.False(ui_buttonsInGame.isFinish);
		Play.Do("kill", "kill", "kill", "kill", "kill", "kill", "kill", "wait 4", "tap 376 516");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(3, GameData.getLevel());
	}

	[Fact]
	public void MedikitButtonHealsOrSaysFull()
	{
		Play.Start();
		PlayerPrefs.SetInt(GameData.MEDI_KIT, 1);
		// At full health the medikit button at 459,35 plays the full sound and keeps the kit.
		Play.Do("tap 650 480", "tap 459 35");
		Assert.True(Play.Printed("sound fullSound"));
		Assert.Equal(1, GameData.getMediKit(GameData.MEDI_KIT));
		Play.Do("hurt 30", "tap 459 35");
		// From 70 hit points (100 minus 30), the kit heals to 95, adding 25 and using up the kit.
		Assert.Equal(95f, Program.Find<FPSPlayer>().hitPoints);
		Assert.Equal(0, GameData.getMediKit(GameData.MEDI_KIT));
		Assert.True(Play.Printed("sound healthSound"));
	}

	[Fact]
	public void DrinkAndFoodItemsTakeThirstAndHungerAndHeal()
	{
		Play.Start();
		Play.Do("tap 650 480");
		FPSPlayer player = Program.Find<FPSPlayer>();
		ui_buttonsInGame buttons = Program.Find<ui_buttonsInGame>();
		player.hitPoints = 90;
		player.thirstPoints = 60;
		player.hungerPoints = 10;
		buttons.UseDrinkItem();
		// Drinking at thirst 60 takes 50 thirst and adds 5 health (90 to 95). Food then takes
		// hunger 10 to 0 and brings health to 100.
		Assert.True(player.thirstPoints == 10 && player.hitPoints == 95 && Play.Printed("sound drinkSound"));
		buttons.UseFoodItem();
		Assert.True(player.hungerPoints == 0 && player.hitPoints == 100 && Play.Printed("sound foodSound"));
		buttons.UseDrinkItem();
		// A second drink takes thirst from 10 to 0, not below it. Food at zero hunger only plays
		// the full sound.
		Assert.Equal(0f, player.thirstPoints);
		buttons.UseFoodItem();
		Assert.True(Play.Printed("sound fullSound"));
	}

	[Fact]
	public void OlderShopBrowsesPlaysAndGivesFreeCoins()
	{
		Play.Start();
		// The Store scene is loaded twice, and the assertion checks that the interstitial was
		// shown.
		Play.Do("load Store", "load Store");
		Assert.True(Play.Printed("Heyzap interstitial shown default"));
		Store store = Program.Find<Store>();
		Play.Do("send NEXT");
		Assert.True(store.items[1].activeSelf && !store.items[0].activeSelf);
		// Two PREVs from item 1 pass item 0 and wrap to item 9, the last of ten.
		Play.Do("send PREV", "send PREV");
		Assert.True(store.items[9].activeSelf && store.currentItem == 9);
		// VIDEO grants nothing until the free-coins screen is open. There it grants 50 coins and
		// closes the screen.
		Play.Do("send VIDEO");
		Assert.Equal(0, Coins());
		Play.Do("send FREE_COINS");
		Assert.True(store.freeCoinScreen.activeSelf);
		Play.Do("send VIDEO");
		Assert.True(Coins() == 50 && !store.freeCoinScreen.activeSelf);
		Play.Do("send FREE_COINS", "send CANCEL");
		Assert.True(Coins() == 50 && !store.freeCoinScreen.activeSelf);
		Play.Do("send PLAY");
		Assert.Equal(2, Application.loadedLevel);
		Play.Do("load 3", "send BACK");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void OlderShopBuysMedikitsAndWeapons()
	{
		Play.Start();
		PlayerPrefs.SetInt(GameData.PLAYER_COINS, 250);
		// PREV from item 0 reaches item 9, a medikit costing 110 that brings 250 down to 140. Item
		// 0 costs 50, and the second BUY charges nothing and hides its button.
		Play.Do("load Store", "send PREV", "send BUY");
		Assert.True(GameData.getMediKit(GameData.MEDI_KIT) == 1 && Coins() == 140 && Play.Printed("sound pickupSound"));
		Play.Do("send NEXT", "send BUY", "send BUY");
		Assert.True(PlayerPrefs.GetInt(GameData.KNIFE, -1) == 5 && Coins() == 90);
		Assert.False(Program.Find<Store>().items[0].GetComponent<StoreItem>().button.activeSelf);
		Play.Do("send NEXT", "send BUY");
		// Item 1 costs more than the 90 coins left, so the buy plays the full sound and leaves the
		// coins unchanged.
		Assert.True(Play.Printed("sound fullSound") && !GameData.haveWeapon(GameData.KATANA) && Coins() == 90);
	}

	[Fact]
	public void SavedDataSurvivesARestart()
	{
		Play.Start();
		GameData.getCoins();
		GameData.setCoins(120);
		GameData.setLevel(4);
		GameData.setCurrentWeapon(5);
		GameData.buyWeapon(GameData.AK47, 5);
		GameData.setAmmo(GameData.AMMO_AK47, 90);
		GameData.setMediKit(GameData.MEDI_KIT, 2);
		GameData.setFoodItems("FOOD", 3);
		GameData.setSound(0);
		GameData.setMusic(0);
		// Program.Start boots again, and PlayerPrefs.Load clears memory and rereads the file. The
		// values can only match if GameData's setters saved them to disk.
		Program.Start();
		Assert.Equal(new[] { 120, 4, 5, 90, 2, 3 }, new[] { GameData.getCoins(), GameData.getLevel(), GameData.getCurrentWeapon(),
			GameData.getAmmo(GameData.AMMO_AK47), GameData.getMediKit(GameData.MEDI_KIT), GameData.getFoodItems("FOOD") });
		Assert.True(GameData.haveWeapon(GameData.AK47) && !GameData.isSound && !GameData.isMusic);
		Assert.False(Program.Find<ui_MainMenu>().musicObj.activeSelf);
	}

	[Fact]
	public void AdsStartShowTheBannerAndRewardTheVideo()
	{
		Play.Start();
		// Each SDK start is checked through its printed line.
		Assert.True(Play.Printed("AdMob banner loaded YOUR_ADMOB_BANNER_ID") && Play.Printed("Heyzap incentivized fetched default"));
		Assert.True(Play.Printed("UnityAds initialize YOUR_UNITY_ADS_APP_ID") && Play.Printed("Leadbolt session YOUR_LEADBOLT_ID"));
		AdsManager.ShowBannerAd();
		Assert.True(Play.Printed("AdMob banner shown"));
		GameData.getCoins();
		AdsManager.ShowRewardedAd();
		// Two rewarded views add 50 coins each, taking 0 to 100.
		AdsManager.ShowRewardedAd();
		Assert.Equal(100, Coins());
	}
}
