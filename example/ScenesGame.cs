// The host's stand-in for the "thegame" scene file and the prefabs it loads (the player,
// guns, interface, camera, level data, intros, special waves, zombies, bullets, grenades and effect
// pools). World units: x along the street, y up; the house spans x -4..4 with a door at each end.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	// ---- helpers ----

	static BoxCollider Box(GameObject go, float w, float h, bool trigger = false)
	{
		// Collider depth is always 1. trigger defaults to false, so only callers that pass true
		// get a trigger.
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(w, h, 1);
		c.isTrigger = trigger;
		return c;
	}

	static Animation Clips(GameObject go, params string[] clips)
	{
		Animation a = go.AddComponent<Animation>();
		// Adds each named clip to the one Animation, in the order given.
		foreach (string clip in clips) a.AddClip(clip, 1);
		return a;
	}

	static Vector2[] Frames(int count)
	{
		// Offsets step 0.25 along x from 0: Frames(4) gives (0, 0), (0.25, 0), (0.5, 0) and (0.75,
		// 0).
		return Enumerable.Range(0, count).Select(i => new Vector2(0.25f * i, 0)).ToArray();
	}

	static GameObject Pool(string name)
	{
		// Pooled effects start at y -50, far below the ground box at y -0.25 that TheGame builds.
		// The shell, meat, bullet, grenade, boom and zombie prefabs start there too.
		GameObject go = Obj(name, null, 0, -50);
		spt_sp sp = go.AddComponent<spt_sp>();
		sp.framepos = Frames(4);
		// framemax 3 is the highest index among the four framepos entries.
		sp.framemax = 3;
		sp.framerate = 0.05f;
		// The renderer is on a child named sp, not on the pool root.
		Obj("sp", go.transform).AddComponent<Renderer>();
		return go;
	}

	static void Register(GameObject prefab, string path = null)
	{
		// Without a path the prefab goes under Prefabs/ plus its name, e.g. Prefabs/smoke. Levels,
		// intros and special waves pass their own paths instead.
		Resources.Register(path ?? "Prefabs/" + prefab.name, prefab);
	}

	// ---- prefabs ----

	static partial void GamePrefabs()
	{
		foreach (string pool in new[] { "blood_small", "blood_small2", "blood_big", "blood_big2", "blood_head", "splash_helm1", "splash_helm2",
			"smoke", "blood_full", "blood_full2", "blood_sniper", "spark_solid", "knockdoor", "dogshock", "lei_explo", "spark_small",
			"spark_small2", "spark_big", "spark_big2", "spark_sniper", "spark_sniper2", "addhp", "bobo" })
			Register(Pool(pool));

		GameObject shell = Obj("shell_handgun", null, 0, -50);
		shell.AddComponent<Renderer>();
		// The shell gets the same four frame offsets, stored as picoffset.
		shell.AddComponent<spt_shell>().picoffset = Frames(4);
		Register(shell);

		foreach (string meat in new[] { "headmeat", "bodymeat" })
		{
			GameObject m = Obj(meat, null, 0, -50);
			Clips(m, "splash");
			m.AddComponent<Renderer>();
			m.AddComponent<spt_deadmeat>();
			Register(m);
		}

		Register(Bullet("bullet", false));
		Register(Bullet("bulletap", true));

		GameObject grenade = Obj("grenade", null, 0, -50);
		grenade.AddComponent<spt_grenade>();
		// The Rigidbody keeps Unity's default gravity, unlike the bullets, which turn it off.
		grenade.AddComponent<Rigidbody>();
		Box(grenade, 0.15f, 0.15f);
		grenade.AddComponent<Renderer>();
		Obj("trail", grenade.transform).AddComponent<Renderer>();
		Register(grenade);

		GameObject boom = Obj("boom", null, 0, -50);
		Box(boom, 3, 3, true);
		// A 3 by 3 trigger box with deathclock 3.
		boom.AddComponent<spt_aoe>().deathclock = 3;
		Register(boom);

		Register(Player());
		Register(Guns());
		Register(Interface());
		Register(CameraPrefab());
		// Odd levels use Level and even ones use SixWaves, so level1 has three waves and level2
		// has six. Each is registered under Prefabs/levels/ rather than the default path.
		for (int level = 1; level <= 25; level++) Register(level % 2 == 1 ? Level("level" + level) : SixWaves("level" + level), "Prefabs/levels/level" + level);
		// Only intro4, spwave21 and spwave22 are built. These match the 4, 21 and 22 that appear
		// in the levels' wavefrom arrays.
		GameObject intro = Obj("intro4", null, 0.5f, 0.5f, 8);
		Picture(intro, "intro4", 300, 200);
		intro.AddComponent<spt_gameinfo>();
		Register(intro, "Prefabs/intros/intro4");
		GameObject wave = Obj("spwave21", null, 0.5f, 0.5f, 8);
		Picture(wave, "spwave21", 480, 100);
		wave.AddComponent<spt_spwave>();
		Register(wave, "Prefabs/spwave/spwave21");
		GameObject halves = Obj("spwave22", null, 0, 0.5f, 8);
		foreach (bool left in new[] { true, false })
		{
			// The root is at x 0, so each half's local x is its screen fraction. The left half
			// starts at 1.5 and extends 240 pixels leftward; the right half starts at -0.5 and
			// extends 240 pixels rightward. On a 480-pixel-wide screen they cover 1.0..1.5 and
			// -0.5..0.
			GameObject half = Obj(left ? "spwave22_left" : "spwave22_right", halves.transform, left ? 1.5f : -0.5f);
			Picture(half, half.name, 240, 100).pixelInset = new Rect(left ? -240 : 0, -50, 240, 100);
			half.AddComponent<spt_spwavesolo>().isleft = left;
		}
		Register(halves, "Prefabs/spwave/spwave22");
		// Builds types 1 to 15 except 12, fourteen prefabs. No wave array in Level or SixWaves
		// names type 12.
		for (int type = 1; type <= 15; type++)
			if (type != 12) Register(Zombie(type));
	}

	static GameObject Bullet(string name, bool piercing)
	{
		GameObject bullet = Obj(name, null, 0, -50);
		spt_bt bt = bullet.AddComponent<spt_bt>();
		// A piercing bullet gets canhit 3 and a trigger collider; a plain one gets canhit 1 and a
		// solid collider.
		bt.canhit = piercing ? 3 : 1;
		// Gravity is off, so the bullet does not drop.
		bullet.AddComponent<Rigidbody>().useGravity = false;
		Box(bullet, 0.1f, 0.1f, piercing);
		GameObject trail = Obj("trail", bullet.transform);
		trail.AddComponent<Renderer>();
		trail.AddComponent<spt_bt_killtail>();
		return bullet;
	}

	static GameObject Player()
	{
		GameObject player = Obj("mainplayer", null, 0, 0, 0);
		Clips(player, "idle", "walk");
		player.AddComponent<Renderer>();
		// Bone05 and push sit at y 0.8, the same height as the root of the guns prefab.
		Obj("Bone05", player.transform, 0, 0.8f);
		GameObject push = Obj("push", player.transform, 0, 0.8f);
		Box(push, 2.5f, 2, true);
		spt_aoe aoe = push.AddComponent<spt_aoe>();
		aoe.isblade = true;
		// The 2.5 by 2 push trigger starts inactive.
		push.active = false;
		return player;
	}

	static GameObject Guns()
	{
		GameObject guns = Obj("guns", null, 0, 0.8f);
		guns.AddComponent<spt_gun>();
		// Skip(1) drops gunRes' blank entry 0, so the children are handgun through chainsaw in
		// index order.
		foreach (string gun in gunRes.Skip(1))
		{
			GameObject g = Obj(gun, guns.transform);
			GameObject body = Obj("gun_body", g.transform);
			Clips(body, "fire", "fire2");
			body.AddComponent<Renderer>();
			// lei gets no gun_reload object; every other gun gets one with its own attachments.
			if (gun != "lei")
			{
				GameObject reload = Obj("gun_reload", g.transform);
				Clips(reload, "reload");
				Attachments(gun, reload.transform);
			}
			// Attachments are built again under gun_body, so the uzi's four parts appear twice.
			Attachments(gun, body.transform);
			// The _fp point sits 0.6 forward in z and shellpos sits 0.2 forward, both on the gun's
			// own object.
			Obj(gun + "_fp", g.transform, 0, 0, 0.6f);
			Obj("shellpos", g.transform, 0, 0, 0.2f);
			if (gun == "chainsaw")
			{
				GameObject blade = Obj("chainsaw_blade", g.transform, 0, 0, 0.6f);
				Box(blade, 0.8f, 0.6f, true);
				spt_aoe aoe = blade.AddComponent<spt_aoe>();
				aoe.isblade = true;
				// bttype 7 equals the chainsaw's index in gunRes.
				aoe.bttype = 7;
			}
		}
		return guns;
	}

	static void Attachments(string gun, Transform under)
	{
		// handgun gets one part, uzi four, m4 one, and every other gun none.
		string[] parts = gun == "handgun" ? new[] { "objpPlane09" } : gun == "uzi" ? new[] { "objpPlane09", "objobjpPlane09", "objpPlane10", "objobjpPlane10" }
			: gun == "m4" ? new[] { "objpPlane10" } : new string[0];
		foreach (string part in parts) Obj(part, under).AddComponent<Renderer>();
	}

	static GameObject Interface()
	{
		GameObject root = Obj("interface");
		Transform t = root.transform;
		spt_interface ui = root.AddComponent<spt_interface>();
		// Indexed by gun number, as gunRes is: handgun 8, uzi 32, m4 30, sniper 5, lei 10, shotgun
		// 6, chainsaw 75. Entry 0 is 0.
		ui.clipmax = new[] { 0, 8, 32, 30, 5, 10, 6, 75 };
		// Entry 0 is the empty-slot picture; entries 1 to 7 are named from gunRes, e.g. uzi_icon.
		ui.WP_ICON = Textures(8, i => i == 0 ? "slot_empty" : gunRes[i] + "_icon");
		ui.WP_GLOW_ICON = Textures(8, i => i == 0 ? "slot_empty" : gunRes[i] + "_icon_glow");
		// Three weapon slots match the three gunicon objects below. The touch arrays hold five
		// entries each.
		ui.WP_RECT = new Rect[3];
		ui.WP_TEXTURE = new GUITexture[3];
		ui.alltouchPosition = new Vector2[5];
		ui.alltouchphase = new iPhoneTouchPhase[5];
		ui.LEFT_ICON = new Texture2D("arrow_left");
		ui.RIGHT_ICON = new Texture2D("arrow_right");
		ui.SWAP_LEFT_ICON = new Texture2D("arrow_left_sideview");
		ui.SWAP_RIGHT_ICON = new Texture2D("arrow_right_sideview");
		ui.CAN_PUSH = new Texture2D("push_ready");
		ui.CANT_PUSH = new Texture2D("push_waiting");
		ui.nonepic = new Texture2D("none");
		ui.PAUSE_SCREEN = new Texture2D("pause_menu");

		// The inset set here replaces Picture's centred one with fixed pixels (379, 237, 84, 10),
		// while the object itself stays at (0, 0).
		Picture(Obj("lifebar", t, 0, 0, 5), "lifebar", 84, 10).pixelInset = new Rect(379, 237, 84, 10);
		// Found again by name to add the lifebar script. This works because lifebar is the only
		// child with that name.
		root.transform.Find("lifebar").gameObject.AddComponent<spt_lifebar>();
		// For example, the left arrow (0, 240, 80, 80) lands at x 40 / 480 = 0.083 and y 1 - 280 /
		// 320 = 0.125.
		OnRect("leftarrow", t, new Rect(0, 240, 80, 80), "arrow_left").AddComponent<spt_dirbut>();
		OnRect("rightarrow", t, new Rect(400, 240, 80, 80), "arrow_right").AddComponent<spt_dirbut>();
		OnRect("pushbut", t, new Rect(176, 256, 128, 48), "push_ready").AddComponent<spt_dirbut>();
		SwapArrow("swap_leftarrow", t, new Rect(0, 240, 80, 80), "swap_left");
		SwapArrow("swap_rightarrow", t, new Rect(80, 240, 80, 80), "swap_right");
		OnRect("swap_firepanel", t, new Rect(320, 170, 160, 160), "fire_panel");
		// 400 / 480 and 70 / 320 are the centre of swap_firepanel's rect (320, 170, 160, 160)
		// after the y flip: 1 - 250 / 320 = 70 / 320.
		GameObject star = Obj("swap_firestar", t, 400f / 480, 70f / 320, 6);
		Picture(star, "fire_star", 32, 32);
		OnRect("ui-menu 2", t, new Rect(442, 0, 38, 46), "menu");
		// Slots step 88 pixels from x 154 and are 94 wide, so their centres are at 201, 289 and
		// 377. TheGame uses these same x values for guninfo.
		for (int i = 0; i < 3; i++) OnRect("gunicon" + (i + 1), t, new Rect(154 + 88 * i, 0, 94, 45), "slot_empty");
		Text(Obj("moneycounter", t, 0.05f, 0.9f, 6), "$0");
		return root;
	}

	static void SwapArrow(string name, Transform parent, Rect r, string texture)
	{
		spt_swapdirbut arrow = OnRect(name, parent, r, texture).AddComponent<spt_swapdirbut>();
		arrow.noflashpic = new Texture2D(texture);
		arrow.flashpic = new Texture2D(texture + "_flash");
	}

	static GameObject CameraPrefab()
	{
		// The camera sits at y 0.73 and z -10 and carries its own AudioSource with the music clip.
		GameObject cam = Obj("camera", null, 0, 0.73f, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = new AudioClip("music");
		spt_test_camera spt = cam.AddComponent<spt_test_camera>();
		spt.wavenum = Obj("wavenum", cam.transform, 0.5f, 0.6f, 7);
		Text(spt.wavenum, "");
		spt.wavetype = Obj("wavetype", cam.transform, 0.5f, 0.5f, 7);
		Text(spt.wavetype, "");
		return cam;
	}

	/// <summary>The plainest level that plays: both sides, an intro wave (type 4), a special wave (21).</summary>
	static GameObject Level(string name)
	{
		GameObject go = Obj(name);
		spt_leveldata d = go.AddComponent<spt_leveldata>();
		// Every per-wave array has wavecount entries, three here. backnum and frontnum give 2, 2
		// and 1 per side.
		d.wavecount = 3;
		d.wavefrom = new[] { 3, 4, 21 };
		d.wavetime = new[] { 40f, 40f, 40f };
		d.backwaverate = new[] { 3f, 3f, 3f };
		d.frontwaverate = new[] { 3f, 3f, 3f };
		d.indoorrate = 2;
		d.backnum = new[] { 2, 2, 1 };
		d.frontnum = new[] { 2, 2, 1 };
		// The wave lists hold zombie type numbers, all among the types Zombie builds.
		d.backwave1 = new[] { 1, 2 };
		d.frontwave1 = new[] { 3, 4 };
		d.backwave2 = new[] { 5, 8 };
		d.frontwave2 = new[] { 6, 9 };
		d.backwave3 = new[] { 15, 10 };
		d.frontwave3 = new[] { 7, 11 };
		// backwave4 to 6 share one array object, as do frontwave4 to 6, so changing an element
		// through one changes all three.
		d.backwave4 = d.backwave5 = d.backwave6 = new[] { 14 };
		d.frontwave4 = d.frontwave5 = d.frontwave6 = new[] { 14 };
		return go;
	}

	/// <summary>The even levels: west only (type 1), east only (type 2), a special wave in halves (22),
	/// then waves 4 to 6 of kinds 9 (fast) and 14.</summary>
	static GameObject SixWaves(string name)
	{
		// Starts from Level and overwrites wavecount and every per-wave array with six-entry ones.
		// indoorrate and wave lists 1 to 3 keep Level's values.
		GameObject go = Level(name);
		spt_leveldata d = go.GetComponent<spt_leveldata>();
		d.wavecount = 6;
		d.wavefrom = new[] { 1, 2, 22, 3, 3, 3 };
		d.wavetime = new[] { 30f, 30f, 30f, 30f, 30f, 30f };
		d.backwaverate = new[] { 2f, 2f, 2f, 2f, 2f, 2f };
		d.frontwaverate = new[] { 2f, 2f, 2f, 2f, 2f, 2f };
		// backnum 5, 0 and frontnum 0, 5 make wave 1 come only from the back and wave 2 only from
		// the front.
		d.backnum = new[] { 5, 0, 1, 5, 1, 1 };
		d.frontnum = new[] { 0, 5, 1, 1, 5, 1 };
		d.backwave4 = new[] { 9 };
		d.frontwave4 = new[] { 14 };
		// Waves 5 and 6 each use one array object for both sides.
		d.backwave5 = d.frontwave5 = new[] { 14, 9 };
		d.backwave6 = d.frontwave6 = new[] { 9, 14 };
		return go;
	}

	/// <summary>Zombie types: 5 wears a helmet, 8 keeps a dog (13), 9 to 11 are fast, 15 is a bat.</summary>
	static GameObject Zombie(int type)
	{
		GameObject z = Obj("zombie" + type, null, 0, -50);
		Clips(z, "walk", "attack", "dead", "dead2", "run", "jumpattack");
		z.AddComponent<Renderer>();
		spt_zombie s = z.AddComponent<spt_zombie>();
		s.pushmulti = 1;
		s.anispeed = 1;
		s.sticktime = 0.5f;
		// type % 5 cycles 0..4, so the value runs from 14 to 18: type 1 gives 15, type 5 gives 14,
		// type 9 gives 18.
		s.mydeadsound = 14 + type % 5;
		s.havehelm = type == 5;
		s.ihaveadog = type == 8;
		s.imadog = type == 13;
		s.imabat = type == 15;
		GameObject bone = Obj("Bone01", z.transform, 0, 0.6f);
		// Dogs and bats get their collider on a bodybox under Bone01. The headbox and bodybox on
		// the root have no collider and sit at y -100.
		if (s.imadog || s.imabat)
		{
			Box(Obj("bodybox", bone.transform), 0.6f, 0.4f);
			Obj("headbox", z.transform, 0, -100);
			Obj("bodybox", z.transform, 0, -100);
		}
		else
		{
			// Other types get a 0.35 square head box at 1.45 above a 0.5 by 1.0 body box at 0.75.
			Box(Obj("headbox", z.transform, 0, 1.45f), 0.35f, 0.35f);
			Box(Obj("bodybox", z.transform, 0, 0.75f), 0.5f, 1.0f);
		}
		// Only type 5 gets a helm box, above the head at 1.7.
		if (s.havehelm) Box(Obj("helmbox", z.transform, 0, 1.7f), 0.4f, 0.15f);
		Obj("bloodpoint", z.transform, 0, 1.0f);
		Obj("touone", z.transform, 0, 1.45f).AddComponent<Renderer>();
		Obj("toutwo", z.transform, 0, 1.45f).AddComponent<Renderer>();
		if (s.imadog)
			for (int i = 1; i <= 3; i++) Obj("tou" + i, z.transform, 0.3f, 0.5f).AddComponent<Renderer>();
		// Types 9, 10 and 11 get spt_fast.
		if (type >= 9 && type <= 11) z.AddComponent<spt_fast>();
		return z;
	}

	// ---- "thegame" ----

	static GameObject Place(string name, float x, float y)
	{
		// Root objects placed in world units.
		return Obj(name, null, x, y);
	}

	static void TheGame()
	{
		spt_test_main main = Obj("gamemain").AddComponent<spt_test_main>();
		Place("thecenter", 0, 0);
		Place("bg_back", -8, 0.5f);
		Place("bg_front", 8, 0.5f);
		// Borders at -4 and 4 bound the house. Doors stand at -6 and 6, entries at -5.5 and 5.5,
		// and spawn points at -12 and 12.
		main.backdoor_spt = Door("backdoor", -6);
		main.frontdoor_spt = Door("frontdoor", 6);
		Place("backboder", -4, 0);
		Place("frontboder", 4, 0);
		Place("backzbpos", -12, 0);
		Place("frontzbpos", 12, 0);
		Place("inhousezbpos", -2.5f, 0.8f);
		Place("inhousezbpos2", 2.5f, 0.8f);
		Place("inhousezbpos3", 0, 3);
		Place("backenter", -5.5f, 0);
		Place("frontenter", 5.5f, 0);
		Place("housefloor", 0, 0);
		Place("shelfleft", -1, 1.2f);
		Place("shelfright", 1, 1.2f);
		Place("shelfground", 0, 0);
		Place("shellbackboder", -4, 0);
		Place("shellfrontboder", 4, 0);
		// The ground's top is at y 0 (centre -0.25, height 0.5). The walls at x -14 and 14 reach
		// from -1 to 7, and the top box closes the space at y 7.
		Box(Place("groundbox", 0, -0.25f), 40, 0.5f);
		Box(Place("wallbox", -14, 3), 0.5f, 8);
		Box(Place("wallbox", 14, 3), 0.5f, 8);
		Box(Place("topbox", 0, 7), 40, 0.5f);
		main.part_indoor = Place("part_indoor", 0, 1);
		main.part_indoor.AddComponent<Renderer>();
		main.part_outdoor = Place("part_outdoor", 0, 1);
		main.part_outdoor.AddComponent<Renderer>();
		// Only the indoor part starts active.
		main.part_outdoor.active = false;
		GameObject cloud = Place("cloud", 0, 5);
		cloud.AddComponent<Renderer>();
		cloud.AddComponent<spt_cloud>();
		GameObject fire = Place("fireplace", 2, 0.3f);
		fire.AddComponent<Renderer>();
		spt_solidsp flames = fire.AddComponent<spt_solidsp>();
		flames.framepos = Frames(4);
		flames.framemax = 3;
		flames.framerate = 0.1f;

		// Each name gets a root object with an AudioSource holding a clip of that name.
		foreach (string sound in new[] { "sound_changewp", "sound_fire_handgun", "sound_fire_m4", "sound_fire_shotgun", "sound_fire_uzi",
			"sound_reloadstart", "sound_reloadfin", "sound_shelldrop", "sound_chainsaw", "sound_explo", "sound_fezombiedead1", "sound_fezombiedead2",
			"sound_mazombiedead1", "sound_mazombiedead2", "sound_mazombiedead3", "sound_headshot", "sound_push", "sound_victory",
			"sound_lose", "sound_ding", "sound_pa", "sound_door", "sound_doorcrush" })
			Sound(sound);

		GameObject eye = Obj("E-EYE", null, 0.89f, 0.84f, 5);
		// The eye starts fully transparent green.
		Picture(eye, "eye", 40, 24).color = new Color(0, 1, 0, 0);
		main.eye_spt = eye.AddComponent<spt_eye>();
		GameObject halo = Obj("E-EYE halo", null, 0.89f, 0.84f, 4);
		Picture(halo, "eye_halo", 56, 40);
		halo.AddComponent<spt_guitext>();
		// The east tip sits near the right edge (0.95), the west tip near the left (0.05).
		main.eastenemytip = Tip("fromeast", 0.95f);
		main.westenemytip = Tip("fromwest", 0.05f);
		// Each blood overlay is 240 wide, half the 480 design width, centred at 0.25 or 0.75, and
		// starts with alpha 0.
		main.leftblood = Blood("leftblood", 0.25f);
		main.rightblood = Blood("rightblood", 0.75f);
		main.guninfo = new GUIText[3];
		// Text x matches the interface's gunicon centres: (201 + 88 * i) / 480 gives 0.419, 0.602
		// and 0.785.
		for (int i = 0; i < 3; i++) main.guninfo[i] = Text(Obj("guninfo" + (i + 1), null, (201 + 88 * i) / 480f, 0.86f, 6), "");

		GameObject medpack = Place("medpack", 3, 0.2f);
		medpack.AddComponent<Renderer>();
		main.medpack_spt = medpack.AddComponent<spt_medicpack>();
		// The black screen and the day-clear banner both start inactive at z 9; the black one also
		// starts with alpha 0.
		GameObject black = Obj("blackscreen", null, 0.5f, 0.5f, 9);
		Picture(black, "black", 480, 320).color = new Color(0, 0, 0, 0);
		main.blackscreen = black.AddComponent<spt_blackscreen>();
		black.active = false;
		GameObject clear = Obj("dayclear", null, 0.5f, 0.6f, 9);
		Picture(clear, "day_clear", 240, 80);
		main.dayclear = clear.AddComponent<spt_dayclear>();
		clear.active = false;
	}

	static spt_door Door(string name, float x)
	{
		GameObject door = Place(name, x, 0.9f);
		door.AddComponent<Renderer>();
		spt_door d = door.AddComponent<spt_door>();
		// Uses the same four frame offsets as the pools.
		d.framepos = Frames(4);
		return d;
	}

	static spt_enemyfrom Tip(string name, float x)
	{
		GameObject go = Obj(name, null, x, 0.5f, 5);
		// The picture is named after the tip object, fromeast or fromwest.
		Picture(go, name, 24, 64);
		return go.AddComponent<spt_enemyfrom>();
	}

	static GameObject Blood(string name, float x)
	{
		GameObject go = Obj(name, null, x, 0.5f, 7);
		Picture(go, "screen_blood", 240, 320).color = new Color(0.5f, 0, 0, 0);
		go.AddComponent<spt_screenblood>();
		return go;
	}
}
