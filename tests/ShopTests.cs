/*
 * Runs the legacy upgrade shop, entered through RESUME on a saved day-3 game, and checks
 * spt_upgrade fields, spt_test_main state and the drawn GUI list. Tile helpers turn a gun number
 * or perk position into tap coordinates. Buy results show as an info message that reverts to the
 * item name after about a second, so tests wait 1.1 s between purchases. Two tests set Screen to
 * 960x640 and restore 480x320 in finally blocks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Screen pixels, origin bottom left, on the 480x320 shop layout.
	/// </summary>
	const string Buy = "tap 285 120", BuyAmmo = "tap 405 120", EquipButton = "tap 285 70", Next = "tap 405 30", Yes = "tap 170 100", No = "tap 310 100";
	/// <summary>
	/// Tiles are 66 pixels apart from x 40, so gun 3 is tapped at 172, 290.
	/// </summary>
	static string GunTile(int gun) { return "tap " + (40 + (gun - 1) * 66) + " 290"; }
	/// <summary>
	/// Perk tiles are 52 pixels apart from x 34, so place 1 is at 86, 126.
	/// </summary>
	static string PerkTile(int place) { return "tap " + (34 + place * 52) + " 126"; }

	/// <summary>A saved game of day 3 with money, entered by RESUME from the main menu.</summary>
	static Play Shop(int money = 5000)
	{
		Play.NewPhone();
		spt_test_main.hardmode = false;
		spt_test_main.startnewgame();
		spt_test_main.levelnum = 3;
		spt_test_main.playermoney = money;
		spt_test_main.savegame();
		var play = new Play();
		play.Do("tap 240 160", "wait 0.5", "tap 240 155", "wait 0.1");
		Assert.Equal("upgrade", Play.Scene);
		return play;
	}

	static spt_upgrade Upgrade { get { return Play.Get<spt_upgrade>("upgrade"); } }

	[Fact]
	public void ChoosingAGunOrAnOwnedGunsPerkShowsItsInfoAndMovesTheFrame()
	{
		var play = Shop();
		play.Do(GunTile(2));
		Assert.Equal("Uzi", Upgrade.info_name);
		Assert.Equal("Price:800", Upgrade.info_price);
		// The target rect jumps to the tile at once, while HEIKUANG_RECT reaches it only after the
		// wait.
		Assert.Equal(76, Upgrade.TARGET_RECT.x);
		play.Do("wait 0.5", "look");
		Assert.Equal(76, Upgrade.HEIKUANG_RECT.x);
		Assert.Contains("picture up1: perk6_nohave", play.Printed);
		play.Do(PerkTile(1));
		// Perk tiles of an unowned gun cannot be selected.
		Assert.Equal(-1, Upgrade.perkselect);
		play.Do(GunTile(1));
		Assert.Equal("Already bought.", Upgrade.info_price);
		play.Do(PerkTile(1));
		Assert.Equal(Scenes.PerkName(1), Upgrade.info_name);
		Assert.Equal("Price:" + Scenes.PerkPrice(1), Upgrade.info_price);
		Play.NoErrors();
	}

	[Fact]
	public void BuyingGunsPerksAndAmmoWithEachHint()
	{
		var play = Shop(3000);
		play.Do(GunTile(2), Buy);
		Assert.True(spt_test_main.gunhave[2]);
		Assert.Equal(2200, spt_test_main.playermoney);
		// A bought gun fills the first free slot.
		Assert.Equal(new[] { 1, 5, 2 }, spt_test_main.gunslot);
		// The buy message is one of hints 4 to 6 and gives way to the gun's name after 1.1 s.
		Assert.Contains(Upgrade.info_name, Scenes.hintNames.Skip(4).Take(3));
		play.Do("wait 1.1");
		Assert.Equal("Uzi", Upgrade.info_name);
		play.Do(Buy);
		Assert.Equal("Already owned", Upgrade.info_name);

		play.Do("wait 1.1", PerkTile(3), Buy);
		// Place 3 on the Uzi is perk 9, which also fills its ammo to 999.
		Assert.True(spt_test_main.haveperk[9]);
		Assert.Equal(999, spt_test_main.gunammo[2]);
		Assert.Equal("perk9_have", GameObject.Find("up4").guiTexture.texture.name);
		play.Do("wait 1.1", BuyAmmo);
		Assert.Equal("Ammo full", Upgrade.info_name);

		play.Do("wait 1.1", GunTile(3), BuyAmmo);
		Assert.Equal("Gun not owned", Upgrade.info_name);
		play.Do("wait 1.1", Buy);
		Assert.Equal("Not enough money", Upgrade.info_name);
		play.Do("wait 1.1");
		Assert.Equal("M4", Upgrade.info_name);

		spt_test_main.gunhave[6] = true;
		spt_test_main.gunammo[6] = 70;
		play.Do(GunTile(6), BuyAmmo);
		// The shotgun box adds 10 shells, from 70 to 80, for 250.
		Assert.Equal(80, spt_test_main.gunammo[6]);
		Assert.Equal(2200 - Scenes.PerkPrice(3) - 250, spt_test_main.playermoney);

		spt_test_main.gunhave[7] = true;
		spt_test_main.playermoney = 5000;
		play.Do(GunTile(7), PerkTile(1), Buy);
		// The chainsaw perk at place 1 raises its ammo cap to 75.
		Assert.Equal(75, Upgrade.ammomax[7]);
		Play.NoErrors();
	}

	[Fact]
	public void EquippingFillsTheFirstFreeSlotOrDropsSlotZeroAndOneGunStays()
	{
		var play = Shop();
		spt_test_main.gunhave[3] = spt_test_main.gunhave[4] = true;
		play.Do(GunTile(3), EquipButton);
		Assert.Equal(new[] { 1, 5, 3 }, spt_test_main.gunslot);
		play.Do(GunTile(4), EquipButton);
		// Full slots drop slot 0 and shift left, and the dropped gun's gunequip entry becomes -1.
		Assert.Equal(new[] { 5, 3, 4 }, spt_test_main.gunslot);
		Assert.Equal(-1, Upgrade.gunequip[1]);
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture E (x:252"));
		play.Do(GunTile(5), EquipButton);
		// Unequipping gun 5 packs the slots, and gun 3's gunequip entry follows it to 0.
		Assert.Equal(new[] { 3, 4, 0 }, spt_test_main.gunslot);
		Assert.Equal(0, Upgrade.gunequip[3]);
		play.Do(GunTile(3), EquipButton, GunTile(4), EquipButton);
		Assert.Equal(new[] { 4, 0, 0 }, spt_test_main.gunslot);
		play.Do(EquipButton);
		Assert.Equal("Keep one gun", Upgrade.info_name);
		Assert.Equal(new[] { 4, 0, 0 }, spt_test_main.gunslot);
		Play.NoErrors();
	}

	[Fact]
	public void NextDayPromptNoClosesYesSavesAndGoesOn()
	{
		var play = Shop();
		play.Do(GunTile(2), Buy, Next);
		Assert.True(Upgrade.nextday);
		Assert.Contains("texture nextday_prompt (x:0, y:0, w:480, h:320)", GUI.drawn);
		play.Do(No);
		Assert.False(Upgrade.nextday);
		// The tap at the gun row while the prompt is open leaves the slots unchanged.
		play.Do(Next, "tap 240 290", Yes);
		Assert.Equal(1, PlayerPrefs.GetInt("datacanload"));
		Assert.Equal(800, PlayerPrefs.GetInt("totalmoneyspent"));
		Assert.Equal(1, PlayerPrefs.GetInt("gunhave2"));
		Assert.Equal(new[] { 1, 5, 2 }, spt_test_main.gunslot);
		Assert.Equal(1, spt_mainmenu.needload);
		play.Do("wait 0.1");
		Assert.Equal("thegame", Play.Scene);
		Assert.Equal(3, spt_test_main.levelnum);
		Assert.Equal("uzi_icon", GameObject.Find("gunicon3").guiTexture.texture.name);
		// The 200 Uzi rounds bought with the gun start as 32 loaded and 168 in reserve.
		Assert.Equal("32/168", GameObject.Find("guninfo3").guiText.text);
		Play.NoErrors();
	}

	[Fact]
	public void ReputgunPacksTheSlotsAndKeepsGunequipInStep()
	{
		Shop();
		spt_test_main.gunslot = new[] { 0, 3, 4 };
		// Empty slots are closed up in order, and gunequip maps each gun to its new slot.
		Upgrade.reputgun();
		Assert.Equal(new[] { 3, 4, 0 }, spt_test_main.gunslot);
		Assert.Equal(0, Upgrade.gunequip[3]);
		Assert.Equal(1, Upgrade.gunequip[4]);
		spt_test_main.gunslot = new[] { 3, 0, 4 };
		Upgrade.reputgun();
		Assert.Equal(new[] { 3, 4, 0 }, spt_test_main.gunslot);
	}

	[Fact]
	public void AHeldTapBuysOnceOnItsFirstEnd()
	{
		var play = Shop();
		spt_test_main.gunhave[6] = true;
		spt_test_main.gunammo[6] = 0;
		// Holding the button buys nothing; the purchase happens once on release, from 0 to a
		// 16-shell box.
		play.Do(GunTile(6), "down 405 120", "wait 0.2");
		Assert.Equal(0, spt_test_main.gunammo[6]);
		play.Do("up", "wait 0.1");
		Assert.Equal(16, spt_test_main.gunammo[6]);
	}

	[Fact]
	public void EntryCapsGunsOneAndTwoAt999()
	{
		Play.NewPhone();
		spt_test_main.startnewgame();
		spt_test_main.gunammo[1] = 1500;
		spt_test_main.gunammo[2] = 1200;
		spt_test_main.gunammo[3] = 1200;
		spt_test_main.savegame();
		var play = new Play();
		play.Do("tap 240 160", "wait 0.5", "tap 240 155", "wait 0.1");
		Assert.Equal(999, spt_test_main.gunammo[1]);
		Assert.Equal(999, spt_test_main.gunammo[2]);
		// Gun 3 keeps its ammo above 999 on entry.
		Assert.Equal(1200, spt_test_main.gunammo[3]);
	}

	[Fact]
	public void ZoomRectScalesEveryRectByTheScreen()
	{
		Shop();
		spt_upgrade shop = Upgrade;
		shop.BUY_RECT = new Rect(100, 50, 40, 20);
		shop.PERK_RECT[2] = new Rect(10, 10, 10, 10);
		Screen.width = 960;
		Screen.height = 640;
		try { shop.ZoomRect(); }
		finally { Screen.width = 480; Screen.height = 320; }
		// At twice the 480x320 layout, every field of the rect doubles.
		Assert.Equal(new Rect(200, 100, 80, 40), shop.BUY_RECT);
		Assert.Equal(new Rect(20, 20, 20, 20), shop.PERK_RECT[2]);
	}
}
