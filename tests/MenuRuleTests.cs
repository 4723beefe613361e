/*
 * Calls spt_mainmenu members directly, outside the tap flow, to pin down its rules: rect scaling
 * with touch flipping, the tap text leaving, overlapping toggle rects, and the loading scene
 * waiting on needload.
 */
using UnityEngine;
using Xunit;

public class MenuRuleTests
{
	public MenuRuleTests() { Play.NewPhone(); }

	[Fact]
	public void IsInRectScalesTheDesignRectAndFlipsTheTouch()
	{
		new Play();
		spt_mainmenu menu = Play.Get<spt_mainmenu>("mainmenu");
		Screen.width = 960;
		Screen.height = 640;
		try
		{
			Rect r = new Rect(100, 50, 40, 20);
			// At 960x640 the design rect scales by 2 to x 200..280, y 100..140; touch y 530 flips
			// to 640 - 530 = 110, which is inside.
			Assert.True(menu.IsInRect(new Vector2(210, 640 - 110), r));
			Assert.False(menu.IsInRect(new Vector2(210, 110), r));
			// The scaled rect spans x 20..100, so x 110 misses.
			Assert.False(menu.IsInRect(new Vector2(110, 640 - 60), new Rect(10, 10, 40, 20)));
		}
		finally
		{
			Screen.width = 480;
			Screen.height = 320;
		}
	}

	[Fact]
	public void ChangephaseSendsTheTapTextAwayOnlyFromTitleToMenu()
	{
		new Play();
		spt_mainmenu menu = Play.Get<spt_mainmenu>("mainmenu");
		// Only the change from phase 1 to phase 2 sets the tap text's speed to 4; phases 1 to 3
		// and 4 to 2 leave it at 0.
		menu.menuphase = 1;
		menu.changephase(3);
		Assert.Equal(0, menu.tapwenzi.flyingspeed);
		menu.menuphase = 4;
		menu.changephase(2);
		Assert.Equal(0, menu.tapwenzi.flyingspeed);
		menu.menuphase = 1;
		menu.changephase(2);
		Assert.Equal(4, menu.tapwenzi.flyingspeed);
	}

	[Fact]
	public void OverlappingOptionRectsEachRun()
	{
		var play = new Play();
		play.Do("tap 240 160", "wait 1", "tap 240 115", "wait 1");
		spt_mainmenu menu = Play.Get<spt_mainmenu>("mainmenu");
		// With both rects equal, one tap must flip both prefs, so the checks do not stop at the
		// first match.
		menu.MUSIC_TOG_RECT = menu.SOUND_TOG_RECT;
		play.Do("tap 140 215");
		Assert.Equal(0, PlayerPrefs.GetInt("enablesound"));
		Assert.Equal(0, PlayerPrefs.GetInt("enablemusic"));
		Play.NoErrors();
	}

	[Fact]
	public void LoadingStaysWhileNeedloadIsZero()
	{
		var play = new Play();
		Application.LoadLevel("loading");
		play.Do("wait 0.02");
		int before = play.Printed.Length;
		spt_mainmenu.needload = 0;
		play.Do("wait 0.02");
		// While needload is 0, the loading scene prints no further scene line.
		Assert.DoesNotContain("scene", play.Printed.Substring(before));
	}
}
