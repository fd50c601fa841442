/*
 * Deals area damage while targets overlap this trigger. Enter and exit events keep two lists of
 * objects whose tag is one of the configured tags, one for "Enemys" and one for "EnemyBullets".
 * Every attackSpeed seconds Update runs DamageList, which subtracts attack from each listed
 * enemy's hp and highlights it, and then DamageList1, which destroys each listed enemy bullet.
 * Both can spawn an explosion on this object's X at the target's height. Start creates the lists
 * and can shake the camera once.
 */
using UnityEngine;
using System.Collections;

public class CharacterSkillProperty : MonoBehaviour
{
    [Tooltip("爆炸的每次伤害")]
    public float attack;
    [Tooltip("爆炸的伤害频率，每N秒伤害一次")]
    public float attackSpeed;
    float timer;
    [Tooltip("是否震屏")]
    public bool isShake;
    //可攻击奇迹的物体
    [Tooltip("填写1~3个字符串对应可击杀的物体的tag，如果没有可以不填")]
    public string targetTag_One;
    public string targetTag_Two;
    public string targetTag_Three;

    //创建爆炸物体
    [Tooltip("是否创建爆炸物")]
    public bool isCreatBaozha;
    [Tooltip("爆炸物")]
    public GameObject baozha;

    /// <summary>
    /// Enemies currently inside the trigger; entries that later read as null are removed during
    /// DamageList.
    /// </summary>
    ArrayList damageZu;
    /// <summary>
    /// Enemy bullets currently inside the trigger; DamageList1 destroys them on each tick.
    /// </summary>
    ArrayList damageZu1;

    void Start()
    {
        damageZu = new ArrayList();
        damageZu1 = new ArrayList();
        if (isShake)
        {
            ShakeCamera.shakeCamera();
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The timer resets to 0 instead of subtracting attackSpeed, so leftover time is dropped;
        // with attackSpeed 0.5, damage lands about every half second.
        if (timer >= attackSpeed)
        {
            DamageList();
            DamageList1();
            timer = 0;
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == targetTag_One || other.tag == targetTag_Two || other.tag == targetTag_Three)
        {
            // A tag must be both among the configured tags and one of these two names to be
            // tracked; other matching tags are ignored.
            if(other.tag == "Enemys")
            {
                damageZu.Add(other.gameObject);
            }
            if(other.tag == "EnemyBullets")
            {
                damageZu1.Add(other.gameObject);
            }


        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == targetTag_One || other.tag == targetTag_Two || other.tag == targetTag_Three)
        {
            if(other.tag == "Enemys")
            {
                damageZu.Remove(other.gameObject);
            }
            if (other.tag == "EnemyBullets")
            {
                damageZu1.Remove(other.gameObject);
            }

        }
    }
    public void DamageList()
    {
        if (damageZu.Count > 0 && damageZu != null)
        {
            for (int i = 0; i < damageZu.Count; i++)
            {
                // Unity's overloaded == makes destroyed GameObjects compare equal to null, so
                // objects destroyed elsewhere are dropped from the list here.
                if ((damageZu[i] as GameObject) == null)
                {
                    damageZu.Remove(damageZu[i]);
                }
                else
                {
                    GameObject zhuangtai = damageZu[i] as GameObject;
                    if (zhuangtai)
                    {
                        // Each overlapping enemy takes the same hit once per tick; e.g. attack 5
                        // with attackSpeed 0.2 removes about 25 hp per second.
                        zhuangtai.GetComponent<UnitStateProperty>().hp -= attack;
                        zhuangtai.GetComponent<UnitStateProperty>().IsGaoliang();
                        if (isCreatBaozha)
                        {
                            Instantiate(baozha, new Vector3(transform.position.x, zhuangtai.transform.position.y, 0), Quaternion.identity);
                        }
                        Debug.Log("damage num:" + damageZu.Count);
                    }
                }
            }
        }

    }
    public void DamageList1()
    {
        if (damageZu1.Count > 0 && damageZu1 != null)
        {
            for (int i = 0; i < damageZu1.Count; i++)
            {
                if ((damageZu1[i] as GameObject) == null)
                {
                    damageZu1.Remove(damageZu1[i]);
                }
                else
                {
                    GameObject zhuangtai = damageZu1[i] as GameObject;
                    if (zhuangtai)
                    {
                        if (isCreatBaozha)
                        {
                            Instantiate(baozha, new Vector3(transform.position.x, zhuangtai.transform.position.y, 0), Quaternion.identity);
                        }
                        // A destroyed bullet stays listed until a later tick sees it as null and
                        // removes it.
                        Destroy(zhuangtai);
                        Debug.Log("damage bullets num:" + damageZu1.Count);
                    }
                }
            }
        }

    }
}
