/*
 * Checks the game's rules end to end. Most tests call Play.Start for a fresh PlayerPrefs file,
 * drive the game with typed commands or direct calls, and then assert on static state in GameData,
 * GameManager and ui_buttonsInGame, or on what the engine drew or printed.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests {

	[Fact]
	public void GameDataDefaultsSumsWeaponTableAndArmor()
	{
		Play.Start();
		Assert.True(GameData.haveWeapon(GameData.MI911));
		Assert.False(GameData.haveWeapon(GameData.KNIFE));
		// Each setMediKit and setAmmo call adds to the stored count: two 1s give 2, and two 90s
		// give 180.
		GameData.setMediKit(GameData.MEDI_KIT, 1);
		GameData.setMediKit(GameData.MEDI_KIT, 1);
		GameData.setAmmo(GameData.AMMO_M4, 90);
		GameData.setAmmo(GameData.AMMO_M4, 90);
		Assert.Equal(2, GameData.getMediKit(GameData.MEDI_KIT));
		Assert.Equal(180, GameData.getAmmo(GameData.AMMO_M4));

		// Making weapon 5 current does not make it owned, so only the default weapon at slot 2
		// counts until AK47 is bought.
		GameData.setCurrentWeapon(5);
		GameData.UpdateTotalWeapons();
		Assert.Equal(1, GameData.totalWeapons);
		Assert.Equal(2, GameData.firstWeapon);
		GameData.buyWeapon(GameData.AK47, 5);
		GameData.UpdateTotalWeapons();
		Assert.Equal(2, GameData.totalWeapons);
		Assert.Equal(5, GameData.firstWeapon);
		Assert.Equal(30, GameData.weaponOrder[5].damage);

		// Armor stays off until ARMOR is bought; then UpdateArmor gives it 100 hit points.
		GameData.UpdateArmor();
		Assert.False(GameData.isArmor);
		GameData.buyWeapon(GameData.ARMOR, 5);
		GameData.UpdateArmor();
		Assert.True(GameData.isArmor);
		Assert.Equal(100f, GameData.armor_hitpoint);
	}

	[Fact]
	public void AmmoBelowAClipIsAllInTheClip()
	{
		Play.Start();
		Play.Do("tap 650 480");
		// With less ammo than one clip holds, all of it goes into the clip and the pack is left at
		// zero.
		Assert.Equal(8, GameManager.Clip);
		Assert.Equal(0, GameManager.AmmoPack);
	}

	[Fact]
	public void GameIsOverThreeSecondsAfterTheAmmoRunsOut()
	{
		Play.Start();
		Play.Do("tap 650 480");
		GameManager.Clip = 0;
		// At 2.5 s the game is not over yet; the next second passes the three-second mark.
		Play.Do("wait 2.5");
		Assert.False(ui_buttonsInGame.isOver);
		Play.Do("wait 1");
		Assert.True(ui_buttonsInGame.isOver && Play.Drawn("texture tx_OverBG"));
	}

	[Fact]
	public void TheLevelEndsOnlyOnceWhenTheAmmoAndTheEnemiesRunOut()
	{
		Play.Start();
		Play.Do("tap 650 480", "kill", "kill", "kill", "kill");
		GameManager.Clip = 0;
		// The last kill with no ammo ends the level as finished, not over, and moves the saved
		// level to 2.
		Play.Do("kill", "wait 4");
		Assert.True(ui_buttonsInGame.isFinish && !ui_buttonsInGame.isOver);
		Assert.Equal(2, GameData.getLevel());
		Play.Do("tap 916 516");
		GameManager.Clip = GameManager.AmmoPack = 0;
		// With the clip and pack both empty on the second run, the game ends as over and the level
		// stays at 2.
		Play.Do("wait 1", "kill", "kill", "kill", "kill", "kill", "kill", "kill", "wait 4", "key escape", "tap 916 516", "wait 4");
		Assert.True(ui_buttonsInGame.isOver && !ui_buttonsInGame.isFinish);
		Assert.Equal(2, GameData.getLevel());
	}

	[Fact]
	public void SpawnerWaitsWhileFiveEnemiesAreAlive()
	{
		Play.Start();
		PlayerPrefs.SetInt(GameData.CURRENT_LEVEL, 7);
		// Enemies counts every object whose name ends in "(Clone)".
		Play.Do("tap 650 480", "wait 22");
		Assert.Equal(5, Play.Enemies().Count);
		Play.Do("kill", "wait 3.5");
		Assert.Equal(6, Play.Enemies().Count);
	}

	[Fact]
	public void ShopPagesWrapInEachTab()
	{
		Play.Start();
		Play.Do("tap 650 585", "tap 57 343");
		Assert.True(Play.Drawn("texture sniper_l_tx"));
		Play.Do("tap 1219 343");
		Assert.True(Play.Drawn("texture m1911_tx"));
		Play.Do("tap 971 53", "tap 57 343");
		Assert.True(Play.Drawn("texture katana_l_tx"));
		Play.Do("tap 1219 343");
		Assert.True(Play.Drawn("texture knife_l_tx"));
		Play.Do("tap 1082 53", "tap 57 343");
		Assert.True(Play.Drawn("texture armor_l_tx"));
		Play.Do("tap 1219 343");
		Assert.True(Play.Drawn("texture health_l_tx"));
	}

	[Fact]
	public void AdRotationGoesBackToTheStartAfterEight()
	{
		Play.Start();
		// A result of -1 would mean the index was never written. Eleven calls store 0 through 9
		// and then 0 again.
		int[] saved = new int[11];
		for (int i = 0; i < saved.Length; i++) {
			AdsManager.ShowAd();
			saved[i] = PlayerPrefs.GetInt("AD_TO_SHOW", -1);
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0 }, saved);
		Assert.True(Play.Printed("Heyzap interstitial shown default") && Play.Printed("Leadbolt show inapp"));
		Assert.True(Play.Printed("AdMob interstitial shown") && Play.Printed("UnityAds show video") && Play.Printed("Leadbolt show video"));
	}

	[Fact]
	public void FloatToTimeFormatsOrSaysError()
	{
		// No Play.Start is needed here, because a new component is enough to call FloatToTime.
		PlayScreen screen = new GameObject("PlayScreen").AddComponent<PlayScreen>();
		Assert.Equal("01 : 39", screen.FloatToTime(99, "#00:00"));
		Assert.Equal("1:05.25", screen.FloatToTime(65.25f, "0:00.00"));
		Assert.Equal("error", screen.FloatToTime(99, "mm:ss"));
	}

	[Fact]
	public void ScaleRectUsesTwoScreenBases()
	{
		Rect small = new Rect(100, 100, 100, 100);
		// Rect is a struct, so large is a separate copy. The default base leaves the values as
		// they are, while the second base scales Y and height by 0.9.
		Rect large = small;
		CommonMethods.scaleRect(ref small);
		CommonMethods.scaleRect(ref large, true);
		Assert.Equal("100,100,100,100", small.ToString());
		Assert.Equal("100,90,100,90", large.ToString());
	}

	[Fact]
	public void MedikitButtonNeedsAMedikit()
	{
		Play.Start();
		// With no medikit, the button is not drawn and hit points stay at 70.
		Play.Do("tap 650 480", "hurt 30", "tap 459 35");
		Assert.False(Play.Drawn("button tx_healthBtn"));
		Assert.Equal(70f, Program.Find<FPSPlayer>().hitPoints);
		Assert.Equal(0, GameData.getMediKit(GameData.MEDI_KIT));
	}
}
