/*
 * Drives the legacy main menu scene with screen taps and checks the menu phase, the scene objects,
 * the printed sounds and scenes, and PlayerPrefs. Each tap constant is valid only in the phase
 * where its button is shown, so "wait 1" lets each panel finish moving before the next tap. Prefs
 * are cleared before each test, or set before the Play is built so the scene reads them on start.
 * One test keeps prefs in a temporary file across two program runs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	// Taps in screen pixels, origin bottom left, at the centre of each button of the menu scene.
	const string Title = "tap 240 160", NewGame = "tap 240 195", Resume = "tap 240 155", Options = "tap 240 115",
		Stats = "tap 240 75", Normal = "tap 240 195", Hard = "tap 240 155", Return = "tap 240 75",
		Sound = "tap 140 215", Music = "tap 340 215", Intro = "tap 140 165", Control = "tap 340 165",
		Credits = "tap 240 105", OptionReturn = "tap 240 55", StatReturn = "tap 370 30", StatReset = "tap 110 30";

	public MainMenuTests() { Play.NewPhone(); }

	/// <summary>
	/// The phases these tests reach are 2 for the main buttons, 3 after NEW GAME, 4 for options, 5
	/// for statistics and 6 for credits.
	/// </summary>
	static int Phase { get { return Play.Get<spt_mainmenu>("mainmenu").menuphase; } }

	[Fact]
	public void TitleGivesWayAndEachPanelOpensAndReturnsWithItsEffects()
	{
		var play = new Play();
		play.Do(Title, "wait 1");
		Assert.Equal(2, Phase);
		Assert.Null(GameObject.Find("tapcontinue"));
		Assert.Null(GameObject.Find("ver"));
		// The button group buts1 has slid in to x 0.
		Assert.Equal(0, GameObject.Find("buts1").transform.position.x);
		Assert.Contains("sound: pucha_snd", play.Printed);

		// Holding NEW GAME without releasing spawns the blood and push effects and starts the
		// screen shake; the phase changes only on release.
		play.Do("down 240 195");
		Assert.NotNull(GameObject.Find("titleblood(Clone)"));
		Assert.NotNull(GameObject.Find("titlepush(Clone)"));
		Assert.True(spt_titlebg.screenshake > 0);
		play.Do("up", "wait 1");
		Assert.Equal(3, Phase);
		play.Do(Return, "wait 1", Options);
		Assert.Equal(4, Phase);
		play.Do("wait 1", Credits);
		Assert.Equal(6, Phase);
		// The credits panel closes with the same button position as statistics.
		play.Do("wait 1", StatReturn, "wait 1", Options, "wait 1", OptionReturn);
		Assert.Equal(2, Phase);
		play.Do("wait 1", Stats);
		Assert.Equal(5, Phase);
		play.Do("wait 1", StatReturn);
		Assert.Equal(2, Phase);
		// Do returns the host's result for the last command, and escape makes it false, so the
		// program stops.
		Assert.False(play.Do("key escape"));
		Play.NoErrors();
	}

	[Fact]
	public void OptionsFlipTheirKeysAndPicturesAndOnlyUnmutingClicks()
	{
		var play = new Play();
		play.Do(Title, "wait 1", Options, "wait 1");
		// Split gives one more piece than the number of clicks; only differences between such
		// counts are compared, so the extra piece cancels out.
		int clicks = play.Printed.Split("pucha_snd").Length;
		play.Do(Sound);
		Assert.Equal(0, PlayerPrefs.GetInt("enablesound"));
		Assert.Equal("sound_off", GameObject.Find("option-sound").guiTexture.texture.name);
		// Muting plays no click, while unmuting below adds exactly one.
		Assert.Equal(clicks, play.Printed.Split("pucha_snd").Length);
		play.Do(Sound);
		Assert.Equal(1, PlayerPrefs.GetInt("enablesound"));
		Assert.Equal(clicks + 1, play.Printed.Split("pucha_snd").Length);
		// From the defaults, one tap each turns music and intro off and swaps the controls on.
		play.Do(Music, Intro, Control);
		Assert.Equal(0, PlayerPrefs.GetInt("enablemusic"));
		Assert.Equal(0, PlayerPrefs.GetInt("enableintro"));
		Assert.Equal(1, PlayerPrefs.GetInt("swapcontrol"));
		Assert.Equal("music_off", GameObject.Find("option-music").guiTexture.texture.name);
		Assert.Equal("intro_off", GameObject.Find("option-intro").guiTexture.texture.name);
		Assert.Equal("control_on", GameObject.Find("option-control").guiTexture.texture.name);
		Play.NoErrors();
	}

	[Fact]
	public void StatisticsShowThePrefsAndResetClearsEveryLabel()
	{
		// These are set before the Play is built so the statistics panel reads them when the scene
		// starts.
		PlayerPrefs.SetInt("totalkill", 7);
		PlayerPrefs.SetInt("totalheadshot", 3);
		PlayerPrefs.SetInt("totalmoneyearned", 500);
		PlayerPrefs.SetInt("totalmoneyspent", 200);
		PlayerPrefs.SetInt("normalrecord", 9000);
		PlayerPrefs.SetInt("hardrecord", 4000);
		PlayerPrefs.SetInt("gunexp3", 2600);
		PlayerPrefs.SetInt("comphard", 1);
		var play = new Play();
		play.Do(Title, "wait 1", Stats, "wait 1");
		string Text(string name) { return GameObject.Find(name).guiText.text; }
		Assert.Equal("7", Text("stat total kills"));
		// 3 / 7 = 0.42857, shown as 42.85%, so the rate is cut to two decimals, not rounded.
		Assert.Equal("42.85%", Text("stat headshot rate"));
		Assert.Equal("500", Text("stat money earned"));
		Assert.Equal("200", Text("stat money spent"));
		Assert.Equal("9000", Text("stat normal record"));
		Assert.Equal("4000", Text("stat hard record"));
		// 2600 experience on gun 3 reads Veteran, and zero reads Rookie.
		Assert.Equal("Veteran", Text("stat gun3 proficiency"));
		Assert.NotNull(GameObject.Find("completed hard"));
		// Only comphard is set, so only the hard completion mark appears.
		Assert.Null(GameObject.Find("completed normal"));

		play.Do(StatReset);
		// Reset closes the panel right away, yet the labels it rewrote can still be found.
		Assert.Equal(2, Phase);
		foreach (string label in new[] { "stat total kills", "stat money earned", "stat money spent", "stat normal record", "stat hard record" })
			Assert.Equal("0", Text(label));
		Assert.Equal("0%", Text("stat headshot rate"));
		Assert.Equal("Rookie", Text("stat gun3 proficiency"));
		Assert.Equal(0, PlayerPrefs.GetInt("gunexp3"));
		Play.NoErrors();
	}

	/// <summary>
	/// Normal and Hard share positions with NEW GAME and RESUME; in phase 3 those positions are the
	/// difficulty buttons.
	/// </summary>
	[Theory]
	[InlineData(Normal, false)]
	[InlineData(Hard, true)]
	public void NewGameSetsTheModeAndShowsTheStoryOnTheWayToTheGame(string difficulty, bool hard)
	{
		var play = new Play();
		play.Do(Title, "wait 1", NewGame, "wait 1", difficulty, "wait 0.1");
		Assert.Equal(hard, spt_test_main.hardmode);
		Assert.True(spt_test_main.newgame);
		Assert.Equal("picroom", Play.Scene);
		for (int pic = 0; pic <= 4; pic++)
		{
			// The picture manager shows story1 to story5 in turn, and each tap advances one
			// picture.
			Assert.Equal("story" + (pic + 1), Play.Get<spt_picmanager>("picmanager").pics[Play.Get<spt_picmanager>("picmanager").curpic].name);
			play.Do("tap 10 10");
		}
		play.Do("wait 0.1");
		// Only the output after picroom loaded is searched, so the loading scene must follow the
		// story.
		Assert.Contains("scene loaded: loading", play.Printed.Substring(play.Printed.IndexOf("scene loaded: picroom")));
		Assert.Equal(1, spt_mainmenu.needload);
		Play.NoErrors();
	}

	[Fact]
	public void ResumeLoadsTheSaveForTheShopAndWithoutOneStaysInTheMenu()
	{
		spt_test_main.hardmode = false;
		spt_test_main.startnewgame();
		// The save is made from a normal new game with hard mode switched on, so a resumed game
		// that is hard proves the mode came from the save.
		spt_test_main.hardmode = true;
		spt_test_main.levelnum = 6;
		spt_test_main.playermoney = 800;
		spt_test_main.savegame();
		var play = new Play();
		play.Do(Title, "wait 1", Resume);
		Assert.Equal(6, spt_test_main.levelnum);
		Assert.Equal(800, spt_test_main.playermoney);
		Assert.True(spt_test_main.hardmode);
		// needload 3 is the value that takes the loading scene to the upgrade shop.
		Assert.Equal(3, spt_mainmenu.needload);
		play.Do("wait 0.1");
		Assert.Equal("upgrade", Play.Scene);

		// Prefs are cleared, so no save exists and RESUME leaves the menu in phase 2.
		Play.NewPhone();
		play = new Play();
		play.Do(Title, "wait 1", Resume, "wait 0.1");
		Assert.Equal("mainmenu", Play.Scene);
		Assert.Equal(1, spt_mainmenu.needload);
		Assert.Equal(2, Phase);
		Play.NoErrors();
	}

	[Fact]
	public void PrefsOutliveTheProgramAndTheDefaultsAreWrittenOnce()
	{
		string file = Path.GetTempFileName();
		// Only a free name is kept, so the first run starts with no file and writes its defaults.
		File.Delete(file);
		var play = new Play(prefsFile: file);
		play.Do(Title, "wait 1", Options, "wait 1", Sound);
		PlayerPrefs.SetInt("totalkill", 12);
		Play.NewPhone();

		// The second run reads the same file; sound stays 0, so the defaults were not written
		// again over it.
		play = new Play(prefsFile: file);
		play.Do(Title, "wait 1", Stats, "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("enablesound"));
		Assert.Equal("12", GameObject.Find("stat total kills").guiText.text);
		File.Delete(file);
		Play.NoErrors();
	}
}
