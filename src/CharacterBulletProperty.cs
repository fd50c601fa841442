/*
 * Applies a player projectile's damage on 2D trigger contact. Update recomputes the total attack
 * from a base value plus a per-level bonus read from G_V_C.equiment1Lv. When a collider's tag
 * matches one of three configured tags, OnTriggerEnter2D highlights the target's UnitStateProperty
 * and subtracts that damage from it. It can then spawn an explosion and destroy the projectile.
 */
using UnityEngine;

public class CharacterBulletProperty : MonoBehaviour {

    [Tooltip("子弹的基础攻击力")]
    public float attack;
    [Tooltip("子弹的升级提升攻击力")]
    public float attackLvUp;
    float attackTotal;
    //可攻击奇迹的物体
    [Tooltip("填写1~3个字符串对应可击杀的物体的tag，如果没有可以不填")]
    public string targetTag_One;
    public string targetTag_Two;
    public string targetTag_Three;
    [Tooltip("不穿透是否计算血量，前提必须勾上上面")]
    public bool isBulletHpDead;
    [Tooltip("与目标碰撞产生的爆炸物体")]
    public GameObject baozhaObj;
    [Tooltip("是否为激光的爆炸物")]
    public bool isJiguangBaozha;
    //是否子弹死亡
    [Tooltip("子弹是否死亡不穿透")]
    public bool isBulletDead = true;
    [Tooltip("是否产生爆炸物")]
    public bool isCreatBaozha = true;
	
	void Start ()
    {

	}

	
	void Update ()
    {
        // Level 1 adds nothing; e.g. attack 10, attackLvUp 2 at level 3 gives 10 + 2 * 2 = 14.
        attackTotal = attack + (G_V_C.equiment1Lv - 1) * attackLvUp;
	}
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == targetTag_One || other.tag == targetTag_Two || other.tag == targetTag_Three)
        {
            other.GetComponent<UnitStateProperty>().IsGaoliang();
            other.GetComponent<UnitStateProperty>().hp -= attackTotal;
            if(isCreatBaozha)
            {
                if (isJiguangBaozha)
                {
                    // Laser explosions sit on the bullet's X at the target's height; others appear
                    // 0.3 above the bullet.
                    Instantiate(baozhaObj, new Vector3(transform.position.x, other.transform.position.y, 0), Quaternion.identity);
                }
                else
                {
                    Instantiate(baozhaObj, new Vector3(transform.position.x, transform.position.y + 0.3f, 0), Quaternion.identity);
                }
            }
            if (isBulletDead)
            {
                if (isBulletHpDead)
                {
                    // The target's hp here has already been reduced, so the bullet is destroyed
                    // only if the target can still take another full hit; otherwise it passes
                    // through.
                    if (other != null && other.GetComponent<UnitStateProperty>().hp >= attackTotal)
                    {
                        Destroy(gameObject);
                    }
                }
                else
                {
                    Destroy(gameObject);
                }
            }

        }
    }
}
