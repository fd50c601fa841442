/*
 * Builds every scene as a tree of GameObjects in code. Register maps each scene name to a builder,
 * and SceneManager.LoadScene, which Program's scene command calls, takes that name. Battle
 * assembles its templates from the bottom up: effects and pop-ups first, then items, bullets,
 * enemies, the ship with its twelve special weapons, and last the controller UI and the spawner,
 * because each later object stores references to earlier ones. All construction goes through a few
 * helpers: Obj, Body and Ui make objects, Add attaches and configures a component, and Many fills
 * arrays with one repeated reference. The object names given here are what Program's click, toggle
 * and show commands look up.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that the game's scenes and prefabs hold in Unity, and registers each
/// scene with the stand-in engine. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One sprite object, shared by every SpriteRenderer that Body makes and by every slot of every
	/// Sprites array, so all of them hold the same reference.
	/// </summary>
	static readonly Sprite blank = new Sprite { name = "blank" };

	public static void Register() {
		// The builders are passed as delegates and are not called here; the scene names are the
		// strings that LoadScene must be given, such as the argument of Program's scene command.
		SceneManager.AddScene("Main", Menu);
		SceneManager.AddScene("Loading", () => Add<Loading>(Obj("loading")));
		SceneManager.AddScene("EterFighter", Battle);
		SceneManager.AddScene("End", End);
		SceneManager.AddScene("EndAds", () => Add<EndAdsShow>(Obj("endAds")));
	}

	static void Menu() {
		// The logo starts at zero scale, so it shows nothing until its scale changes; its
		// AudioSource has its clip set before LogoDonghua is added.
		GameObject logo = Body("logo");
		logo.transform.localScale = Vector3.zero;
		Add<AudioSource>(logo, a => a.clip = new AudioClip { name = "logoSound" });
		Add<LogoDonghua>(logo);
		Add<GoogleAdsShow>(Obj("ads"));
		Add<FileController>(Obj("unitTable"));
		Music(1);
		// With null as the back action, the menu's options panel gets no back button, and unlike
		// End and Battle no title label is added to it.
		Options(Ui("canvas", null), null);
	}

	static void End() {
		GameObject canvas = Ui("canvas", null);
		// The controller is made before the widgets so that each widget can go straight into its
		// fields, and so that buttons can bind its methods, which need the instance.
		EndController ec = Add<EndController>(Obj("endController"));
		ec.totalGemText = Label("totalGem", canvas);
		ec.gemText = Label("gems", canvas);
		ec.waveText = Label("waves", canvas);
		ec.scoreText = Label("scoreTitle", canvas);
		ec.helpText = Label("help", canvas);
		// Three slots, all holding the shared blank sprite.
		ec.nanDuImage = Sprites(3);
		ec.nanDu = Picture("level", canvas);
		ec.jiangpai = Picture("medal", canvas);
		ec.fenghuangAdd = Picture("phoenix", canvas);
		ec.zhanfuAdd = Picture("warlord", canvas);
		ec.putong = new Sprite { name = "none" };
		ec.tongpai = new Sprite { name = "bronze" };
		ec.yinpai = new Sprite { name = "silver" };
		ec.jinpai = new Sprite { name = "gold" };
		ec.fenghuang = new Sprite { name = "phoenix" };
		ec.zhanfu = new Sprite { name = "warlord" };
		ec.giftEare = Ui("gift", canvas);
		ec.giftImage = Picture("giftImage", ec.giftEare);
		ec.giftAddText = Label("giftAdd", ec.giftEare);
		ec.groundUI = new GameObject[] { Ui("ground1", canvas), Ui("ground2", canvas), Ui("ground3", canvas) };
		// The three ground panels start inactive, and Program's show command skips inactive
		// objects, so they stay out of its output until something activates them.
		foreach (GameObject g in ec.groundUI) g.SetActive(false);
		ec.buttonAds = Tap("ad", canvas, ec.ShowRewardedAd);
		// The label is a child of the ad button, so it is inactive in the hierarchy whenever the
		// button's object is.
		ec.watchAdsText = Label("watchAd", ec.buttonAds.gameObject);
		// For again only the button's GameObject is kept, while buttonAds keeps the Button
		// component itself.
		ec.againButton = Tap("again", canvas, ec.Restart).gameObject;
		Tap("home", canvas, ec.ReturnMain);
		Tap("options", canvas, ec.ButtonOptions);
		// Options returns its panel, whose back button calls ec.ButtonBack; the title label is
		// then added inside that panel.
		ec.meunGroundObj = Options(canvas, ec.ButtonBack);
		ec.optionsandmeunText = Label("optionsTitle", ec.meunGroundObj);
		// The lambda runs inside Add before it returns, so showC and showW are pictures on the
		// canvas even though the component sits on its own object.
		Add<EndShowCharactor>(Obj("showShip"), s => {
			s.showC = Picture("ship", canvas);
			s.showW = Picture("weapon", canvas);
			s.cShow = Sprites(21);
			s.wShow = Sprites(13);
		});
		Music(1);
	}

	static void Battle() {
		GameObject cam = Obj("camera", null, "MainCamera");
		// The camera stands at z -10, behind the sprites, which all keep the default position z 0.
		cam.transform.position = new Vector3(0, 0, -10);
		Add<Camera>(cam);
		Add<ShakeCamera>(cam);
		GameObject bg = Body("background");
		Add<RandomBG>(bg, r => r.spriteBg = Sprites(3));
		// The boundary component gets the camera's GameObject, not its Camera component.
		Add<MainCameraBoundary>(bg, m => m.mainPlane = cam);
		Music(2);

		// effects and pop-ups
		GameObject explosion = Effect("explosion", 0.5f), spark = Effect("spark", 0.1f), muzzle = Effect("muzzle", 0.1f);
		// Effect passes its second argument as ZhenDonghua's limitTime, so explosion gets 0.5 and
		// warning 2; flame is made by Flame instead, which sets no keepTime.
		GameObject flame = Flame("flame"), warning = Effect("warning", 2);
		GameObject lostCn = PopUp("lostPowerCn"), lostEn = PopUp("lostPowerEn");
		GameObject upCn = PopUp("powerUpCn"), upEn = PopUp("powerUpEn"), gemUp = PopUp("gemUp");
		// aimPoint has no sprite and no hitbox, and it is handed only to the turret weapon and to
		// the fourGuns satellite.
		GameObject aim = Engine.Prefab(Obj("aimPoint"));

		// items
		Func<string, ItemGet.ItemStyle, GameObject> item = (name, style) => {
			GameObject go = Engine.Prefab(Body(name, null, "Items"));
			Hitbox(go, 0.3f);
			Add<ItemGet>(go, i => {
				i.itemStyle = style;
				i.ziPowerUpCn = upCn;
				i.ziPowerUpEn = upEn;
				i.gasUI = gemUp;
			});
			Add<GotoCharacter>(go);
			Add<EmenyMoveDown>(go, m => m.speed = 1);
			Add<BoundaryDestory>(go);
			return go;
		};
		GameObject gem = item("gem", ItemGet.ItemStyle.gasAdd), gem5 = item("gem5", ItemGet.ItemStyle.gasAdd5);
		GameObject gem20 = item("gem20", ItemGet.ItemStyle.gasAdd20), power = item("power", ItemGet.ItemStyle.powerAdd);
		GameObject bombItem = item("bombItem", ItemGet.ItemStyle.boomAdd);
		GameObject[] weaponItems = new GameObject[13];
		weaponItems[0] = item("randomWeapon", ItemGet.ItemStyle.randomItem);
		// Weapon n gets the ItemStyle whose value is item1 plus n minus 1; for example weapon12
		// gets item1 plus 11.
		for (int n = 1; n <= 12; n++) weaponItems[n] = item("weapon" + n, ItemGet.ItemStyle.item1 + n - 1);

		// player bullets
		GameObject bullet = Bullet("bullet", 10, 2, true);
		// speed and speedMin are both 12, so the bullet's speed has no range to vary in.
		Add<MoveUp>(bullet, m => { m.speed = 12; m.speedMin = 12; });
		Add<BoundaryDestory>(bullet);
		GameObject missile = Bullet("missile", 15, 3, true);
		Add<MoveAndTrack>(missile, m => { m.isLevel = true; m.isTimeLimit = true; m.timeLimit = 2; m.speedAv = 5; m.speedMax = 12; });
		Add<BoundaryDestory>(missile);

		// enemy bullets
		GameObject shot = Engine.Prefab(Body("enemyBullet", null, "EnemyBullets"));
		Hitbox(shot, 0.1f);
		Add<EnemyBulletProperty>(shot, e => { e.attack = 1; e.targetTag_One = "Player"; e.baozhaObj = explosion; });
		Add<EmenyMoveDown>(shot, m => m.speed = 2.5f);
		Add<BoundaryDestory>(shot);

		// enemies
		Func<string, float, int, GameObject> enemy = (name, hp, score) => {
			GameObject go = Engine.Prefab(Body(name, null, "Enemys"));
			Hitbox(go, 0.4f);
			Add<UnitStateProperty>(go, u => {
				u.hp = hp;
				u.score = score;
				u.siwangBaozhaObj = explosion;
				u.deathTime = 0.3f;
				u.gas = gem;
				u.gas5 = gem5;
				u.gas20 = gem20;
				u.dropGoldsPr = 50;
				u.dropGoldsPr5 = 10;
				u.dropGoldsPr20 = 2;
				u.dropGoldsLvUp = 2;
				u.dropItemsPr = 10;
				// The random drops are power, bomb, the random weapon, and weapons 2, 5 and 8,
				// which are indices 0, 2, 5 and 8 of weaponItems.
				u.dropItemsId = new GameObject[] { power, bombItem, weaponItems[0], weaponItems[2], weaponItems[5], weaponItems[8] };
			});
			Add<EmenyMoveDown>(go, m => { m.speed = 1.5f; m.isLevel = true; });
			Add<BoundaryDestory>(go);
			return go;
		};
		// Adds a gun child 0.3 below its parent at the given x; its DestroyCreat gets the enemy
		// shot template and the delay as limitTime.
		Action<GameObject, float, float> gun = (parent, x, delay) => {
			GameObject go = Obj("gun", parent);
			go.transform.localPosition = new Vector3(x, -0.3f, 0);
			Add<DestroyCreat>(go, d => { d.limitTime = delay; d.creatGameObj = shot; });
		};
		// fighter and raider go into the spawner's enemySmall. Because ShuaGuai takes aiID modulo
		// the array length, wave digits 0 and 2 both give fighter, and 1 gives raider.
		GameObject small = enemy("fighter", 30, 10);
		gun(small, 0, 2);
		GameObject small2 = enemy("raider", 40, 15);
		gun(small2, -0.2f, 1.2f);
		gun(small2, 0.2f, 2.4f);
		GameObject elite = enemy("gunship", 150, 50);
		// These writes come after enemy() has returned, so they replace its defaults of 10 and
		// 1.5.
		elite.GetComponent<UnitStateProperty>().dropItemsPr = 40;
		elite.GetComponent<EmenyMoveDown>().speed = 1;
		// The turret is a child of the gunship, so its two guns, with delays 1 and 2.5, move with
		// it.
		GameObject turret = Body("turret", elite);
		Add<chaoxiang>(turret);
		gun(turret, 0, 1);
		gun(turret, 0, 2.5f);
		GameObject meteor = enemy("meteor", 80, 20);
		Add<ZhenDonghua>(meteor, z => z.spriteZhen = Sprites(4));
		Add<HitMoveUp>(meteor, h => h.speed = 2);
		// The meteor fills enemySpecail, which the '-' character of a wave group spawns; its gem
		// drop chance is raised to 100 and its dropN to 3.
		meteor.GetComponent<UnitStateProperty>().dropGoldsPr = 100;
		meteor.GetComponent<UnitStateProperty>().dropN = 3;
		EmenyMoveDown spin = meteor.GetComponent<EmenyMoveDown>();
		spin.isRotate = spin.isRandomRotate = true;
		// The rock sprite is a child of the meteor and is the object EmenyMoveDown rotates, at
		// rotationV 90 with random rotation on.
		spin.rotateObj = Body("rock", meteor);
		spin.rotationV = 90;

		// The boss's clean blast has radius 10, attack 1000 and life 0.5, and targets both Enemys
		// and EnemyBullets.
		GameObject clean = Blast("bossClean", 10, 1000, 0.5f);
		// The boss starts from the enemy defaults and then overrides them: dropItemsPr 100 over
		// all thirteen entries of weaponItems, five drops, and a death time of 1.
		GameObject boss = enemy("boss", 1500, 500);
		UnitStateProperty bu = boss.GetComponent<UnitStateProperty>();
		bu.isBoss = true;
		bu.deadCleanObj = clean;
		bu.isPorB = true;
		bu.dropP = power;
		bu.dropB = bombItem;
		bu.isItemDropDouble = true;
		bu.dropItemsPr = 100;
		bu.dropItemsId = weaponItems;
		bu.dropN = 5;
		bu.deathTime = 1;
		// Hitbox reuses the collider from enemy(), so the boss's radius goes from 0.4 to 1 rather
		// than gaining a second collider.
		Hitbox(boss, 1);
		boss.GetComponent<EmenyMoveDown>().speed = 1;
		boss.GetComponent<EmenyMoveDown>().speedAv = -0.5f;
		// isBoundary is turned off for the boss alone.
		boss.GetComponent<BoundaryDestory>().isBoundary = false;
		// side steps by 2, so the loop runs for -1 and 1 and places one hand on each side of the
		// boss.
		for (int side = -1; side <= 1; side += 2) {
			GameObject hand = Body("hand", boss);
			hand.transform.localPosition = new Vector3(side, 0, 0);
			Add<Boss04Hand>(hand, h => { h.speed = 30; h.jiange = 2; });
			// Each hand gets four guns, with delays 1.5, 3, 4.5 and 6.
			for (int n = 1; n <= 4; n++) gun(hand, 0, n * 1.5f);
		}
		GameObject bossAim = Obj("aim", boss);
		Add<chaoxiang>(bossAim);
		// The cannon's chaoxiang2 looks at the aim child, which chaoxiang rotates, and turns
		// toward it at rotateSpeed 2.
		Add<chaoxiang2>(Body("cannon", boss), c => { c.lookTarget = bossAim.transform; c.rotateSpeed = 2; });

		// the ship and its special weapons
		GameObject ship = Ship(bullet, missile, muzzle, flame, explosion, lostCn, lostEn, Weapons(bullet, muzzle, spark, explosion, aim));

		// the game controller and its UI
		GameObject canvas = Ui("canvas", null);
		// The controller is tagged GameController. Every button below binds a method of gc, so gc
		// must exist before the first Tap.
		GameController gc = Add<GameController>(Obj("gameController", null, "GameController"));
		gc.character = ship;
		gc.ComboGemObj = gem;
		gc.reviveAddBomb = bombItem;
		gc.textGem = Label("gems", canvas);
		gc.textBoom = Label("bombs", canvas);
		gc.timeText = Label("time", canvas);
		gc.gemSingleText = Label("gemAdd", canvas);
		// skillBar carries a Slider, not an Image.
		gc.sliderBar = Add<Slider>(Ui("skillBar", canvas));
		gc.skillImage = Picture("skillIcon", canvas);
		gc.skillUI = Sprites(13);
		gc.skillGuangdian = Ui("skillLight", canvas);
		gc.surMp = Label("energy", canvas);
		gc.totalMp = Label("energyMax", canvas);
		gc.wavesImage = Picture("waveBanner", canvas);
		// The wave banner starts with zero height.
		gc.wavesImage.transform.localScale = new Vector3(1, 0, 1);
		gc.waveText = Label("wave", canvas);
		gc.comboText = Label("combo", canvas);
		gc.comboGemText = Label("comboGems", canvas);
		// The pause button gets two listeners, added in this order: PauseGUI, then PauseDelaysoon.
		// Button names in this scene are all distinct, since Program's Find returns the first
		// object with a matching name.
		Tap("pause", canvas, gc.PauseGUI, gc.PauseDelaysoon);
		Tap("bomb", canvas, gc.TakeABoom);

		gc.endGUI = Ui("continuePanel", canvas);
		gc.contiuneGround = Ui("continueGround", gc.endGUI);
		gc.continueText = Label("continueTitle", gc.endGUI);
		gc.waveNumText = Label("waveReached", gc.endGUI);
		gc.reviveTextGas = Label("revivePrice", gc.endGUI);
		gc.reviveTextTotalGem = Label("gemTotal", gc.endGUI);
		gc.reviveButtomGas = Tap("reviveGem", gc.endGUI, gc.GemRevive);
		gc.reviveButtomAds = Tap("reviveAd", gc.endGUI, gc.ShowRewardedAd);
		gc.reviveButtomHome = Tap("continueHome", gc.endGUI, gc.EndMenu);

		gc.pauseGUI = Ui("pausePanel", canvas);
		gc.PAUSE_Image = Picture("pauseImage", gc.pauseGUI);
		gc.paueseText = Label("pauseTitle", gc.pauseGUI);
		gc.pauseGoon = Tap("continue", gc.pauseGUI, gc.PauseGoon);
		gc.pauseHome = Tap("pauseHome", gc.pauseGUI, gc.ReturnMain);
		gc.pauseSound = Tap("options", gc.pauseGUI, gc.ButtonOptions);
		Tap("restart", gc.pauseGUI, gc.Restart);
		// store holds the ToggleGroup that each of the six toggles joins.
		gc.itemsObj = Add<ToggleGroup>(Ui("store", gc.pauseGUI));
		gc.toggles = new Toggle[6];
		gc.itemImage = new Image[6];
		for (int n = 0; n < 6; n++) {
			gc.toggles[n] = Add<Toggle>(Ui("item" + (n + 1), gc.itemsObj.gameObject));
			gc.toggles[n].group = gc.itemsObj;
			// Only item1 starts on. The listener is added after isOn is set, so OnToggleChick is
			// not called during setup; Program's toggle command later sets isOn to true by name.
			gc.toggles[n].isOn = n == 0;
			gc.toggles[n].onValueChanged.AddListener(gc.OnToggleChick);
			// Each toggle's picture is its own child, named itemImage1 to itemImage6.
			gc.itemImage[n] = Picture("itemImage" + (n + 1), gc.toggles[n].gameObject);
		}
		gc.itemTextGround = Picture("itemTextGround", gc.pauseGUI);
		gc.ItemsText = Label("itemText", gc.itemTextGround.gameObject);
		// itemBuy and buyButton refer to the same Button.
		gc.itemBuy = gc.buyButton = Tap("buy", gc.pauseGUI, gc.ButtonItemsBuy);
		gc.buyText = Label("buyText", gc.buyButton.gameObject);
		gc.buyGemText = Label("price", gc.buyButton.gameObject);
		gc.collectUIObj = Ui("collect", gc.pauseGUI);
		gc.collectGemText = Label("collected", gc.collectUIObj);

		// Unlike the menu's panel, this options panel has a back button, which calls
		// gc.ButtonBack.
		gc.meunGroundObj = Options(canvas, gc.ButtonBack);
		gc.optionsandmenu = Label("optionsTitle", gc.meunGroundObj);

		// ShuaGuai picks from these arrays by wave character: digits 0 to 2 from enemySmall, 3 to
		// 5 from enemyMid, 6 and up from enemyBoss, and '-' from enemySpecail, each index taken
		// modulo the array's length. With one entry each, every mid digit gives the gunship and
		// every boss digit gives the boss, which also spawns warningObj.
		Add<Shuaguai>(Obj("spawner"), s => {
			s.shuaRate = 3;
			s.enemySmall = new GameObject[] { small, small2 };
			s.enemyMid = new GameObject[] { elite };
			s.enemyBoss = new GameObject[] { boss };
			s.enemySpecail = new GameObject[] { meteor };
			s.warningObj = warning;
		});
	}

	static GameObject Ship(GameObject bullet, GameObject missile, GameObject muzzle, GameObject flame, GameObject explosion, GameObject lostCn, GameObject lostEn, GameObject[] weapons) {
		// The ship template is tagged Player. Its light, magnet, shield, rateUp, recovery, trails,
		// fire points and sideGun are all children, so they move with it.
		GameObject ship = Engine.Prefab(Body("ship", null, "Player"));
		Hitbox(ship, 0.2f);
		GameObject light = Body("light", ship);
		Add<Lighter>(light, l => {
			l.spriteLights = Sprites(21);
			l.iR = l.iG = l.iB = l.iA = 1;
			l.eR = l.eG = l.eB = 1;
			l.eA = 0.5f;
		});
		// The bomb blast has radius 3, attack 30 and life 2, and moves up at a fixed 5;
		// PlayerController gets seven references to this one template.
		GameObject blast = Blast("bomb", 3, 30, 2);
		Add<MoveUp>(blast, m => { m.speed = 5; m.speedMin = 5; });
		GameObject guard = Effect("guard", 3);
		Add<MoveWithCharactor>(guard);
		Add<PlayerController>(ship, p => { p.boom = Many(blast, 7); p.baohu = guard; });
		Add<CharacterStateProperty>(ship, c => {
			c.isGobleHp = true;
			c.isGetHurt = true;
			c.hurtObj = ship;
			c.gaoliangObj = ship;
			c.siwangBaozhaObj = explosion;
			c.ziLostPowerCn = lostCn;
			c.ziLostPowerEn = lostEn;
		});
		// The magnet is tagged Citie, and its hitbox of 2 is ten times the ship's 0.2.
		GameObject magnet = Obj("magnet", ship, "Citie");
		Hitbox(magnet, 2);
		Add<FireController>(ship, f => {
			// fireObj holds 22 references to the one flame template, not 22 separate objects.
			f.fireObj = Many(flame, 22);
			f.dunObj = Body("shield", ship);
			f.citieObj = magnet;
			f.gongsuObj = Body("rateUp", ship);
			f.huifuObj = Body("recovery", ship);
		});
		Add<Characters>(ship, c => c.spriteCharacters = Sprites(21));
		Add<BackFire>(ship, b => b.bF = Many(Flame("backFlame"), 21));
		GameObject[] trails = new GameObject[5];
		// trail1 to trail5 start inactive and are then handed to GuangSu as tuoWei.
		for (int n = 0; n < 5; n++) {
			trails[n] = Body("trail" + (n + 1), ship);
			trails[n].SetActive(false);
			Add<TrailCengji>(trails[n], t => { t.isUI = false; t.order = 3; });
		}
		Add<GuangSu>(ship, g => g.tuoWei = trails);
		Add<SkillController>(ship, s => { s.skillsObj = weapons; s.isGobleRate = true; });
		GameObject[] points = new GameObject[6];
		// n / 2 in Spread is integer division, so the six points sit at x -0.15, 0.15, -0.4, 0.4,
		// -0.65 and 0.65, all 0.4 above the ship.
		for (int n = 0; n < 6; n++) points[n] = FirePoint("firePoint" + (n + 1), ship, Spread(n), bullet, muzzle, true);
		Add<Eq1LvController>(ship, e => e.gameObjFires = points);
		Add<Eq1LvController2>(ship);
		GameObject sideGun = Obj("sideGun", ship);
		sideGun.transform.localPosition = new Vector3(0.5f, 0, 0);
		// The side gun sits 0.5 to the right and fires the missile template, with delay 1.5 and
		// num 1.
		Add<FireAuto>(sideGun, f => {
			f.cBulletObj = missile;
			f.kaihuoObj = muzzle;
			f.isRateUp = true;
			f.numAdd = 1;
			f.num = 1;
			f.delay = 1.5f;
		});
		return ship;
	}

	// The special weapons 1 to 12, in SkillController's order.
	static GameObject[] Weapons(GameObject bullet, GameObject muzzle, GameObject spark, GameObject explosion, GameObject aim) {
		// Index k holds special weapon k+1. Several weapons make a bullet as its own template
		// first and then reparent it under the weapon.
		GameObject[] w = new GameObject[12];

		w[0] = Timed("laser", 1.5f);
		// The beam is made as a standalone bullet, then moved under the laser, raised by 10 and
		// stretched 1000 times in y. Its hitbox of 0.01 replaces the 0.1 from Bullet, and it
		// starts inactive.
		GameObject beam = Bullet("beam", 2, 1, false);
		beam.transform.parent = w[0].transform;
		beam.transform.localPosition = new Vector3(0, 10, 0);
		Hitbox(beam, 0.01f);
		beam.transform.localScale = new Vector3(1, 1000, 1);
		beam.SetActive(false);
		beam.GetComponent<CharacterBulletProperty>().isJiguangBaozha = true;
		beam.GetComponent<CharacterBulletProperty>().baozhaObj = spark;
		Add<JiGuangFire>(w[0], j => { j.gameObjActive = beam; j.donghuaObj = Body("glow", w[0]); });

		w[1] = Engine.Prefab(Body("spinner"));
		// The burst's attackSpeed of 0.1 replaces the 0.2 that Blast sets.
		GameObject burst = Blast("burst", 0.5f, 5, 0.3f);
		burst.GetComponent<CharacterSkillProperty>().attackSpeed = 0.1f;
		Add<SKill02>(w[1], s => s.skillGameObj = burst);
		Add<MoveUp>(w[1], m => { m.speed = 4; m.speedMin = 4; m.isTimeLimit = true; m.timeLimit = 2; });

		w[2] = Engine.Prefab(Body("turret"));
		Hitbox(w[2], 1);
		GameObject barrel = Obj("barrel", w[2]);
		// The barrel is turned 90 degrees about z; rangeTesting gets it as parentGameObj and aim
		// as oriObj, with trackTime 5.
		barrel.transform.localEulerAngles = new Vector3(0, 0, 90);
		Add<FireAuto>(barrel, f => { f.cBulletObj = bullet; f.delay = 0.3f; });
		Add<rangeTesting>(w[2], r => { r.oriObj = aim; r.parentGameObj = barrel; r.trackTime = 5; });

		w[3] = Timed("sweeper", 1.5f);
		GameObject sweep = Obj("sweep", w[3]);
		Add<FireSaoshe>(sweep);
		Add<FireAuto>(sweep, f => { f.cBulletObj = bullet; f.delay = 0.2f; f.rate = 0.05f; f.num = 3; });

		// Made with Obj, not Body, so the drones root has no sprite; the drone follows leader
		// through zhuizong, and DestoryWhenObjmiss watches leader.
		w[4] = Engine.Prefab(Obj("drones"));
		GameObject leader = Obj("leader", w[4]);
		Add<MoveUp>(leader, m => { m.speed = 3; m.speedMin = 3; m.isTimeLimit = true; m.timeLimit = 3; });
		GameObject drone = Bullet("drone", 5, 1, false);
		drone.transform.parent = w[4].transform;
		drone.transform.localPosition = new Vector3(0, -0.5f, 0);
		Add<zhuizong>(drone, z => z.target = leader);
		Add<DestoryWhenObjmiss>(w[4], d => d.dObj = leader);

		w[5] = Timed("missiles", 2);
		// Two missiles, missile1 and missile2, of which only the second sets isFang. The captured
		// right is read inside Add, which runs the lambda before it returns, so each missile gets
		// its own value.
		for (int side = 0; side < 2; side++) {
			GameObject m = Bullet("missile" + (side + 1), 20, 4, true);
			m.transform.parent = w[5].transform;
			m.GetComponent<CharacterBulletProperty>().baozhaObj = explosion;
			GameObject fire = Body("fire", m);
			fire.SetActive(false);
			bool right = side == 1;
			Add<MoveAndTrack>(m, t => { t.isLevel = true; t.isFang = right; t.isRotate = true; t.rotateObj = fire; t.isTimeLimit = true; t.timeLimit = 2; t.Offset = 3; });
			Add<Penzhuang_Chaoxiangfuzhu>(m, p => p.keeptime = 2);
		}

		w[6] = Timed("xline", 2);
		GameObject ray = Body("ray", w[6]);
		ray.SetActive(false);
		Add<XRaycastshoot>(ray, x => { x.direction = new Vector2(0, 1); x.baozhaObj = spark; });
		Add<XlineController>(w[6], x => { x.xlineObj = ray; x.donghuaObj = Body("glow", w[6]); });

		w[7] = Timed("waves", 1.5f);
		for (int n = 0; n < 3; n++) {
			GameObject b = Bullet("wave" + (n + 1), 8, 2, true);
			b.transform.parent = w[7].transform;
			b.transform.localPosition = new Vector3((n - 1) * 0.3f, 0, 0);
			// The three wave bullets sit at x -0.3, 0 and 0.3, and their v alternates by index
			// parity: 0.002, -0.002, 0.002.
			float v = n % 2 == 0 ? 0.002f : -0.002f;
			Add<BulletMoveBolang>(b, m => { m.speed = 6; m.v = v; });
		}

		w[8] = Timed("swing", 1.5f);
		Add<FireYaobai>(w[8], f => { f.isYaobai = true; f.isFangxiang = true; });
		Add<FireAuto>(Obj("nozzle", w[8]), f => { f.cBulletObj = bullet; f.delay = 0.1f; f.rate = 0.05f; f.num = 3; });

		w[9] = Engine.Prefab(Obj("bigLaser"));
		// charge and shine both start inactive; shine is 20 units long with a hitbox of 0.5, and
		// both go to Skill10Jiguang.
		GameObject charge = Body("charge", w[9]);
		charge.SetActive(false);
		GameObject shine = Bullet("shine", 5, 2, false);
		shine.transform.parent = w[9].transform;
		shine.transform.localPosition = new Vector3(0, 10, 0);
		shine.transform.localScale = new Vector3(1, 20, 1);
		Hitbox(shine, 0.5f);
		shine.GetComponent<CharacterBulletProperty>().isJiguangBaozha = true;
		shine.SetActive(false);
		Add<Skill10Jiguang>(w[9], s => { s.kaihuoGameObj = charge; s.fasheGameObj = shine; });

		w[10] = Timed("tenGuns", 2);
		GameObject[] ten = new GameObject[10];
		// Ten guns with byShip false, so each ShootBulets gets sizeBullets 1; Spread places them
		// from -0.15 out to -1.15 and 1.15.
		for (int n = 0; n < 10; n++) ten[n] = FirePoint("gun" + (n + 1), w[10], Spread(n), bullet, muzzle, false);
		Add<Eq1LvControllerOfC16>(w[10], e => e.gameObjFires = ten);

		w[11] = Timed("fourGuns", 2);
		GameObject[] four = new GameObject[4];
		for (int n = 0; n < 4; n++) four[n] = FirePoint("gun" + (n + 1), w[11], Spread(n), bullet, muzzle, false);
		Add<Eq1LvControllerOfC17>(w[11], e => e.gameObjFires = four);
		Add<rounfuzhu>(Body("satellite", w[11]), r => r.rotateFuzhu = aim);
		return w;
	}

	// Fire points in pairs outward from the middle: -0.15, 0.15, -0.4, 0.4, ...
	static float Spread(int n) { return (n % 2 == 0 ? -1 : 1) * (0.15f + n / 2 * 0.25f); }

	/// <summary>
	/// Places a named fire point 0.4 above its parent at x. byShip sets both isbulletGoble and
	/// isRateGoble, and only points not on the ship get sizeBullets 1; bullets and fireDonghua each
	/// hold 21 references to one template.
	/// </summary>
	static GameObject FirePoint(string name, GameObject parent, float x, GameObject bullet, GameObject muzzle, bool byShip) {
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, 0.4f, 0);
		Add<ShootBulets>(go, s => {
			s.bullets = Many(bullet, 21);
			s.fireDonghua = Many(muzzle, 21);
			s.isbulletGoble = s.isRateGoble = byShip;
			if (!byShip) s.sizeBullets = 1;
		});
		return go;
	}

	// A player bullet aimed at enemies; one that does not die passes through them.
	static GameObject Bullet(string name, float attack, float attackLvUp, bool dies) {
		// Every player bullet is tagged PlaneBullets, targets Enemys and has isCreatBaozha false;
		// some callers set baozhaObj on it afterwards.
		GameObject go = Engine.Prefab(Body(name, null, "PlaneBullets"));
		Hitbox(go, 0.1f);
		Add<CharacterBulletProperty>(go, c => {
			c.attack = attack;
			c.attackLvUp = attackLvUp;
			c.targetTag_One = "Enemys";
			c.isBulletDead = dies;
			c.isCreatBaozha = false;
		});
		return go;
	}

	// An area that hurts enemies and removes enemy bullets, then goes after its life.
	static GameObject Blast(string name, float radius, float attack, float life) {
		// A blast is an Effect with a hitbox of the given radius, so its life becomes
		// ZhenDonghua's limitTime; attackSpeed 0.2 and isShake are defaults that callers may
		// override.
		GameObject go = Effect(name, life);
		Hitbox(go, radius);
		Add<CharacterSkillProperty>(go, c => {
			c.attack = attack;
			c.attackSpeed = 0.2f;
			c.isShake = true;
			c.targetTag_One = "Enemys";
			c.targetTag_Two = "EnemyBullets";
		});
		return go;
	}

	// A weapon that lasts a while, longer at higher power.
	static GameObject Timed(string name, float life) {
		GameObject go = Engine.Prefab(Body(name));
		// keepTime is the base life, and isAddLevelTime is set on every Timed weapon.
		Add<FireDonghua>(go, f => { f.keepTime = life; f.isAddLevelTime = true; f.spriteFire = Sprites(4); });
		return go;
	}

	// A flame that burns on; a keepTime of 0 never ends.
	static GameObject Flame(string name) {
		GameObject go = Engine.Prefab(Body(name));
		Add<FireDonghua>(go, f => f.spriteFire = Sprites(4));
		return go;
	}

	static GameObject Effect(string name, float life) {
		GameObject go = Engine.Prefab(Body(name));
		// Every effect gets four blank frames and has its time limit switched on with limitTime
		// set to life.
		Add<ZhenDonghua>(go, z => { z.spriteZhen = Sprites(4); z.isTimeLimit = true; z.limitTime = life; });
		return go;
	}

	static GameObject PopUp(string name) {
		GameObject go = Engine.Prefab(Body(name));
		// Pop-ups rise at a fixed speed of 1 with isTimeLimit on.
		Add<MoveUp>(go, m => { m.speed = 1; m.speedMin = 1; m.isTimeLimit = true; });
		return go;
	}

	/// <summary>
	/// Makes a Music-tagged object with one AudioSource and clips named bgm0 up to bgm(clips-1);
	/// Menu and End pass 1 and Battle passes 2.
	/// </summary>
	static void Music(int clips) {
		GameObject music = Obj("music", null, "Music");
		Add<AudioSource>(music);
		AudioClip[] bgm = new AudioClip[clips];
		for (int n = 0; n < clips; n++) bgm[n] = new AudioClip { name = "bgm" + n };
		Add<MusicController>(music, m => m.bgm = bgm);
	}

	/// <summary>
	/// Builds the options panel under parent. Its buttons bind methods of oc, so oc is created
	/// first; with back null, as in Menu, no back button is made.
	/// </summary>
	static GameObject Options(GameObject parent, UnityAction back) {
		GameObject panel = Ui("optionsPanel", parent);
		OptionsController oc = Add<OptionsController>(panel, o => {
			o.caozuoImage = Picture("sensitivityIcon", panel);
			o.shengyinImage = Picture("soundIcon", panel);
			o.caozuoSprite = Sprites(2);
			o.shengyinSprite = Sprites(2);
			o.optionsText = Label("optionsText", panel);
		});
		Tap("sensitivity", panel, oc.buttonCaozuo);
		Tap("sound", panel, oc.buttonShengyin);
		if (back != null) Tap("back", panel, back);
		return panel;
	}

	/// <summary>
	/// A null parent leaves the object at the root, and a null tag leaves Unity's default tag,
	/// Untagged, which Program's show command does not count.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>
	/// Obj plus a SpriteRenderer showing the shared blank sprite; objects that need no sprite use
	/// Obj instead.
	/// </summary>
	static GameObject Body(string name, GameObject parent = null, string tag = null) {
		GameObject go = Obj(name, parent, tag);
		Add<SpriteRenderer>(go, r => r.sprite = blank);
		return go;
	}

	static void Hitbox(GameObject go, float radius) {
		// An existing CircleCollider2D is reused, so a second call only changes the radius. The
		// boss (0.4 then 1) and the beam (0.1 then 0.01) depend on this.
		CircleCollider2D c = go.GetComponent<CircleCollider2D>() ?? go.AddComponent<CircleCollider2D>();
		c.radius = radius;
	}

	static GameObject Ui(string name, GameObject parent) {
		// UI objects get a RectTransform and never get a tag or a sprite.
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static Text Label(string name, GameObject parent) { return Add<Text>(Ui(name, parent)); }

	static Image Picture(string name, GameObject parent) { return Add<Image>(Ui(name, parent)); }

	static Button Tap(string name, GameObject parent, params UnityAction[] calls) {
		Button b = Add<Button>(Ui(name, parent));
		// Listeners are added in argument order; a call with no actions makes a button without
		// listeners.
		foreach (UnityAction call in calls) b.onClick.AddListener(call);
		return b;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new() {
		// The set callback runs before Add returns, so the component is configured before the
		// caller stores it, and any loop values the callback captures are read at that moment.
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	/// <summary>
	/// Gives n references to blank; Sprites(3), for example, is three slots holding one sprite.
	/// </summary>
	static Sprite[] Sprites(int n) { return Many(blank, n); }

	/// <summary>
	/// Fills all n slots with the same item. For a GameObject that means n references to one
	/// object, and n of 0 gives an empty array.
	/// </summary>
	static T[] Many<T>(T item, int n) {
		T[] a = new T[n];
		for (int i = 0; i < n; i++) a[i] = item;
		return a;
	}
}
