/*
 * End-to-end control tests. Each test feeds screen taps, holds, releases and waits through play.Do
 * as strings, with points on the 480 by 320 screen and y counted from the bottom. The checks then
 * read the textures, camera state, Time.timeScale and PlayerPrefs that result.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
	public ControlTests() { Play.NewPhone(); }

	/// <summary>
	/// Resume and Quit are pause-menu buttons, so they are sent only after Menu.
	/// </summary>
	const string Push = "tap 240 40", Menu = "tap 461 297", Resume = "tap 243 122", Quit = "tap 243 63";

	[Fact]
	public void PushKnocksBackZombiesAroundThePlayerThenWaits15Seconds()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		// near is 0.8 left of the start and far is 3.5 left. Only near is expected to get bepush,
		// and canpush is expected to start at 15.
		spt_zombie near = Game.Spawn(2, 1, -0.8f), far = Game.Spawn(2, 1, -3.5f);
		near.changeorder(0);
		far.changeorder(0);
		play.Do("wait 0.05", Push);
		Assert.True(near.bepush > 0);
		Assert.Equal(0, far.bepush);
		Assert.Equal(15, spt_interface.canpush, 1);
		play.Do("wait 1");
		Assert.Equal("push_waiting", GameObject.Find("pushbut").guiTexture.texture.name);
		near.bepush = 0;
		play.Do(Push);
		Assert.Equal(0, near.bepush);
		// Counting the 1 s wait, 15.5 s have passed, which is beyond the 15 s wait, so the button
		// is ready again.
		play.Do("wait 14.5");
		Assert.Equal("push_ready", GameObject.Find("pushbut").guiTexture.texture.name);
		Play.NoErrors();
	}

	[Fact]
	public void WalkingToAnEdgeArmsItsArrowAndANewTapTurnsToTheSideView()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		// Holding the left side for 2.5 s brings the player to x -4 and sets leftswap. The next
		// tap on that side, after the arrow shows, switches to the side view (camerapos 2).
		play.Do("down 40 40", "wait 2.5", "up");
		Assert.Equal(-4, Game.Main.mainplayer.transform.position.x);
		Assert.True(Game.Ui.leftswap);
		play.Do("wait 1");
		Assert.Equal("arrow_left_sideview", GameObject.Find("leftarrow").guiTexture.texture.name);
		play.Do("tap 40 40", "wait 1");
		Assert.Equal(2, Game.Ui.camerapos);
		Assert.Equal(2, Game.Main.camera_spt.followplayer);
		Assert.False(Game.Main.part_indoor.active);
		Assert.True(Game.Main.part_outdoor.active);
		play.Do("down 440 40", "wait 0.2", "up");
		Assert.Equal(1, Game.Ui.camerapos);
		Assert.True(Game.Main.part_indoor.active);
		Assert.False(Game.Main.part_outdoor.active);
		Play.NoErrors();
	}

	[Fact]
	public void SwapLayoutAimsWithTheFirePanelAndItsEdgesSwitchTheViewAtOnce()
	{
		PlayerPrefs.SetInt("swapcontrol", 1);
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		Assert.Null(GameObject.Find("leftarrow"));
		Assert.NotNull(GameObject.Find("swap_leftarrow"));
		play.Do("down 40 40", "wait 0.1");
		Assert.Equal("swap_left_flash", GameObject.Find("swap_leftarrow").guiTexture.texture.name);
		// In the swap layout, reaching the edge switches camerapos straight away, with no extra
		// tap on an arrow.
		play.Do("wait 2.5", "up");
		Assert.Equal(2, Game.Ui.camerapos);
		play.Do("down 120 40", "wait 0.1", "up");
		Assert.Equal(1, Game.Ui.camerapos);

		// A tap at the panel's right end turns the player (localScale.x -1) and fires one round (8
		// to 7). The star is expected at 60, its limit.
		play.Do("tap 470 70");
		Assert.Equal(-1, Game.Main.mainplayer.transform.localScale.x);
		Assert.Equal(7, spt_test_main.guncurclip[1]);
		Assert.Equal(60, GameObject.Find("swap_firestar").guiTexture.pixelInset.x, 2);
		Play.NoErrors();
	}

	[Fact]
	public void PauseStopsTimeResumeKeepsTheOldScaleAndQuitGivesExperience()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 });
		play.Do(Menu);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("texture pause_menu (x:0, y:0, w:480, h:320)", GUI.drawn);
		float wavetime = Game.Main.wavetime;
		play.Do("wait 1");
		Assert.Equal(wavetime, Game.Main.wavetime);
		play.Do(Resume);
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0.2f;
		// Resume restores the scale that was set before pausing, 0.2 here, not a fixed 1.
		play.Do(Menu, Resume);
		Assert.Equal(0.2f, Time.timeScale);
		Time.timeScale = 1;
		play.Do("tap 300 170", "wait 0.2", Menu);
		spt_test_main.shots[1] = 3;
		play.Do(Quit, "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, PlayerPrefs.GetInt("gunexp1"));
		Assert.Equal("mainmenu", Play.Scene);
		Play.NoErrors();
	}
}
