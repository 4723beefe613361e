/*
 * Drives wave events, special zombies, the medic pack and the last-level ending through scripted
 * "wait" and "tap" steps, then asserts on static game state, PlayerPrefs and scene objects. To
 * advance waves, a test sets Game.Main.wavetime to -1 and waits briefly, then checks the new
 * wavetype.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveEventTests
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so Play.NewPhone runs before every test.
	/// </summary>
	public WaveEventTests() { Play.NewPhone(); }

	/// <summary>
	/// Keeps only zombies of the given mytype that have a gamemain_spt; scene objects without
	/// spt_zombie are dropped.
	/// </summary>
	static spt_zombie[] Zombies(int type)
	{
		return Engine.SceneObjects.Select(o => o.GetComponent<spt_zombie>()).Where(z => z != null && z.mytype == type && z.gamemain_spt != null).ToArray();
	}

	[Fact]
	public void AnIntroWavePausesUntilClosedAndASpecialWaveRuns()
	{
		// Set before the game is built so the first wave opens intro 4, which holds timeScale at 0
		// until the tap at (430, 40) closes it.
		PlayerPrefs.SetInt("enableintro", 1);
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		Game.Main.wavetime = -1;
		play.Do("wait 0.1");
		Assert.Equal(4, Game.Main.wavetype);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Ui.introscreen);
		Assert.NotNull(GameObject.Find("intro4(Clone)"));
		play.Do("wait 2", "tap 430 40", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("intro4(Clone)"));

		// The second forced wave is special wave 21, whose spwave21 clone is expected to be gone
		// within 2.6 seconds.
		Game.Main.wavetime = -1;
		play.Do("wait 0.1");
		Assert.Equal(21, Game.Main.wavetype);
		Assert.NotNull(GameObject.Find("spwave21(Clone)"));
		play.Do("wait 2.6");
		Assert.Null(GameObject.Find("spwave21(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void AnEvenLevelInHardModeSendsOneSidedWavesAWaveInHalvesAndFastZombies()
	{
		var play = new Play();
		// Hard mode on level 2, reached by loading the "loading" scene with needload 1, starts
		// with wave 1, which expects zombies only from the west.
		spt_test_main.hardmode = true;
		spt_test_main.startnewgame();
		spt_test_main.levelnum = 2;
		spt_mainmenu.needload = 1;
		Application.LoadLevel("loading");
		play.Do("wait 0.1");
		Assert.Equal(1, Game.Main.wavetype);
		Assert.Equal(6, spt_test_main.needkill);
		Assert.Equal(0, Game.Main.frontenemynum);
		Assert.True(Play.Get<spt_enemyfrom>("fromwest").flash);
		Assert.False(Play.Get<spt_enemyfrom>("fromeast").flash);

		Game.Main.wavetime = -1;
		play.Do("wait 0.1");
		// Two forced advances are needed to reach wave 22.
		Game.Main.wavetime = -1;
		play.Do("wait 0.1");
		Assert.Equal(22, Game.Main.wavetype);
		Transform left = GameObject.Find("spwave22_left").transform, right = GameObject.Find("spwave22_right").transform;
		play.Do("wait 1");
		// After 1 second both halves sit at x 0.5; by 2.3 seconds left is below 0 and right above
		// 1.
		Assert.Equal(0.5f, left.position.x, 3);
		Assert.Equal(0.5f, right.position.x, 3);
		play.Do("wait 1.3");
		Assert.True(left.position.x < 0 && right.position.x > 1);

		Game.Main.wavetime = -1;
		play.Do("wait 3");
		Assert.Equal(3, Game.Main.wavetype);
		// Exactly two zombies of types 9 and 14 are expected, and each must end at least 0.3
		// closer to x 0 after one second.
		spt_zombie[] wave4 = Zombies(9).Concat(Zombies(14)).ToArray();
		Assert.Equal(2, wave4.Length);
		float[] away = wave4.Select(z => Mathf.Abs(z.transform.position.x)).ToArray();
		play.Do("wait 1");
		for (int i = 0; i < wave4.Length; i++) Assert.True(Mathf.Abs(wave4[i].transform.position.x) < away[i] - 0.3f);
		Play.NoErrors();
	}

	[Fact]
	public void ADogMastersPetFollowsCountsAndTurnsAngryWhenItsMasterIsHit()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		int needkill = spt_test_main.needkill;
		spt_zombie master = Game.Spawn(8, 1, -11);
		play.Do("wait 0.1");
		spt_zombie dog = Zombies(13).Single();
		Assert.True(dog.imapet);
		// The spawned pet adds one to needkill.
		Assert.Equal(needkill + 1, spt_test_main.needkill);
		Assert.True(Mathf.Abs(dog.transform.position.x - master.transform.position.x) < 0.2f);
		// Hitting the master sets the dog's order to 10 at once; 0.6 seconds later its mood is 3
		// and its speed exceeds twice the type-13 base.
		master.behit(1, 0, 2);
		Assert.Equal(10, dog.order);
		play.Do("wait 0.6");
		Assert.Equal(3, dog.dogmood);
		Assert.True(dog.maxspeed > 2 * spt_test_main.zbspeed[13]);
		float headshots = spt_test_main.thislevelheadshot;
		// The assert expects this hit to add one headshot.
		dog.behit(1000, 0, 2);
		Assert.Equal(headshots + 1, spt_test_main.thislevelheadshot);
		Play.NoErrors();
	}

	[Fact]
	public void DogsJumpAtTheDoorAndABatFliesOverItToThePlayer()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		spt_zombie dog = Game.Spawn(13, 2, 7);
		spt_zombie bat = Game.Spawn(15, 1, -7);
		play.Do("wait 1");
		// After 3 seconds the front door is damaged, the back door still at 100, and the bat in
		// order 5 past x -6.
		Assert.Equal(12, dog.order);
		play.Do("wait 2");
		Assert.True(spt_test_main.frontdoorhp < 100);
		Assert.Equal(100, spt_test_main.backdoorhp);
		Assert.Equal(5, bat.order);
		Assert.True(bat.transform.position.x > -6);
		// After pushme and zbrepos, the dog is expected to stay active and keep mood 3.
		dog.pushme();
		Game.Main.zbrepos();
		Assert.True(dog.gameObject.active);
		Assert.Equal(3, dog.dogmood);
		Play.NoErrors();
	}

	[Fact]
	public void TheMedicPackHealsOnceEveryOneAndAHalfSeconds()
	{
		var play = Game.WithGuns(new[] { 1, 7, 0 });
		Assert.True(Game.Main.medpack_spt.gameObject.active);
		// At x 3 the player gains 5 hp by 0.1 seconds, nothing more at 1.4, and another 5 by 1.7.
		spt_test_main.playerhp = 100;
		Vector3 p = Game.Main.mainplayer.transform.position;
		p.x = 3;
		Game.Main.mainplayer.transform.position = p;
		play.Do("wait 0.1");
		Assert.Equal(105, spt_test_main.playerhp);
		play.Do("wait 1.3");
		Assert.Equal(105, spt_test_main.playerhp);
		play.Do("wait 0.3");
		Assert.Equal(110, spt_test_main.playerhp);
		Play.NoErrors();
	}

	[Fact]
	public void WinningTheLastLevelMarksTheModeShowsTheEndingAndReturnsToTheMenu()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		// Ending wave 25 should set compnormal, clear datacanload and show the ending in picroom;
		// a tap then returns to mainmenu.
		spt_test_main.levelnum = 25;
		Game.EndLastWave();
		play.Do("wait 8");
		Assert.Equal(1, PlayerPrefs.GetInt("compnormal"));
		Assert.Equal(0, PlayerPrefs.GetInt("datacanload"));
		Assert.Equal("picroom", Play.Scene);
		Assert.Contains("texture ending", GUI.drawn.Single());
		play.Do("tap 1 1", "wait 0.1");
		Assert.Equal("mainmenu", Play.Scene);
		Play.NoErrors();
	}
}
