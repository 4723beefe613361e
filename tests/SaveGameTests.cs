/*
 * Saves a hard game, changes the mode and the new-game flag in memory, loads it back and checks
 * each saved field. All tests in the assembly share static game state and PlayerPrefs, which is
 * why the assembly turns off parallel test runs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveGameTests
{
	public SaveGameTests()
	{
		PlayerPrefs.UseFile(null);
	}

	[Fact]
	public void ResumedGameHoldsWhatWasSaved()
	{
		spt_test_main.hardmode = true;
		spt_test_main.startnewgame();
		// A new game marks nothing as loadable until it is saved.
		Assert.Equal(0, PlayerPrefs.GetInt("datacanload"));
		spt_test_main.levelnum = 4;
		spt_test_main.playermoney = 1234;
		spt_test_main.gunhave[3] = true;
		spt_test_main.gunslot[2] = 3;
		spt_test_main.guncurclip[3] = 7;
		spt_test_main.haveperk[10] = true;
		spt_test_main.savegame();

		// Both flags are set against the save, so the asserts below prove that loadgame overwrote
		// them.
		spt_test_main.hardmode = false;
		spt_test_main.newgame = true;
		spt_test_main.loadgame();
		Assert.False(spt_test_main.newgame);
		Assert.True(spt_test_main.hardmode);
		Assert.Equal(4, spt_test_main.levelnum);
		Assert.Equal(1234, spt_test_main.playermoney);
		// startnewgame gives slots 1 and 5, and the third slot came from the save.
		Assert.Equal(new[] { 1, 5, 3 }, spt_test_main.gunslot);
		Assert.True(spt_test_main.gunhave[3]);
		// The loaded clip goes back to the reserve: 100 + 7.
		Assert.Equal(107, spt_test_main.gunammo[3]);
		Assert.Equal(0, spt_test_main.guncurclip[3]);
		Assert.True(spt_test_main.haveperk[10]);
	}
}
