// The host's stand-in for the OnGUI "upgrade" scene file: spt_upgrade and the inspector data
// that it indexes (guns 1..7 at their own index, perks 0..41, hints 0..8).
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Every gun array has eight entries with a blank or zero entry 0, so guns 1 to 7 index them
	/// directly. The order must match across all six arrays.
	/// </summary>
	public static readonly string[] gunNames = { "", "Handgun", "Uzi", "M4", "Sniper", "Grenade launcher", "Shotgun", "Chainsaw" };
	public static readonly string[] gunRes = { "", "handgun", "uzi", "m4", "sniper", "lei", "shotgun", "chainsaw" };
	public static readonly int[] gunPrices = { 0, 0, 800, 1500, 2500, 0, 2000, 3000 };
	public static readonly int[] ammoMax = { 0, 999, 999, 300, 60, 10, 80, 50 };
	public static readonly int[] ammoBox = { 0, 0, 100, 60, 10, 2, 16, 25 };
	public static readonly int[] ammoPrices = { 0, 0, 200, 300, 300, 400, 250, 300 };
	/// <summary>
	/// The two hint arrays are parallel, with nine entries each and index 0 blank.
	/// </summary>
	public static readonly string[] hintNames = { "", "Already owned", "Ammo full", "Not enough money", "Bought!", "Good choice!", "Thank you!", "Gun not owned", "Keep one gun" };
	public static readonly string[] hintTexts = { "", "You have this already.", "This gun carries all it can.", "Earn more money first.",
		"It is yours.", "The zombies won't like it.", "Come back tomorrow.", "Buy the gun first.", "The last gun can't be unequipped." };

	/// <summary>
	/// Each gun has six perk numbers: perk / 6 + 1 picks the gun and perk % 6 + 1 the mod, so perk
	/// 41 is Chainsaw mod 6. Perks 0 to 41 cover all seven guns.
	/// </summary>
	public static string PerkName(int perk) { return gunNames[perk / 6 + 1] + " mod " + (perk % 6 + 1); }
	/// <summary>
	/// Price rises 250 per slot within a gun: slot 0 costs 500 and slot 5 costs 1750.
	/// </summary>
	public static int PerkPrice(int perk) { return 500 + 250 * (perk % 6); }

	/// <summary>
	/// Entry i is named by name(i), so arrays built with count 8 stay indexed by gun number.
	/// </summary>
	static Texture2D[] Textures(int count, Func<int, string> name)
	{
		return Enumerable.Range(0, count).Select(i => new Texture2D(name(i))).ToArray();
	}

	static void Upgrade()
	{
		spt_upgrade shop = Obj("upgrade").AddComponent<spt_upgrade>();
		shop.GUN_SMALLRECT = new Rect[8];
		shop.GUN_E_RECT = new Rect[8];
		// Starts at 1, so index 0 keeps a default Rect. Gun 1's tile is (10, 10, 60, 40), and its
		// E mark (54, 12, 14, 14) sits inside the tile's top-right corner. Gun 7's tile starts at
		// x 406.
		for (int i = 1; i < 8; i++)
		{
			shop.GUN_SMALLRECT[i] = new Rect(10 + (i - 1) * 66, 10, 60, 40);
			shop.GUN_E_RECT[i] = new Rect(54 + (i - 1) * 66, 12, 14, 14);
		}
		shop.GUN_E_ICON = new Texture2D("E");
		// Entry 0 has a blank gunRes, which gives names such as _small.
		shop.GUN_SMALLICON = Textures(8, i => gunRes[i] + "_small");
		shop.GUN_SMALLICON_SELECT = Textures(8, i => gunRes[i] + "_small_select");
		shop.GUN_SMALLICON_NOHAVE = Textures(8, i => gunRes[i] + "_small_nohave");
		shop.GUN_SMALLICON_NOHAVE_SELECT = Textures(8, i => gunRes[i] + "_small_nohave_select");
		shop.GUN_BIGRECT = new Rect(10, 60, 200, 100);
		shop.GUN_BIGICON = Textures(8, i => gunRes[i] + "_big");
		shop.GUN_EQUPIRECT = new Rect[3];
		shop.gunprice = (int[])gunPrices.Clone();
		shop.BUYAMMO_RECT = new Rect(350, 180, 110, 40);
		shop.BUYAMMO_ICON = Textures(8, i => gunRes[i] + "_ammo");
		shop.BUYAMMO_PUSING_ICON = Textures(8, i => gunRes[i] + "_ammo_down");
		shop.EQUPI_RECT = new Rect(230, 230, 110, 40);
		// The order is unequip, unequip_down, equip, equip_down.
		shop.EQUPI_ICON = Textures(4, i => new[] { "unequip", "unequip_down", "equip", "equip_down" }[i]);
		shop.BUY_RECT = new Rect(230, 180, 110, 40);
		shop.BUY_ICON = Textures(2, i => i == 0 ? "buy" : "buy_down");
		shop.NEXT_RECT = new Rect(350, 270, 110, 40);
		shop.NEXT_YES_RECT = new Rect(120, 200, 100, 40);
		shop.NEXT_NO_RECT = new Rect(260, 200, 100, 40);
		shop.NEXTDAY_ICON = new Texture2D("nextday_prompt");
		shop.AMMO_RECT = new Rect(350, 225, 110, 20);
		shop.MONEY_RECT = new Rect(10, 285, 120, 20);
		shop.DAY_RECT = new Rect(140, 285, 80, 20);
		shop.SCORE_RECT = new Rect(10, 230, 120, 20);
		shop.PERK_RECT = Enumerable.Range(0, 4).Select(i => new Rect(10 + i * 52, 170, 48, 48)).ToArray();
		shop.PERK_SELECT_ICON = new Texture2D("perk_select");
		shop.HEIKUANG_ICON = new Texture2D("highlight_frame");
		shop.INFO_NAME_RECT = new Rect(230, 60, 240, 20);
		shop.INFO_TEXT_RECT = new Rect(230, 85, 240, 60);
		shop.INFO_PRICE_RECT = new Rect(230, 150, 240, 20);
		// Eight entries, all -1.
		shop.gunequip = Enumerable.Repeat(-1, 8).ToArray();
		shop.upgradeitem = new[] { 0, 1, 2, 3 };
		shop.ammomax = (int[])ammoMax.Clone();
		shop.ammobox = (int[])ammoBox.Clone();
		shop.ammoprice = (int[])ammoPrices.Clone();
		shop.gunname = (string[])gunNames.Clone();
		// The blank name at index 0 keeps a blank text.
		shop.guninfo = gunNames.Select(n => n == "" ? "" : "A " + n.ToLowerInvariant() + " against the dead.").ToArray();
		// 42 perks, six for each of the seven guns, named, described and priced by perk number.
		shop.perkname = Enumerable.Range(0, 42).Select(PerkName).ToArray();
		shop.perkinfo = Enumerable.Range(0, 42).Select(p => "Makes the " + gunNames[p / 6 + 1].ToLowerInvariant() + " better.").ToArray();
		shop.perkprice = Enumerable.Range(0, 42).Select(PerkPrice).ToArray();
		shop.errorname = (string[])hintNames.Clone();
		shop.errorinfo = (string[])hintTexts.Clone();
		// Perk pictures follow the same numbering, e.g. perk0_nohave and perk0_have.
		shop.upgrade_nohave = Textures(42, p => "perk" + p + "_nohave");
		shop.upgrade_have = Textures(42, p => "perk" + p + "_have");
		shop.style1 = new GUIStyle();
		shop.style2 = new GUIStyle();
		shop.style3 = new GUIStyle();
		shop.style4 = new GUIStyle();
		shop.upgrade_icon = new GUITexture[4];
		for (int i = 0; i < 4; i++)
		{
			// The perk icons are scene GUITextures at the bottom-left corner, placed by their inset
			// over PERK_RECT (whose y counts from the top).
			GUITexture icon = Obj("up" + (i + 1)).AddComponent<GUITexture>();
			// 218 is PERK_RECT's bottom edge, 170 + 48, and 320 - 218 = 102 places the inset's
			// bottom there when measured from below. x matches PERK_RECT's 10 + i * 52.
			icon.pixelInset = new Rect(10 + i * 52, 320 - 218, 48, 48);
			shop.upgrade_icon[i] = icon;
			icon.gameObject.AddComponent<spt_blackscreen>();
		}
		shop.snd_kacha = Sound("snd_kacha");
	}
}
