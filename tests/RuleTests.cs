/*
 * Checks single rules behind the battle and End scenes: values derived from the ship, power, level
 * and items, and the store, combo and medal rules. Also covers the paths where something is
 * refused. Each row starts from Play.Load or Play.Battle and reads one or two globals or texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	/// <summary>
	/// Ship 0 gives mpTotal 20 and level 1, ship 7 gives 60 and 5, and ship 19 gives 150 and 10.
	/// </summary>
	[Theory]
	[InlineData(0, 20, 1)]
	[InlineData(7, 60, 5)]
	[InlineData(19, 150, 10)]
	public void TheSkillBarMaximumAndSkillLevelFollowTheShip(int id, float mpTotal, int level) {
		Play.Load("EterFighter");
		G_V_C.characterId = id;
		Play.Run(0.1f);
		Assert.Equal(mpTotal, G_V_C.mpTotal);
		Assert.Equal(level, G_V_C.equiment3Lv);
	}

	/// <summary>
	/// The rate-up rows scale the interval by 0.75, for example 0.12 × 0.75 = 0.09 for ship 0.
	/// Power 0 reads like power 1.
	/// </summary>
	[Theory]
	[InlineData(0, 1, false, 0.12f)]
	[InlineData(0, 1, true, 0.09f)]
	[InlineData(9, 1, false, 0.72f)]
	[InlineData(12, 1, false, 0.23f)]
	[InlineData(16, 1, false, 0.39f)]
	[InlineData(16, 5, true, 0.1125f)]
	[InlineData(16, 0, false, 0.39f)]
	public void TheMainGunsRateFollowsTheShipAndTheRateUpItem(int id, int level, bool rateUp, float rate) {
		Play.Load("EterFighter");
		Play.Find("spawner").SetActive(false);
		G_V_C.characterId = id;
		Play.Run(0.1f);
		G_V_C.equiment1Lv = level;
		G_V_C.isRateUp = rateUp;
		Play.Frame();
		Assert.Equal(rate, Play.Get<ShootBulets>("firePoint1").rate, 4);
	}

	/// <summary>
	/// Missiles are counted by name, inactive ones included. Power 7 still gives 5.
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 3)]
	[InlineData(7, 5)]
	public void TheSideGunFiresMoreMissilesAWaveAtHigherPowerUpToFive(int level, int missiles) {
		Play.Battle(false);
		G_V_C.equiment1Lv = level;
		Engine.Press(360, 640);
		Play.Run(2.2f);
		Assert.Equal(missiles, Engine.Objects.FindAll(go => go.name == "missile(Clone)").Count);
	}

	/// <summary>
	/// Weapons 1, 5 and 7 cost 8, 2 and 15. With only 10 energy, weapon 7 spends nothing, and the
	/// last check ties spawning to spending.
	/// </summary>
	[Theory]
	[InlineData(1, 20, 12)]
	[InlineData(5, 20, 18)]
	[InlineData(7, 20, 5)]
	[InlineData(7, 10, 10)]
	public void EachWeaponCostsItsEnergyAndWithTooLittleNothingSpawns(int weapon, float energy, float left) {
		Play.Battle(false);
		G_V_C.equiment2Lv = weapon;
		G_V_C.skillTime = energy;
		Engine.Press(360, 640);
		Play.Frame();
		Assert.Equal(left, G_V_C.skillTime);
		string name = Play.Ship.GetComponent<SkillController>().skillsObj[weapon - 1].name + "(Clone)";
		Assert.Equal(left < energy, Play.Exists(name));
	}

	/// <summary>
	/// On its own interval, weapon 5 fires three times in 2.5 s: 20 − 3 × 2 = 14.
	/// </summary>
	[Fact]
	public void WithoutTheGlobalRateAWeaponKeepsItsOwnInterval() {
		Play.Battle(false);
		Play.Ship.GetComponent<SkillController>().isGobleRate = false;
		G_V_C.skillSpeed = 2;
		G_V_C.equiment2Lv = 5;
		G_V_C.skillTime = 20;
		Engine.Press(360, 640);
		Play.Run(2.5f);
		Assert.Equal(14, G_V_C.skillTime);
	}

	/// <summary>
	/// The weapon gets its base rate divided by 1.05, so for weapon 3, 7 / 1.05 ≈ 6.667, and it
	/// gets 10 energy.
	/// </summary>
	[Theory]
	[InlineData(1, 5f)]
	[InlineData(3, 7f)]
	[InlineData(7, 8f)]
	[InlineData(10, 1f)]
	public void AWeaponItemSetsTheWeaponItsRateAndEnergy(int weapon, float baseRate) {
		Play.Battle(false);
		GameObject item = Play.Spawner.enemyBoss[0].GetComponent<UnitStateProperty>().dropItemsId[weapon];
		Play.Spawn(item, Play.Ship.transform.position);
		Play.Run(0.05f);
		Assert.Equal(weapon, G_V_C.equiment2Lv);
		Assert.Equal(baseRate / 1.05f, G_V_C.skillRate, 4);
		Assert.Equal(10, G_V_C.skillTime);
	}

	/// <summary>
	/// Power rises to 5. At 5 the item adds 1 hp instead, up to 2, and at power 0 it changes
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData(4, 1, 5, 1)]
	[InlineData(5, 1, 5, 2)]
	[InlineData(5, 2, 5, 2)]
	[InlineData(0, 1, 0, 1)]
	public void APowerItemRaisesThePowerToFiveThenGivesAShield(int level, float hp, int newLevel, float newHp) {
		Play.Battle(false);
		G_V_C.equiment1Lv = level;
		G_V_C.CharacterHp = hp;
		Play.Spawn(Play.Drop(0), Play.Ship.transform.position);
		Play.Run(0.05f);
		Assert.Equal(newLevel, G_V_C.equiment1Lv);
		Assert.Equal(newHp, G_V_C.CharacterHp);
	}

	/// <summary>
	/// The rows fit 12 more hp per enemy level, 30 to 54 from level 1 to 3. They also fit 2 more
	/// points per scoreLv, 10 to 14.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 30, 10)]
	[InlineData(3, 1, 54, 10)]
	[InlineData(1, 3, 30, 14)]
	public void EnemyHpGrowsWithTheLevelAndTheScoreWithScoreLv(int level, int scoreLv, float hp, int score) {
		Play.Battle(false);
		G_V_C.enemyLevel = level;
		G_V_C.scoreLv = scoreLv;
		UnitStateProperty enemy = Play.Target(0, 2);
		Play.Frame();
		Assert.Equal(hp, enemy.hp, 3);
		enemy.hp = 0;
		Play.Frame();
		Assert.Equal(score, G_V_C.surScore);
	}

	/// <summary>
	/// pr5 and pr20 at 100 turn each coin into gem5 or gem20. dropN sets how many fall, and with 0
	/// none falls.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 3, "gem(Clone)")]
	[InlineData(100, 0, 3, "gem5(Clone)")]
	[InlineData(100, 100, 3, "gem20(Clone)")]
	[InlineData(100, 100, 0, "gem20(Clone)")]
	public void EachCoinFallsInItsThresholdAndDropNCountsThem(float pr5, float pr20, int dropN, string coin) {
		Play.Battle(false);
		UnitStateProperty enemy = Play.Target(0, 2);
		enemy.dropGoldsPr = 100;
		enemy.dropGoldsPr5 = pr5;
		enemy.dropGoldsPr20 = pr20;
		enemy.dropGoldsLvUp = 0;
		enemy.dropItemsPr = 0;
		enemy.dropN = dropN;
		Play.Frame();
		enemy.hp = 0;
		Play.Frame();
		Assert.Equal(dropN, Play.Count("Items"));
		Assert.Equal(dropN, Engine.Objects.FindAll(go => go.name == coin).Count);
	}

	/// <summary>
	/// The bullet does 10 damage. At hp 30 it leaves 20 and the bullet is spent; at hp 15 it leaves
	/// 5 and the bullet flies on.
	/// </summary>
	[Theory]
	[InlineData(30, false)]
	[InlineData(15, true)]
	public void ABulletThatCountsHpPassesThroughATargetItLeavesBelowOneHit(float hp, bool passes) {
		Play.Battle(false);
		UnitStateProperty enemy = Play.Target(0, 1);
		Play.Frame();
		enemy.hp = hp;
		GameObject bullet = Play.Spawn(Play.Get<ShootBulets>("firePoint1").bullets[0], new Vector3(0, 1, 0));
		bullet.GetComponent<CharacterBulletProperty>().isBulletHpDead = true;
		Play.Run(0.05f);
		Assert.Equal(hp - 10, enemy.hp);
		Assert.Equal(passes, (bool)bullet);
	}

	[Fact]
	public void AnEnemyBulletLeavesAnInvincibleShipAlone() {
		Play.Battle(false);
		Play.Ship.GetComponent<CharacterStateProperty>().Wudi();
		GameObject shot = Play.Spawn(Play.EnemyShot, Play.Ship.transform.position);
		Play.Run(0.05f);
		Assert.Equal(1, G_V_C.CharacterHp);
		Assert.True(shot);
		Assert.True(Play.Ship);
	}

	/// <summary>
	/// A kill that takes the combo to 10, 100 or 250 pays 1, 10 or 25 gems; taking it to 11 pays
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData(9, 1)]
	[InlineData(99, 10)]
	[InlineData(249, 25)]
	[InlineData(10, 0)]
	public void ComboMilestonesPayTheirGems(int combo, int gems) {
		Play.Battle(false);
		G_V_C.isComboReward = true;
		G_V_C.combo = combo;
		UnitStateProperty enemy = Play.Target(0, 2);
		enemy.dropN = 0;
		enemy.dropItemsPr = 0;
		Play.Frame();
		enemy.hp = 0;
		Play.Run(3);
		Assert.Equal(gems, G_V_C.gemOneceV);
	}

	/// <summary>
	/// Against a best of 500, a round of 600 earns gold, 420 silver, 260 bronze and 240 none. The
	/// saved best becomes the larger of the two.
	/// </summary>
	[Theory]
	[InlineData(600, 500, "gold")]
	[InlineData(420, 500, "silver")]
	[InlineData(260, 500, "bronze")]
	[InlineData(240, 500, "none")]
	[InlineData(90, 0, "none")]
	public void TheMedalFitsTheRoundsGemsAgainstTheBest(int gems, int best, string medal) {
		Play.Load("End");
		G_V_C.gemOneceV = gems;
		PlayerPrefs.SetInt("data_singlegem", best);
		Play.Run(1.3f);
		Assert.Equal(medal, Play.Get<Image>("medal").sprite.name);
		Assert.Equal(Math.Max(gems, best), PlayerPrefs.GetInt("data_singlegem"));
	}

	/// <summary>
	/// The text follows the languageNum set after the battle starts. A bought item shows price 0
	/// and a disabled buy button.
	/// </summary>
	[Theory]
	[InlineData(0, "item4", false, "Recovery of 2 weapon power per second\n", "BUY", "130")]
	[InlineData(1, "item5", false, "击杀BOSS可以掉落2个物品\n", "购 买", "150")]
	[InlineData(2, "item6", true, "連續擊殺可以獲得額外水晶\n", "已 買", "0")]
	public void EachStoreItemShowsItsTextAndPriceOrThatItIsBought(int language, string item, bool bought, string text, string buy, string price) {
		Play.Battle(false);
		G_V_C.languageNum = language;
		G_V_C.isComboReward = bought;
		Play.Click("pause");
		Play.Get<Toggle>(item).isOn = true;
		Assert.Equal(text, Play.Text("itemText"));
		Assert.Equal(buy, Play.Text("buyText"));
		Assert.Equal(price, Play.Text("price"));
		Assert.Equal(!bought, Play.Get<Button>("buy").interactable);
	}

	/// <summary>
	/// After four bosses the table starts again at enemyLevel 2 and wave 5. There a fighter has 42
	/// hp, 12 more than at level 1.
	/// </summary>
	[Fact]
	public void AfterTheLastWaveTheTableStartsAgainWithStrongerEnemies() {
		Play.Load("EterFighter");
		Play.Run(0.1f);
		Play.Ship.SetActive(false);
		for (int wave = 1; wave <= 4; wave++) {
			Assert.True(Play.Until(() => Play.Exists("boss(Clone)"), 20));
			Play.Find("boss(Clone)").GetComponent<UnitStateProperty>().hp = 0;
			Assert.True(Play.Until(() => G_V_C.waveCount == wave + 1, 4));
		}
		Assert.Equal(2, G_V_C.enemyLevel);
		Assert.Equal("WAVE 5", Play.Text("wave"));
		Play.Frame();
		Assert.Equal(42, Play.Get<UnitStateProperty>("fighter(Clone)").hp, 3);
	}
}
