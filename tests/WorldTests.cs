/*
 * Runs the game's text commands through Run (loading, keys, touches, drags, hits, calls and
 * waits), then checks the objects it finds by name. The constructor loads Mission1, and xUnit
 * builds a new instance for every test. At reads an object's world position, and Near compares a
 * value within 0.05 either way. Mission1.KilledSoldier and TranslateSoldier.EscabeTime are static,
 * so tests read them directly rather than through an object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What moves in a mission: the zoom, the look, hits, soldiers, vehicles and the SWAT unit.
public class WorldTests : Game
{
	public WorldTests()
	{
		Run("load Mission1");
	}

	static Vector3 At(string name)
	{
		return Find(name).transform.position;
	}

	/// <summary>
	/// The 0.05 tolerance allows for values stepped frame by frame: an expected 1 accepts anything
	/// from 0.95 to 1.05.
	/// </summary>
	static void Near(float expected, float actual)
	{
		Assert.InRange(actual, expected - 0.05f, expected + 0.05f);
	}

	[Fact]
	public void KeysZAndXZoomOnceTheBriefingIsClosed()
	{
		// Pressing z before the briefing is closed leaves cam2 off. Zoom only works after
		// CloseWtsMission_Button.
		Run("key z");
		Assert.False(Get<Camera>("cam2").enabled);
		Run("call ButtonsManager CloseWtsMission_Button", "key z");
		Assert.True(Get<Camera>("cam2").enabled);
		Assert.True(Find("SniperScreen").activeSelf);
		Assert.False(Find("GunBody").activeSelf);
		Assert.Equal("BreathZoom", Get<Animation>("Me").clip);
		Run("key x");
		Assert.False(Get<Camera>("cam2").enabled);
		Assert.True(Get<Camera>("cam1").enabled);
		Assert.False(Find("SniperScreen").activeSelf);
		Assert.True(Find("GunBody").activeSelf);
		Assert.Equal("Breathing", Get<Animation>("Me").clip);
	}

	[Fact]
	public void ZoomButtonsShowAfterTheBriefingAndZoomOnATouch()
	{
		// Before the briefing closes, the zoom button is hidden and touching it does not zoom.
		Run("touch ZoomInTex");
		Assert.False(Get<GUITexture>("ZoomInTex").enabled);
		Assert.False(Find("SniperScreen").activeSelf);
		Run("call ButtonsManager CloseWtsMission_Button", "touch ZoomInTex");
		Assert.True(Get<GUITexture>("ZoomInTex").enabled);
		Assert.True(Get<Camera>("cam2").enabled);
		Run("touch ZoomOutTex");
		Assert.False(Get<Camera>("cam2").enabled);
		Assert.True(Find("GunBody").activeSelf);
	}

	[Fact]
	public void DragTurnsTheViewAndTheSliderSetsItsSpeed()
	{
		// Without a sensitivity set, a drag leaves the yaw at 0.
		Run("drag 10 0");
		Assert.Equal(0, Find("Me").transform.localEulerAngles.y);
		Run("call Me NewSensitivity 5", "drag 10 -20");
		// 10 pixels x 5 x 0.02 s make 1 degree; -20 the other way make -2.
		Near(1, Find("Me").transform.localEulerAngles.y);
		// A pitch of -2 degrees reads as 358, because Euler angles are reported from 0 to 360.
		Near(358, Find("Me").transform.localEulerAngles.x);
		Assert.Equal(new Vector3(-20, 20, 0), At("u"));
	}

	[Fact]
	public void ASoldierHitByItsMissionsShellFallsOnceAndIsGone()
	{
		Run("hit Soldier1 SomeThing");
		Assert.Equal(0, Mission1.KilledSoldier);
		// Two hits with the L1-TALQA tag give one death sound and a count of 1, so the second hit
		// is ignored.
		Assert.Equal(new[] { "sound DeathSound" }, Run("hit Soldier1 L1-TALQA", "hit Soldier1 L1-TALQA"));
		Assert.Equal(1, Mission1.KilledSoldier);
		Assert.Equal(RigidbodyConstraints.FreezeRotationY, Get<Rigidbody>("Soldier1").constraints);
		Assert.Equal("Dead", Get<Animation>("Soldier1").clip);
		Assert.False(Get<Animator>("Soldier1").enabled);
		// The body is removed at 6 s: it is still there at 5.9 s and gone 0.1 s later.
		Run("wait 5.9");
		Assert.NotNull(Find("Soldier1"));
		Run("wait 0.1");
		Assert.Null(Find("Soldier1"));
	}

	[Fact]
	public void ABulletLeavesBloodOrDustAndEndsOnlyOnItsFourTags()
	{
		Run("call ButtonsManager CloseWtsMission_Button", "key left ctrl", "hit Bullet(Clone) SomeThing");
		// A hit by an object with another tag leaves the bullet in place.
		Assert.NotNull(Find("Bullet(Clone)"));
		Run("hit Bullet(Clone) soldier");
		Assert.Null(Find("Bullet(Clone)"));
		Assert.NotNull(Find("Blood(Clone)"));
		Run("wait 1.5", "key left ctrl", "hit Bullet(Clone) Terrain");
		Assert.Null(Find("Bullet(Clone)"));
		Assert.NotNull(Find("Dust(Clone)"));
		foreach (string wall in new[] { "Tank-T90", "Jedar" })
		{
			Run("wait 1.5", "key left ctrl", "hit Bullet(Clone) " + wall);
			Assert.Null(Find("Bullet(Clone)"));
		}
		// Only the soldier hit left blood. Terrain left dust, and the two walls left neither.
		Assert.Single(Engine.Objects, o => o.name == "Blood(Clone)");
	}

	[Fact]
	public void SoldiersWalkBackAwayFromAHitAndRunOnceTimeIsUp()
	{
		Vector3 start = At("Soldier5");
		Run("wait 1");
		// Before any hit, the soldier walks +1 on z each second.
		Near(start.z + 1, At("Soldier5").z);
		// Back at 4 a second for 2 s, then turning at 30 degrees a second as well until 5 s.
		Run("hit Soldier5 Jedar", "wait 1.96");
		// Expected z is start + 1 - 7.92, that is start - 6.92.
		Near(start.z + 1 - 4 * 1.98f, At("Soldier5").z);
		Assert.Equal(0, Find("Soldier5").transform.eulerAngles.y);
		Run("wait 3.1");
		// Turning runs from 2 s to 5 s after the hit: 3 s at 30 degrees a second gives 90.
		Assert.InRange(Find("Soldier5").transform.eulerAngles.y, 89, 91);
		Run("call ButtonsManager CloseWtsMission_Button", "wait 55");
		// After the briefing closes and 55 s pass, EscabeTime is set.
		Assert.True(TranslateSoldier.EscabeTime);
		// Each soldier turns toward its target, the origin, and runs there.
		Assert.True(At("Soldier1").z < start.z - 50);
	}

	[Fact]
	public void VehiclesKeepTheirRules()
	{
		Vector3 jeep = At("TranslateJeep");
		Run("enter TranslateJeep park3", "wait 1");
		// A jeep that enters park3 stays where it was.
		Assert.Equal(jeep, At("TranslateJeep"));
		Find("TranslateTankT90").transform.position = Vector3.zero;
		Find("TranslateTankT90").transform.eulerAngles = new Vector3(0, 0, 30);
		Run("wait 0.02");
		// A tank placed at the origin with a 30 degree roll is lifted to y 7.2 and its roll reset
		// to 0. It moves 10 a second on z, so 0.2 after one 0.02 s step.
		Assert.Equal(7.2f, At("TranslateTankT90").y);
		Assert.Equal(0, Find("TranslateTankT90").transform.eulerAngles.z, 2);
		Near(10 * 0.02f, At("TranslateTankT90").z);
	}

	[Fact]
	public void WalkersTurnersAndTheCannonMove()
	{
		Find("swatMove").transform.position = new Vector3(0, 9, 0);
		Run("hit swatMove Tent");
		// Hitting Tent sets y from 9 to 2.5 and sets SoldierTasadom. The flag is still true at
		// 3.96 s and false at 3.98 s.
		Assert.Equal(2.5f, At("swatMove").y);
		Assert.True(Get<Animator>("swatMove").GetBool("SoldierTasadom"));
		Run("wait 3.96");
		Assert.True(Get<Animator>("swatMove").GetBool("SoldierTasadom"));
		Run("wait 0.02");
		Assert.False(Get<Animator>("swatMove").GetBool("SoldierTasadom"));
		// Everything has run 4 s: walk goes 1 a second, enemyattack faces Me, the cannon eases on.
		Near(4, At("walk").z);
		Near(270, Find("enemyattack").transform.eulerAngles.y);
		Assert.InRange(Get<madfa3>("madfa3").v3Current.x, 1, 2024);
	}

	[Fact]
	public void TheSwatUnitChasesAndFiresAtMostOnceASecondInRange()
	{
		Run("wait 2");
		// After 2 s, SwatAttack has moved below z 300 and fired no shell.
		Assert.True(At("SwatAttack").z < 300);
		Assert.DoesNotContain(Engine.Objects, o => o.name == "qazifaPrefab(Clone)");
		// At z 200, 3 s of waiting gives 3 or 4 shells, and the first is pushed toward -z with a
		// force beyond -5000.
		Find("SwatAttack").transform.position = new Vector3(0, 0, 200);
		Run("wait 3");
		GameObject[] shells = Engine.Objects.Where(o => o.name == "qazifaPrefab(Clone)").ToArray();
		Assert.InRange(shells.Length, 3, 4);
		Assert.True(shells[0].GetComponent<Rigidbody>().force.z < -5000);
	}
}
