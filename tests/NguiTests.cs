/*
 * Runs the NGUI build of the program and checks its labels, its sprites and the UpgradeHandler
 * against PlayerPrefs. Widgets are driven with "press Name" commands rather than screen
 * coordinates. Shop saves a day-2 game and sends the loading scene to the upgrade scene, so every
 * shop test starts from the same saved state. Each test begins with cleared prefs.
 */
using UnityEngine;
using Xunit;

public class NguiTests
{
	public NguiTests() { Play.NewPhone(); }

	static string Text(string name) { return Play.Get<UILabel>(name).text; }
	static string SpriteOf(string name) { return Play.Get<UISprite>(name).spriteName; }
	static UpgradeHandler Handler { get { return Play.Get<UpgradeHandler>("UpgradeHandler"); } }

	/// <summary>The NGUI shop with a saved game of day 2 and the given money, as after a level.</summary>
	static Play Shop(int money)
	{
		// Setting firsttimegame skips the first-launch reset, which the first test shows sets
		// datacanload to 0 and so would hide this save.
		PlayerPrefs.SetInt("firsttimegame", 1);
		spt_test_main.hardmode = false;
		spt_test_main.startnewgame();
		spt_test_main.levelnum = 2;
		spt_test_main.playermoney = money;
		spt_test_main.savegame();
		var play = new Play(ngui: true);
		// needload 3 sends the loading scene to the upgrade shop instead of the level.
		spt_mainmenu.needload = 3;
		Application.LoadLevel("loading");
		play.Do("wait 0.1");
		Assert.Equal("upgrade", Play.Scene);
		Assert.NotNull(GameObject.Find("UpgradeHandler"));
		return play;
	}

	[Fact]
	public void FirstLaunchResetsOnceAndEachStartCopiesTheSoundSwitch()
	{
		new Play(ngui: true);
		// A first start with empty prefs writes these defaults and mirrors enablesound into the
		// float Sound.
		Assert.Equal(1, PlayerPrefs.GetInt("enablesound"));
		Assert.Equal(1, PlayerPrefs.GetInt("enableintro"));
		Assert.Equal(0, PlayerPrefs.GetInt("datacanload"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Sound"));
		PlayerPrefs.SetInt("enablesound", 0);
		PlayerPrefs.SetInt("datacanload", 1);
		// On the second start, datacanload set to 1 survives, so the reset ran only once, while
		// Sound follows the new switch value of 0.
		new Play(ngui: true);
		Assert.Equal(0f, PlayerPrefs.GetFloat("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("datacanload"));
		Play.NoErrors();
	}

	[Fact]
	public void StatisticsShowEachKeyAndResetReadsThemAgainWithItsEffects()
	{
		PlayerPrefs.SetInt("firsttimegame", 1);
		PlayerPrefs.SetInt("totalkill", 120);
		PlayerPrefs.SetInt("totalheadshot", 37);
		PlayerPrefs.SetInt("hardrecord", 900);
		PlayerPrefs.SetInt("gunexp4", 5000);
		var play = new Play(ngui: true);
		Assert.Equal("120", Text("StatValue totalkill"));
		// 37 / 120 is 30.8%, shown as 30%: whole percent with the fraction dropped.
		Assert.Equal("30%", Text("StatValue totalheadshot"));
		Assert.Equal("900", Text("StatValue hardrecord"));
		// 5000 experience reads Expert, while gun 1 with no key reads Rookie.
		Assert.Equal("Expert", Text("StatValue gunexp4"));
		Assert.Equal("Rookie", Text("StatValue gunexp1"));

		play.Do("press StatReset");
		Assert.Equal("0", Text("StatValue totalkill"));
		Assert.Equal("0%", Text("StatValue totalheadshot"));
		Assert.Equal("0", Text("StatValue hardrecord"));
		Assert.Equal("Rookie", Text("StatValue gunexp4"));
		Vector3 hit = GameObject.Find("StatReset").transform.position;
		// The push and blood effects spawn at the pressed button's position.
		Assert.Equal(hit, GameObject.Find("menu_push(Clone)").transform.position);
		Assert.Equal(hit, GameObject.Find("menu_blood(Clone)").transform.position);
		Assert.Equal("stat_reset_n", SpriteOf("StatReset"));
		Play.NoErrors();
	}

	[Fact]
	public void HardStartsAHardNewGameThroughTheStory()
	{
		var play = new Play(ngui: true);
		play.Do("press DifficultyHard", "wait 0.1");
		Assert.True(spt_test_main.hardmode);
		Assert.True(spt_test_main.newgame);
		Assert.Equal("picroom", Play.Scene);
		play.Do("tap 1 1", "tap 1 1", "tap 1 1", "tap 1 1", "tap 1 1", "wait 0.1");
		// Only output after the last picroom line is searched, so the game scene must follow the
		// story.
		Assert.Contains("thegame", play.Printed.Substring(play.Printed.LastIndexOf("picroom")));
	}

	[Fact]
	public void ShopOpensOnGunOneWithItsAmmoCappedAndItsBuySaysOwned()
	{
		var play = Shop(0);
		// Gun 1 is owned and selected on entry, and its ammo is at the 999 cap, so the ammo button
		// shows full.
		Assert.Equal("handgun_own_select", SpriteOf("Weapon1"));
		Assert.Equal("icon_handgun", SpriteOf("ShowGun"));
		Assert.Equal("999/999", Text("LabelAmmo"));
		Assert.Equal("ammo_full", SpriteOf("BuyAmmo"));
		play.Do("press Buy");
		Assert.Equal("[FF6600]Already owned[-]", Text("Info2Title"));
		Play.NoErrors();
	}

	[Fact]
	public void ShopSelectsBuysAndEquipsWithItsMessages()
	{
		var play = Shop(1500);
		play.Do("press Weapon2");
		Assert.Equal("uzi_lock_select", SpriteOf("Weapon2"));
		Assert.Equal("icon_uzi", SpriteOf("ShowGun"));
		// The Uzi is locked, and its shop stock reads 200 out of a 999 cap.
		Assert.Equal("200/999", Text("LabelAmmo"));
		Assert.Equal("[FF6600]Price:800[-]", Text("Info3Price"));
		Assert.Equal("null_mod1", SpriteOf("Mod1"));
		play.Do("press Mod1");
		// Pressing a perk of an unowned gun keeps the gun's own info.
		Assert.Equal("[FF6600]Uzi[-]", Text("Info3Title"));
		play.Do("press BuyAmmo");
		Assert.Equal("[FF6600]Gun not owned[-]", Text("Info2Title"));
		play.Do("press Buy");
		// 1500 - 800 leaves 700, and the price is added to the money-spent total.
		Assert.Equal(700, PlayerPrefs.GetInt("playermoney"));
		Assert.Equal(800, PlayerPrefs.GetInt("totalmoneyspent"));
		Assert.Equal("uzi_own_select", SpriteOf("Weapon2"));
		Assert.Equal("[FF6600]" + Scenes.hintNames[5] + "[-]", Text("Info2Title"));
		// The info panel slides out to x -1024 while the hint shows and is back at 0 after 2.1 s.
		Assert.Equal(-1024, GameObject.Find("Info3").transform.localPosition.x);
		play.Do("wait 2.1");
		Assert.Equal(0, GameObject.Find("Info3").transform.localPosition.x);
		play.Do("press Buy");
		Assert.Equal("[FF6600]Already owned[-]", Text("Info2Title"));

		play.Do("press Mod4");
		Assert.Equal("[FF6600]" + Scenes.PerkName(9) + "[-]", Text("Info3Title"));
		play.Do("press Buy");
		Assert.Equal("[FF6600]Not enough money[-]", Text("Info2Title"));
		// Money is raised on the handler directly, since that is where the price check reads it.
		Handler.playerMoney = 5000;
		play.Do("press Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("haveperk9"));
		Assert.Equal("mod_uzi4", SpriteOf("Mod4"));
		// Buying perk 9 also fills the Uzi to its 999 cap.
		Assert.Equal("999/999", Text("LabelAmmo"));
		play.Do("press Weapon2", "press BuyAmmo");

		play.Do("press Equip");
		// The Uzi fills the first empty slot, and a second press removes it again.
		Assert.Equal(new[] { 1, 5, 2 }, Handler.equipedGun);
		Assert.Equal("unequip", SpriteOf("Equip"));
		play.Do("press Equip");
		Assert.Equal(new[] { 1, 5, 0 }, Handler.equipedGun);
		Assert.Equal("equip", SpriteOf("Equip"));
		Play.NoErrors();
	}

	[Fact]
	public void ChainsawCapPerkAndAmmoBoxes()
	{
		var play = Shop(5000);
		// The pref is set after the shop opened; pressing Weapon7 reads it, and the Mod2 perk
		// lifts the chainsaw cap from 50 to 75.
		PlayerPrefs.SetInt("gunhave7", 1);
		play.Do("press Weapon7", "press Mod2", "press Buy");
		Assert.Equal("50/75", Text("LabelAmmo"));
		play.Do("press Weapon7", "press BuyAmmo");
		Assert.Equal("75/75", Text("LabelAmmo"));
		// Filling the chainsaw is saved under gunammo7.
		Assert.Equal(75, PlayerPrefs.GetInt("gunammo7"));
		play.Do("press BuyAmmo");
		Assert.Equal("[FF6600]Ammo full[-]", Text("Info2Title"));
		Play.NoErrors();
	}

	[Fact]
	public void NextDaySavesTheSlotsAndTheNextLevelLoadsThem()
	{
		var play = Shop(5000);
		PlayerPrefs.SetInt("gunhave3", 1);
		Handler.equipedGun = new[] { 5, 3, 0 };
		play.Do("press NextDay");
		// With equipedGun {5, 3, 0}, slot 0 is saved as 3 and slot 1 as 5.
		Assert.Equal(3, PlayerPrefs.GetInt("gunslot0"));
		Assert.Equal(5, PlayerPrefs.GetInt("gunslot1"));
		Assert.True(spt_test_main.needloadgame);
		Assert.Equal(1, spt_mainmenu.needload);
		// Overwriting the slots before the load proves that the level reads them back from the
		// save.
		spt_test_main.gunslot = new[] { 1, 1, 1 };
		play.Do("wait 0.1");
		Assert.False(spt_test_main.needloadgame);
		Assert.Equal("thegame", Play.Scene);
		Assert.Equal(new[] { 3, 5, 0 }, spt_test_main.gunslot);
		Assert.Equal(2, spt_test_main.levelnum);
		Play.NoErrors();
	}

	[Fact]
	public void HandlerRulesForSlotsAndPurchases()
	{
		var play = Shop(100);
		UpgradeHandler h = Handler;
		PlayerPrefs.SetInt("gunhave3", 1);
		PlayerPrefs.SetInt("gunhave4", 1);
		PlayerPrefs.SetInt("gunhave6", 1);
		h.equipedGun = new[] { 1, 4, 6 };
		Play.Get<Gun>("Weapon4").Equiping = Play.Get<Gun>("Weapon6").Equiping = true;
		play.Do("press Weapon3", "press Equip");
		// With all three slots full, the new gun drops slot 0 and the rest shift left: {1, 4, 6}
		// becomes {4, 6, 3}.
		Assert.Equal(new[] { 4, 6, 3 }, h.equipedGun);
		Assert.False(Play.Get<Gun>("Weapon1").Equiping);
		play.Do("press Weapon4", "press Equip");
		// Unequipping packs the remaining guns to the left and leaves 0 at the end.
		Assert.Equal(new[] { 6, 3, 0 }, h.equipedGun);
		play.Do("press Weapon3", "press Equip", "press Weapon6", "press Equip");
		// The last equipped gun cannot be removed.
		Assert.Equal(new[] { 6, 0, 0 }, h.equipedGun);
		Assert.Equal("[FF6600]Keep one gun[-]", Text("Info2Title"));

		h.equipedGun = new[] { 5, 0, 0 };
		h.SubmitEquip();
		Assert.Equal(5, PlayerPrefs.GetInt("gunslot0"));

		// With no ammo and only 100 in money, the box is refused and the money is unchanged.
		PlayerPrefs.SetInt("gunammo3", 0);
		play.Do("press Weapon3", "press BuyAmmo");
		Assert.Equal("[FF6600]Not enough money[-]", Text("Info2Title"));
		Assert.Equal(100, h.playerMoney);
		Play.NoErrors();
	}
}
