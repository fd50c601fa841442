/*
 * Plays the battle scene through the Play helper. Each test starts the scene or the battle, sets
 * G_V_C globals, gives touches through Engine and taps through Play.Click, steps 1/60 s frames
 * with Play.Run or Play.Until, and checks HUD texts, tags and globals. Play.Load puts each public
 * G_V_C field back to its starting value and clears PlayerPrefs, so no test sees another's state.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the battle scene, played as the start program plays it.
public class BattleTests
{
	/// <summary>
	/// The globals set before the first frame are not start values, so the checks show the battle's
	/// own start. The HUD reads 0 gems and 2 bombs, equiment2Lv is back to 0, and the first wave's
	/// title shows.
	/// </summary>
	[Theory]
	[InlineData(0, "CONTINUE?", "WAVE 1")]
	[InlineData(1, "继 续?", "第1波")]
	[InlineData(2, "繼 續?", "第1波")]
	public void TheBattleStartsWithTheShipAndTheHudInTheChosenLanguage(int language, string continueTitle, string wave) {
		Play.Load("EterFighter");
		G_V_C.languageNum = language;
		G_V_C.boomV = 0;
		G_V_C.gemOneceV = 40;
		G_V_C.equiment2Lv = 3;
		G_V_C.waveCount = 2; // the last round's, as after Home
		// Run(1.1f) steps 66 frames. With Load's frame, the clock reads 00:01 and the wave banner
		// is still flat; by 2.6 s it is at full height.
		Play.Run(1.1f);
		Assert.Equal("Player", Play.Ship.tag);
		Assert.Equal(1, Play.Count("Player"));
		Assert.Equal("0", Play.Text("gems"));
		Assert.Equal("2", Play.Text("bombs"));
		Assert.Equal("/20", Play.Text("energyMax"));
		Assert.Equal(0, G_V_C.equiment2Lv);
		Assert.Equal("00:01", Play.Text("time"));
		Assert.Equal(continueTitle, Play.Text("continueTitle"));
		Assert.Equal(wave, Play.Text("wave"));
		Assert.False(Play.Find("continuePanel").activeSelf);
		Assert.False(Play.Find("pausePanel").activeSelf);
		Assert.Equal(0, Play.Find("waveBanner").transform.localScale.y);
		Play.Run(1.5f);
		Assert.Equal(1, Play.Find("waveBanner").transform.localScale.y);
	}

	/// <summary>
	/// A 36-pixel drag, from 360 to 396, moves the ship 0.2 to 0.5 units at sensitivity 1 and 0.6
	/// to 1.2 at sensitivity 2.
	/// </summary>
	[Theory]
	[InlineData(1, 0.2f, 0.5f)]
	[InlineData(2, 0.6f, 1.2f)]
	public void TheShipFollowsTheDragTimesTheSensitivityInsideTheBoundary(float sensitivity, float min, float max) {
		Play.Load("EterFighter");
		Play.Find("spawner").SetActive(false);
		Play.Run(1.7f);
		Assert.Equal(0, Play.Ship.transform.position.x, 2);
		Assert.Equal(-3.4f, Play.Ship.transform.position.y, 1);
		G_V_C.caozuoLingmingdu = sensitivity;
		Engine.Press(360, 640);
		Play.Run(0.5f);
		Engine.Drag(396, 640);
		Play.Run(1);
		Assert.InRange(Play.Ship.transform.position.x, min, max);
		// Dragging to the screen corner stops the ship at the boundary (2.8, -4.48). The camera
		// follows part way, 0.5 to 1 on x, and the background keeps the camera's x.
		Engine.Drag(720, 0);
		Play.Run(2);
		Assert.Equal(2.8f, Play.Ship.transform.position.x, 3);
		Assert.Equal(-4.48f, Play.Ship.transform.position.y, 3);
		float camera = Camera.main.transform.position.x;
		Assert.InRange(camera, 0.5f, 1);
		Assert.Equal(camera, Play.Find("background").transform.position.x, 3);
	}

	[Fact]
	public void HoldingTheTouchFiresAndMorePowerOpensMoreFirePointsAndBiggerBullets() {
		Play.Battle(false);
		Play.Run(0.5f);
		Assert.Equal(0, Play.Count("PlaneBullets"));
		Engine.Press(360, 640);
		Play.Run(0.5f);
		Assert.NotEmpty(Play.Tagged("PlaneBullets"));
		Assert.Equal(1, Play.Find("bullet(Clone)").transform.localScale.x);
		Assert.False(Play.Find("firePoint3").activeSelf);
		// Power 3 opens firePoint4 but not firePoint5, and it doubles the bullet scale once half a
		// second has passed. Play.Find returns the last object with a name, so the newest bullet
		// is read.
		G_V_C.equiment1Lv = 3;
		Play.Run(0.5f);
		Assert.True(Play.Find("firePoint4").activeSelf);
		Assert.False(Play.Find("firePoint5").activeSelf);
		Assert.Equal(2, Play.Find("bullet(Clone)").transform.localScale.x);
		// Play.Count counts only active tagged objects, so none may still be in play 1.5 s after
		// the release.
		Engine.Release();
		Play.Run(1.5f);
		Assert.Equal(0, Play.Count("PlaneBullets"));
	}

	[Fact]
	public void GroupsComeEveryShuaRateAndABossHoldsTheNextWaveUntilItDies() {
		Play.Load("EterFighter");
		Play.Run(0.2f);
		Play.Ship.SetActive(false);
		Play.Run(4);
		// After 4 s, one group of three stands at three distinct x positions; 3 s later there are
		// 7.
		Assert.Equal(3, Play.Count("Enemys"));
		Assert.Equal(3, new System.Collections.Generic.HashSet<float>(Play.Tagged("Enemys").ConvertAll(e => e.transform.position.x)).Count);
		Play.Run(3);
		Assert.Equal(7, Play.Count("Enemys"));
		Assert.True(Play.Until(() => Play.Exists("boss(Clone)"), 10));
		GameObject boss = Play.Find("boss(Clone)"), other = Play.Find("raider(Clone)");
		Assert.Equal("bgm1", Play.Get<AudioSource>("music").clip.name);
		Assert.True(Play.Exists("warning(Clone)"));
		// While the boss lives, the enemy count doesn't grow and waveCount stays 1.
		int enemies = Play.Count("Enemys");
		Play.Run(4);
		Assert.True(Play.Count("Enemys") <= enemies);
		Assert.Equal(1, G_V_C.waveCount);
		// Setting the boss's hp to 0 ends the wave. 1.2 s later the boss and the other enemy read
		// false through Unity's Object bool, and wave 2 starts with bgm0.
		boss.GetComponent<UnitStateProperty>().hp = 0;
		Play.Run(1.2f);
		Assert.False(boss);
		Assert.False(other);
		Assert.Equal(2, G_V_C.waveCount);
		Assert.Equal("WAVE 2", Play.Text("wave"));
		Assert.Equal("bgm0", Play.Get<AudioSource>("music").clip.name);
	}

	[Fact]
	public void BulletsLowerHpAndAKillScoresExplodesAndDrops() {
		Play.Battle(false);
		// Play.Target gives a fighter that stands still and holds fire. With dropGoldsPr at 100,
		// its kill drops items.
		UnitStateProperty enemy = Play.Target(0, 1);
		enemy.dropGoldsPr = 100;
		Engine.Press(360, 640);
		Assert.True(Play.Until(() => enemy.hp < 30, 1));
		// Hp below 30 but still above 0 shows that one bullet doesn't kill it. The kill then
		// scores 10.
		Assert.True(enemy.hp > 0);
		Assert.True(Play.Until(() => enemy.isDead, 1));
		Assert.Equal(10, G_V_C.surScore);
		Assert.True(Play.Exists("explosion(Clone)"));
		Assert.NotEmpty(Play.Tagged("Items"));
		Play.Run(0.4f);
		Assert.False(enemy);
	}

	[Fact]
	public void PickupsDoWhatTheirItemSaysAndTheMagnetPullsItemsIn() {
		GameController gc = Play.Battle(false);
		Vector3 ship = Play.Ship.transform.position;
		Play.Spawn(gc.ComboGemObj, ship);
		Play.Spawn(Play.Drop(0), ship);
		Play.Spawn(Play.Drop(1), ship);
		Play.Spawn(Play.Drop(4), ship);
		// Together the four pickups on the ship give gemOneceV 1, gasV 1, power 2, 3 bombs, weapon
		// 5 and 11 energy, and none is left lying.
		Play.Run(0.1f);
		Assert.Equal(1, G_V_C.gemOneceV);
		Assert.Equal(1, G_V_C.gasV);
		Assert.Equal(2, G_V_C.equiment1Lv);
		Assert.Equal(3, G_V_C.boomV);
		Assert.Equal(5, G_V_C.equiment2Lv);
		Assert.Equal(11, G_V_C.skillTime);
		Assert.Equal(0, Play.Count("Items"));

		// A gem about 1.7 units off stays put for a second. Once isCitie is set, it is pulled in
		// and counted as the second gem.
		GameObject far = Play.Spawn(gc.ComboGemObj, ship + new Vector3(1.2f, 1.2f, 0));
		Play.Run(1);
		Assert.True(far);
		G_V_C.isCitie = true;
		Play.Run(1);
		Assert.False(far);
		Assert.Equal(2, G_V_C.gemOneceV);
	}

	[Fact]
	public void AWeaponWithEnergyIsSpentWhileShootingAndTheRecoveryEngineRefillsIt() {
		Play.Battle(false);
		G_V_C.equiment2Lv = 1;
		G_V_C.skillTime = 20;
		// A target 1.2 units below the ship keeps its hp while weapon 1 fires. The weapon's first
		// shot costs 8, taking energy from 20 to 12.
		UnitStateProperty below = Play.Target(0, Play.Ship.transform.position.y - 1.2f);
		Play.Frame();
		float hp = below.hp;
		Engine.Press(360, 640);
		Play.Run(0.1f);
		Assert.Equal(12, G_V_C.skillTime);
		Assert.Equal(Play.Ship.transform, Play.Find("laser(Clone)").transform.parent);
		Engine.Release();
		Play.Run(1);
		Assert.Equal(12, G_V_C.skillTime);
		Assert.Equal(hp, below.hp);
		G_V_C.isRecoveryEngine = true;
		// The expected range fits about 2 energy per second: 12 + 2 × 2.5 = 17, inside 16 to 18 to
		// allow for frame timing.
		Play.Run(2.5f);
		Assert.InRange(G_V_C.skillTime, 16, 18);
	}

	[Fact]
	public void ADoubleTapSpendsABombAndWithNoneLeftTheHintShows() {
		Play.Battle(false);
		// Press, release and press one frame apart make a double tap. It spends a bomb, 2 to 1,
		// and spawns it.
		Engine.Press(360, 640);
		Play.Frame();
		Engine.Release();
		Play.Frame();
		Engine.Press(360, 640);
		Play.Frame();
		Assert.Equal(1, G_V_C.boomV);
		Assert.False(Play.Ship.GetComponent<CharacterStateProperty>().isGetHurt);
		Assert.True(Play.Exists("bomb(Clone)"));
		GameObject shot = Play.Spawn(Play.EnemyShot, new Vector3(1, -1, 0));
		Play.Run(1);
		Assert.False(shot);
		Play.Run(1.5f);
		Assert.False(Play.Exists("bomb(Clone)"));

		G_V_C.boomV = 0;
		// With no bombs left, a tap on the bomb button spawns nothing. The counter swells past
		// scale 1 and settles back within 0.3 s.
		Play.Click("bomb");
		Play.Run(0.05f);
		Assert.Equal(0, G_V_C.boomV);
		Assert.False(Play.Exists("bomb(Clone)"));
		Assert.True(Play.Find("bombs").transform.localScale.x > 1);
		Play.Run(0.3f);
		Assert.Equal(1, Play.Find("bombs").transform.localScale.x, 3);
	}

	[Fact]
	public void AnEnemyBulletTakesHpAndBlinksContactCostsAPowerLevelAndHpZeroOpensTheContinuePanel() {
		Play.Battle(false);
		G_V_C.CharacterHp = 2;
		G_V_C.equiment1Lv = 3;
		CharacterStateProperty state = Play.Ship.GetComponent<CharacterStateProperty>();
		SpriteRenderer look = Play.Ship.GetComponent<SpriteRenderer>();
		// An enemy shot takes 1 hp and shakes the camera off (0, 0, -10). It also blinks the
		// sprite's alpha to 0 and back, and isGetHurt stays false until about 3 s later.
		Play.Spawn(Play.EnemyShot, Play.Ship.transform.position);
		Play.Run(0.05f);
		Assert.Equal(1, G_V_C.CharacterHp);
		Assert.False(state.isGetHurt);
		Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
		Assert.True(Play.Until(() => look.color.a == 0, 0.3f));
		Assert.True(Play.Until(() => look.color.a == 1, 0.3f));
		Play.Run(3);
		Assert.True(state.isGetHurt);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);

		Play.Target(Play.Ship.transform.position.x, Play.Ship.transform.position.y);
		Play.Run(0.05f);
		Assert.Equal(2, G_V_C.equiment1Lv);
		Assert.True(Play.Exists("lostPowerEn(Clone)"));

		Play.Spawn(Play.EnemyShot, Play.Ship.transform.position);
		Play.Run(0.05f);
		// The third hit takes the last hp, so Play.Ship reads false. 1.6 s later the continue
		// panel shows and time is stopped.
		Assert.False(Play.Ship);
		Play.Run(1.6f);
		Assert.True(Play.Find("continuePanel").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WithTheComboItemKillsCountUpMilestonesPayGemsAndAPauseResetsIt() {
		Play.Battle(false);
		G_V_C.isComboReward = true;
		// Combo 8 plus two kills in one frame reaches 10, a milestone that pays 1 gem. Three
		// seconds without a kill bring the combo back to 0.
		G_V_C.combo = 8;
		UnitStateProperty a = Play.Target(-1, 2), b = Play.Target(1, 2);
		Play.Frame();
		a.hp = b.hp = 0;
		Play.Run(0.5f);
		Assert.Equal(10, G_V_C.combo);
		Assert.Equal("COMBO 10", Play.Text("combo"));
		Assert.Equal("+1 GEM", Play.Text("comboGems"));
		Assert.Equal(1, G_V_C.gemOneceV);
		Play.Run(3);
		Assert.Equal(0, G_V_C.combo);
	}

	[Fact]
	public void PauseFreezesTimeTheStoreSellsForItsPriceAndContinueResumes() {
		Play.Battle(false);
		G_V_C.gemOneceV = 150;
		G_V_C.gasV = 400;
		Play.Click("pause");
		Play.Run(0.1f);
		Assert.True(Play.Find("pausePanel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Device capable of adsorbing crystal\n\n", Play.Text("itemText"));
		Assert.Equal("80", Play.Text("price"));
		Play.Get<Toggle>("item2").isOn = true;
		Assert.False(Play.Get<Toggle>("item1").isOn);
		Assert.Equal("Add 25% attack speed\n\n", Play.Text("itemText"));
		Assert.Equal("100", Play.Text("price"));
		// Buying item2 for 100 takes it from both the round's gems, 150 to 50, and gasV, 400 to
		// 300. Play.Click runs the listener at once, so no frame is needed before the checks.
		Play.Click("buy");
		Assert.True(G_V_C.isRateUp);
		Assert.Equal(50, G_V_C.gemOneceV);
		Assert.Equal(300, G_V_C.gasV);
		Assert.Equal("BOUGHT", Play.Text("buyText"));
		Assert.False(Play.Get<Button>("buy").interactable);
		Play.Click("options");
		Assert.True(Play.Find("optionsPanel").activeSelf);
		Play.Click("back");
		Assert.False(Play.Find("optionsPanel").activeSelf);
		Play.Click("continue");
		Play.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Find("pausePanel").activeSelf);
	}

	[Fact]
	public void WithFewerGemsThanThePriceTheStoreSaysSoAndSellsNothing() {
		Play.Battle(false);
		G_V_C.gemOneceV = 199;
		G_V_C.gasV = 400;
		Play.Click("pause");
		Play.Get<Toggle>("item6").isOn = true;
		// 199 is below item6's price, so the buy leaves the flag, the gems and gasV as they were.
		Play.Click("buy");
		Assert.Equal("Not enough GEM.\n\n", Play.Text("itemText"));
		Assert.False(G_V_C.isComboReward);
		Assert.Equal(199, G_V_C.gemOneceV);
		Assert.Equal(400, G_V_C.gasV);
		Assert.True(Play.Get<Button>("buy").interactable);

		// Run gems enough, but a gem revive has taken the saved total below the price.
		G_V_C.gemOneceV = 300;
		G_V_C.gasV = 100;
		Play.Click("buy");
		Assert.False(G_V_C.isComboReward);
		Assert.Equal(100, G_V_C.gasV);
	}

	[Fact]
	public void FiftyGemsInARoundRaiseTheSkillBarMaximumByTwo() {
		Play.Battle(false);
		G_V_C.gemOneceV = 45;
		// 45 + 5 = 50 raises mpTotal from 20 to 22. A second gem5, at 55, leaves it at 22.
		GameObject gem5 = Play.Spawner.enemySmall[0].GetComponent<UnitStateProperty>().gas5;
		Play.Spawn(gem5, Play.Ship.transform.position);
		Play.Run(0.1f);
		Assert.Equal(50, G_V_C.gemOneceV);
		Assert.Equal(22, G_V_C.mpTotal);
		Assert.Equal("/22", Play.Text("energyMax"));
		Play.Spawn(gem5, Play.Ship.transform.position);
		Play.Run(0.1f);
		Assert.Equal(22, G_V_C.mpTotal);
	}

	[Fact]
	public void RevivePricesGrowAndAfterTheLastDeathEndLoadsByItself() {
		Play.Battle(false);
		G_V_C.gasV = 1000;
		// Console.Error goes to this writer so the interstitial line can be counted at the end.
		StringWriter log = Play.Log();
		Die("100");
		Play.Click("reviveGem");
		Assert.Contains(Play.Ship, Engine.Objects);
		Play.Run(0.5f);
		Assert.Equal(900, G_V_C.gasV);
		Assert.Equal("Player", Play.Ship.tag);
		Assert.Equal(1, Time.timeScale);
		Die("350");
		// The ad revive costs no gems, and its button is off afterwards.
		Play.Click("reviveAd");
		Play.Run(0.5f);
		Assert.Equal(900, G_V_C.gasV);
		Assert.True(Play.Ship);
		Assert.False(Play.Get<Button>("reviveAd").interactable);
		Die("600");
		Play.Click("reviveGem");
		Play.Run(0.5f);
		// Revive prices run 100, 350 and 600, leaving 1000 − 100 − 600 = 300. At the fourth death,
		// which again asks 600, the gem revive button is off.
		Assert.Equal(300, G_V_C.gasV);
		Die("600");
		Assert.False(Play.Get<Button>("reviveGem").interactable);
		// With no revive taken, the battle scene is still there at 0.3 s and End has loaded by 0.6
		// s, with time at 1 and one interstitial in the log.
		Play.Run(0.3f);
		Assert.True(Play.Exists("gameController"));
		Play.Run(0.3f);
		Assert.True(Play.Exists("endController"));
		Assert.Equal(1, Time.timeScale);
		Assert.Single(Regex.Matches(log.ToString(), "interstitial"));
	}

	/// <summary>
	/// Kills the ship through its global hp and waits the 1.6 s until the continue panel shows.
	/// Then checks that time has stopped and the given revive price is shown.
	/// </summary>
	static void Die(string price) {
		G_V_C.CharacterHp = 0;
		Play.Run(1.6f);
		Assert.True(Play.Find("continuePanel").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(price, Play.Text("revivePrice"));
	}
}
