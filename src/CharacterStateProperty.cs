/*
 * Tracks a character's health, death, short invulnerability and hit flash. Start caches the two
 * renderers, the two shaders and the GameController. Update copies the global HP when isGobleHp is
 * set and runs death once. It blinks hurtObj while isGetHurt is false and restores the default
 * shader after a flash. Trigger contacts run an item's effect; contact with enemies flashes,
 * shakes the camera and may lower equiment1Lv by one.
 */
using UnityEngine;

public class CharacterStateProperty : MonoBehaviour {

    [Tooltip("设置生命值")]
    public float hp = 1;

    [Tooltip("是否使用全局hp，Character都勾选")]
    public bool isGobleHp;

    [Tooltip("死亡爆炸动画物体")]
    public GameObject siwangBaozhaObj;
    [Tooltip("是否有二度死亡物体")]
    public bool isDeadTwice;
    [Tooltip("二度死亡物体")]
    public GameObject siwangObj;

    [Tooltip("是否接受伤害")]
    public bool isGetHurt;

    [Tooltip("接受伤害动画表现")]
    public GameObject hurtObj;

    private float timer;
    private SpriteRenderer spriteR;


    [Tooltip("受到攻击高亮的持续时间，一次的")]
    public float gaoliangTime=0.05f;
    private bool isDead;

    private GameObject ziLostPower;
    public GameObject ziLostPowerCn;
    public GameObject ziLostPowerEn;

    private Shader shaderDefault;
    private Shader shaderGaoliang;

    private Material material;
    private bool isGaoliang;
    private float gaoliangTimer;
    public GameObject gaoliangObj;

    private GameController gamecontroller;
	// Use this for initialization
	void Start () {
        // hurtObj's SpriteRenderer is the one that blinks during invulnerability, while
        // gaoliangObj's material is the one whose shader is swapped for the flash.
        spriteR = hurtObj.GetComponent<SpriteRenderer>();
        material = gaoliangObj.GetComponent<SpriteRenderer>().material;
        shaderDefault = Shader.Find("Sprites/Default");
        shaderGaoliang = Shader.Find("GUI/Text Shader");

        gamecontroller = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if (G_V_C.languageNum==1)
        {
            ziLostPower = ziLostPowerCn;
        }
        else if (G_V_C.languageNum == 2)
        {
            ziLostPower = ziLostPowerCn;
        }
        else
        {
            ziLostPower = ziLostPowerEn;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (isGobleHp)
        {
            hp = G_V_C.CharacterHp;
        }

        // isDead makes the death branch run only once for this object.
        if (hp<=0 && !isDead)
        {
            hp = 0;
            isDead = true;

            Instantiate(siwangBaozhaObj, transform.position, Quaternion.identity);
            if (isDeadTwice)
            {
                Instantiate(siwangObj, transform.position, Quaternion.identity);
            }

            gamecontroller.EndGUIDelay();
            gamecontroller.DeadPauseDelay();

            Destroy(this.gameObject);

        }

        // While isGetHurt is false (after Wudi or a bullet hit), the sprite blinks every 0.1 s:
        // timer 0.25 gives 2, even, visible; 0.35 gives 3, odd, hidden.
        if (!isGetHurt)
        {
            timer += Time.deltaTime;
            int time = (int)(timer / (0.1f));
            int r = time % 2;
            if (r == 0)
            {
                spriteR.color = new Color(1, 1, 1, 1);
            }
            else
            {
                spriteR.color = new Color(1, 1, 1, 0);
            }

            // After 3 seconds damage is accepted again and the sprite is left fully visible.
            if (timer >= 3f)
            {
                isGetHurt = true;
                timer = 0f;
                spriteR.color = new Color(1, 1, 1, 1);
            }
        }

        // The flash lasts gaoliangTime seconds; calling IsGaoliang again during it does not reset
        // gaoliangTimer, so the flash is not extended.
        if (isGaoliang)
        {
            material.shader = shaderGaoliang;
            gaoliangTimer += Time.deltaTime;
            if (gaoliangTimer>= gaoliangTime)
            {
                gaoliangTimer = 0f;
                material.shader = shaderDefault;
                isGaoliang = false;
            }
        }
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag== "Items")
        {
            other.GetComponent<ItemGet>().Gongneng();
            Debug.Log("add ge items sound here");
        }


        if (other.tag== "Enemys")
        {

            IsGaoliang();
            ShakeCamera.shakeCamera();


            // The level drops only while it is above 1 and damage is accepted, so this path never
            // takes it below 1.
            if (G_V_C.equiment1Lv>1 && isGetHurt)
            {
                G_V_C.equiment1Lv--;
                Instantiate(ziLostPower, transform.position, Quaternion.identity);
            }
        }
    }

    public void IsGaoliang()
    {
        isGaoliang = true;
    }

    public void Wudi()
    {
        isGetHurt = false;
    }
}
