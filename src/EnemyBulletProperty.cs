/*
 * Damages a character on trigger contact with any of up to three target tags. It removes one point
 * of global character HP only while that character accepts damage, then starts the character's
 * invulnerability.
 */
using UnityEngine;

public class EnemyBulletProperty : MonoBehaviour {

    [Tooltip("子弹的基础攻击力")]
    public float attack;

    [Tooltip("填写1~3个字符串对应可击杀的物体的tag，如果没有可以不填")]
    public string targetTag_One;
    public string targetTag_Two, targetTag_Three;

    [Tooltip("与目标碰撞产生的爆炸物体")]
    public GameObject baozhaObj;
    [Tooltip("子弹是否死亡不穿透")]
    public bool isBulletDead = true;
    [Tooltip("是否产生爆炸物")]
    public bool isCreatBaozha=true;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == targetTag_One || other.tag ==targetTag_Two || other.tag ==targetTag_Three)
        {
            // The tagged object must carry CharacterStateProperty; setting isGetHurt to false
            // starts its 3-second blinking period, during which further bullets do nothing.
            if(other.GetComponent<CharacterStateProperty>().isGetHurt)
            {

                G_V_C.CharacterHp--;
                other.GetComponent<CharacterStateProperty>().isGetHurt = false;

                ShakeCamera.shakeCamera();

                if (isCreatBaozha)
                {

                    // The explosion uses the bullet's x and the target's y, at z 0.
                    Instantiate(baozhaObj, new Vector3(transform.position.x, other.transform.position.y, 0), Quaternion.identity);
                }

                // When isBulletDead is false, the bullet survives the hit.
                if (isBulletDead)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
