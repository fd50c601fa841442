/*
 * Checks the special weapons, the ship's attached parts and the enemies' movement and effects in a
 * battle without waves. Each test spawns what it needs through Play.Spawn or Play.Target, steps
 * frames, and reads positions, angles, colours and which objects exist.
 */
using UnityEngine;
using Xunit;

// The special weapons, the ship's parts and the enemies' movers and effects, as the battle runs them.
public class EffectTests
{
	/// <summary>
	/// Each weapon from 1 to 12 is tried alone. The ship has hp to spare, its fire points and side
	/// gun are off, and the target's hp is raised after its first frame, so any loss comes from the
	/// weapon.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	[InlineData(10)]
	[InlineData(11)]
	[InlineData(12)]
	public void EachSpecialWeaponHurtsAnEnemyAheadAndIsGoneAfterItsTime(int weapon) {
		Play.Battle(false);
		G_V_C.CharacterHp = 100;
		for (int n = 1; n <= 6; n++) Play.Find("firePoint" + n).SetActive(false);
		Play.Find("sideGun").SetActive(false);
		UnitStateProperty enemy = Play.Target(0, 1.5f);
		Play.Frame();
		enemy.hp = 100000;
		G_V_C.equiment2Lv = weapon;
		G_V_C.skillTime = 20;
		// Spawned copies take the prefab's name plus "(Clone)", so this is the name the weapon's
		// object has.
		string name = Play.Ship.GetComponent<SkillController>().skillsObj[weapon - 1].name + "(Clone)";
		Engine.Press(360, 640);
		Play.Frame();
		Assert.True(Play.Exists(name));
		Play.Run(3);
		Engine.Release();
		Assert.True(enemy.hp < 100000);
		Assert.True(Play.Until(() => !Play.Exists(name), 7));
	}

	[Fact]
	public void ADroneWithoutItsLeaderStaysWhereItIs() {
		Play.Battle(false);
		Play.Spawn(Play.Ship.GetComponent<SkillController>().skillsObj[4], new Vector3(0, -2, 0));
		Transform drone = Play.Find("drone").transform;
		// With its target cleared, the drone keeps its position through half a second.
		drone.GetComponent<zhuizong>().target = null;
		Vector3 at = drone.position;
		Play.Run(0.5f);
		Assert.Equal(at, drone.position);
	}

	[Fact]
	public void TheShipCarriesItsFlamesTrailShieldMagnetAndBlinkingGlow() {
		Play.Battle(false);
		Transform ship = Play.Ship.transform;
		GameObject back = Play.Find("backFlame(Clone)");
		Assert.Equal(ship, back.transform.parent);
		Assert.Equal(90, back.transform.localEulerAngles.x, 1);
		Assert.Equal(ship, Play.Find("flame(Clone)").transform.parent);
		Assert.True(Play.Find("trail1").activeSelf);
		Assert.False(Play.Find("trail2").activeSelf);
		Assert.Equal(3, Play.Get<SpriteRenderer>("trail1").sortingOrder);
		Assert.False(Play.Find("shield").activeSelf);
		Assert.False(Play.Find("magnet").activeSelf);
		// Within one frame, hp 2 turns the shield on and isCitie turns the magnet on. Meanwhile
		// the glow blinks its alpha between 0.5 and 1.
		G_V_C.CharacterHp = 2;
		G_V_C.isCitie = true;
		Play.Frame();
		Assert.True(Play.Find("shield").activeSelf);
		Assert.True(Play.Find("magnet").activeSelf);
		SpriteRenderer glow = Play.Get<SpriteRenderer>("light");
		Assert.True(Play.Until(() => glow.color.a == 0.5f, 0.2f));
		Assert.True(Play.Until(() => glow.color.a == 1, 0.2f));
		Assert.Equal(0.7f, glow.color.b);
	}

	[Fact]
	public void EnemiesMoveDownFireOnceAndTheGunshipsTurretTurnsToTheShip() {
		Play.Battle(false);
		GameObject fighter = Play.Spawn(Play.Spawner.enemySmall[0], new Vector3(1, 4, 0));
		Play.Spawn(Play.Spawner.enemyMid[0], new Vector3(-2, 4, 0));
		Play.Run(1);
		// Spawned at y 4, the fighter is at 2.3 to 2.4 after a second, and nothing has fired yet.
		// The turret's up points from the ship toward the turret.
		Assert.InRange(fighter.transform.position.y, 2.3f, 2.4f);
		Assert.Equal(0, Play.Count("EnemyBullets"));
		Vector3 away = (Play.Find("turret").transform.position - Play.Ship.transform.position).normalized;
		Assert.InRange(Vector3.Distance(away, Play.Find("turret").transform.up), 0, 0.05f);
		Play.Run(1.1f);
		Assert.Equal(2, Play.Count("EnemyBullets"));
		// By 2.1 s two enemy shots are out and the fighter has no firing child left. A shot then
		// falls about 2.5 units a second.
		Assert.Empty(fighter.GetComponentsInChildren<DestroyCreat>());
		GameObject shot = Play.Tagged("EnemyBullets")[0];
		float y = shot.transform.position.y;
		Play.Run(1);
		Assert.InRange(y - shot.transform.position.y, 2.4f, 2.6f);
	}

	[Fact]
	public void TheBossHandsSwingBackAndForthAndItsCannonFollowsItsAim() {
		Play.Battle(false);
		GameObject boss = Play.Spawn(Play.Spawner.enemyBoss[0], new Vector3(2, 3, 0));
		Transform hand = Play.Find("hand").transform;
		Play.Run(1);
		// The hand is near 330° at 1 s and 3 s and back near 0° at 4 s. Meanwhile the boss has
		// come down from 3 to about 1.8.
		Assert.InRange(hand.localEulerAngles.z, 328, 332);
		Play.Run(2);
		Assert.InRange(hand.localEulerAngles.z, 328, 332);
		Play.Run(1);
		Assert.True(hand.localEulerAngles.z < 2 || hand.localEulerAngles.z > 358);
		Assert.InRange(Vector3.Distance(Play.Find("aim").transform.up, Play.Find("cannon").transform.up), 0, 0.05f);
		Assert.InRange(boss.transform.position.y, 1.7f, 1.9f);
	}

	[Fact]
	public void AMeteorHitByABulletRisesGlowsAndAnimatesFaster() {
		Play.Battle(false);
		GameObject meteor = Play.Spawn(Play.Spawner.enemySpecail[0], new Vector3(2, 2, 0));
		Play.Run(0.5f);
		float y = meteor.transform.position.y;
		Assert.True(y < 2);
		// A player bullet spawned on the falling meteor pushes it up and sets blue to 0.5 and fcp
		// to 50. 2 s later they are back at 1 and 10.
		Play.Spawn(Play.Get<ShootBulets>("firePoint1").bullets[0], meteor.transform.position);
		Play.Run(0.5f);
		Assert.True(meteor.transform.position.y > y);
		Assert.Equal(0.5f, meteor.GetComponent<SpriteRenderer>().color.b);
		Assert.Equal(50, meteor.GetComponent<ZhenDonghua>().fcp);
		Play.Run(2);
		Assert.Equal(1, meteor.GetComponent<SpriteRenderer>().color.b);
		Assert.Equal(10, meteor.GetComponent<ZhenDonghua>().fcp);
	}
}
