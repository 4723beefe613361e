/*
 * Rule tests on spt_zombie, spt_test_main and spt_interface methods. They are called directly, and
 * the numbers they leave in fields and PlayerPrefs are checked. The statics carry over between
 * tests, so each test sets what it reads.
 */
using UnityEngine;
using Xunit;

public class GameRuleTests
{
	public GameRuleTests() { Play.NewPhone(); }

	[Fact]
	public void BehitPerDamageType()
	{
		Game.NewGame();
		spt_zombie z = Game.Spawn(2, 1, -10);
		z.hp = 1000;
		// From the asserted values for behit(damage, push, type), type 1 takes 20 hp for 10 damage
		// and sets bepush to 50. Type 2 takes 10 and moves bepush from 50 to 150. Type 3 takes 5
		// and gives 50.
		z.behit(10, 100, 1);
		Assert.Equal(980, z.hp);
		Assert.Equal(50, z.bepush);
		z.behit(10, 200, 2);
		Assert.Equal(970, z.hp);
		Assert.Equal(150, z.bepush);
		z.bepush = 0;
		z.behit(10, 100, 3);
		Assert.Equal(965, z.hp);
		Assert.Equal(50, z.bepush);
		z.behit(10, 500, 5);
		Assert.Equal(220, z.bepush);
		z.order = 9;
		z.behit(1, 100, 2);
		Assert.Equal(35, z.bepush);
	}

	[Fact]
	public void TheKillRewardIsPaidOnce()
	{
		Game.NewGame();
		spt_zombie z = Game.Spawn(1, 1, -10);
		int needkill = spt_test_main.needkill;
		z.hp = 5;
		// The second hit lands on a zombie already at hp 0 and must change neither the money,
		// needkill nor thislevelkill.
		z.behit(10, 0, 2);
		int money = spt_test_main.playermoney;
		Assert.True(money > 0);
		z.behit(10, 0, 2);
		Assert.Equal(money, spt_test_main.playermoney);
		Assert.Equal(needkill - 1, spt_test_main.needkill);
		Assert.Equal(1, spt_test_main.thislevelkill);
	}

	[Fact]
	public void DamagedoorStopsOneHitBelowZero()
	{
		var play = Game.NewGame();
		spt_test_main.backdoorhp = 3;
		// 3 - 5 = -2. Once the door is below zero, a further call leaves it there, and the front
		// door stays at 100.
		Game.Main.damagedoor(1, 5);
		Assert.Equal(-2, spt_test_main.backdoorhp);
		Game.Main.damagedoor(1, 5);
		Assert.Equal(-2, spt_test_main.backdoorhp);
		Assert.Contains("sound: sound_doorcrush", play.Printed);
		Assert.Equal(100, spt_test_main.frontdoorhp);
	}

	[Fact]
	public void LoadwaveAddsToWhatIsLeftAndHardModeScales()
	{
		Game.NewGame(hard: true);
		spt_test_main main = Game.Main;
		// Wave 0 of 2 + 2 became 2 + 2 again: (int)(2 * 1.2) = 2; its rate 3 became 2.55.
		Assert.Equal(2.55f, main.backenemyrate, 3);
		main.backenemynum = 1;
		int needkill = spt_test_main.needkill;
		main.leveldata_spt.backnum[1] = 5;
		// In hard mode, (int)(5 * 1.2) = 6 is added to the 1 left. needkill also gains the other
		// side's 2, and wave 1 picks backwave2.
		main.loadwave(1);
		Assert.Equal(1 + 6, main.backenemynum);
		Assert.Equal(needkill + 6 + 2, spt_test_main.needkill);
		Assert.Equal(main.leveldata_spt.backwave2, main.backenemyarray);
	}

	[Fact]
	public void AddexpCapsAndAddscoreWeighsDeathsAndMode()
	{
		spt_test_main.shots = new int[8];
		spt_test_main.shots[3] = 500;
		PlayerPrefs.SetInt("gunexp3", 9800);
		spt_test_main.thislevelkill = 10;
		spt_test_main.thislevelheadshot = 5;
		spt_test_main.playermoney = 300;
		spt_test_main.thislevelbeginmoney = 100;
		// 9800 + 500 would be 10300, but 10001 is expected. Money earned is 300 - 100 = 200.
		spt_test_main.addexp();
		Assert.Equal(10001, PlayerPrefs.GetInt("gunexp3"));
		Assert.Equal(0, spt_test_main.shots[3]);
		Assert.Equal(10, PlayerPrefs.GetInt("totalkill"));
		Assert.Equal(200, PlayerPrefs.GetInt("totalmoneyearned"));

		spt_test_main.playerhp = spt_test_main.playerhpmax = 250;
		spt_test_main.frontdoorhp = spt_test_main.backdoorhp = 100;
		spt_test_main.levelnum = 5;
		spt_test_main.hardmode = false;
		spt_test_main.addscore();
		// The same hp, doors and level give 6909 in normal mode. In hard mode with 2 deaths, 11192
		// is expected.
		Assert.Equal(6909, PlayerPrefs.GetInt("thisgamescore"));
		Assert.Equal(6909, PlayerPrefs.GetInt("normalrecord"));
		PlayerPrefs.SetInt("thisgamescore", 0);
		PlayerPrefs.SetInt("thisgamedeath", 2);
		spt_test_main.hardmode = true;
		spt_test_main.addscore();
		Assert.Equal(11192, PlayerPrefs.GetInt("thisgamescore"));
		Assert.Equal(11192, PlayerPrefs.GetInt("hardrecord"));
		spt_test_main.hardmode = false;
	}

	[Fact]
	public void ReloadgunRefillsFromTheReserveAndKeeps999Guns()
	{
		Game.NewGame();
		spt_interface ui = Game.Ui;
		spt_test_main.guncurclip[3] = 5;
		spt_test_main.gunammo[3] = 4;
		// A reserve of 4 only partly fills the clip (5 + 4 = 9). With 100 in reserve, the clip
		// reaches 30 and takes 20.
		ui.reloadgun(3);
		Assert.Equal(9, spt_test_main.guncurclip[3]);
		Assert.Equal(0, spt_test_main.gunammo[3]);
		spt_test_main.guncurclip[3] = 10;
		spt_test_main.gunammo[3] = 100;
		ui.reloadgun(3);
		Assert.Equal(30, spt_test_main.guncurclip[3]);
		Assert.Equal(80, spt_test_main.gunammo[3]);
		spt_test_main.gunammo[1] = 0;
		// Gun 1 refills to 999 and a clip of 8. Perk 9 does the same for gun 2, with a clip of 32.
		ui.reloadgun(1);
		Assert.Equal(999, spt_test_main.gunammo[1]);
		Assert.Equal(8, spt_test_main.guncurclip[1]);
		spt_test_main.haveperk[9] = true;
		spt_test_main.gunammo[2] = 3;
		ui.reloadgun(2);
		Assert.Equal(999, spt_test_main.gunammo[2]);
		Assert.Equal(32, spt_test_main.guncurclip[2]);
	}
}
