// The host's stand-in for Unity's scene and prefab files of the spt_* game: what each scene holds and
// the inspector values its scripts read. Art and sound are blank placeholders
// named after what they show.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Five scene names map to builders; an unknown name returns null.
	/// </summary>
	public static Action Find(string name)
	{
		switch (name)
		{
			case "mainmenu": return MainMenu;
			case "loading": return Loading;
			case "picroom": return PicRoom;
			case "upgrade": return Upgrade;
			case "thegame": return TheGame;
			default: return null;
		}
	}

	// ---- helpers: objects as an inspector would set them up ----

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		// The parent is attached before localPosition is set, so x, y and z end up relative to the
		// parent. With no parent the object stays at the root and the values are its own position.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GUITexture Picture(GameObject go, string texture, float width, float height)
	{
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = new Texture2D(texture);
		// The inset is centred on the object's position: a 300 by 120 picture gets (-150, -60,
		// 300, 120). Several callers later replace the colour to tint the picture or set its alpha
		// to 0.
		t.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		t.color = new Color(0.5f, 0.5f, 0.5f, 1);
		return t;
	}

	public static GUIText Text(GameObject go, string text)
	{
		GUIText t = go.AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	public static GameObject Sound(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<AudioSource>().clip = new AudioClip(name);
		return go;
	}

	/// <summary>A GUITexture placed over a rect of the 480 x 320 design space (top-left origin).</summary>
	public static GameObject OnRect(string name, Transform panel, Rect r, string texture)
	{
		// Converts the rect's centre to 0..1 fractions and flips y, because the design space
		// counts down from the top. NEWGAME_RECT (170, 110, 140, 30) gives x (170 + 70) / 480 =
		// 0.5 and y 1 - (110 + 15) / 320 = 0.609. The picture keeps the rect's pixel size.
		GameObject go = Obj(name, panel, (r.x + r.width / 2) / 480f, 1 - (r.y + r.height / 2) / 320f, 1);
		Picture(go, texture, r.width, r.height);
		return go;
	}

	static spt_but Button(string name, Transform panel, Rect r, string texture)
	{
		// The object first shows the _n texture, e.g. newgame_n, and normalpic and glowpic hold
		// the _n and _glow variants.
		spt_but b = OnRect(name, panel, r, texture + "_n").AddComponent<spt_but>();
		b.normalpic = new Texture2D(texture + "_n");
		b.glowpic = new Texture2D(texture + "_glow");
		return b;
	}

	static spt_buts Panel(string name)
	{
		// The root sits at x -1, so each child's world x is its local x minus 1. A button centred
		// at 0.5 therefore starts at -0.5, outside the 0..1 range that OnRect produces.
		return Obj(name, null, -1).AddComponent<spt_buts>();
	}

	static T Label<T>(string name, Transform panel, float x, float y) where T : MonoBehaviour
	{
		// Labels sit at z 2 and get an empty GUIText before T is added, so T's object already
		// carries one.
		GameObject go = Obj(name, panel, x, y, 2);
		Text(go, "");
		return go.AddComponent<T>();
	}

	/// <summary>A short effect: a picture that fades out and destroys itself.</summary>
	static GameObject Fading(string name, string texture, float size)
	{
		// A centred square picture. Both effects built here use the same baoliutime and
		// xiaoshispeed values.
		GameObject go = Obj(name);
		Picture(go, texture, size, size);
		spt_titlesp sp = go.AddComponent<spt_titlesp>();
		sp.baoliutime = 0.1f;
		sp.xiaoshispeed = 2;
		return go;
	}

	/// <summary>The prefabs and assets that Resources.Load finds, registered once at start.</summary>
	public static void Prefabs()
	{
		// Registered under Prefabs/ plus the object name, the same path Register in the game part
		// builds by default.
		Resources.Register("Prefabs/titleblood", Fading("titleblood", "blood", 64));
		Resources.Register("Prefabs/titlepush", Fading("titlepush", "push", 48));
		GamePrefabs();
	}

	/// <summary>
	/// Declared here, with its body in the other part of this partial class.
	/// </summary>
	static partial void GamePrefabs();

	// ---- "mainmenu" ----

	static void MainMenu()
	{
		spt_mainmenu menu = Obj("mainmenu").AddComponent<spt_mainmenu>();
		GameObject background = Obj("title-bg", null, 0.5f, 0.5f);
		Picture(background, "title_background", 480, 320);
		background.AddComponent<spt_titlebg>();
		Text(Obj("ver", null, 0.85f, 0.05f, 3), "ver 1.0");

		GameObject title = Obj("title", null, 0.5f, 0.55f, 2);
		Picture(title, "title", 300, 120);
		menu.titlesp = title.AddComponent<spt_titlesp>();
		menu.titlesp.imtheonlyone = true;
		menu.titlesp.baoliutime = 3;
		// tagetpos has zero width and height; only its x 0.5 and y 0.82 are set.
		menu.titlesp.tagetpos = new Rect(0.5f, 0.82f, 0, 0);

		GameObject tap = Obj("tapcontinue", null, 0.5f, 0.2f, 3);
		Text(tap, "TAP TO CONTINUE");
		menu.tapwenzi = tap.AddComponent<spt_tapcontinue>();
		menu.pucha_snd = Sound("pucha_snd");
		menu.peng_snd = Sound("peng_snd");

		// Rects are in the 480 by 320 top-left design space. Different panels reuse slots: NORMAL
		// equals NEWGAME, HARD equals RESUME, and RETURN equals STAT.
		menu.NEWGAME_RECT = new Rect(170, 110, 140, 30);
		menu.RESUME_RECT = new Rect(170, 150, 140, 30);
		menu.OPTION_RECT = new Rect(170, 190, 140, 30);
		menu.STAT_RECT = new Rect(170, 230, 140, 30);
		menu.NORMAL_RECT = new Rect(170, 110, 140, 30);
		menu.HARD_RECT = new Rect(170, 150, 140, 30);
		menu.RETURN_RECT = new Rect(170, 230, 140, 30);
		menu.SOUND_TOG_RECT = new Rect(60, 90, 160, 30);
		menu.MUSIC_TOG_RECT = new Rect(260, 90, 160, 30);
		menu.INTRO_TOG_RECT = new Rect(60, 140, 160, 30);
		menu.CONTROL_TOG_RECT = new Rect(260, 140, 160, 30);
		menu.CREDITS_RECT = new Rect(170, 200, 140, 30);
		menu.OPTIONRETURN_RECT = new Rect(170, 250, 140, 30);
		menu.STATRETURN_RECT = new Rect(300, 275, 140, 30);
		menu.STATRESET_RECT = new Rect(40, 275, 140, 30);

		menu.buts1_spt = Panel("buts1");
		Transform p1 = menu.buts1_spt.transform;
		menu.buts1_spt.mybuts = new[] {
			Button("title-newgame", p1, menu.NEWGAME_RECT, "newgame"),
			Button("title-resumegame", p1, menu.RESUME_RECT, "resumegame"),
			Button("title_option", p1, menu.OPTION_RECT, "option"),
			Button("title-stat", p1, menu.STAT_RECT, "stat") };

		menu.buts2_spt = Panel("buts2");
		Transform p2 = menu.buts2_spt.transform;
		menu.buts2_spt.mybuts = new[] {
			Button("title-normal", p2, menu.NORMAL_RECT, "normal"),
			Button("title-hard", p2, menu.HARD_RECT, "hard"),
			Button("title-return", p2, menu.RETURN_RECT, "return") };

		menu.buts3_spt = Panel("buts3");
		Transform p3 = menu.buts3_spt.transform;
		menu.buts3_spt.mybuts = new[] {
			Button("title-option credits", p3, menu.CREDITS_RECT, "credits"),
			Button("title-option return", p3, menu.OPTIONRETURN_RECT, "return") };
		// keys, toggles and shown are parallel arrays, so index i must name the same option in all
		// three. For example, index 1 pairs enablemusic, MUSIC_TOG_RECT and the music textures.
		string[] keys = { "enablesound", "enablemusic", "enableintro", "swapcontrol" };
		Rect[] toggles = { menu.SOUND_TOG_RECT, menu.MUSIC_TOG_RECT, menu.INTRO_TOG_RECT, menu.CONTROL_TOG_RECT };
		string[] shown = { "sound", "music", "intro", "control" };
		menu.buts3_spt.myswaps = new spt_swap[4];
		for (int i = 0; i < 4; i++)
		{
			// Each toggle starts on its _off picture.
			spt_swap swap = OnRect("option-" + shown[i], p3, toggles[i], shown[i] + "_off").AddComponent<spt_swap>();
			swap.keyname = keys[i];
			swap.onpic = new Texture2D(shown[i] + "_on");
			swap.offpic = new Texture2D(shown[i] + "_off");
			menu.buts3_spt.myswaps[i] = swap;
		}

		menu.buts4_spt = Panel("buts4");
		Transform p4 = menu.buts4_spt.transform;
		menu.buts4_spt.mybuts = new[] {
			Button("title-stat return", p4, menu.STATRETURN_RECT, "return"),
			Button("title-stat reset", p4, menu.STATRESET_RECT, "reset") };
		// Stat labels form a column at x 0.7, stepping down 0.07 from y 0.85.
		menu.totalkill = Label<spt_totalkill>("stat total kills", p4, 0.7f, 0.85f);
		menu.killrate = Label<spt_killrate>("stat headshot rate", p4, 0.7f, 0.78f);
		menu.moneyearn = Label<spt_moneyearn>("stat money earned", p4, 0.7f, 0.71f);
		menu.moneyspent = Label<spt_moneyspent>("stat money spent", p4, 0.7f, 0.64f);
		menu.record = new spt_record[2];
		menu.record[0] = Label<spt_record>("stat normal record", p4, 0.7f, 0.57f);
		menu.record[1] = Label<spt_record>("stat hard record", p4, 0.7f, 0.50f);
		// Only the second record, at y 0.50, is marked hard.
		menu.record[1].hardtag = true;
		menu.wpfit = new spt_wpfit[7];
		for (int i = 0; i < 7; i++)
		{
			// Gun i + 1 gets row y = 0.85 - 0.07 * i, so gun 1 is at 0.85 and gun 7 at 0.43. These
			// are the same rows as the stat column at x 0.7.
			menu.wpfit[i] = Label<spt_wpfit>("stat gun" + (i + 1) + " proficiency", p4, 0.25f, 0.85f - 0.07f * i);
			menu.wpfit[i].gunnum = i + 1;
			menu.wpfit[i].levelname = new[] { "Rookie", "Skilled", "Veteran", "Expert", "Master" };
		}
		// The badges sit at x 0.9 on the same rows as the normal and hard record labels.
		GameObject normalBadge = Obj("completed normal", p4, 0.9f, 0.57f, 2);
		Picture(normalBadge, "badge_normal", 24, 24);
		normalBadge.AddComponent<spt_comptag>();
		GameObject hardBadge = Obj("completed hard", p4, 0.9f, 0.50f, 2);
		Picture(hardBadge, "badge_hard", 24, 24);
		hardBadge.AddComponent<spt_comptag>().hardtag = true;

		menu.buts5_spt = Panel("buts5");
		Transform p5 = menu.buts5_spt.transform;
		// buts5 reuses STATRETURN_RECT for its only button.
		menu.buts5_spt.mybuts = new[] { Button("title-cr return", p5, menu.STATRETURN_RECT, "return") };
		Text(Obj("credits", p5, 0.5f, 0.6f, 2), "A zombie house defence game. Thanks for playing!");
	}

	// ---- "loading" and "picroom" ----

	static void Loading()
	{
		Obj("loading").AddComponent<spt_loading>().LOAD_PIC = new Texture2D("loading");
	}

	static void PicRoom()
	{
		spt_picmanager pics = Obj("picmanager").AddComponent<spt_picmanager>();
		// Seven textures, in this order, become the pics array.
		pics.pics = new[] { "story1", "story2", "story3", "story4", "story5", "gameover", "ending" }.Select(n => new Texture2D(n)).ToArray();
	}
}
