/*
 * Laser beam: each frame casts a 9-unit 2D ray along direction. On an object tagged Enemys it
 * stretches the beam's y scale to the hit distance and, every speedTimeHit seconds, flashes the
 * target, subtracts attackTotal and spawns an explosion that lasts 0.04 s. With no enemy hit, the
 * y scale is 0.
 */
using UnityEngine;

public class XRaycastshoot : MonoBehaviour
{

	public Vector2 direction;
	private float timerSet;
	[Tooltip ("拖入爆炸物体")]
	public GameObject baozhaObj;
	//攻击力相关
	private float attackTotal;
	[Tooltip ("攻击频率")]
	//攻击快慢
		public float speedTimeHit = 0.04f;
	[Tooltip ("基础攻击力")]
	//攻击力
	public float attack = 1f;
	[Tooltip ("升级提升的攻击力")]
	public float attackLvUp = 1f;



	void Start ()
	{
	
	}

	void Update ()
	{
//计算总攻击
		attackTotal = attack + ((G_V_C.equiment1Lv - 1) * attackLvUp); 
//发射射线
		RaycastHit2D hit = Physics2D.Raycast (gameObject.transform.position, direction, 9f);
		//碰撞到敌人
		if (hit.collider != null && hit.collider.tag == "Enemys") {
			transform.localScale = new Vector3 (1 + (G_V_C.equiment1Lv * 0.5f), (hit.distance) * 102f, 1f); 
//设置射线打到的范围，云不需要500，不够大需要>1000
			if (hit.distance <= 1020) {
//射线伤害，射线长度打到最短处后伤害
				timerSet += Time.deltaTime;
				if (timerSet > speedTimeHit) {
					timerSet = 0;
					hit.collider.GetComponent<UnitStateProperty> ().IsGaoliang ();
					// The target needs a UnitStateProperty; at equipment level 3 with both attack
					// values 1, attackTotal is 1 + 2×1 = 3.
					hit.collider.GetComponent<UnitStateProperty> ().hp -= attackTotal;
//设置射线爆炸特效限制区间
					GameObject bz = Instantiate (baozhaObj, new Vector3 (transform.position.x, hit.transform.position.y, 0), Quaternion.identity);
					bz.transform.localScale = new Vector3 (2f + G_V_C.equiment1Lv * 0.5f, 2f + G_V_C.equiment1Lv * 0.5f, 1f);
					Destroy (bz,0.04f);
				}
			}
		} else {
			transform.localScale = new Vector3 (0.5f + (G_V_C.equiment1Lv * 0.5f), 0, 1f);	
		}
	}
}
