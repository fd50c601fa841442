/*
 * Runs one play session's scene: it spawns the player's ship, resets per-run values on G_V_C, and
 * each frame copies gem, bomb, skill and elapsed-time values into the HUD. Its public methods are
 * the entry points for combo counting and combo gem rewards, bomb use, the pause menu with its
 * per-run item store, and the death screen. A death goes through EndGUIDelay, which either prices
 * a gem revive or, once revives run out, moves on to the End scene. GemRevive and a watched
 * rewarded ad both lead to Revive, which spawns a new ship. Pausing relies on Time.timeScale, so
 * the resume, revive, restart and scene-change paths set it back to 1 before going on.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using DG.Tweening;
using GoogleMobileAds.Api;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Prefab cloned by Start and by Revive at this controller's position; each clone replaces the
	/// ship held in G_V_C.gameObjCharacter.
	/// </summary>
	public GameObject character;			// 飞机前缀

	public Text textGem;					// 获取珍珠总数的UI Text
	public Text textBoom;					// 获取炸弹的UI Text
	public Image wavesImage;				// 波关卡提示背景图
	public Text waveText;					// 获取屏幕中央的波关卡UI
	public Text waveNumText;				// 获取结束UI上的波关卡UI
	public Text gemSingleText;				// 获取单次总宝石量UI

	PlayerController playerController;		// 获取角色控制脚本实例

	[Tooltip("获取UI组件拖动条")]
	public Slider sliderBar;				//因为要插入一个UI的类型 所以加入 UI.功能库
	[Tooltip("获取image组件")]
	public Image skillImage;				// 获取image组件
	[Tooltip("拖入技能图标")]
	public Sprite[] skillUI;				// 拖入技能图标
	[Tooltip("拖入技能光点")]
	public GameObject skillGuangdian;		// 拖入技能光点
	public Text surMp;
	public Text totalMp;

	public AudioClip soundWave;


	public GameObject endGUI;				// 获取结束界面结构

	public GameObject contiuneGround;
	public Text reviveTextGas;				// 获取复活按钮使用消耗的gas数量
	public Button reviveButtomGas; 			// 获取复活功能使用的gas
	public Button reviveButtomAds; 			// 获取复活功能使用的gasAds
	public Button reviveButtomHome;		// 回家按钮
	public Text reviveTextTotalGem; 		// 复活功能时显示的gem总数

	public GameObject pauseGUI;             // 战斗暂停按钮组
	public Image PAUSE_Image;               // 战斗暂停时的tips
	public Button pauseGoon;                // 继续游戏
	public Button pauseHome;                // 返回主页
	public Button pauseSound;               // 是否静音
	public ToggleGroup itemsObj;           // 获取UI组obj
	public Image itemTextGround;			// 获取物品图片的背景图
	public Button itemBuy;					// 获取物品购买按钮
	/// <summary>
	/// Store choices by index: 0 to 5 map to isCitie, isRateUp, isMoveUp, isRecoveryEngine,
	/// isDoubleDrop and isComboReward, priced 80, 100, 120, 130, 150 and 200 gems, so the array
	/// order must match that list.
	/// </summary>
	public Toggle[] toggles;				// 获取囚犯
	public Text ItemsText;                  // 获取商品文字介绍
	public Button buyButton;                // 购买按钮
	public Text buyText;                    // 购买文字
	public Text buyGemText;                 // 购买宝石损失文字
	public Text collectGemText;             // 继续游戏累计游戏宝石
	public GameObject collectUIObj;         // 装载着持续游戏宝石的整体位置
	/// <summary>
	/// Icons are dimmed to 75% alpha after a purchase; ButtonItemsBuy uses indexes 0, 1 and 5.
	/// </summary>
	public Image[] itemImage;				// 获取物品图片			


	public Text comboText;					// COMBO
	/// <summary>
	/// Set once the timer has zeroed the combo, so Update does not reset it again every frame while
	/// comboTime sits at 0; cleared when the combo reaches 2.
	/// </summary>
	bool comboReset;						// combo归0读取
	public GameObject ComboGemObj;			// combo获取宝石
	int gemNum;								// combo数量
	public Text comboGemText;				//combo获取宝石的UI


	// options and menu
	public GameObject meunGroundObj;
	public Text optionsandmenu;
	public AudioClip soundButton;
	public AudioClip soundNoBoom;

	// 记录游戏时间
	int hour;
	int minute;
	int second;
	int millisecond;
	/// <summary>
	/// Scaled seconds since the scene started; it stops while Time.timeScale is 0, so paused and
	/// frozen time is not counted.
	/// </summary>
	float timerSpend;
	public Text timeText;

	/// <summary>
	/// Seconds left before the combo lapses; ComboAdd adds 4 per kill, and Update drains it only
	/// when isComboReward is set, clamping it to 0..3.
	/// </summary>
	float comboTime = 2f;
	/*========addsmobControll==========*/
	[Tooltip("共复活次数")]
	public int reviveTimce = 5;				// 共复活次数
	/// <summary>
	/// Ad revives left this run; HandleShowResult disables the ad button when it reaches 0.
	/// </summary>
	int adsTimce =1;
	InterstitialAd interstitial;
	/*========addsmobControll==========*/
	int showonce;
	/*========add revive bomb ==========*/
	public GameObject reviveAddBomb;
	public Text paueseText;
	public Text continueText; 
	// Use this for initialization
	void Start () {
		// Unity video init
		Advertisement.Initialize ("YOUR_UNITY_GAME_ID");

		// admob init
		showonce = 1;
			// The interstitial is requested at scene start so it has time to load before EndGUI
			// may show it on a death.
			string adUnitId = "YOUR_ADMOB_AD_UNIT_ID";
			interstitial = new InterstitialAd(adUnitId);
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);

		GameObject ship = Instantiate (character, transform.position, Quaternion.identity);	//生成飞机
		G_V_C.gameObjCharacter = ship;										//读取飞机的实例用于控制飞机
		G_V_C.CharacterHp = 1;												//飞机HP
		// MpMax writes skillTimeFactor for the chosen ship, so it must run before mpTotal is
		// computed; for example ship 19 gives 10 + 140 = 150.
		MpMax(G_V_C.characterId);                                           // 飞机技能条 MpMax技能条
		  G_V_C.mpTotal = 10 + G_V_C.skillTimeFactor;
		  Debug.Log(G_V_C.mpTotal);                                         // 飞机技能条最前面是10 的固定值 后面的skillTimeFactor是差值
		  G_V_C.equiment2Lv = 0;											//飞机技能重置为无技能
		G_V_C.boomV = 2;													//炸弹量 默认为2
        endGUI.SetActive(false); 	                                        // 结束用的主UI界面 关闭
        pauseGUI.SetActive(false);											// 暂停用的主UI界面 关闭
		G_V_C.gemOneceV = 0;												// 一次游戏的宝石重置
		// EndGUIDelay spends one of these on each death before pricing, so three paid revives are
		// possible and the fourth death ends the run.
		G_V_C.reviveNum = 3;												// 共3次复活次数
			adsTimce = 1;													// 每次开始游戏用ads复活的次数装置
		// item
		G_V_C.mpTotalUp = 0;
		G_V_C.isCitie = false;
		G_V_C.isRateUp = false;
		G_V_C.isMoveUp = false;
		G_V_C.isRecoveryEngine = false;
		G_V_C.isDoubleDrop = false;
		G_V_C.isComboReward = false;
		G_V_C.combo = 0;
		// Combo texts start parked to the right at local x 1000; ComboAdd and ComboReward slide
		// them to 0 when they are shown.
		comboText.rectTransform.DOLocalMoveX(1000,0.2f);
		comboGemText.rectTransform.DOLocalMoveX(1000,0.2f);
		// options 
		meunGroundObj.SetActive(false);

		reviveButtomAds.interactable = true;								// 再次继续按钮，一开始是打开的
		reviveButtomGas.interactable = true;								// 再次继续按钮，一开始是打开的
        // Lifetime count of sessions started, kept in PlayerPrefs; a missing key reads as 0, so
        // the first run stores 1.
        G_V_C.data_games = PlayerPrefs.GetInt("data_games", 0) + 1;        // 数据游戏的进入次数
        PlayerPrefs.SetInt("data_games", G_V_C.data_games);                // 数据游戏的进入次数

		//Here are the lang
		if(G_V_C.languageNum==1){
			paueseText.text = "暂停中\n补给商店 ";
			continueText.text = "继 续?";

		}else if(G_V_C.languageNum==2){
			paueseText.text = "暫停中\n補給商店 ";
			continueText.text = "繼 續?";
		}else{
			paueseText.text = "PAUSED\nSupply store ";
			continueText.text = "CONTINUE?";
		}
	}


	/*====技能时间条读取=====*/
	void MpMax(int id){
			// Ids not listed here leave skillTimeFactor and equiment3Lv at whatever values they
			// already had.
			switch(id){
			case 0:
				G_V_C.skillTimeFactor = 10;
					G_V_C.equiment3Lv = 1;								// 默认的飞机
					break;
			case 1:
				G_V_C.skillTimeFactor = 10;
					G_V_C.equiment3Lv = 1;
					break;
			case 2:
				G_V_C.skillTimeFactor = 30;
					G_V_C.equiment3Lv = 2;
					break;
			case 3:
				G_V_C.skillTimeFactor = 30;
					G_V_C.equiment3Lv = 3;
					break;
			case 4:
				G_V_C.skillTimeFactor = 40;
					G_V_C.equiment3Lv = 4;
					break;
			case 5:
				G_V_C.skillTimeFactor = 40;
					G_V_C.equiment3Lv = 4;
					break;
			case 6:
				G_V_C.skillTimeFactor = 30;
					G_V_C.equiment3Lv = 3;
					break;
			case 7:
				G_V_C.skillTimeFactor = 50;
					G_V_C.equiment3Lv = 5;
					break;
			case 8:
				G_V_C.skillTimeFactor = 40;
					G_V_C.equiment3Lv = 4;
					break;
			case 9:
				G_V_C.skillTimeFactor = 50;
					G_V_C.equiment3Lv = 5;
					break;
			case 10:
				G_V_C.skillTimeFactor = 80;
					G_V_C.equiment3Lv = 8;
					break;
			case 11:
				G_V_C.skillTimeFactor = 70;
					G_V_C.equiment3Lv = 6;
					break;
			case 12:
				G_V_C.skillTimeFactor = 60;
					G_V_C.equiment3Lv = 7;
					break;
			case 13:
				G_V_C.skillTimeFactor = 80;
					G_V_C.equiment3Lv = 8;
					break;
			case 14:
				G_V_C.skillTimeFactor = 80;
					G_V_C.equiment3Lv = 8;
					break;
			case 15:
				G_V_C.skillTimeFactor = 50;
					G_V_C.equiment3Lv = 5;
					break;
			case 16:
				G_V_C.skillTimeFactor = 40;
					G_V_C.equiment3Lv = 4;
					break;
			case 17:
				G_V_C.skillTimeFactor = 100;
					G_V_C.equiment3Lv = 8;
					break;
			case 18:
				G_V_C.skillTimeFactor = 110;
					G_V_C.equiment3Lv = 9;
					break;
			case 19:
				G_V_C.skillTimeFactor = 140; 
					G_V_C.equiment3Lv = 10;
					break;
			case 20:
				G_V_C.skillTimeFactor = 50;
					G_V_C.equiment3Lv = 4;
					break;
		}
	}

	// Update is called once per frame
	void Update () {

		// UI text data
		textGem.text = G_V_C.gemOneceV.ToString ();
		textBoom.text = G_V_C.boomV.ToString ();

		// Skill
		sliderBar.value = G_V_C.skillTime / G_V_C.mpTotal;
		surMp.text = G_V_C.skillTime.ToString();
		totalMp.text = "/" + G_V_C.mpTotal.ToString ();
		// equiment2Lv indexes skillUI directly, so skillUI needs an entry for every level it can
		// take; Start sets it to 0.
		skillImage.sprite = skillUI [G_V_C.equiment2Lv];                    // 根据装备的数据 显示技能的图标

		/* === skill tip light === */
		if (G_V_C.skillTime == 0 || G_V_C.skillTime == G_V_C.mpTotal) {
			skillGuangdian.SetActive (false);
		} else {
			skillGuangdian.SetActive (true);
		}

		// combo
		if(G_V_C.isComboReward){
			comboTime -= Time.deltaTime;
			comboTime = Mathf.Clamp (comboTime, 0, 3);
			// With no kill, the initial 2 s or the remaining slack runs out, the combo drops to 0
			// and its text slides away.
			if(comboTime<=0 && !comboReset){
				G_V_C.combo = 0;
				Debug.Log(comboTime);
				comboReset = true;
				comboText.rectTransform.DOLocalMoveX(1000,0.2f);
			}
		}
			
		// Time
		timerSpend += Time.deltaTime;
		// The cast applies before the division, so 125.7 s gives minute 125 / 60 = 2 and second
		// 125 - 120 = 5, shown as 02:05; minutes keep counting past 59.
		minute = (int)timerSpend/60;
		second = (int)timerSpend - minute * 60;
		timeText.text = string.Format ("{0:D2}:{1:D2}", minute, second);


	}

	// add combo and reward
	public void ComboAdd(){
		// Each kill adds 4 s, but Update clamps the timer to at most 3 on the next frame, so a
		// streak never banks more than about 3 s.
		comboTime += 4;
		if(comboTime>0){
			G_V_C.combo +=1;
		}
		if(G_V_C.languageNum == 1){
			comboText.text = "连续击落 " + G_V_C.combo;
		}else if (G_V_C.languageNum == 2){
			comboText.text = "連續擊落 " + G_V_C.combo;
		}else{
			comboText.text = "COMBO " + G_V_C.combo;
		}
		// The text slides in only at the second kill, so a single kill never shows a combo.
		if (G_V_C.combo==2){
			comboReset = false;
			comboText.rectTransform.DOLocalMoveX(0,0.2f);
		}

		// Milestones grant combo / 10 gems: 10 gives 1, 250 gives 25, 1000 gives 100; counts
		// between the listed milestones give nothing.
		if(G_V_C.combo==10){
			StartCoroutine( ComboReward (1));
		}
		if(G_V_C.combo==20){
			StartCoroutine( ComboReward (2));
		}
		if(G_V_C.combo==30){
			StartCoroutine( ComboReward (3));
		}
		if(G_V_C.combo==40){
			StartCoroutine( ComboReward (4));
		}
		if(G_V_C.combo==50){
			StartCoroutine( ComboReward (5));
		}
		if(G_V_C.combo==60){
			StartCoroutine( ComboReward (6));
		}
		if(G_V_C.combo==70){
			StartCoroutine( ComboReward (7));
		}
		if(G_V_C.combo==80){
			StartCoroutine( ComboReward (8));
		}
		if(G_V_C.combo==90){
			StartCoroutine( ComboReward (9));
		}
		if(G_V_C.combo==100){
			StartCoroutine( ComboReward (10));
		}
		if (G_V_C.combo == 120) {
			StartCoroutine (ComboReward (12));
		}
		if (G_V_C.combo == 140) {
			StartCoroutine (ComboReward (14));
		}
		if (G_V_C.combo == 160) {
			StartCoroutine (ComboReward (16));
		}
		if (G_V_C.combo == 180) {
			StartCoroutine (ComboReward (18));
		}
		if (G_V_C.combo == 200) {
			StartCoroutine (ComboReward (20));
		}
		if(G_V_C.combo==250){
			StartCoroutine( ComboReward (25));
		}
		if(G_V_C.combo==300){
			StartCoroutine( ComboReward (30));
		}
		if(G_V_C.combo==350){
			StartCoroutine( ComboReward (35));
		}
		if(G_V_C.combo==400){
			StartCoroutine( ComboReward (40));
		}
		if(G_V_C.combo==450){
			StartCoroutine( ComboReward (45));
		}
		if(G_V_C.combo==500){
			StartCoroutine( ComboReward (50));
		}
		if(G_V_C.combo==600){
			StartCoroutine( ComboReward (60));
		}
		if(G_V_C.combo==700){
			StartCoroutine( ComboReward (70));
		}
		if(G_V_C.combo==800){
			StartCoroutine( ComboReward (80));
		}
		if(G_V_C.combo==900){
			StartCoroutine( ComboReward (90));
		}
		if(G_V_C.combo==1000){
			StartCoroutine( ComboReward (100));
		}
	}
	/// <summary>
	/// Spawns gn gem pickups at the ship, one every 0.1 s, while the label counts up, then hides
	/// the label 2 s later; with no ship nothing spawns, and the label slides in with its previous
	/// text for those 2 s.
	/// </summary>
	IEnumerator ComboReward(int gn){
		gemNum = gn;
		comboGemText.rectTransform.DOLocalMoveX(0,0.2f);
		if (G_V_C.gameObjCharacter) {
				for(int i=0; i<gn;i++){
					int g = i + 1;
					Instantiate (ComboGemObj, G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
					if(G_V_C.languageNum == 1){
						comboGemText.text = "+" + g + " 水晶";
					}else if (G_V_C.languageNum == 2){
						comboGemText.text = "+" + g + " 水晶";
					}else{
						comboGemText.text = "+" + g + " GEM";
					}
					yield return new WaitForSeconds (0.1f);
				}
			}
		yield return new WaitForSeconds (2f);
		comboGemText.rectTransform.DOLocalMoveX(1000,0.2f);
	}

	/// <summary>
	/// Boom() is called even when no bombs are left, and the count is read only afterwards, so an
	/// empty stock pulses the counter and plays soundNoBoom; with no ship, the empty check still
	/// runs.
	/// </summary>
	public void TakeABoom(){
		if (G_V_C.gameObjCharacter != null) {
		playerController = G_V_C.gameObjCharacter.GetComponent<PlayerController> ();
		playerController.Boom ();
		} else {
			Debug.Log("战机已死亡");
		}
		if (G_V_C.boomV < 1) {
			StartCoroutine (BoomText ());
			AudioSource.PlayClipAtPoint (soundNoBoom, transform.position);
			Debug.Log("此处要添加一个失败操作的声音");
		}
	}


	// 暂停关卡的主函数操作开关
	public void PauseDelaysoon(){
		StartCoroutine (PauseDelay1());
	}
	IEnumerator PauseDelay1(){
		yield return new WaitForSeconds (0.02f);
		Time.timeScale = 0;
	}




	/// <summary>
	/// Called on death: it freezes scaled time 1.5 s later, the same delay EndGUI waits before
	/// showing the death screen.
	/// </summary>
	public void DeadPauseDelay(){
		StartCoroutine (PauseDelay ());
	}
	IEnumerator PauseDelay(){
		yield return new WaitForSeconds (1.5f);
		Time.timeScale = 0;
	}
	/// <summary>
	/// From() makes each panel tween from 2000 units off screen to where it sits now, so
	/// PauseGUIOff has to put them back in place afterwards. Opening the pause menu also saves the
	/// best score and the gas total to PlayerPrefs.
	/// </summary>
	public void PauseGUI(){
		pauseGUI.SetActive (true);
		PAUSE_Image.rectTransform.DOMoveY (PAUSE_Image.rectTransform.position.y + 2000f, 0.02f).From ();
		pauseGoon.transform.DOMoveY (pauseGoon.transform.position.y - 2000f, 0.02f).From();
		pauseHome.transform.DOMoveX (pauseHome.transform.position.x - 2000f, 0.02f).From();
		pauseSound.transform.DOMoveX (pauseSound.transform.position.x + 2000f, 0.02f).From();
		itemsObj.transform.DOMoveX (pauseSound.transform.position.x - 2000f, 0.02f).From();
		itemTextGround.rectTransform.DOMoveX (pauseSound.transform.position.x + 2000f, 0.02f).From();
		itemBuy.transform.DOMoveX (pauseSound.transform.position.x - 2000f, 0.02f).From();

		collectUIObj.transform.DOMoveX (pauseSound.transform.position.x - 2000f, 0.02f).From();
		if(G_V_C.surScore > G_V_C.topScore) {
			PlayerPrefs.SetInt ("bestScore", G_V_C.surScore);
		}
		PlayerPrefs.SetInt ("gas",G_V_C.gasV);
        // 暂停和解锁
        G_V_C.isBoom = false;
		// The blank lines keep the text box height when no store item is selected; the first
		// item's text is filled in if its toggle is already on.
		ItemsText.text = "\n\n\n";
		if(toggles[0].isOn){
			 if(G_V_C.languageNum == 1){
				ItemsText.text = "一个可以吸附水晶的装置\n\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "一個可以吸附水晶的裝置\n\n";
			}else{
				ItemsText.text = "Device capable of adsorbing crystal\n\n";
			}
			// Passes whether isCitie is still unset, so an item already bought shows as bought
			// with price 0.
			BuyButton (!G_V_C.isCitie, 80);
		}
		//  宝石结算
		if(G_V_C.languageNum == 1){
			collectGemText.text = "当前收集:  " + G_V_C.gemOneceV;
		}else if(G_V_C.languageNum == 2){
			collectGemText.text = "當前收集:  " + G_V_C.gemOneceV;
		}else{
			collectGemText.text = " Collect:  " + G_V_C.gemOneceV;
		}

	}
		
	// item mail 
	public void OnToggleChick(bool chick){
		Debug.Log(chick + "这个按钮按下");
		if(toggles[0].isOn && chick){
			if(G_V_C.languageNum == 1){
				ItemsText.text = "一个可以吸附水晶的装置\n\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "一個可以吸附水晶的裝置\n\n";
			}else{
				ItemsText.text = "Device capable of adsorbing crystal\n\n";
			}
			BuyButton (!G_V_C.isCitie, 80);
		}
		if(toggles[1].isOn && chick){
			if(G_V_C.languageNum == 1){
				ItemsText.text = "增加25%攻速\n\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "增加25%攻速\n\n";
			}else{
				ItemsText.text = "Add 25% attack speed\n\n";
			}
			BuyButton (!G_V_C.isRateUp, 100);
		}
		if(toggles[2].isOn && chick){
			if(G_V_C.languageNum == 1){
				ItemsText.text = "提升20%特殊武器释放速度\n\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "提升20%特殊武器釋放速度\n\n";
			}else{
				ItemsText.text = "Increase the release speed of 20% special weapons\n\n";
			}
			BuyButton (!G_V_C.isMoveUp, 120);
		}
		if(toggles[3].isOn && chick){
			if(G_V_C.languageNum == 1){
				ItemsText.text = "每秒恢复2点超级武器能量\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "每秒恢復2點超級武器能量\n";
			}else{
				ItemsText.text = "Recovery of 2 weapon power per second\n";
			}
			BuyButton (!G_V_C.isRecoveryEngine, 130);
		}
		if(toggles[4].isOn && chick){
			if(G_V_C.languageNum == 1){
				ItemsText.text = "击杀BOSS可以掉落2个物品\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "擊殺BOSS可以掉落2個物品\n";
			}else{
				ItemsText.text = "Drop 2 items when kill BOSS\n";
			}
			BuyButton (!G_V_C.isDoubleDrop, 150);

		}
		if(toggles[5].isOn && chick){
			if(G_V_C.languageNum == 1){
				ItemsText.text = "连续击杀可以获取额外水晶\n";
			}else if(G_V_C.languageNum == 2){
				ItemsText.text = "連續擊殺可以獲得額外水晶\n";
			}else{
				ItemsText.text = "Combo kills can reward extra Gem\n";
			}
			BuyButton (!G_V_C.isComboReward, 200);

		}
	}
	/// <summary>
	/// true shows the price in yellow-green and enables the button; false shows a grey bought label
	/// with price 0. Both branches reset ItemsText's colour, which undoes the red set by BuyFailUI.
	/// </summary>
	void BuyButton(bool iscanBuy, int payGemNum){
		buyButton.interactable = iscanBuy;
		if (iscanBuy) {
			if(G_V_C.languageNum == 1){
				buyText.text = "购 买";
			}else if(G_V_C.languageNum == 2){
				buyText.text = "購 買";
			}else{
				buyText.text = "BUY";
			}

			buyText.color = new Color(0.8f, 1f, 0.08f, 1f);
			buyGemText.text = payGemNum.ToString();
			buyGemText.color = new Color(0.8f, 1f, 0.08f, 1f);
			ItemsText.color = new Color(0.7f, 0.7f, 0.75f, 1f);
		} else {
			if(G_V_C.languageNum == 1){
				buyText.text = "已 买";
			}else if(G_V_C.languageNum == 2){
				buyText.text = "已 買";
			}else{
				buyText.text = "BOUGHT";
			}
			buyText.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			buyGemText.text = "0";
			buyGemText.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			ItemsText.color = new Color(0.7f, 0.7f, 0.75f, 1f);
		}
	}


	/// <summary>
	/// Only a toggle that is on and interactable is tried, and because &amp;&amp; stops early,
	/// CanPay and its failure message run for that item alone. A purchase sets the flag and calls
	/// BuyButton again, so the button greys out and the item cannot be bought twice.
	/// </summary>
	public void ButtonItemsBuy(){
		SoundButton ();
		if(toggles[0].isOn && toggles[0].interactable && CanPay(80)){
			G_V_C.isCitie = true;
			Debug.Log ("购买磁铁成功");
			BuySuccessUI (80);
			BuyButton (!G_V_C.isCitie, 80);
			itemImage[0].color = new Color(1f, 1f, 1f, 0.75f);
		}
		if(toggles[1].isOn && toggles[1].interactable && CanPay(100)){
			G_V_C.isRateUp = true;
			Debug.Log ("购买提攻速成功");
			BuySuccessUI (100);
			BuyButton (!G_V_C.isRateUp, 100);
			itemImage[1].color = new Color(1f, 1f, 1f, 0.75f);
		}
		if(toggles[2].isOn && toggles[2].interactable && CanPay(120)){
			G_V_C.isMoveUp = true;
			// This item also calls into the current ship's PlayerController, so it expects a live
			// ship.
			G_V_C.gameObjCharacter.GetComponent<PlayerController>().SetSkillSpeedAdd();			
			Debug.Log ("购买技能提速成功");
			BuySuccessUI (120);
			BuyButton (!G_V_C.isMoveUp, 120);

		}
		if(toggles[3].isOn && toggles[3].interactable && CanPay(130)){
			G_V_C.isRecoveryEngine = true;
			Debug.Log ("购买恢复成功");
			BuySuccessUI (130);
			BuyButton (!G_V_C.isRecoveryEngine, 130);
		}
		if(toggles[4].isOn && toggles[4].interactable && CanPay(150)){
			G_V_C.isDoubleDrop = true;
			Debug.Log ("购买双掉落成功");
			BuySuccessUI (150);
			BuyButton (!G_V_C.isDoubleDrop, 150);
		}
		if(toggles[5].isOn && toggles[5].interactable && CanPay(200)){
			G_V_C.isComboReward = true;
			Debug.Log ("购买combo成功");
			BuySuccessUI (200);
			BuyButton (!G_V_C.isComboReward, 200);
			itemImage[5].color = new Color(1f, 1f, 1f, 0.75f);

		}


		}
	/// <summary>
	/// An item's price is taken off both the run gems and the saved total, so it needs to be in
	/// both; otherwise the store says so and nothing is bought.
	/// </summary>
	bool CanPay(int gemNum){
		// Example: 90 run gems and 500 saved pass for the 80 item but fail for the 100 one.
		if(G_V_C.gemOneceV >= gemNum && G_V_C.gasV >= gemNum){
			return true;
		}
		BuyFailUI();
		return false;
	}
	/// <summary>
	/// Buying takes the price off both the run gems and the saved total.
	/// </summary>
	void BuySuccessUI(int gemNum){
		G_V_C.gemOneceV -= gemNum;
		G_V_C.gasV -= gemNum;
		if(G_V_C.languageNum == 1){
			collectGemText.text = "当前收集:  " + G_V_C.gemOneceV;
		}else if(G_V_C.languageNum == 2){
			collectGemText.text = "當前收集:  " + G_V_C.gemOneceV;
		}else{
			collectGemText.text = "Collect:  " + G_V_C.gemOneceV;
		}
	}
	/// <summary>
	/// The red text marks the failure until the next BuyButton call restores the normal colour.
	/// </summary>
	void BuyFailUI(){
		if(G_V_C.languageNum == 1){
			ItemsText.text = "当前的水晶不足.\n\n";
		}else if(G_V_C.languageNum == 2){
			ItemsText.text = "當前水晶不足.\n\n";
		}else{
			ItemsText.text = "Not enough GEM.\n\n";
		}
		ItemsText.color = new Color(1f, 0f, 0f, 1f);
	}

    // 暂停游戏
    public void PauseGoon(){
		// timeScale is set to 1 right after PauseGUIOff starts, so the coroutine's 0.02 s wait
		// runs in normal time.
		SoundButton ();
        G_V_C.isBoom = true;
        StartCoroutine (PauseGUIOff ());
        Time.timeScale = 1;
    }
    /// <summary>
    /// Slides every pause panel back off screen, hides the group, then restores the saved positions
    /// so the next PauseGUI From() tweens end in the right place.
    /// </summary>
    IEnumerator PauseGUIOff(){

        Vector3 pos1 = PAUSE_Image.rectTransform.position;
		Vector3 pos2 = pauseGoon.transform.position;
		Vector3 pos3 = pauseHome.transform.position;
		Vector3 pos4 = pauseSound.transform.position;
		Vector3 pos5 = itemsObj.transform.position;
		Vector3 pos6 = itemTextGround.transform.position;
		Vector3 pos7 = itemBuy.transform.position;
		Vector3 pos8 = collectUIObj.transform.position;
		PAUSE_Image.rectTransform.DOMoveY (PAUSE_Image.rectTransform.position.y + 2000f, 0.02f);
		pauseGoon.transform.DOMoveY (pauseGoon.transform.position.y - 2000f, 0.02f);
		pauseHome.transform.DOMoveX (pauseHome.transform.position.x - 2000f, 0.02f);
		pauseSound.transform.DOMoveX (pauseSound.transform.position.x + 2000f, 0.02f);
		itemsObj.transform.DOMoveX (pauseSound.transform.position.x - 2000f, 0.02f);
		itemTextGround.rectTransform.DOMoveX (pauseSound.transform.position.x + 2000f, 0.02f);
		itemBuy.transform.DOMoveX (pauseSound.transform.position.x - 2000f, 0.02f);
		collectUIObj.transform.DOMoveX (pauseSound.transform.position.x - 2000f, 0.02f);

		yield return new WaitForSeconds (0.02f);
	    pauseGUI.SetActive (false);

        PAUSE_Image.rectTransform.position = pos1;
		pauseGoon.transform.position = pos2;
		pauseHome.transform.position = pos3;
		pauseSound.transform.position = pos4;
		itemsObj.transform.position = pos5;
		itemTextGround.transform.position = pos6;
		itemBuy.transform.position = pos7;
		collectUIObj.transform.position = pos8;
    }



	/// <summary>
	/// Runs on each death. The revive price is 600 - reviveNum * 250 after this call's decrement:
	/// from 3, the first death costs 100, the second 350 and the third 600; the fourth finds 0,
	/// disables both revive buttons and moves on to End.
	/// </summary>
	public void EndGUIDelay(){
		StartCoroutine (EndGUI ());
		if (G_V_C.surScore > G_V_C.topScore) {
			PlayerPrefs.SetInt ("bestScore", G_V_C.surScore);
		}
		PlayerPrefs.SetInt ("gas",G_V_C.gasV);

		if (G_V_C.reviveNum != 0) {
			G_V_C.reviveNum--;
			reviveTextGas.text = (600 - G_V_C.reviveNum * 250).ToString();
			// Yellow when the saved total covers the price, red otherwise; the button itself stays
			// enabled, and GemRevive checks the price again.
			if (G_V_C.gasV >= 600 - G_V_C.reviveNum * 250) {
				reviveTextGas.color = new Color (0.92f, 0.92f, 0.4f, 1f);
			} else {
				reviveTextGas.color = new Color (1f, 0f, 0f, 1f);
			}
		}else {
			reviveButtomGas.interactable = false;
			reviveButtomAds.interactable = false;
			StartCoroutine (EndMenu2());
		}

		if(G_V_C.languageNum == 1){
			reviveTextTotalGem.text = " 总 存:   " + G_V_C.gasV.ToString ();
		}else if(G_V_C.languageNum == 2){
			reviveTextTotalGem.text = " 總 存:   " + G_V_C.gasV.ToString ();
		}else{
			reviveTextTotalGem.text = " Total:   " + G_V_C.gasV.ToString ();
		}
		// Checked on every death, so the ad revive button goes off whenever no ad is ready.
		initAdsVideo ();
	}
	/// <summary>
	/// Random.Range on ints excludes 10, so r runs 0..9 and a loaded interstitial shows on 8 of 10
	/// deaths.
	/// </summary>
	public IEnumerator EndGUI(){
		yield return new WaitForSeconds (1.5f);
		endGUI.SetActive (true);
		int r = Random.Range (0, 10);
		if(r >=2 && interstitial.IsLoaded()){
			interstitial.Show();
		}

	}

// =========== ADS MOB =============//
	// Unity Ads Control
	public void initAdsVideo(){
		
		if (Advertisement.isInitialized) {
			Debug.Log ("Unity广告已经初始化成功");
		} 
		// Once disabled here, the ad button stays off for the rest of the run, since only Start in
		// this class turns it back on.
		if (!Advertisement.IsReady ()) {
			Debug.Log ("ADS is not ready!");
			reviveButtomAds.interactable = false;
			return;
		}
	}
	
	public void ShowRewardedAd(){
		
		// If no rewarded video is ready, the tap does nothing.
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}
	/// <summary>
	/// A finished ad and a skipped ad both revive and use up the ad revive, which then disables the
	/// button; a failed ad leaves the death screen as it is.
	/// </summary>
	void HandleShowResult (ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			Revive ();
			adsTimce--;
			if(adsTimce==0){
				reviveButtomAds.interactable = false;
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			Revive ();
			adsTimce--;
			if(adsTimce==0){
				reviveButtomAds.interactable = false;
			}
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}


	/// <summary>
	/// Uses reviveNum as already lowered by EndGUIDelay, so it charges the price that was shown;
	/// the new total is saved at once.
	/// </summary>
	public void GemRevive(){
		if (G_V_C.gasV >= 600 - G_V_C.reviveNum * 250) {
			G_V_C.gasV -= 600 - G_V_C.reviveNum * 250;
            PlayerPrefs.SetInt ("gas",G_V_C.gasV);
			Debug.Log("复活扣除水晶：" + (600 - G_V_C.reviveNum * 250));
			Revive ();
		}else{
			Debug.Log ("没有足够的水晶复活");
		}
	}

	/// <summary>
	/// Leaves reviveNum alone, since EndGUIDelay already counted this death; it restores the
	/// timeScale that DeadPauseDelay set to 0 and drops a reviveAddBomb at (0, -4, 0).
	/// </summary>
	public void Revive(){						// 关闭结算界面，重新唤起
		endGUI.SetActive (false);
		GameObject ship = Instantiate (character, transform.position, Quaternion.identity);	//生成飞机
		G_V_C.gameObjCharacter = ship;										//读取飞机的实例用于控制飞机
		G_V_C.CharacterHp = 1;												//飞机HP
		G_V_C.isShoot = false;												//射击开关
		Instantiate (reviveAddBomb, new Vector3(0,-4,0), Quaternion.identity);
		Time.timeScale = 1;
	}

	/// <summary>
	/// timeScale is set to 1 first because RestartDelay's 0.5 s wait uses scaled time and would
	/// never finish while time is frozen; most values reset here are ones Start does not touch.
	/// </summary>
	public void Restart(){											// 读取前缀预制
		Time.timeScale = 1;
		StartCoroutine (RestartDelay());
		Debug.Log ("游戏重启，需要重置全局数据");
		G_V_C.CharacterHp = 1;
		G_V_C.surScore = 0;
		G_V_C.waveCount = 1;
		G_V_C.isShoot = false;
		G_V_C.skillTime = 0;
		G_V_C.equiment1Lv = 1;
	}

	IEnumerator RestartDelay(){
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("EterFighter");
	}


	/// <summary>
	/// A missing or 0 showads preference goes through the EndAds scene; any other value goes
	/// straight to Main.
	/// </summary>
	public void ReturnMain(){
		SoundButton ();
		Time.timeScale = 1;
		G_V_C.AdsMobShow = PlayerPrefs.GetInt("showads", 0);
		if(G_V_C.AdsMobShow==0){
			SceneManager.LoadScene ("EndAds");
		}else{
			SceneManager.LoadScene ("Main");
		}
	}
	/// <summary>
	/// Records whole seconds played, dropping the fraction, and restores time before loading End.
	/// </summary>
	public void EndMenu(){												//读取结算界面
		//计算游戏时间
		/*========record data=========*/
		G_V_C.gameTime = (int)timerSpend;
		/*========record data=========*/
		Time.timeScale = 1;
		SceneManager.LoadScene ("End");

	}
	/// <summary>
	/// The 1.95 s wait counts real time, because DeadPauseDelay stops scaled time 1.5 s after the
	/// death; time is resumed just before End loads.
	/// </summary>
	IEnumerator EndMenu2(){												//读取结算界面
		//计算游戏时间
		/*========record data=========*/
		G_V_C.gameTime = (int)timerSpend;
		/*========record data=========*/
		yield return new WaitForSecondsRealtime (1.95f);
		// Restored before loading, because timeScale carries across scene loads and End would
		// otherwise start frozen.
		Time.timeScale = 1;
		SceneManager.LoadScene ("End");
	}

	//============= Score UI ============== //
	public void GemSingleText(int n){								// + + 分数的方法
		// Each call shows +n and fades it out; alpha drops 0.02 per frame, so the fade takes 50
		// frames at any frame rate.
		gemSingleText.text = "+" + n;
		StartCoroutine (ScoreSingleAm ());
	}
	IEnumerator ScoreSingleAm(){
		float colorA = 1;
		while(colorA > 0){
			colorA -= 0.02f;
			gemSingleText.color = new Color(1f, 1f, 0.5f, colorA);
			yield return null;
		}
	}			



	// ================= Gem UI ============ //
	public void GemUIText(){
		StartCoroutine (GetGemText ());
	}
	/// <summary>
	/// Grows the gem counter by 0.1 per step for five steps, then shrinks it by the same amount,
	/// 0.02 s apart; because the steps are relative, overlapping pulses still end at the starting
	/// scale.
	/// </summary>
	IEnumerator GetGemText(){
		for (int i = 0; i < 10; i++) {	
			if (i < 5) {
				textGem.transform.localScale = new Vector3 (textGem.transform.localScale.x + 0.1f,
					                               textGem.transform.localScale.y + 0.1f, 1f);
				yield return new WaitForSeconds (0.02f);
			} else {
				textGem.transform.localScale = new Vector3 (textGem.transform.localScale.x - 0.1f,
					                               textGem.transform.localScale.y - 0.1f, 1f);
				yield return new WaitForSeconds (0.02f);
			}
		}
	}

	// ================= Boom UI ========== //
	public void BoomUIText(){
		StartCoroutine (BoomText ());
	}
	/// <summary>
	/// Same pulse as GetGemText but with 0.2 steps, peaking 1.0 above the starting scale.
	/// </summary>
	IEnumerator BoomText(){
		for (int i = 0; i < 10; i++) {	
			if (i < 5) {
				textBoom.transform.localScale = new Vector3 (textBoom.transform.localScale.x + 0.2f,
					textBoom.transform.localScale.y + 0.2f, 1f);
				yield return new WaitForSeconds (0.02f);
			} else {
				textBoom.transform.localScale = new Vector3 (textBoom.transform.localScale.x - 0.2f,
					textBoom.transform.localScale.y - 0.2f, 1f);
				yield return new WaitForSeconds (0.02f);
			}
		}
	}

	// ================= wave  UI ========= //
	public void WaveUIText(int w){
		if(G_V_C.languageNum == 1){
			waveText.text = "第" + w + "波";
			waveNumText.text = "第" + w + "波";
		}else if(G_V_C.languageNum == 2){
			waveText.text = "第" + w + "波";
			waveNumText.text = "第" + w + "波";
		}else{
			waveText.text = "WAVE " + w;
			waveNumText.text = "WAVE " + w;
		}
		StartCoroutine (WaveUI());
	}
	/// <summary>
	/// Waits 2 s, opens the banner and slides the wave text in from 2000 units left, holds 2 s,
	/// then slides it 2000 right while closing the banner; a second later it moves it back left, at
	/// y and z 0, so its x is where it started.
	/// </summary>
	IEnumerator WaveUI(){
		yield return new WaitForSeconds (2);
		if(G_V_C.isSound){
			AudioSource.PlayClipAtPoint(soundWave, transform.position);
		}
		wavesImage.transform.DOScaleY (1,0.5f);
		waveText.transform.DOMoveX (waveText.transform.position.x - 2000, 0.8f).From();
		yield return new WaitForSeconds (2);
		waveText.transform.DOMoveX (waveText.transform.position.x + 2000, 0.8f);
		wavesImage.transform.DOScaleY (0,0.5f);
		yield return new WaitForSeconds (1);
		waveText.transform.position = new Vector3 (waveText.transform.position.x - 2000, 0, 0);
	}
	public void ButtonOptions(){
		if(G_V_C.languageNum == 1){
			optionsandmenu.text = "设 置";
		}else if(G_V_C.languageNum == 2){
			optionsandmenu.text = "設 置";
		}else{
			optionsandmenu.text = "OPTION";
		}
		SoundButton();
		meunGroundObj.SetActive(true);
	}
	public void ButtonBack(){
		SoundButton();
		meunGroundObj.SetActive(false);
	}
	/// <summary>
	/// Every button sound in this class is gated on G_V_C.isSound.
	/// </summary>
	void SoundButton(){
		if(G_V_C.isSound){
			Debug.Log("检测是否有声音");
			AudioSource.PlayClipAtPoint(soundButton, transform.position);
		}
	}


}
