/*
 * Drives a level through the host with chosen gun slots and perks, then checks each gun's
 * behaviour against clip counters, zombie hit points and spawned scene objects. Each test starts
 * from cleared prefs because the constructor runs before every test. Game.WithGuns loads the
 * level, Game.Spawn places zombies, and Game.AimAt turns a world point into a tap. Every test ends
 * by asserting that the engine logged no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GunTests
{
	public GunTests() { Play.NewPhone(); }

	/// <summary>
	/// Only active objects with exactly this name are counted, so pooled or disabled copies are
	/// left out.
	/// </summary>
	static int Count(string name) { return Engine.SceneObjects.Count(o => o.name == name && o.active); }

	[Fact]
	public void SniperOneShotATapAndPiercingWithItsPerk()
	{
		// Gun 4 goes in the first slot, and perks 2 and 21 are owned from the start.
		var play = Game.WithGuns(new[] { 4, 1, 0 }, 2, 21);
		spt_zombie near = Game.Spawn(2, 1, -7), far = Game.Spawn(2, 1, -9);
		play.Do("wait 0.05");
		int nearHp = near.hp, farHp = far.hp;
		// AimAt returns "tap x y"; Substring(4) keeps only the coordinates, so the same aim
		// becomes a press held for a second.
		play.Do("down " + Game.AimAt(near.transform.Find("bodybox").position).Substring(4), "wait 1", "up", "wait 0.5");
		// A full second of holding still spends a single round.
		Assert.Equal(4, spt_test_main.guncurclip[4]);
		Assert.Equal(nearHp - 180, near.hp);
		// The zombie behind is hit by the same bullet, for less damage than the first one.
		Assert.Equal(farHp - 135, far.hp);

		spt_zombie helmet = Game.Spawn(5, 2, 7);
		play.Do("wait 1");
		int helmetHp = helmet.hp;
		play.Do(Game.AimAt(helmet.transform.Find("helmbox").position + new Vector3(0, 0.1f, 0)), "wait 0.5");
		Assert.Equal(helmetHp - 90, helmet.hp);
		Play.NoErrors();
	}

	[Fact]
	public void M4FiresWhileHeldAndShotgunFiresPelletsThatWeaken()
	{
		var play = Game.WithGuns(new[] { 3, 6, 0 });
		play.Do("down 300 170", "wait 1", "up");
		// The range of 4 to 6 rounds, from a clip of 30, absorbs frame timing during the
		// one-second hold.
		Assert.InRange(30 - spt_test_main.guncurclip[3], 4, 6);
		play.Do("tap 289 298", "wait 0.5", "down 300 170");
		Assert.Equal(5, spt_test_main.guncurclip[6]);
		var pellets = Engine.SceneObjects.Where(o => o.name == "bullet(Clone)").Select(o => o.GetComponent<spt_bt>()).Where(b => b.bttype == 6).ToList();
		Assert.Equal(5, pellets.Count);
		Assert.Equal(1, Count("bulletap(Clone)"));
		play.Do("wait 0.1", "up");
		// Within 0.1 s of flight, every pellet has lost damage.
		Assert.All(pellets, p => Assert.True(p.damage < 30));
		Play.NoErrors();
	}

	[Fact]
	public void ShotgunReloadsShellByShellAndAShotCutsItShort()
	{
		var play = Game.WithGuns(new[] { 6, 1, 0 });
		// One round left means a single tap empties the clip and starts the reload.
		spt_test_main.guncurclip[6] = 1;
		play.Do("tap 300 170", "wait 0.1");
		Assert.Equal(0, spt_test_main.guncurclip[6]);
		Assert.True(Game.Ui.curreloadtime > 0);
		play.Do("wait 0.6");
		Assert.True(Game.Ui.curreloadtime > 0);
		int loaded = spt_test_main.guncurclip[6];
		// After 0.6 s the reload is still running and has added 1 to 3 shells, so shells load one
		// at a time.
		Assert.InRange(loaded, 1, 3);
		// A tap during the reload ends it with the shells loaded so far, and the next tap fires
		// from those.
		play.Do("tap 300 170", "wait 1");
		Assert.Equal(0, Game.Ui.curreloadtime);
		Assert.Equal(loaded, spt_test_main.guncurclip[6]);
		play.Do("tap 300 170");
		Assert.Equal(loaded - 1, spt_test_main.guncurclip[6]);
		Play.NoErrors();
	}

	[Fact]
	public void GrenadeIsHeldThenThrownAndItsBlastHurtsEachZombieOnce()
	{
		var play = Game.WithGuns(new[] { 5, 1, 0 });
		spt_zombie z = Game.Spawn(2, 1, -2.5f);
		z.changeorder(0);
		play.Do("wait 0.05");
		int hp = z.hp;
		play.Do(Game.AimAt(z.transform.Find("bodybox").position), "wait 0.1");
		GameObject grenade = GameObject.Find("grenade(Clone)");
		// While the grenade is held it stays parented to the player, and the count drops from 3 to
		// 2.
		Assert.Equal(Game.Main.mainplayer.transform, grenade.transform.parent);
		Assert.Equal(2, spt_test_main.guncurclip[5]);
		play.Do("wait 0.3");
		Assert.Null(grenade.transform.parent);
		// The zombie is at x -2.5, so the released grenade travels toward negative x.
		Assert.True(grenade.rigidbody.velocity.x < 0);
		play.Do("wait 3");
		// A single 150 is lost, even though the zombie has more than one hitbox.
		Assert.Equal(hp - 150, z.hp);
		Play.NoErrors();
	}

	[Fact]
	public void ChainsawBladeBurnsFuelAndCutsWhatIsNearOnTheSideItFaces()
	{
		var play = Game.WithGuns(new[] { 7, 1, 0 });
		spt_zombie west = Game.Spawn(2, 1, -0.5f), east = Game.Spawn(2, 2, 0.5f);
		west.changeorder(0);
		east.changeorder(0);
		play.Do("wait 0.05");
		int hp = west.hp;
		// The press at x 180 is left of the 240 centre of a 480-wide screen, so the blade faces
		// west.
		play.Do("down 180 170", "wait 0.5", "up");
		Assert.True(spt_test_main.guncurclip[7] < 50);
		Assert.True(west.hp < hp);
		Assert.Equal(hp, east.hp);
		Play.NoErrors();
	}

	[Fact]
	public void AGunWithNoAmmoLeftSwitchesToASlotWithSome()
	{
		var play = Game.WithGuns(new[] { 3, 1, 0 });
		// With an empty clip and no reserve, the tap cannot fire gun 3.
		spt_test_main.guncurclip[3] = 0;
		spt_test_main.gunammo[3] = 0;
		play.Do("tap 300 170");
		Assert.Equal(1, Game.Ui.guntype);
		Assert.Equal(1, Game.Ui.curgunindex);
		Play.NoErrors();
	}
}
