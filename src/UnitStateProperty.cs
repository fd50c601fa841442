/*
 * Holds an enemy's hit points and handles its hit flash and death. Start scales hp and drop
 * chances by G_V_C.enemyLevel and pre-rolls the drop numbers. The first Update with hp at or below
 * zero spawns the explosion, tints the sprite red, drops gold, items and P or B pickups, adds
 * score, and destroys the object after deathTime. An optional second death object and fragments
 * appear when deathTime has passed. Attackers lower hp and call IsGaoliang.
 */
using UnityEngine;

public class UnitStateProperty : MonoBehaviour
{
	//等级
	[Tooltip("难度等级")]
	public int level = 1;
	[Tooltip ("死亡掉落金币概率,0-100")]
	public float dropGoldsPr = 0;
	//概率加成
	[Tooltip ("死亡掉落金币5概率,0-100")]
	public float dropGoldsPr5 = 0;		
	[Tooltip ("死亡掉落金币20概率,0-100")]
	public float dropGoldsPr20 = 0;
	//概率加成
	[Tooltip ("死亡掉落金币概率等级因素")]
	public float dropGoldsLvUp;
	[Tooltip ("金币物品")]
	public GameObject gas;
	[Tooltip ("金币物品5")]
	public GameObject gas5;
	[Tooltip ("金币物品20")]
	public GameObject gas20;
	//概率掉落相关
	[Tooltip ("死亡掉落物品概率,0-100")]
	public float dropItemsPr = 0;
	[Tooltip ("死购买物品5后掉落双道具")]
	public bool isItemDropDouble;
	[Tooltip ("死亡掉落物品")]
	public GameObject[] dropItemsId;
	//生命
	[Tooltip ("生命值")]
	public float hp = 100;
	//分数\掉落物品
	[Tooltip ("获得分数")]
	public int score = 10;
	[Tooltip ("死亡爆炸动画物体")]
	public GameObject siwangBaozhaObj;
	public bool isDead = false;
	[Tooltip ("金币掉落数量,1-n")]
	public int dropN = 1;
	[Tooltip ("受到攻击高亮的持续时间，一次的")]
	public float gaoliangTime = 0.05f;
	[Tooltip ("死亡模型持续时间")]
	public float deathTime = 1f;

	[Tooltip ("是否有二度死亡物体")]
	public bool isDeadTwice = false;

	[Tooltip ("二度死亡物体")]
	public GameObject siwangObj;

	[Tooltip ("是否创建碎片，勾选需要二次爆炸才有效")]
	public bool isCreatSuipian;
	[Tooltip ("创建碎片的物体")]
	public GameObject suipian;
	[Tooltip ("创建碎片的个数")]
	public  int suipianN = 1;

	private Shader shaderDefault;
	private Shader shaderGaoliang;
	private Material material;
	private bool isGaoliang;
	private float gaoliangTimer;
	private float timer;

	SpriteRenderer spreteRenderer;

	int rollDropG;
	int rollDropI;
	public bool isBoss;
	public GameObject deadCleanObj;
	private GameController gamecontroller;
	public bool isPorB;
	public GameObject dropP;
	public GameObject dropB;
	/// <summary>
	/// The hp scaling below turns base 100 at level 3 into 100 + 2×100×0.4 = 180; level 1 leaves it
	/// unchanged. Start needs an object tagged GameController.
	/// </summary>
	void Start ()
	{
		////设置难度等级-lv1-同意像统一
		SetLevel (G_V_C.enemyLevel);
		//合成血量
		hp = hp + (level - 1) * hp * 0.4f;
		//子物体获得
		material = GetComponent <SpriteRenderer> ().material;
		//设置默认shader
		shaderDefault = Shader.Find ("Sprites/Default");
		//设置高亮shader
		shaderGaoliang = Shader.Find ("GUI/Text Shader");

		spreteRenderer = GetComponent<SpriteRenderer> ();
		//随机判断范围设置
		//获取随机数点，判断是否掉落
		rollDropG = Random.Range (0, 100);
		// Both rolls are integers from 0 to 99, made once at spawn, so whether this enemy drops is
		// fixed from the start.
		rollDropI = Random.Range (0, 100);
		//概率设置
		dropGoldsPr = dropGoldsPr + dropGoldsLvUp * level;
		// With dropGoldsLvUp 10 at level 2, the base chance rises by 20, the 5-coin chance by 10
		// and the 20-coin chance by 4.
		dropGoldsPr5 = dropGoldsPr5 + dropGoldsLvUp * level * 0.5f;
		dropGoldsPr20 = dropGoldsPr20 + dropGoldsLvUp * level * 0.2f;
		dropItemsPr *= G_V_C.DropI;
		dropN *= G_V_C.DropG;
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

	}
	
	void Update ()
	{
		// isDead ensures drops, score and the timed destroy happen once.
		if (hp <= 0 && !isDead) {
			hp = 0;
			isDead = true;
			Instantiate (siwangBaozhaObj, transform.position, Quaternion.identity);
			spreteRenderer.color = new Color (1f, 0f, 0f, 1f);
			//生成金币
			if (rollDropG < dropGoldsPr && dropN != 0) {	
				for (int i = 0; i < dropN; i++) {
					// Each coin rolls 0–99: with Pr20 at 4 and Pr5 at 10, a roll of 3 gives gas20,
					// 7 gives gas5, and 50 gives gas.
					float random = Random.Range (0, 100);
					if (random < dropGoldsPr20) {
						Instantiate (gas20, transform.position, Quaternion.identity);
					} else if (random <= dropGoldsPr5 && random >= dropGoldsPr20) {
						Instantiate (gas5, transform.position, Quaternion.identity);
					} else {
						Instantiate (gas, transform.position, Quaternion.identity);
					}	
				}
			}
			//随机给物品
			if (rollDropI <= dropItemsPr && dropItemsPr != 0) {
				int rollI = Random.Range (0, dropItemsId.Length);
				Instantiate (dropItemsId [rollI], transform.position, Quaternion.identity);
				// The second item is placed 1.2 units above the first.
				if (isItemDropDouble && G_V_C.isDoubleDrop) {
					int rollII = Random.Range (0, dropItemsId.Length);
					Instantiate (dropItemsId [rollII], new Vector3 (transform.position.x, transform.position.y + 1.2f, 0), Quaternion.identity);
				}
			}
			//掉落P?G，根据设计修改
			if (isPorB) {			
				// dropB needs equipment level 5 or more and at least 2 character hp; otherwise
				// dropP.
				if (G_V_C.equiment1Lv >= 5 && G_V_C.CharacterHp >= 2) {
					Instantiate (dropB, transform.position, Quaternion.identity);
				} else {
					Instantiate (dropP, transform.position, Quaternion.identity);
				}
			}
			// Each score level past 1 adds 20%: scoreLv 3 turns 10 into 14, truncated to an int.
			G_V_C.surScore += (int)(score * (1f + (G_V_C.scoreLv - 1) * 0.2f));
			if (isBoss) {
				Instantiate (deadCleanObj, new Vector3 (0, 0, 0), Quaternion.identity);
			}
			if (G_V_C.isComboReward) {
				//可实现奖赏
				gamecontroller.ComboAdd ();		
			}


			Destroy (gameObject, deathTime);
		}
		if (hp <= 0) {
			// Counts time since death for the second-death spawn below.
			timer += Time.deltaTime;
		}
		if (isDeadTwice && timer >= deathTime) {
			Instantiate (siwangObj, transform.position, Quaternion.identity);
			timer = 0;	
			isDeadTwice = false;
			if (isCreatSuipian) {
				for (int i = 0; i < suipianN; i++) {
					Instantiate (suipian, transform.position, Quaternion.identity);
				}

			}
		}
		//受伤发光--受击瞬间高亮
		if (isGaoliang) {
			// A hit during the flash does not lengthen it, because gaoliangTimer is not reset.
			material.shader = shaderGaoliang;
			gaoliangTimer += Time.deltaTime;
			//设置高亮时间
			if (gaoliangTimer >= gaoliangTime) {
				gaoliangTimer = 0;
				material.shader = shaderDefault;
				isGaoliang = false;
			}
		}
	}

	/// <summary>
	/// Only assigns the level; hp and drop chances are scaled from it in Start only.
	/// </summary>
	public void SetLevel (int setLv)
	{
		this.level = setLv;
	}
	//被伤害高亮调用
	public void IsGaoliang ()
	{
		isGaoliang = true;
	}
}
