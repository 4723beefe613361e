using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Runs the host program on typed commands, as a person would, and reads what it shows.</summary>
public class Play
{
	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	/// <summary>A fresh program; prefs in memory are those the test set (or of a file).</summary>
	public Play(bool ngui = false, string prefsFile = null)
	{
		host = new Host(ngui, prefsFile, output);
	}

	/// <summary>Clears the prefs, as on a new phone.</summary>
	public static void NewPhone() { PlayerPrefs.UseFile(null); }

	public bool Do(params string[] commands)
	{
		bool going = true;
		foreach (string c in commands) going = host.Do(c);
		return going;
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Scene { get { return Application.loadedLevelName; } }
	public string Printed { get { return output.ToString(); } }

	public static void NoErrors() { Assert.Empty(Engine.errors); }
}

/// <summary>Getting into "thegame" and aiming in it, through the host.</summary>
public static class Game
{
	/// <summary>NEW GAME, the difficulty, the five story pictures: the level starts.</summary>
	public static Play NewGame(bool hard = false)
	{
		var play = new Play();
		play.Do("tap 240 160", "wait 0.5", "tap 240 195", "wait 0.5", hard ? "tap 240 155" : "tap 240 195", "wait 0.1");
		for (int i = 0; i < 5; i++) play.Do("tap 1 1");
		play.Do("wait 0.1");
		Assert.Equal("thegame", Play.Scene);
		return play;
	}

	/// <summary>A fresh normal game in memory (nothing saved) with every gun owned and the given slots
	/// and perks; level 1 starts through the loading scene. Prefs set first (swapcontrol, enableintro) stay.</summary>
	public static Play WithGuns(int[] slots, params int[] perks)
	{
		PlayerPrefs.SetInt("firsttimegame", 1);
		var play = new Play();
		spt_test_main.hardmode = false;
		spt_test_main.startnewgame();
		for (int gun = 1; gun < 8; gun++) spt_test_main.gunhave[gun] = true;
		spt_test_main.gunslot = slots;
		foreach (int perk in perks) spt_test_main.haveperk[perk] = true;
		spt_mainmenu.needload = 1;
		Application.LoadLevel("loading");
		play.Do("wait 0.1");
		Assert.Equal("thegame", Play.Scene);
		return play;
	}

	public static spt_test_main Main { get { return Play.Get<spt_test_main>("gamemain"); } }
	public static spt_interface Ui { get { return Main.interyourface_spt; } }

	/// <summary>A zombie of a type, made by the game's own spawn code on a side (1 west, 2 east), then put at x.</summary>
	public static spt_zombie Spawn(int type, int side, float x)
	{
		Main.createzombie(side, new[] { type });
		spt_zombie z = Main.newzombie.GetComponent<spt_zombie>();
		Vector3 p = z.transform.position;
		p.x = x;
		p.y = 0;
		z.transform.position = p;
		return z;
	}

	/// <summary>The last wave ends with nothing left to kill: the level is won.</summary>
	public static void EndLastWave()
	{
		Main.curwave = Main.totalwave - 1;
		Main.backenemynum = Main.frontenemynum = 0;
		spt_test_main.needkill = 0;
		Main.wavetime = -1;
	}

	/// <summary>Plays on (closing an intro that pauses the game) until the condition holds.</summary>
	public static void WaitUntil(Play play, Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.5f)
			play.Do(Ui.introscreen ? "tap 430 40" : "wait 0.5");
		Assert.True(done());
	}

	/// <summary>The tap that sends a bullet from the gun's fire point through a world point.</summary>
	public static string AimAt(Vector3 target)
	{
		Camera cam = Main.maincamera.camera;
		Vector3 arm = cam.WorldToScreenPoint(Ui.armpoint.position);
		Vector3 d = (target - Ui.firepoint.position) * (40 / (target - Ui.firepoint.position).magnitude);
		return FormattableString.Invariant($"tap {arm.x + d.x:F2} {arm.y + d.y:F2}");
	}
}
