/*
 * Whole-game tests. Each starts a level through Game.NewGame or a saved game, then drives it with
 * play.Do commands over simulated time. The checks cover what is in Engine.SceneObjects, the
 * spt_test_main statics, the drawn GUI and the saved PlayerPrefs. Game.WaitUntil runs the game
 * until a condition holds or its limit passes. Each test ends with Play.NoErrors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests() { Play.NewPhone(); }

	/// <summary>
	/// Holds on the lower left and lower right of the screen, which walk the player.
	/// </summary>
	static string Left = "down 40 40", Right = "down 440 40";

	[Fact]
	public void WavesComeFromBothSidesBreakTheDoorsGetInAndFight()
	{
		var play = Game.NewGame();
		spt_test_main main = Game.Main;
		Assert.True(main.camera_spt.wavenum.active);
		Assert.Equal("WAVE 1", main.camera_spt.wavenum.guiText.text);
		Assert.True(main.westenemytip.flash && main.eastenemytip.flash);
		play.Do("wait 3.2");
		Assert.False(main.camera_spt.wavenum.active);
		// Zombies with order 0 are excluded. Order 1 comes from the west beyond x -6, and order 2
		// from the east beyond x 6.
		var zombies = Engine.SceneObjects.Select(o => o.GetComponent<spt_zombie>()).Where(z => z != null && z.order != 0).ToList();
		Assert.Contains(zombies, z => z.order == 1 && z.transform.position.x < -6);
		Assert.Contains(zombies, z => z.order == 2 && z.transform.position.x > 6);
		play.Do("wait 3");
		Assert.False(main.westenemytip.flash);
		Game.WaitUntil(play, () => spt_test_main.backdoorhp <= 80, 40);
		// The back door's texture offset follows its hp: 0.25 at 80 or less, and 0.75 once it is
		// broken.
		Assert.Equal(new Vector2(0.25f, 0), main.backdoor.renderer.material.GetTextureOffset("_MainTex"));
		Game.WaitUntil(play, () => spt_test_main.backdoorhp <= 0, 40);
		Assert.Equal(new Vector2(0.75f, 0), main.backdoor.renderer.material.GetTextureOffset("_MainTex"));
		// They wait inside until every zombie still needed is in (or ten are), then come one by one.
		Game.WaitUntil(play, () => zombies.Any(z => z != null && z.order >= 5), 120);
		Game.WaitUntil(play, () => spt_test_main.playerhp < spt_test_main.playerhpmax, 30);
		Assert.True(main.eye_spt.warninglevel > 0);
		// Damage is expected to narrow the life bar below 84 and to raise the eye's warning level.
		Assert.True(main.interyourface_spt.LIFEBAR.pixelInset.width < 84);
		Play.NoErrors();
	}

	[Fact]
	public void WalkAimFireReloadAndSwitchGuns()
	{
		var play = Game.NewGame();
		GameObject player = Game.Main.mainplayer;
		play.Do(Left, "wait 0.5", "up");
		Assert.True(player.transform.position.x < -0.9f);
		Assert.Equal(1, player.transform.localScale.x);
		Assert.True(player.animation["walk"].speed > 0);
		play.Do(Right, "wait 1", "up");
		Assert.True(player.transform.position.x > 0.9f);
		Assert.Equal(-1, player.transform.localScale.x);

		play.Do("tap 300 170");
		// One tap fires one round of the 8 in the clip, and the HUD shows "7/999".
		Assert.Equal(7, spt_test_main.guncurclip[1]);
		Assert.Equal("7/999", Game.Main.guninfo[0].text);
		Assert.Single(Engine.SceneObjects, o => o.name == "bullet(Clone)");
		// Holding fire for 0.5 s is expected to fire only once more with this gun.
		play.Do("wait 0.2", "down 300 170", "wait 0.5", "up");
		Assert.Equal(6, spt_test_main.guncurclip[1]);
		for (int i = 0; i < 6; i++) play.Do("wait 0.2", "tap 300 170");
		Assert.Equal(0, spt_test_main.guncurclip[1]);
		// A tap with an empty clip starts the reload, and 1.1 s later the clip is back at 8.
		play.Do("wait 0.2", "tap 300 170");
		Assert.True(Game.Ui.curreloadtime > 0);
		play.Do("wait 1.1");
		Assert.Equal(8, spt_test_main.guncurclip[1]);

		// The second slot holds gun 5, and its icon switches to the glow texture.
		play.Do("tap 289 298");
		Assert.Equal(5, Game.Ui.guntype);
		Assert.Equal("lei_icon_glow", GameObject.Find("gunicon2").guiTexture.texture.name);
		Play.NoErrors();
	}

	[Fact]
	public void TheUziFiresWhileHeld()
	{
		spt_test_main.hardmode = false;
		spt_test_main.startnewgame();
		spt_test_main.gunhave[2] = true;
		spt_test_main.gunslot[2] = 2;
		spt_test_main.savegame();
		var play = new Play();
		// The save puts gun 2 in slot 2. The menu is tapped, needload is set, and the loading
		// scene is opened, so the level starts from the save.
		play.Do("tap 240 160", "wait 0.5", "tap 240 155", "wait 0.2");
		spt_mainmenu.needload = 1;
		Application.LoadLevel("loading");
		play.Do("wait 0.1", "tap 377 298");
		Assert.Equal(2, Game.Ui.guntype);
		int before = spt_test_main.guncurclip[2];
		play.Do("down 300 170", "wait 1", "up");
		// Holding fire for 1 s is expected to use 5 to 8 rounds.
		Assert.InRange(before - spt_test_main.guncurclip[2], 5, 8);
		Play.NoErrors();
	}

	[Fact]
	public void BulletsHitHeadsBodiesAndHelmetsAndKillsPayOnce()
	{
		var play = Game.NewGame();
		spt_test_main.haveperk[2] = true;
		spt_zombie z = Game.Spawn(3, 1, -8);
		play.Do("wait 0.05");
		int hp = z.hp;
		play.Do(Game.AimAt(z.transform.Find("bodybox").position), "wait 0.6");
		// A body hit takes 10. The following head hit takes 20 more, so hp is 30 below the start.
		Assert.Equal(hp - 10, z.hp);
		Assert.Contains(Engine.SceneObjects, o => o.name == "shell_handgun(Clone)" && o.active);
		Assert.Contains(Engine.SceneObjects, o => o.name.StartsWith("blood_small") && o.active);
		play.Do(Game.AimAt(z.transform.Find("headbox").position), "wait 0.6");
		Assert.Equal(hp - 30, z.hp);
		while (z.hp > 0) play.Do(Game.AimAt(z.transform.Find("headbox").position), "wait 0.6");
		Assert.Equal(0, z.order);
		Assert.Equal(1, spt_test_main.thislevelkill);
		Assert.Equal(1, spt_test_main.thislevelheadshot);
		Assert.InRange(spt_test_main.playermoney, 32, 48);
		Assert.Contains(Engine.SceneObjects, o => o.name == "headmeat(Clone)");

		spt_zombie helmet = Game.Spawn(5, 1, -8);
		play.Do("wait 0.05");
		hp = helmet.hp;
		play.Do(Game.AimAt(helmet.transform.Find("helmbox").position), "wait 0.6");
		// A helmet hit takes only 5 and plays the ding sound.
		Assert.Equal(hp - 5, helmet.hp);
		Assert.Contains("sound: sound_ding", play.Printed);
		Play.NoErrors();
	}

	[Fact]
	public void VictorySavesTheNextLevelAndGoesToTheShop()
	{
		var play = Game.NewGame();
		Game.EndLastWave();
		play.Do("wait 0.1");
		// Right after the last wave, time runs at 0.2. After 7.5 s it is back at 1, with level 2
		// saved and the shop scene open.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(Game.Main.dayclear.gameObject.active);
		play.Do("wait 7.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("levelnum"));
		Assert.Equal(1, PlayerPrefs.GetInt("datacanload"));
		Assert.True(PlayerPrefs.GetInt("thisgamescore") > 0);
		Assert.Equal("upgrade", Play.Scene);
		Play.NoErrors();
	}

	[Fact]
	public void DeathSavesTheSameLevelShowsGameOverThenTheShop()
	{
		var play = Game.NewGame();
		spt_test_main.playerhp = 0;
		play.Do("wait 6");
		Assert.Equal(1, PlayerPrefs.GetInt("levelnum"));
		Assert.Equal(1, PlayerPrefs.GetInt("thisgamedeath"));
		Assert.Equal("picroom", Play.Scene);
		// After death, the level number stays 1, and the picroom scene draws the gameover texture
		// as its only item. Any tap then leads to the shop.
		Assert.Contains("texture gameover", GUI.drawn.Single());
		play.Do("tap 1 1", "wait 0.1");
		Assert.Equal("upgrade", Play.Scene);
		Play.NoErrors();
	}
}
