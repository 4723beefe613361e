/*
 * xUnit tests that call spt_interface and spt_test_main directly instead of running frames. The
 * constructor runs before each test and calls Play.NewPhone. The Touch helper feeds one touch into
 * dealcontrol, and the assertions read the aim, slot, pause and ammo fields it leaves. Statics
 * such as Time.timeScale and Screen size are put back by the tests that change them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlRuleTests
{
	public ControlRuleTests() { Play.NewPhone(); }

	/// <summary>
	/// needdealfire is cleared before the call, so afterwards it is true only if this touch was
	/// taken for firing.
	/// </summary>
	static void Touch(spt_interface ui, float x, float y, iPhoneTouchPhase phase = iPhoneTouchPhase.Began)
	{
		ui.touchPosition = new Vector2(x, y);
		ui.touchphase = phase;
		ui.firstfire = true;
		ui.needdealfire = false;
		ui.dealcontrol();
	}

	[Fact]
	public void DealcontrolClampsSteepAimAndGivesArrowsSlotsAndMenuTheTouchFirst()
	{
		Game.WithGuns(new[] { 1, 5, 0 });
		spt_interface ui = Game.Ui;
		Vector3 arm = Game.Main.maincamera.camera.WorldToScreenPoint(ui.armpoint.position);
		// An offset of (2, 10) from the arm's screen point is steeper than 45 degrees, and so is
		// (0, -5). Both are expected to leave gundir with equal x and y.
		Touch(ui, arm.x + 2, arm.y + 10);
		Assert.True(ui.needdealfire);
		Assert.Equal(ui.gundir.y, ui.gundir.x, 3);
		Touch(ui, arm.x, arm.y - 5);
		Assert.Equal(ui.gundir.y, ui.gundir.x, 3);

		Touch(ui, 40, 40);
		Assert.False(ui.needdealfire);
		Touch(ui, 200, 300);
		Assert.False(ui.needdealfire);
		Assert.Equal(0, ui.curgunindex);
		Touch(ui, 461, 297);
		Assert.True(ui.pausegame);
		// Pausing sets Time.timeScale to 0. Time is static, so it is reset here for the tests that
		// follow.
		Time.timeScale = 1;
	}

	[Fact]
	public void TheSwapFirePanelAimsFromItsCentreAndKeepsTheStarWithin60()
	{
		PlayerPrefs.SetInt("swapcontrol", 1);
		Game.WithGuns(new[] { 1, 5, 0 });
		spt_interface ui = Game.Ui;
		// With swapcontrol on, (420, 100) is expected to give gundir (30, 30) and a star inset of
		// 20. Later, (340, 70) is expected to aim left (firingdir 1) with the star at -60.
		Touch(ui, 420, 100);
		Assert.True(ui.needdealfire);
		Assert.Equal(new Vector2(30, 30), ui.gundir);
		Assert.Equal(20, ui.swapfirestar.guiTexture.pixelInset.x, 3);
		Touch(ui, 340, 70);
		Assert.Equal(1, ui.firingdir);
		Assert.Equal(-60, ui.swapfirestar.guiTexture.pixelInset.x, 3);
		Touch(ui, 200, 100);
		Assert.False(ui.needdealfire);
		Screen.width = 960;
		Screen.height = 640;
		// The finally block restores 480 by 320 even if the touch throws.
		try { Touch(ui, 740, 160); }
		finally { Screen.width = 480; Screen.height = 320; }
		Assert.Equal(1, ui.firingdir);
		Assert.Equal(new Vector2(-60, 20), ui.gundir);
	}

	[Fact]
	public void PreloadgunReturnsTheClipToTheReserveButTheShotgunKeepsItsShells()
	{
		Game.WithGuns(new[] { 3, 6, 0 });
		spt_interface ui = Game.Ui;
		// Returning a clip of 10 to 995 would make 1005, but 999 is expected. Gun 6 keeps its 3
		// shells and its reserve of 10.
		spt_test_main.guncurclip[3] = 10;
		spt_test_main.gunammo[3] = 995;
		ui.preloadgun();
		Assert.Equal(0, spt_test_main.guncurclip[3]);
		Assert.Equal(999, spt_test_main.gunammo[3]);
		Assert.Equal(ui.reloadtime, ui.curreloadtime);
		ui.changegun(6);
		spt_test_main.guncurclip[6] = 3;
		spt_test_main.gunammo[6] = 10;
		ui.preloadgun();
		Assert.Equal(3, spt_test_main.guncurclip[6]);
		Assert.Equal(10, spt_test_main.gunammo[6]);
	}

	[Fact]
	public void APiercingBulletHitsEachZombieOnce()
	{
		var play = Game.WithGuns(new[] { 1, 5, 0 }, 2);
		spt_zombie z = Game.Spawn(2, 1, -8);
		z.changeorder(0);
		play.Do("wait 0.05");
		int hp = z.hp;
		GameObject ap = (GameObject)Object.Instantiate(Resources.Load("Prefabs/bulletap"));
		// The bullet starts at x -5 and moves toward -x, so during the 0.5 s wait it reaches the
		// zombie at -8. hp must fall by exactly one hit of 40.
		ap.transform.position = new Vector3(-5, 1.1f, 0);
		spt_bt bt = ap.GetComponent<spt_bt>();
		bt.movedir = new Vector2(-15, 0);
		bt.damage = 40;
		bt.bttype = 4;
		play.Do("wait 0.5");
		Assert.Equal(hp - 40, z.hp);
		Play.NoErrors();
	}

	[Fact]
	public void CallspPlaysEffectsFromRingsOfFive()
	{
		Game.WithGuns(new[] { 1, 5, 0 });
		spt_test_main.small_blood_using = 0;
		for (int i = 0; i < 5; i++) spt_test_main.callsp(1, new Vector3(i, 1, 0), new Vector3(i - 1, 1, 0));
		Assert.Equal(0, spt_test_main.small_blood_using);
		var ring = Enumerable.Range(0, 5).Select(i => (spt_sp)spt_test_main.small_blood[i]).ToList();
		Assert.All(ring, b => Assert.True(b.gameObject.active || ((spt_sp)spt_test_main.small_blood2[ring.IndexOf(b)]).gameObject.active));
		// The second call for type 6 moves the single dogshock_spt object to the new point, x 2.
		spt_test_main.callsp(6, new Vector3(1, 1, 0), Vector3.zero);
		spt_test_main.callsp(6, new Vector3(2, 1, 0), Vector3.zero);
		Assert.Equal(2, spt_test_main.dogshock_spt.transform.position.x);
	}
}
