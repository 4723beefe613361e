// The host's stand-in for Unity's scene and prefab files of the NGUI main menu and shop.
// NGUI positions are in pixels around the screen's centre.
using System;
using System.Linq;
using UnityEngine;

public static class NguiScenes
{
	/// <summary>
	/// Maps a scene name to the method that builds it; any other name, including a different letter
	/// case, gives null, so the caller must check before invoking the result.
	/// </summary>
	public static Action Find(string name)
	{
		switch (name)
		{
			case "mainmenu": return MainMenu;
			case "upgrade": return Upgrade;
			default: return null;
		}
	}

	/// <summary>
	/// Goes through Scenes.Obj, so the widget is parented only when parent is not null and sits at
	/// local (x, y, 0) before the widget type T is added to that object.
	/// </summary>
	static T Widget<T>(string name, Transform parent, float x, float y) where T : UIWidget
	{
		return Scenes.Obj(name, parent, x, y).AddComponent<T>();
	}

	static UISprite Sprite(string name, Transform parent, float x, float y, string sprite)
	{
		UISprite s = Widget<UISprite>(name, parent, x, y);
		s.spriteName = sprite;
		return s;
	}

	static UILabel Label(string name, Transform parent, float x, float y)
	{
		return Widget<UILabel>(name, parent, x, y);
	}

	/// <summary>
	/// Both sprites are built at the origin with no parent and registered by their GameObject under
	/// MainMenu/ paths named after the sprite.
	/// </summary>
	public static void Prefabs()
	{
		Resources.Register("MainMenu/menu_push", Sprite("menu_push", null, 0, 0, "menu_push").gameObject);
		Resources.Register("MainMenu/menu_blood", Sprite("menu_blood", null, 0, 0, "menu_blood").gameObject);
	}

	static void MainMenu()
	{
		MainMenuHandler handler = Scenes.Obj("MainMenuHandler").AddComponent<MainMenuHandler>();
		handler.honour = new[] { "Rookie", "Skilled", "Veteran", "Expert", "Master" };
		Transform panel = Scenes.Obj("Panel").transform;
		Sprite("Cover", panel, 0, 0, "menu_cover");
		Sprite("DifficultyHard", panel, 0, 60, "menu_newgame_n").gameObject.AddComponent<DifficultyHard>();
		Transform stats = Scenes.Obj("Stats", panel).transform;
		Sprite("StatReset", stats, 150, -130, "stat_reset_n").gameObject.AddComponent<StatReset>();
		// Six values in a column at x 100, y = 20 - 20 * i: totalkill at 20 down to hardrecord at
		// -80. Only totalheadshot is marked isRate.
		string[] keys = { "totalkill", "totalheadshot", "totalmoneyearned", "totalmoneyspent", "normalrecord", "hardrecord" };
		for (int i = 0; i < keys.Length; i++)
		{
			StatValue value = Label("StatValue " + keys[i], stats, 100, 20 - 20 * i).gameObject.AddComponent<StatValue>();
			value.keyName = keys[i];
			value.isRate = keys[i] == "totalheadshot";
		}
		// Gun experience for types 1 to 7 forms a second column at x -100, from y 20 for gunexp1
		// down to y -100 for gunexp7.
		for (int gun = 1; gun <= 7; gun++)
		{
			StatValue value = Label("StatValue gunexp" + gun, stats, -100, 20 - 20 * (gun - 1)).gameObject.AddComponent<StatValue>();
			value.keyName = "gunexp" + gun;
			value.isWeapon = true;
		}
	}

	static void Upgrade()
	{
		UpgradeHandler handler = Scenes.Obj("UpgradeHandler").AddComponent<UpgradeHandler>();
		// Cloned so the handler gets its own arrays rather than sharing the static ones in Scenes.
		handler.info2TitleString = (string[])Scenes.hintNames.Clone();
		handler.info2InfoString = (string[])Scenes.hintTexts.Clone();
		handler.own = "Owned";
		handler.price = "Price";
		Transform panel = Scenes.Obj("Panel").transform;
		for (int type = 1; type <= 7; type++)
		{
			// Tiles step 66 pixels right from x -200, so type 7 lands at 196. The scale gives each
			// tile its 60 by 40 size.
			GameObject tile = Sprite("Weapon" + type, panel, -200 + (type - 1) * 66, 130, "").gameObject;
			tile.transform.localScale = new Vector3(60, 40, 1);
			Gun gun = tile.AddComponent<Gun>();
			gun.type = type;
			// Each Scenes array keeps a blank entry at index 0, so the gun type indexes it
			// directly.
			gun.ResName = Scenes.gunRes[type];
			gun.gunName = Scenes.gunNames[type];
			gun.gunInfo = "A " + gun.gunName.ToLowerInvariant() + " against the dead.";
			gun.gunPrice = Scenes.gunPrices[type];
			gun.ammomax = Scenes.ammoMax[type];
			gun.ammobox = Scenes.ammoBox[type];
			gun.ammoprice = Scenes.ammoPrices[type];
			// Each gun owns six perk numbers starting at (type - 1) * 6 but uses only the first
			// four: type 2 gets perks 6 to 9, named Uzi mod 1 to Uzi mod 4 and priced 500, 750,
			// 1000 and 1250.
			int first = (type - 1) * 6;
			gun.perkName = Enumerable.Range(first, 4).Select(Scenes.PerkName).ToArray();
			gun.perkInfo = gun.perkName.Select(n => "Makes the " + gun.gunName.ToLowerInvariant() + " better.").ToArray();
			gun.perkPrice = Enumerable.Range(first, 4).Select(Scenes.PerkPrice).ToArray();
			// Resource names count 1 to 4 per gun, e.g. mod_uzi1.
			gun.PerkRes = Enumerable.Range(1, 4).Select(k => "mod_" + gun.ResName + k).ToArray();
		}
		// Starts over the Weapon1 tile at (-200, 130).
		Sprite("CursorGun", panel, -200, 130, "cursor_gun");
		// x -1024 lies far outside the -200..196 span the tiles use, as does the Info2 group
		// further down.
		Sprite("CursorPerk", panel, -1024, 0, "cursor_perk");
		Sprite("ShowGun", panel, -120, 40, "");
		for (int k = 1; k <= 4; k++)
			Sprite("Mod" + k, panel, -200 + (k - 1) * 52, -50, "null_mod1").gameObject.AddComponent<Perk>().type = k;
		Label("LabelAmmo", panel, 120, -70);
		Label("LabelDay", panel, -60, -140);
		Label("LabelScore", panel, -200, -100);
		Label("LabelMoney", panel, -200, -140);
		Sprite("BuyAmmo", panel, 120, -40, "").gameObject.AddComponent<BuyAmmo>();
		Buy buy = Sprite("Buy", panel, 10, -40, "buy").gameObject.AddComponent<Buy>();
		buy.audioClip = new AudioClip("buy");
		Sprite("Equip", panel, 10, -90, "equip").gameObject.AddComponent<Equip>();
		Sprite("NextDay", panel, 120, -140, "nextday_n").gameObject.AddComponent<NextDay>();
		Transform info3 = Scenes.Obj("Info3", panel).transform;
		Label("Info3Title", info3, 100, 100);
		Label("Info3Info", info3, 100, 70);
		Label("Info3Price", info3, 100, 10);
		Transform info2 = Scenes.Obj("Info2", panel, -1024).transform;
		Label("Info2Title", info2, 100, 100);
		Label("Info2Info", info2, 100, 70);
	}
}
