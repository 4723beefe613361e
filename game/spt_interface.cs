/*
 * Turns touch input, or the mouse when testonmac is set, into movement, aiming, firing, a push
 * attack, weapon switching, reloading and pausing, with every layout rect kept in a 480 by 320
 * design space and scaled to the screen. Start scales the HUD textures, picks one of two control
 * layouts from the "swapcontrol" preference, fills each slotted gun and equips the first usable
 * one. Each Update resets per-frame flags and runs timers, then passes every touch to dealcontrol,
 * which either consumes it with a button or aims with it. Update then sets facing and animation
 * and calls dealfire. Clip, ammo, slot and perk data live in static fields of spt_test_main.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


[System.Serializable]
public class spt_interface : MonoBehaviour
{
	/// <summary>
	/// Receives updateguninfo and indoorpartswap calls, so the HUD and scene follow every shot,
	/// reload and camera change made here.
	/// </summary>
	public spt_test_main gamemain_spt;
	
	/// <summary>
	/// When true, Update reads Input.mousePosition as the only touch and skips iPhoneInput
	/// entirely.
	/// </summary>
	[NonSerialized]
	public static bool testonmac;
	
	/// <summary>
	/// Control rects here and below are in 480x320 design units; they are scaled only when tested
	/// through IsInRect, or when Start rewrites a GUITexture inset.
	/// </summary>
	public Rect LEFT_RECT;
	public Rect RIGHT_RECT;
	public Texture2D LEFT_ICON;
	public Texture2D RIGHT_ICON;
	public Texture2D SWAP_LEFT_ICON;
	public Texture2D SWAP_RIGHT_ICON;
	/// <summary>
	/// pushleft and pushright are cleared at the start of every Update, so they are true only while
	/// an arrow is held during that frame.
	/// </summary>
	public bool pushleft;
	public bool pushright;
	public spt_dirbut leftbut_spt;
	public spt_dirbut rightbut_spt;
	public spt_dirbut pushbut_spt;
	public spt_swapdirbut swapleftbut_spt;
	public spt_swapdirbut swaprightbut_spt;
	/// <summary>
	/// Offset of the aiming star from the fire panel centre, clamped in dealcontrol to a radius of
	/// 60 pixels.
	/// </summary>
	public Vector2 starmove;
	public bool leftflash;
	public bool rightflash;
	public GameObject swapfirepanel;
	public GameObject swapfirestar;
	public Rect FIREPANEL_RECT;
	/// <summary>
	/// Set when the player is clamped at houseleft or houseright in the arrow layout; the next tap
	/// on that arrow then switches the camera outside instead of moving.
	/// </summary>
	public bool leftswap;
	public bool rightswap;
	
	/// <summary>
	/// Push cooldown in seconds: dealcontrol sets it to 15 when the push fires, and Update counts
	/// it down to restore the push icon.
	/// </summary>
	[NonSerialized]
	public static float canpush;
	
	public Texture2D CAN_PUSH;
	public Texture2D CANT_PUSH;
	/// <summary>
	/// While true, dealcontrol still aims but Update skips dealfire; it is set after a camera
	/// switch and cleared by the next touch that begins, ends or is cancelled, so the tap that
	/// changed rooms does not also shoot.
	/// </summary>
	public bool firelock;
	public Rect FIRE_RECT;
	public Texture2D FIRE_ICON;
	public Texture2D nonepic;
	public bool pausegame;
	public Rect PAUSE_RECT;
	public Texture2D PAUSE_SCREEN;
	public Rect QUIT_RECT;
	public Rect RESUME_RECT;
	/// <summary>
	/// Time scale saved when the menu pauses the game, restored on resume or when the intro closes.
	/// </summary>
	public float temptimescale;
	public bool introscreen;
	public Rect INTRO_RECT;
	public GameObject mainplayer;
	public bool playerdirleft;
	
	/// <summary>
	/// Slow-down factors for walking: each step is 2 / (1 + factor) units per second, so 0 gives
	/// full speed and 1 gives half. dealcontrol resets both to 0 after its movement code on every
	/// call.
	/// </summary>
	[NonSerialized]
	public static float playerblockleft;
	
	[NonSerialized]
	public static float playerblockright;
	
	public Vector2 playeronscreen;
	public spt_aoe push_spt;
	public GameObject playergun;
	public GameObject playerguncur;
	public GameObject playergunbody;
	public GameObject chainsawblade;
	public Transform armpoint;
	public Vector2 armpointscreen;
	/// <summary>
	/// Screen-space vector from the arm (or the fire panel centre) to the touch; dealcontrol clamps
	/// it to at most 45 degrees from horizontal, and dealfire normalises it for bullet velocity.
	/// </summary>
	public Vector2 gundir;
	/// <summary>
	/// Unflattened aim kept for the grenade launcher, whose gundir is forced horizontal; the
	/// grenade is thrown along this vector.
	/// </summary>
	public Vector2 tempgundir;
	public Transform firepoint;
	public Transform firework;
	public float fwcount;
	/// <summary>
	/// Current gun type 1 to 7; it indexes clipmax and the spt_test_main clip, ammo and experience
	/// arrays.
	/// </summary>
	public int guntype;
	public bool tapfire;
	/// <summary>
	/// True only when the aiming touch began this frame; the handgun, sniper, grenade launcher and
	/// the shotgun without perk 33 need it, so they fire once per tap.
	/// </summary>
	public bool istaping;
	public Transform shellpos;
	public bool[] haveperk;
	public int[] clipmax;
	/// <summary>
	/// Weapon bar slot 0 to 2 holding the current gun; updateguninfo and glowgun use it, so it must
	/// be set before reloadgun or changegun report back.
	/// </summary>
	public int curgunindex;
	/// <summary>
	/// Seconds left in the running reload; 0 or less means no reload is in progress.
	/// </summary>
	public float curreloadtime;
	public float reloadtime;
	public Vector2 touchPosition;
	public iPhoneTouchPhase touchphase;
	/// <summary>
	/// alltouchPosition and alltouchphase must hold at least 5 entries, since up to 5 touches are
	/// copied into them.
	/// </summary>
	public Vector2[] alltouchPosition;
	public iPhoneTouchPhase[] alltouchphase;
	/// <summary>
	/// True while the touch being handled by dealcontrol has not yet been consumed by a button;
	/// each control clears it so later checks ignore that touch.
	/// </summary>
	public bool needcmd;
	public bool dirarrowon;
	/// <summary>
	/// Set at the start of every Update and cleared by the first unconsumed touch, so only one
	/// touch per frame can aim and fire.
	/// </summary>
	public bool firstfire;
	public bool firedirchange;
	/// <summary>
	/// Last firing side, compared with each new firingdir to raise firedirchange when the player
	/// aims across to the other side.
	/// </summary>
	public int firedirlast;
	public RaycastHit[] hits;
	/// <summary>
	/// thisgunsolid marks the grenade launcher and thisischainsaw the chainsaw; dealcontrol
	/// reshapes the aim for each.
	/// </summary>
	public bool thisgunsolid;
	public bool thisischainsaw;
	public int touchcount;
	public GameObject maincamera;
	/// <summary>
	/// Camera mode: 0 and 1 follow the player with the arrows and push button shown, 2 and 3 are
	/// the left and right outside views where both are hidden.
	/// </summary>
	public int camerapos;
	public Rect CAM_RECT;
	public spt_test_camera cam_spt;
	public bool touchs;
	public bool needdealfire;
	/// <summary>
	/// Seconds until the next shot; dealfire adds firerate rather than assigning it, so time
	/// overshot in one frame is carried into the next interval.
	/// </summary>
	public float canfire;
	public float firerate;
	public GameObject newbt;
	public Vector2 newbtdir;
	public spt_bt newbt_spt;
	public GameObject newlei;
	public spt_grenade newlei_spt;
	public spt_aoe chainsaw_spt;
	/// <summary>
	/// movingdir and firingdir are rebuilt each frame: 0 none, 1 left, 2 right; lastmoving and
	/// lastfiring keep the previous frame so animation changes happen only on a change.
	/// </summary>
	public int movingdir;
	public int firingdir;
	public Vector2 playerscreen;
	public int lastmoving;
	public int lastfiring;
	public bool changemoving;
	public bool changefiring;
	/// <summary>
	/// World x limits of the walkable area; walking past one clamps the player there and triggers
	/// the swap to the outside camera.
	/// </summary>
	public float houseleft;
	public float houseright;
	public Texture2D[] WP_ICON;
	public Texture2D[] WP_GLOW_ICON;
	/// <summary>
	/// Three slot rects in design units; WPS_RECT spans the bar so a touch is first tested against
	/// the whole bar and then against each slot.
	/// </summary>
	public Rect[] WP_RECT;
	public GUITexture[] WP_TEXTURE;
	public Rect WPS_RECT;
	public Texture2D MENU_ICON;
	public Rect MENU_RECT;
	public Rect MONEY_RECT;
	public GUIStyle MONEY_STYLE;
	/// <summary>
	/// Displayed money, which moves halfway toward spt_test_main.playermoney each frame until
	/// within 2 and then snaps to it.
	/// </summary>
	public int fakemoney;
	public Rect TWINDIRBAR_RECT;
	public Rect LIFEBAR_RECT;
	public Texture2D ZBCOUNT_ICON;
	public Rect ZBCOUNT_RECT;
	public Rect ZBCOUNTNUM_RECT;
	public GUIStyle ZBCOUNTNUM_STYLE;
	public GUITexture LIFEBAR;
	public Rect WAVENUM_RECT;
	public Texture2D[] WAVENUM_ICON;
	public int wavenum;
	public Rect WAVETYPE_RECT;
	public Texture2D[] WAVETYPE_ICON;
	public int wavetype;
	public float waveinfotime;
	public GUIText moneycounter;
	public bool swap_control;
	public int tempFlagInt;
	public float iphone_w;
	public float iphone_h;
	/// <summary>
	/// Scratch rect overwritten by every IsInRect call; it holds no state between calls.
	/// </summary>
	public Rect rect;
	
	public virtual void Start()
	{
		// Each inset is scaled by screen size over design size about its own centre: with a factor
		// of 2 and width 80, x moves left by 40 and width becomes 160, so the centre stays put.
		foreach (string element in new string[] { "lifebar", "swap_firepanel", "swap_firestar", "swap_leftarrow", "swap_rightarrow", "ui-menu 2", "E-EYE", "E-EYE halo", "fromeast", "fromwest", "gunicon1", "gunicon2", "gunicon3" })
		{
			Rect inset = GameObject.Find(element).guiTexture.pixelInset;
			inset.x -= inset.width * (Screen.width / iphone_w - 1) / 2;
			inset.y -= inset.height * (Screen.height / iphone_h - 1) / 2;
			inset.width *= Screen.width / iphone_w;
			inset.height *= Screen.height / iphone_h;
			GameObject.Find(element).guiTexture.pixelInset = inset;
		}
		
		// tempFlagInt is zeroed just before the test, so this block always runs once per Start.
		tempFlagInt = 0;
		if (tempFlagInt == 0)
		{
			spt_test_main.callsp(1, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(2, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(3, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(4, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(5, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(6, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(7, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(8, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(9, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(10, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(11, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(12, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(13, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			tempFlagInt++;
		}
		canpush = 0;
		// Any stored value other than 1, including a missing key, selects the arrow layout.
		if (PlayerPrefs.GetInt("swapcontrol") == 1)
		{
			swap_control = true;
		}
		else
		{
			swap_control = false;
		}
		if (!swap_control)
		{
			// Arrow layout: one arrow in each bottom corner. The swap layout puts both arrows
			// bottom left and adds the fire panel on the right.
			TWINDIRBAR_RECT = new Rect(0, iphone_h - 70, iphone_w, 70);
			LEFT_RECT = new Rect(0, iphone_h - 80, 80, 80);
			RIGHT_RECT = new Rect(iphone_w - 80, iphone_h - 80, 80, 80);
			dirarrowon = true;
		}
		else
		{
			LEFT_RECT = new Rect(0, iphone_h - 80, 80, 80);
			RIGHT_RECT = new Rect(80, iphone_h - 80, 80, 80);
			FIREPANEL_RECT = new Rect(320, 170, 160, 160);
		}
		INTRO_RECT = new Rect(iphone_w - 100, iphone_h - 80, 100, 80);
		// FIRE_RECT is the push button at the bottom centre; dealcontrol fires the push attack
		// from it, not a gun.
		FIRE_RECT = new Rect(iphone_w / 2 - 64, iphone_h - 64, 128, 48);
		// PAUSE_RECT is in real pixels because it is only drawn with GUI.DrawTexture, never tested
		// with IsInRect.
		PAUSE_RECT = new Rect(0, 0, Screen.width, Screen.height);
		QUIT_RECT = new Rect(160, 246, 166, 21);
		RESUME_RECT = new Rect(145, 188, 196, 20);
		lastmoving = 0;
		lastfiring = 0;
		leftbut_spt = (spt_dirbut) GameObject.Find("leftarrow").GetComponent(typeof(spt_dirbut));
		rightbut_spt = (spt_dirbut) GameObject.Find("rightarrow").GetComponent(typeof(spt_dirbut));
		pushbut_spt = (spt_dirbut) GameObject.Find("pushbut").GetComponent(typeof(spt_dirbut));
		push_spt = (spt_aoe) mainplayer.transform.Find("push").gameObject.GetComponent(typeof(spt_aoe));
		swapleftbut_spt = (spt_swapdirbut) GameObject.Find("swap_leftarrow").GetComponent(typeof(spt_swapdirbut));
		swaprightbut_spt = (spt_swapdirbut) GameObject.Find("swap_rightarrow").GetComponent(typeof(spt_swapdirbut));
		swapfirepanel = GameObject.Find("swap_firepanel");
		swapfirestar = GameObject.Find("swap_firestar");
		// Only the buttons of the chosen layout stay active; the other layout's objects are
		// switched off.
		if (swap_control)
		{
			leftbut_spt.gameObject.active = false;
			rightbut_spt.gameObject.active = false;
		}
		else
		{
			swapleftbut_spt.gameObject.active = false;
			swaprightbut_spt.gameObject.active = false;
			swapfirepanel.active = false;
			swapfirestar.active = false;
		}
		firerate = 1;
		canfire = 0;
		firelock = true;
		fwcount = 0;
		guntype = 6;
		// The array reference is shared, so haveperk here and spt_test_main.haveperk are the same
		// array.
		haveperk = spt_test_main.haveperk;
		camerapos = 0;
		// reposcam(0) also turns dirarrowon on in both layouts.
		reposcam(0);
		WP_RECT[0] = new Rect(154, 0, 94, 45);
		WP_RECT[1] = new Rect(242, 0, 94, 45);
		WP_RECT[2] = new Rect(330, 0, 94, 45);
		WPS_RECT = new Rect(154, 0, 264, 45);
		WP_TEXTURE[0] = GameObject.Find("gunicon1").guiTexture;
		// WP_ICON and WP_GLOW_ICON are indexed by gun type, so each slot shows the icon of the gun
		// it holds.
		WP_TEXTURE[0].texture = WP_ICON[spt_test_main.gunslot[0]];
		WP_TEXTURE[1] = GameObject.Find("gunicon2").guiTexture;
		WP_TEXTURE[1].texture = WP_ICON[spt_test_main.gunslot[1]];
		WP_TEXTURE[2] = GameObject.Find("gunicon3").guiTexture;
		WP_TEXTURE[2].texture = WP_ICON[spt_test_main.gunslot[2]];
		MENU_RECT = new Rect(442, 0, 38, 46);
		MONEY_RECT = new Rect(15, 25, 100, 60);
		ZBCOUNT_RECT = new Rect(375, 15, 103, 71);
		LIFEBAR_RECT = new Rect(379, 73, 95, 10);
		ZBCOUNTNUM_RECT = new Rect(430, 10, 100, 50);
		fakemoney = spt_test_main.playermoney;
		WAVENUM_RECT = new Rect(iphone_w*0.25f, iphone_h*0.25f, iphone_w*0.5f, iphone_h*0.3f);
		WAVETYPE_RECT = new Rect(iphone_w*0.25f, iphone_h*0.6f, iphone_w*0.5f, iphone_h*0.15f);
		moneycounter = GameObject.Find("moneycounter").guiText;
		LIFEBAR = GameObject.Find("lifebar").guiTexture;
		// Perks raise clip sizes before the first reload below, so the starting clips are filled
		// to the upgraded size.
		if (haveperk[1] == true)
		{
			clipmax[1] = 12;
		}
		if (haveperk[7] == true)
		{
			clipmax[2] = 48;
		}
		if (haveperk[13] == true)
		{
			clipmax[3] = 50;
		}
		if (haveperk[19] == true)
		{
			clipmax[4] = 15;
		}
		if (haveperk[31] == true)
		{
			clipmax[6] = 12;
		}
		// curgunindex is set before each reload so updateguninfo reports the slot that holds the
		// gun.
		for (int b = 0; b < 3; b++)
		{
			if (spt_test_main.gunslot[b] != 0)
			{
				curgunindex = b;
				reloadgun(spt_test_main.gunslot[b]);
			}
		}
		// glowgun runs before curgunindex changes so it can clear the glow from the old slot; with
		// every slot empty, gun type 1 is equipped with slot 0 lit.
		if (spt_test_main.gunslot[0] != 0)
		{
			glowgun(0);
			curgunindex = 0;
			changegun(spt_test_main.gunslot[0]);
		}
		else if (spt_test_main.gunslot[1] != 0)
		{
			glowgun(1);
			curgunindex = 1;
			changegun(spt_test_main.gunslot[1]);
		}
		else if (spt_test_main.gunslot[2] != 0)
		{
			glowgun(2);
			curgunindex = 2;
			changegun(spt_test_main.gunslot[2]);
		}
		else
		{
			glowgun(0);
			curgunindex = 0;
			changegun(1);
		}
	}
	
	/// <summary>
	/// Copies up to 5 touches into the shared arrays; Update reads them again itself, so this copy
	/// is overwritten before use on frames with touches.
	/// </summary>
	public virtual void FixedUpdate()
	{
		touchcount = iPhoneInput.touchCount;
		if (touchcount > 5)
		{
			touchcount = 5;
		}
		for (int a = 0; a < touchcount; a++)
		{
			alltouchPosition[a] = iPhoneInput.GetTouch(a).position;
			alltouchphase[a] = iPhoneInput.GetTouch(a).phase;
		}
	}
	
	public virtual void Update()
	{
		// Per-frame results are cleared here so only touches handled this frame move, aim or fire.
		pushleft = false;
		pushright = false;
		needdealfire = false;
		movingdir = 0;
		firingdir = 0;
		if (canfire > 0)
		{
			canfire -= Time.deltaTime;
		}
		if (canpush > 0)
		{
			canpush -= Time.deltaTime;
			// The push icon comes back only in camera modes 0 and 1, where the button is shown.
			if (canpush <= 0)
			{
				if (camerapos == 0 || camerapos == 1)
				{
					pushbut_spt.change(CAN_PUSH);
				}
			}
		}
		// Money catch-up example: 100 toward 200 goes 150, 175, 187, 193, 196, 198 and then snaps
		// to 200; a drop in money snaps at once because the lower value already passes the test.
		if (fakemoney != spt_test_main.playermoney)
		{
			if (fakemoney >= spt_test_main.playermoney - 2)
			{
				fakemoney = spt_test_main.playermoney;
			}
			else
			{
				fakemoney = (fakemoney + spt_test_main.playermoney) / 2;
			}
		}
		if (curreloadtime > 0)
		{
			curreloadtime -= Time.deltaTime;
			// A finished reload runs reloadfin first so the gun model is back before the clip is
			// filled; the shotgun then loads a single shell and may start another cycle.
			if (curreloadtime < 0)
			{
				reloadfin();
				if (guntype != 6)
				{
					reloadgun(guntype);
				}
				else
				{
					reloadshotgun();
				}
			}
		}
		if (swap_control)
		{
			// The flash flags are rebuilt by dealcontrol and copied to the swap buttons after all
			// touches are handled.
			leftflash = false;
			rightflash = false;
		}
		if (testonmac)
		{
			firstfire = true;
			touchPosition = Input.mousePosition;
			dealcontrol();
		}
		else
		{
			touchcount = iPhoneInput.touchCount;
			firstfire = true;
			if (touchcount > 5)
			{
				touchcount = 5;
			}
			if (touchcount > 0)
			{
				for (int a = 0; a < touchcount; a++)
				{
					// FixedUpdate's snapshot is stale or repeated on a frame where it did not run
					// once (never at timeScale 0), so the touches are read again here.
					if (a == 0)
					{
						for (int b = 0; b < touchcount; b++)
						{
							alltouchPosition[b] = iPhoneInput.GetTouch(b).position;
							alltouchphase[b] = iPhoneInput.GetTouch(b).phase;
						}
					}
					// Touches are handled in index order with one shared touchPosition and
					// touchphase, so dealcontrol always sees the touch currently being processed.
					touchPosition = alltouchPosition[a];
					touchphase = alltouchphase[a];
					dealcontrol();
				}
			}
		}
		if (swap_control)
		{
			swapleftbut_spt.flashing = leftflash;
			swaprightbut_spt.flashing = rightflash;
		}
		// Edge detection: changemoving and changefiring are true only on the frame the direction
		// differs from the previous frame.
		if (lastmoving == movingdir)
		{
			changemoving = false;
		}
		else
		{
			changemoving = true;
			lastmoving = movingdir;
		}
		if (lastfiring == firingdir)
		{
			changefiring = false;
		}
		else
		{
			changefiring = true;
			lastfiring = firingdir;
		}
		if (changefiring)
		{
			// A new firing side turns the player: local x scale 1 faces left (firingdir 1), -1
			// faces right.
			if (firingdir == 1)
			{
				Vector3 b = mainplayer.transform.localScale;
				b.x = 1;
				mainplayer.transform.localScale = b;
			}
			else
			{
				if (firingdir == 2)
				{
					Vector3 d = mainplayer.transform.localScale;
					d.x = -1;
					mainplayer.transform.localScale = d;
				}
			}
		}
		if (changemoving)
		{
			// Animations are only restarted on a change, so holding an arrow does not restart the
			// walk cycle each frame.
			if (movingdir == 0)
			{
				mainplayer.animation.Play("idle");
			}
			else
			{
				if (movingdir != 0)
				{
					mainplayer.animation.Play("walk");
					// Not firing: the player and gun turn to the walking direction.
					if (firingdir == 0)
					{
						if (movingdir != firingdir)
						{
							reposgun();
						}
						if (movingdir == 1)
						{
							Vector3 f = mainplayer.transform.localScale;
							f.x = 1;
							mainplayer.transform.localScale = f;
							mainplayer.animation["walk"].speed = 1.5f;
						}
						else
						{
							if (movingdir == 2)
							{
								Vector3 h = mainplayer.transform.localScale;
								h.x = -1;
								mainplayer.transform.localScale = h;
								mainplayer.animation["walk"].speed = 1.5f;
							}
						}
					}
					else
					{
						// While firing, the player keeps facing the aim and walking away from it
						// plays the walk cycle backwards at -1.5.
						if (movingdir == firingdir)
						{
							mainplayer.animation["walk"].speed = 1.5f;
						}
						else
						{
							mainplayer.animation["walk"].speed = -1.5f;
						}
					}
				}
			}
		}
		// dealcontrol only requests the shot; firing waits until all touches are handled and is
		// held back while firelock is set.
		if (needdealfire && !firelock)
		{
			needdealfire = false;
			dealfire();
		}
	}
	
	public virtual void OnGUI()
	{
		moneycounter.text = "$" + fakemoney;
		Rect lifebarinset = LIFEBAR.pixelInset;
		// Width is 84 design pixels scaled to the screen and multiplied by the health fraction: on
		// a 960-wide screen at 50 of 100 health, 84 * 960 / 480 * 50 / 100 = 84 pixels.
		lifebarinset.width = 84 * Screen.width / iphone_w * spt_test_main.playerhp / spt_test_main.playerhpmax;
		LIFEBAR.pixelInset = lifebarinset;
		if (pausegame)
		{
			GUI.DrawTexture(PAUSE_RECT, PAUSE_SCREEN);
		}
	}
	
	/// <summary>
	/// Scales the design rect to the screen and flips the touch y, because touch y grows upward
	/// from the bottom while Rect y grows downward. On 960x640, LEFT_RECT (0, 240, 80, 80) becomes
	/// (0, 480, 160, 160), and a touch at (50, 100) tests as (50, 540), which is inside.
	/// </summary>
	public virtual bool IsInRect(Vector2 temppos, Rect temprect)
	{
		rect.x = temprect.x * (Screen.width / iphone_w);
		rect.y = temprect.y * (Screen.height / iphone_h);
		rect.width = temprect.width * (Screen.width / iphone_w);
		rect.height = temprect.height * (Screen.height / iphone_h);
		return rect.Contains(new Vector2(temppos.x, Screen.height - temppos.y));
	}
	
	/// <summary>
	/// Swaps the visible gun model and sets fire rate, reload time, fire and shell points for the
	/// given type. playerguncur must already hold a model, as it is switched off first. A type
	/// outside 1 to 7 matches no case and keeps the previous model.
	/// </summary>
	public virtual void changegun(int changetype)
	{
		if (changetype != 0)
		{
			spt_test_main.soundplay(1, mainplayer.transform.position);
		}
		guntype = changetype;
		thisgunsolid = false;
		thisischainsaw = false;
		switch (changetype)
		{
			case 1:
			{
				reloadtime = 1;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("handgun").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("handgun_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.15f;
				break;
			}
			case 2:
			{
				// The uzi reload drops from 2 to 1 second with perk 8.
				if (haveperk[8] == true)
				{
					reloadtime = 1;
				}
				else
				{
					reloadtime = 2;
				}
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("uzi").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("uzi_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.15f;
				break;
			}
			case 3:
			{
				reloadtime = 2;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("m4").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("m4_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				if (haveperk[15] == true)
				{
					firerate = 0.12f;
				}
				else
				{
					firerate = 0.2f;
				}
				break;
			}
			case 4:
			{
				reloadtime = 2.5f;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("sniper").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("sniper_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.8f;
				break;
			}
			case 5:
			{
				// The grenade launcher has no reload time and no gun_reload child is touched.
				thisgunsolid = true;
				reloadtime = 0;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("lei").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				firepoint = playerguncur.transform.Find("lei_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 1;
				break;
			}
			case 6:
			{
				reloadtime = 0.25f;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("shotgun").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("shotgun_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				if (haveperk[33] == true)
				{
					firerate = 0.6f;
				}
				else
				{
					firerate = 1;
				}
				break;
			}
			case 7:
			{
				thisischainsaw = true;
				reloadtime = 0;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("chainsaw").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				// The chainsaw blade object carries the damage area; it is kept off until dealfire
				// swings it.
				chainsawblade = playerguncur.transform.Find("chainsaw_blade").gameObject;
				chainsaw_spt = (spt_aoe) chainsawblade.GetComponent(typeof(spt_aoe));
				chainsawblade.active = false;
				firepoint = playerguncur.transform.Find("chainsaw_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.15f;
				break;
			}
		}
		// Stretching the fire clip to one firing interval: a 0.3 s clip with firerate 0.15 plays
		// at speed 2.
		playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
		// Zeroing the timer drops any reload started on the previous gun, so it cannot finish on
		// this one.
		curreloadtime = 0;
		rebuildgun(playergunbody);
	}
	
	/// <summary>
	/// Fires the current gun once if its timer allows and the clip has rounds, then handles empty
	/// clips by reloading or by switching to another slotted gun that still has ammo.
	/// </summary>
	public virtual void dealfire()
	{
		if (firedirchange)
		{
			spt_gun gun_spt = (spt_gun) playergun.GetComponent(typeof(spt_gun));
			gun_spt.repos();
		}
		// Non-shotgun reloads empty the clip first, so guns other than the shotgun cannot reach
		// this branch mid-reload.
		if (spt_test_main.guncurclip[guntype] > 0)
		{
			// The shotgun loads shell by shell, so a shot cancels the reload and puts the gun
			// model back.
			if (guntype == 6 && curreloadtime > 0)
			{
				curreloadtime = 0;
				reloadfin();
			}
			switch (guntype)
			{
				case 1:
				{
					// Handgun: one shot per tap.
					if (canfire <= 0 && istaping)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(2, mainplayer.transform.position);
						newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						Vector3 btpos = newbt.transform.position;
						// Each projectile is pushed 1 to 1.2 units along z from the fire point.
						btpos.z += Random.Range(0, 0.2f) + 1;
						newbt.transform.position = btpos;
						// Aim is normalised to speed 15: gundir (30, 40) gives (9, 12), then up to
						// 1 of random spread per axis unless perk 2 is owned.
						newbtdir = gundir/gundir.magnitude*15;
						if (haveperk[2] != true)
						{
							newbtdir.x += Random.Range(-1f, 1f);
							newbtdir.y += Random.Range(-1f, 1f);
						}
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[0] == true)
						{
							newbt_spt.damage = 15;
						}
						else
						{
							newbt_spt.damage = 10;
						}
						// Experience adds 5 percent per level, truncated: 10 damage at level 3
						// gives (int)(10 * 1.15) = 11.
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[1]));
						newbt_spt.pushpower = 10;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 1;
						spt_test_main.callshell(0, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(10, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[1] = spt_test_main.guncurclip[1] - 1;
						gamemain_spt.updateguninfo(curgunindex, 1);
					}
					break;
				}
				case 2:
				{
					// Uzi fires for as long as the touch is held.
					if (canfire <= 0)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(20, mainplayer.transform.position);
						newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						Vector3 btpos = newbt.transform.position;
						btpos.z += Random.Range(0, 0.2f) + 1;
						newbt.transform.position = btpos;
						newbtdir = gundir/gundir.magnitude*15;
						newbtdir.x += Random.Range(-1.6f, 1.6f);
						newbtdir.y += Random.Range(-1.6f, 1.6f);
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[6] == true)
						{
							newbt_spt.damage = 18;
						}
						else
						{
							newbt_spt.damage = 12;
						}
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[2]));
						newbt_spt.pushpower = 10;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 2;
						spt_test_main.callshell(0, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(10, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[2] = spt_test_main.guncurclip[2] - 1;
						gamemain_spt.updateguninfo(curgunindex, 2);
					}
					break;
				}
				case 3:
				{
					if (canfire <= 0)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(4, mainplayer.transform.position);
						newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						Vector3 btpos = newbt.transform.position;
						btpos.z += Random.Range(0, 0.2f) + 1;
						newbt.transform.position = btpos;
						newbtdir = gundir/gundir.magnitude*15;
						// Perk 14 narrows the M4 spread from 1 to 0.3 per axis.
						if (haveperk[14] != true)
						{
							newbtdir.x += Random.Range(-1f, 1f);
							newbtdir.y += Random.Range(-1f, 1f);
						}
						else
						{
							newbtdir.x += Random.Range(-0.3f, 0.3f);
							newbtdir.y += Random.Range(-0.3f, 0.3f);
						}
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[12] == true)
						{
							newbt_spt.damage = 35;
						}
						else
						{
							newbt_spt.damage = 25;
						}
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[3]));
						newbt_spt.pushpower = 10;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 3;
						spt_test_main.callshell(2, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(11, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[3] = spt_test_main.guncurclip[3] - 1;
						gamemain_spt.updateguninfo(curgunindex, 3);
					}
					break;
				}
				case 4:
				{
					if (canfire <= 0 && istaping)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						// The sniper fire clip always plays at normal speed rather than being
						// stretched to the 0.8 s interval.
						playergunbody.animation["fire"].speed = 1;
						spt_test_main.soundplay(7, mainplayer.transform.position);
						// Perk 21 swaps in the bulletap prefab; canhit is set to 4 either way.
						if (spt_test_main.haveperk[21] == true)
						{
							newbt = (GameObject) Resources.Load("Prefabs/bulletap", typeof(GameObject));
						}
						else
						{
							newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						}
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						Vector3 btpos = newbt.transform.position;
						btpos.z += Random.Range(0, 0.2f) + 1;
						newbt.transform.position = btpos;
						newbtdir = gundir/gundir.magnitude*15;
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[18] == true)
						{
							newbt_spt.damage = 270;
						}
						else
						{
							newbt_spt.damage = 180;
						}
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[4]));
						newbt_spt.canhit = 4;
						newbt_spt.pushpower = 30;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 4;
						spt_test_main.callshell(3, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(12, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[4] = spt_test_main.guncurclip[4] - 1;
						gamemain_spt.updateguninfo(curgunindex, 4);
					}
					break;
				}
				case 5:
				{
					if (canfire <= 0 && istaping)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = 1;
						spt_test_main.soundplay(11, mainplayer.transform.position);
						newlei = (GameObject) Resources.Load("Prefabs/grenade", typeof(GameObject));
						newlei = (GameObject) Instantiate(newlei);
						newlei.transform.position = firepoint.position;
						Vector3 leipos = newlei.transform.position;
						leipos.z += Random.Range(0, 0.2f) + 1;
						newlei.transform.position = leipos;
						// The grenade uses the unflattened aim at speed 5, becomes a child of the
						// player and gets a reference back to this component.
						newbtdir = tempgundir/tempgundir.magnitude*5;
						newlei_spt = (spt_grenade) newlei.GetComponent(typeof(spt_grenade));
						if (haveperk[24] == true)
						{
							newlei_spt.damage = 225;
						}
						else
						{
							newlei_spt.damage = 150;
						}
						newlei_spt.damage = (int) (newlei_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[5]));
						newlei_spt.movedir = newbtdir;
						newlei_spt.bttype = 5;
						spt_test_main.guncurclip[5] = spt_test_main.guncurclip[5] - 1;
						gamemain_spt.updateguninfo(curgunindex, 5);
						newlei.transform.parent = mainplayer.transform;
						newlei_spt.interface_spt = this;
					}
					break;
				}
				case 6:
				{
					if (canfire <= 0)
					{
						// Perk 33 lets the shotgun fire while held as well as on each tap.
						if (istaping || haveperk[33])
						{
							spt_test_camera.screenshake += 0.3f;
							canfire += firerate;
							playergunbody.animation["fire"].time = 0;
							playergunbody.animation.Play("fire");
							playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
							spt_test_main.soundplay(7, mainplayer.transform.position);
							// Five pellets with up to 4 units of spread per axis, plus one
							// straight bulletap round with its trail hidden; the whole blast uses
							// one shell.
							for (int c = 0; c < 5; c++)
							{
								newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
								newbt = (GameObject) Instantiate(newbt);
								newbt.transform.position = firepoint.position;
								Vector3 btpos = newbt.transform.position;
								btpos.z += Random.Range(0, 0.2f) + 1;
								newbt.transform.position = btpos;
								newbtdir = gundir/gundir.magnitude*15;
								newbtdir.x += Random.Range(-4f, 4f);
								newbtdir.y += Random.Range(-4f, 4f);
								newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
								if (haveperk[30] == true)
								{
									newbt_spt.damage = 45;
								}
								else
								{
									newbt_spt.damage = 30;
								}
								newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[6]));
								newbt_spt.pushpower = 60;
								newbt_spt.movedir = newbtdir;
								newbt_spt.bttype = 6;
							}
							newbt = (GameObject) Resources.Load("Prefabs/bulletap", typeof(GameObject));
							newbt = (GameObject) Instantiate(newbt);
							newbt.transform.Find("trail").gameObject.active = false;
							newbt.transform.position = firepoint.position;
							Vector3 slugpos = newbt.transform.position;
							slugpos.z += Random.Range(0, 0.2f) + 1;
							newbt.transform.position = slugpos;
							newbtdir = gundir/gundir.magnitude*15;
							newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
							newbt_spt.movedir = newbtdir;
							// The straight round pushes harder and hits more targets in camera
							// modes 0 and 1 than in the outside views.
							if (camerapos == 0 || camerapos == 1)
							{
								newbt_spt.pushpower = 500;
								newbt_spt.canhit = 6;
							}
							else
							{
								newbt_spt.pushpower = 200;
								newbt_spt.canhit = 3;
							}
							newbt_spt.bttype = 6;
							spt_test_main.callshell(1, shellpos.position, new Vector3(firingdir, 0, 0));
							spt_test_main.callsp(11, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
							spt_test_main.guncurclip[6] = spt_test_main.guncurclip[6] - 1;
							gamemain_spt.updateguninfo(curgunindex, 6);
						}
					}
					break;
				}
				case 7:
				{
					if (canfire <= 0)
					{
						spt_test_camera.screenshake += 0.1f;
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(12, mainplayer.transform.position);
						// The chainsaw fires no projectile: it re-arms the blade area with a new
						// globalaoenum id and deathclock 2.
						chainsawblade.active = true;
						spt_aoe.globalaoenum++;
						chainsaw_spt.myaoenum = spt_aoe.globalaoenum;
						chainsaw_spt.deathclock = 2;
						chainsaw_spt.bttype = 7;
						if (haveperk[36] == true)
						{
							chainsaw_spt.damage = 75;
						}
						else
						{
							chainsaw_spt.damage = 50;
						}
						chainsaw_spt.damage = (int) (chainsaw_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[7]));
						spt_test_main.guncurclip[7] = spt_test_main.guncurclip[7] - 1;
						gamemain_spt.updateguninfo(curgunindex, 7);
					}
					break;
				}
			}
			// Firing the last round with reserve ammo left starts the reload at once.
			if (spt_test_main.guncurclip[guntype] <= 0 && spt_test_main.gunammo[guntype] > 0)
			{
				preloadgun();
			}
		}
		else
		{
			if (spt_test_main.gunammo[guntype] > 0)
			{
				if (curreloadtime <= 0)
				{
					preloadgun();
				}
			}
			else
			{
				// Out of both clip and ammo: switch to the first slot whose gun still has either;
				// if none has, nothing changes.
				for (int d = 0; d < 3; d++)
				{
					if (spt_test_main.gunslot[d] != 0)
					{
						if (spt_test_main.gunammo[spt_test_main.gunslot[d]] > 0 || spt_test_main.guncurclip[spt_test_main.gunslot[d]] > 0)
						{
							glowgun(d);
							curgunindex = d;
							changegun(spt_test_main.gunslot[d]);
							break;
						}
					}
				}
			}
		}
	}
	
	public virtual void dealfw()
	{
		return;
	}
	
	/// <summary>
	/// Points the gun at a far point level with itself in the walking direction; the left side also
	/// takes z rotation 180 with y scale 1 while the right flips y scale to -1, so the model stays
	/// upright. movingdir 0 leaves it unchanged.
	/// </summary>
	public virtual void reposgun()
	{
		if (movingdir == 1)
		{
			playergun.transform.LookAt(new Vector3(-100, playergun.transform.position.y, playergun.transform.position.z));
			Vector3 b = playergun.transform.localScale;
			b.y = 1;
			playergun.transform.localScale = b;
			Vector3 d = playergun.transform.localEulerAngles;
			d.z = 180;
			playergun.transform.localEulerAngles = d;
			return;
		}
		else
		{
			if (movingdir == 2)
			{
				playergun.transform.LookAt(new Vector3(100, playergun.transform.position.y, playergun.transform.position.z));
				Vector3 f = playergun.transform.localScale;
				f.y = -1;
				playergun.transform.localScale = f;
			}
		}
	}
	
	/// <summary>
	/// Sets the camera follow mode and whether the arrows and push button work; any pos outside 0
	/// to 3 changes nothing.
	/// </summary>
	public virtual void reposcam(int pos)
	{
		switch (pos)
		{
			case 0:
			{
				cam_spt.followplayer = 1;
				cam_spt.slowturning = false;
				dirarrowon = true;
				return;
			}
			case 1:
			{
				cam_spt.followplayer = 1;
				cam_spt.slowturning = true;
				dirarrowon = true;
				return;
			}
			case 2:
			{
				cam_spt.followplayer = 2;
				cam_spt.slowturning = true;
				dirarrowon = false;
				return;
			}
			case 3:
			{
				cam_spt.followplayer = 3;
				cam_spt.slowturning = true;
				dirarrowon = false;
				return;
			}
		}
	}
	
	/// <summary>
	/// Handles one touch in priority order: movement arrows, push button, weapon bar, menu, then
	/// aiming with whatever is left. Pause and intro taps are checked last and still work when
	/// gameplay input is blocked.
	/// </summary>
	public virtual void dealcontrol()
	{
		needcmd = true;
		// Ended or cancelled touches, death, pause and the intro screen block gameplay controls;
		// the pause and intro checks at the end still run.
		if (touchphase == iPhoneTouchPhase.Ended || touchphase == iPhoneTouchPhase.Canceled || spt_test_main.playerhp <= 0 || pausegame || introscreen)
		{
			needcmd = false;
		}
		if (firelock)
		{
			if (touchphase == iPhoneTouchPhase.Began || touchphase == iPhoneTouchPhase.Ended || touchphase == iPhoneTouchPhase.Canceled)
			{
				firelock = false;
			}
		}
		if (needcmd)
		{
			if (!swap_control)
			{
				if (IsInRect(touchPosition, LEFT_RECT))
				{
					needcmd = false;
					// At the left edge the arrow acts as a camera switch: only a touch that begins
					// moves to the outside-left view. Once there, the touch is released back to
					// the aiming code.
					if (leftswap)
					{
						if (camerapos != 2)
						{
							if (touchphase == iPhoneTouchPhase.Began)
							{
								leftbut_spt.change(nonepic);
								pushbut_spt.change(nonepic);
								gamemain_spt.indoorpartswap(false);
								camerapos = 2;
								reposcam(2);
								firelock = true;
							}
						}
						else
						{
							needcmd = true;
						}
					}
					else
					{
						// Walking left while the right swap is pending clears it and brings the
						// camera back inside if it was outside.
						if (rightswap)
						{
							rightswap = false;
							rightbut_spt.change(RIGHT_ICON);
							if (camerapos != 0 && camerapos != 1)
							{
								if (canpush <= 0)
								{
									pushbut_spt.change(CAN_PUSH);
								}
								else
								{
									pushbut_spt.change(CANT_PUSH);
								}
								gamemain_spt.indoorpartswap(true);
								camerapos = 1;
								reposcam(1);
								firelock = true;
							}
						}
						pushleft = true;
						leftbut_spt.lager = true;
						Vector3 playerpos = mainplayer.transform.position;
						// Step example: at deltaTime 0.02 and no blocking the player moves 0.04
						// units; with playerblockleft 3 it moves 0.01.
						playerpos.x -= 2 / (1 + playerblockleft) * Time.deltaTime;
						mainplayer.transform.position = playerpos;
						// Crossing houseleft clamps the player to it and arms the left swap for
						// the next tap.
						if (mainplayer.transform.position.x < houseleft)
						{
							leftswap = true;
							leftbut_spt.change(SWAP_LEFT_ICON);
							playerpos.x = houseleft;
							mainplayer.transform.position = playerpos;
						}
						movingdir = 1;
					}
				}
				if (IsInRect(touchPosition, RIGHT_RECT))
				{
					needcmd = false;
					if (rightswap)
					{
						if (camerapos != 3)
						{
							if (touchphase == iPhoneTouchPhase.Began)
							{
								rightbut_spt.change(nonepic);
								pushbut_spt.change(nonepic);
								gamemain_spt.indoorpartswap(false);
								camerapos = 3;
								reposcam(3);
								firelock = true;
							}
						}
						else
						{
							needcmd = true;
						}
					}
					else
					{
						if (leftswap)
						{
							leftswap = false;
							leftbut_spt.change(LEFT_ICON);
							if (camerapos != 0 && camerapos != 1)
							{
								if (canpush <= 0)
								{
									pushbut_spt.change(CAN_PUSH);
								}
								else
								{
									pushbut_spt.change(CANT_PUSH);
								}
								gamemain_spt.indoorpartswap(true);
								camerapos = 1;
								reposcam(1);
								firelock = true;
							}
						}
						pushright = true;
						rightbut_spt.lager = true;
						Vector3 playerpos = mainplayer.transform.position;
						playerpos.x += 2 / (1 + playerblockright) * Time.deltaTime;
						mainplayer.transform.position = playerpos;
						if (mainplayer.transform.position.x > houseright)
						{
							rightswap = true;
							rightbut_spt.change(SWAP_RIGHT_ICON);
							playerpos.x = houseright;
							mainplayer.transform.position = playerpos;
						}
						movingdir = 2;
					}
				}
			}
			else
			{
				// In the swap layout, reaching an edge switches to the outside view at once,
				// without a new tap, and walking the other way from an outside view brings the
				// camera back to mode 1.
				if (IsInRect(touchPosition, LEFT_RECT))
				{
					needcmd = false;
					pushleft = true;
					leftflash = true;
					Vector3 playerpos = mainplayer.transform.position;
					playerpos.x -= 2 / (1 + playerblockleft) * Time.deltaTime;
					mainplayer.transform.position = playerpos;
					// At the edge movingdir stays 0, so the player idles while held against it.
					if (mainplayer.transform.position.x <= houseleft)
					{
						playerpos.x = houseleft;
						mainplayer.transform.position = playerpos;
						if (camerapos != 2)
						{
							gamemain_spt.indoorpartswap(false);
							pushbut_spt.change(nonepic);
							camerapos = 2;
							reposcam(2);
						}
					}
					else
					{
						movingdir = 1;
					}
					if (camerapos == 3)
					{
						gamemain_spt.indoorpartswap(true);
						if (canpush <= 0)
						{
							pushbut_spt.change(CAN_PUSH);
						}
						else
						{
							pushbut_spt.change(CANT_PUSH);
						}
						camerapos = 1;
						reposcam(1);
					}
				}
				if (IsInRect(touchPosition, RIGHT_RECT))
				{
					needcmd = false;
					pushright = true;
					rightflash = true;
					Vector3 playerpos = mainplayer.transform.position;
					playerpos.x += 2 / (1 + playerblockright) * Time.deltaTime;
					mainplayer.transform.position = playerpos;
					if (mainplayer.transform.position.x >= houseright)
					{
						playerpos.x = houseright;
						mainplayer.transform.position = playerpos;
						if (camerapos != 3)
						{
							gamemain_spt.indoorpartswap(false);
							pushbut_spt.change(nonepic);
							camerapos = 3;
							reposcam(3);
						}
					}
					else
					{
						movingdir = 2;
					}
					if (camerapos == 2)
					{
						gamemain_spt.indoorpartswap(true);
						if (canpush <= 0)
						{
							pushbut_spt.change(CAN_PUSH);
						}
						else
						{
							pushbut_spt.change(CANT_PUSH);
						}
						camerapos = 1;
						reposcam(1);
					}
				}
			}
			// The push works only while dirarrowon is set (camera modes 0 and 1); a touch on it is
			// consumed even while the cooldown runs.
			if (IsInRect(touchPosition, FIRE_RECT) && dirarrowon)
			{
				needcmd = false;
				if (canpush <= 0)
				{
					canpush = 15;
					pushbut_spt.change(CANT_PUSH);
					spt_test_main.callsp(15, mainplayer.transform.position, mainplayer.transform.localScale);
					push_spt.gameObject.active = true;
					spt_aoe.globalaoenum++;
					push_spt.myaoenum = spt_aoe.globalaoenum;
					push_spt.deathclock = 2;
					push_spt.pushpower = 5000;
					if (spt_test_main.hardmode)
					{
						// Hard mode damage grows with the level: levelnum 4 gives 19.
						push_spt.damage = 15 + spt_test_main.levelnum;
					}
					else
					{
						push_spt.damage = 10;
					}
					spt_test_main.soundplay(21, mainplayer.transform.position);
				}
			}
		}
		// Reset after every touch, so blocking set elsewhere slows only movement computed before
		// this point; later touches in the same frame move at full speed.
		playerblockright = 0;
		playerblockleft = 0;
		// Any touch inside the weapon bar is consumed, but slots react only to a touch that
		// begins, so dragging across the bar neither aims nor switches.
		if (needcmd && IsInRect(touchPosition, WPS_RECT))
		{
			if (touchphase == iPhoneTouchPhase.Began)
			{
				if (IsInRect(touchPosition, WP_RECT[0]))
				{
					// A slot is usable if it holds a gun with reserve ammo or rounds in its clip;
					// tapping the current slot instead starts a manual reload when the clip is not
					// full.
					if ((spt_test_main.gunslot[0] != 0 && spt_test_main.gunammo[spt_test_main.gunslot[0]] > 0) || spt_test_main.guncurclip[spt_test_main.gunslot[0]] > 0)
					{
						if (curgunindex != 0)
						{
							glowgun(0);
							curgunindex = 0;
							changegun(spt_test_main.gunslot[0]);
						}
						else
						{
							if (curreloadtime <= 0 && spt_test_main.guncurclip[guntype] < clipmax[guntype])
							{
								preloadgun();
							}
						}
					}
				}
				else
				{
					if (IsInRect(touchPosition, WP_RECT[1]))
					{
						if ((spt_test_main.gunslot[1] != 0 && spt_test_main.gunammo[spt_test_main.gunslot[1]] > 0) || spt_test_main.guncurclip[spt_test_main.gunslot[1]] > 0)
						{
							if (curgunindex != 1)
							{
								glowgun(1);
								curgunindex = 1;
								changegun(spt_test_main.gunslot[1]);
							}
							else
							{
								if (curreloadtime <= 0 && spt_test_main.guncurclip[guntype] < clipmax[guntype])
								{
									preloadgun();
								}
							}
						}
					}
					else
					{
						if (IsInRect(touchPosition, WP_RECT[2]))
						{
							if ((spt_test_main.gunslot[2] != 0 && spt_test_main.gunammo[spt_test_main.gunslot[2]] > 0) || spt_test_main.guncurclip[spt_test_main.gunslot[2]] > 0)
							{
								if (curgunindex != 2)
								{
									glowgun(2);
									curgunindex = 2;
									changegun(spt_test_main.gunslot[2]);
								}
								else
								{
									if (curreloadtime <= 0 && spt_test_main.guncurclip[guntype] < clipmax[guntype])
									{
										preloadgun();
									}
								}
							}
						}
					}
				}
			}
			needcmd = false;
		}
		if (needcmd && IsInRect(touchPosition, MENU_RECT) && touchphase == iPhoneTouchPhase.Began)
		{
			needcmd = false;
			// Time scale 0 stops FixedUpdate, but Update keeps running so the resume and quit
			// buttons still respond.
			temptimescale = Time.timeScale;
			Time.timeScale = 0;
			pausegame = true;
		}
		if (needcmd && firstfire)
		{
			needcmd = false;
			firstfire = false;
			// istaping marks a fresh tap, which the single-shot guns in dealfire require.
			if (touchphase == iPhoneTouchPhase.Began)
			{
				istaping = true;
			}
			else
			{
				istaping = false;
			}
			if (!swap_control)
			{
				armpointscreen = maincamera.camera.WorldToScreenPoint(armpoint.position);
				playerscreen = maincamera.camera.WorldToScreenPoint(mainplayer.transform.position);
				// The firing side comes from whether the touch is left or right of the arm's
				// screen position.
				if (armpointscreen.x > touchPosition.x)
				{
					firingdir = 1;
				}
				else
				{
					firingdir = 2;
				}
				if (firingdir != firedirlast)
				{
					firedirchange = true;
				}
				firedirlast = firingdir;
				gundir = touchPosition - armpointscreen;
				needdealfire = true;
			}
			else
			{
				if (IsInRect(touchPosition, FIREPANEL_RECT))
				{
					// Swap layout: the aim is measured from the panel centre, (400, 70) in design
					// units scaled to the screen.
					if (touchPosition.x >= 400 * (Screen.width / iphone_w))
					{
						firingdir = 2;
					}
					else
					{
						firingdir = 1;
					}
					if (firingdir != firedirlast)
					{
						firedirchange = true;
					}
					firedirlast = firingdir;
					gundir = touchPosition - new Vector2(400 * (Screen.width / iphone_w), 70 * (Screen.height / iphone_h));
					starmove = gundir;
					// Star clamp example: gundir (120, 90) has length 150, is divided by 2.5 and
					// gives (48, 36).
					if (starmove.magnitude > 60)
					{
						starmove /= (starmove.magnitude / 60);
					}
					Rect starinset = swapfirestar.guiTexture.pixelInset;
					starinset.x = starmove.x;
					starinset.y = starmove.y;
					swapfirestar.guiTexture.pixelInset = starinset;
					needdealfire = true;
				}
			}
			if (needdealfire)
			{
				// The grenade launcher model points only sideways, keeping the real aim in
				// tempgundir for the throw; the chainsaw cannot aim downward.
				if (thisgunsolid)
				{
					tempgundir = gundir;
					gundir.y = 0;
				}
				if (thisischainsaw)
				{
					if (gundir.y < 0)
					{
						gundir.y = 0;
					}
				}
				// Limits the aim to 45 degrees from horizontal: (10, 40) becomes (40, 40). A
				// vertical aim with x 0 takes x equal to y, so (0, -40) becomes (-40, -40).
				if (Mathf.Abs(gundir.x) < Mathf.Abs(gundir.y))
				{
					if (gundir.x < 0)
					{
						gundir.x = -Mathf.Abs(gundir.y);
					}
					else
					{
						if (gundir.x > 0)
						{
							gundir.x = Mathf.Abs(gundir.y);
						}
						else
						{
							if (gundir.x == 0)
							{
								gundir.x = gundir.y;
							}
						}
					}
				}
				// During a reload the gun is held flat toward the firing side instead of following
				// the touch.
				if (curreloadtime > 0)
				{
					if (firingdir == 1)
					{
						gundir = new Vector3(-9999, 0, 0);
					}
					else
					{
						gundir = new Vector3(9999, 0, 0);
					}
				}
				// The gun looks at a world point whose x and y are the screen-space aim times 10,
				// at the gun's own depth.
				playergun.transform.LookAt(new Vector3(gundir.x * 10, gundir.y * 10, playergun.transform.position.z));
				if (firedirchange)
				{
					if (firingdir == 1)
					{
						Vector3 c = playergun.transform.localScale;
						c.y = 1;
						playergun.transform.localScale = c;
						Vector3 e = playergun.transform.localEulerAngles;
						e.z = 180;
						playergun.transform.localEulerAngles = e;
					}
					else
					{
						if (firingdir == 2)
						{
							Vector3 h = playergun.transform.localScale;
							h.y = -1;
							playergun.transform.localScale = h;
						}
					}
				}
			}
		}
		if (pausegame)
		{
			if (IsInRect(touchPosition, QUIT_RECT) && touchphase == iPhoneTouchPhase.Began)
			{
				// Quitting gives out experience, flags the loading scene and resets the global
				// time scale, which would otherwise stay at 0 after the pause.
				spt_test_main.addexp();
				spt_mainmenu.needload = 2;
				Application.LoadLevel("loading");
				Time.timeScale = 1;
			}
			if (IsInRect(touchPosition, RESUME_RECT) && touchphase == iPhoneTouchPhase.Began)
			{
				pausegame = false;
				Time.timeScale = temptimescale;
			}
		}
		if (introscreen)
		{
			// Closing the intro restores the saved time scale before notifying gamemain_spt.
			if (IsInRect(touchPosition, INTRO_RECT) && touchphase == iPhoneTouchPhase.Began)
			{
				introscreen = false;
				Time.timeScale = temptimescale;
				gamemain_spt.fuckintro();
			}
		}
	}
	
	/// <summary>
	/// Stores the wave number and type with a 3 second display time.
	/// </summary>
	public virtual void displaywave(int tempwavenum, int tempwavetype)
	{
		waveinfotime = 3;
		wavenum = tempwavenum;
		wavetype = tempwavetype;
	}
	
	/// <summary>
	/// Fills the clip from reserve ammo: clipmax 12, clip 5 and ammo 4 give clip 9 and ammo 0. The
	/// handgun, and the uzi with perk 9, always end with a full clip and 999 ammo.
	/// </summary>
	public virtual void reloadgun(int tempguntype)
	{
		int missing = clipmax[tempguntype] - spt_test_main.guncurclip[tempguntype];
		if (spt_test_main.gunammo[tempguntype] >= missing)
		{
			spt_test_main.guncurclip[tempguntype] = clipmax[tempguntype];
			spt_test_main.gunammo[tempguntype] = spt_test_main.gunammo[tempguntype] - missing;
		}
		else
		{
			spt_test_main.guncurclip[tempguntype] = spt_test_main.guncurclip[tempguntype] + spt_test_main.gunammo[tempguntype];
			spt_test_main.gunammo[tempguntype] = 0;
		}
		if (tempguntype == 1 || (tempguntype == 2 && haveperk[9] == true))
		{
			spt_test_main.guncurclip[tempguntype] = clipmax[tempguntype];
			spt_test_main.gunammo[tempguntype] = 999;
		}
		gamemain_spt.updateguninfo(curgunindex, tempguntype);
	}
	
	/// <summary>
	/// Loads one shell and starts another reload cycle while ammo remains and the clip is not full,
	/// so the shotgun refills one shell at a time and each cycle can be cut short by firing.
	/// </summary>
	public virtual void reloadshotgun()
	{
		if (spt_test_main.gunammo[6] > 0)
		{
			spt_test_main.gunammo[6] = spt_test_main.gunammo[6] - 1;
			spt_test_main.guncurclip[6] = spt_test_main.guncurclip[6] + 1;
			if (spt_test_main.gunammo[6] > 0 && spt_test_main.guncurclip[6] < clipmax[6])
			{
				preloadgun();
			}
		}
		gamemain_spt.updateguninfo(curgunindex, 6);
	}
	
	/// <summary>
	/// Brings the gun body back and hides the reload model; the shotgun pumps (fire2) and waits 0.6
	/// s before firing, while other guns play the reload-done sound.
	/// </summary>
	public virtual void reloadfin()
	{
		playergunbody.SetActiveRecursively(true);
		playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
		if (guntype == 6)
		{
			canfire = 0.6f;
			playergunbody.animation["fire2"].time = 0;
			playergunbody.animation.Play("fire2");
		}
		else
		{
			spt_test_main.soundplay(10, mainplayer.transform.position);
		}
		rebuildgun(playergunbody);
	}
	
	/// <summary>
	/// Starts a reload only with reserve ammo. Non-shotgun guns return their clip rounds to
	/// reserve, capped at 999, and empty the clip so reloadgun later fills it whole: clip 3 and
	/// ammo 20 become ammo 23, then clip 12 and ammo 11 with clipmax 12.
	/// </summary>
	public virtual void preloadgun()
	{
		if (spt_test_main.gunammo[guntype] > 0)
		{
			if (guntype != 6)
			{
				spt_test_main.gunammo[guntype] = spt_test_main.gunammo[guntype] + spt_test_main.guncurclip[guntype];
				if (spt_test_main.gunammo[guntype] > 999)
				{
					spt_test_main.gunammo[guntype] = 999;
				}
				spt_test_main.guncurclip[guntype] = 0;
				gamemain_spt.updateguninfo(curgunindex, guntype);
			}
			// Local x scale above 0 means the player faces left, so the gun is held flat toward
			// that side while reloading.
			if (mainplayer.transform.localScale.x > 0)
			{
				gundir = new Vector3(-9999, 0, 0);
				playergun.transform.LookAt(new Vector3(gundir.x, gundir.y, playergun.transform.position.z));
				Vector3 b = playergun.transform.localScale;
				b.y = 1;
				playergun.transform.localScale = b;
				Vector3 d = playergun.transform.localEulerAngles;
				d.z = 180;
				playergun.transform.localEulerAngles = d;
			}
			else
			{
				gundir = new Vector3(9999, 0, 0);
				playergun.transform.LookAt(new Vector3(gundir.x, gundir.y, playergun.transform.position.z));
				Vector3 f = playergun.transform.localScale;
				f.y = -1;
				playergun.transform.localScale = f;
			}
			playergunbody.SetActiveRecursively(false);
			GameObject reloadmodel = playerguncur.transform.Find("gun_reload").gameObject;
			reloadmodel.SetActiveRecursively(true);
			reloadmodel.animation["reload"].time = 0;
			// The reload clip is stretched to the reload time: a 1 s clip with reloadtime 2 plays
			// at speed 0.5.
			reloadmodel.animation["reload"].speed = reloadmodel.animation["reload"].length / reloadtime;
			reloadmodel.animation.Play("reload");
			curreloadtime = reloadtime;
			rebuildgun(reloadmodel);
			spt_test_main.soundplay(9, mainplayer.transform.position);
		}
	}
	
	/// <summary>
	/// Hides attachment children by perk for gun types 1 to 3, and is called on both the gun body
	/// and the reload model since both carry the same child names. Other gun types are left
	/// unchanged.
	/// </summary>
	public virtual void rebuildgun(GameObject gun)
	{
		switch (guntype)
		{
			case 1:
			{
				if (haveperk[3] != true)
				{
					gun.transform.Find("objpPlane09").gameObject.active = false;
				}
				break;
			}
			case 2:
			{
				if (haveperk[7] != true)
				{
					gun.transform.Find("objpPlane09").gameObject.active = false;
					gun.transform.Find("objobjpPlane09").gameObject.active = false;
				}
				else
				{
					gun.transform.Find("objpPlane10").gameObject.active = false;
					gun.transform.Find("objobjpPlane10").gameObject.active = false;
				}
				break;
			}
			case 3:
			{
				if (haveperk[14] != true)
				{
					gun.transform.Find("objpPlane10").gameObject.active = false;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Must run before curgunindex is updated: it first puts the plain icon back on the current
	/// slot, then lights the new one.
	/// </summary>
	public virtual void glowgun(int glownum)
	{
		WP_TEXTURE[curgunindex].texture = WP_ICON[spt_test_main.gunslot[curgunindex]];
		WP_TEXTURE[glownum].texture = WP_GLOW_ICON[spt_test_main.gunslot[glownum]];
	}
	
	static spt_interface()
	{
		testonmac = false;
	}
	
	public spt_interface()
	{
		// 480 by 320 is the design resolution every rect in this class is written in; IsInRect and
		// Start scale from it to the real screen.
		iphone_w = 480;
		iphone_h = 320;
	}
}
