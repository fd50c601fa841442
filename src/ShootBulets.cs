/*
 * Fires bullet prefabs while G_V_C.isShoot is on. Start picks the bullet and muzzle-effect index
 * and a fire interval per character, keeping that base interval in gongSu. Update waits delay
 * after shooting begins, then fires each time the countdown runs out. Rate-up shortens the
 * interval to 75%. Bullet size follows equipment level for some characters, and character 16
 * recomputes its interval every frame.
 */
using UnityEngine;

public class ShootBulets : MonoBehaviour
{
	/// <summary>
	/// timer1 is the time since shooting began and resets while idle; timer2 counts down to the
	/// next shot.
	/// </summary>
	private float timer1;
	private float timer2;
//子弹物体
	public GameObject[] bullets;
	private int bulletId;
	public GameObject[] fireDonghua;
	private int fireDonghuaId;
	private bool isShooting;
	/// <summary>
	/// The last equipment level applied to bullet size; it starts at 0, so the first nonzero level
	/// triggers setShipFire.
	/// </summary>
	private int lvSize;
	private float gongSu;
//-------------------------
	[Tooltip ("设置延迟发射时间,局部的")]
	public float delay = 0.2f;
	[Tooltip ("子弹速率随全局判断")]
	public bool isRateGoble = true;
	[Tooltip ("设置发射时间间隔")]
	public float rate = 0.23f;
	[Tooltip ("设置子弹大小，局部的")]
	public float sizeBullets = 3f;
	[Tooltip ("子弹随全局判断")]
	public bool isbulletGoble = true;
	[Tooltip ("不勾选会被设置的，勾选后可根据子弹自己设置大小")]
	public bool issizeSet;

	void Start ()
	{
		if (G_V_C.equiment1Lv > 0 && isbulletGoble) {
			// Both indexes equal the character id, so bullets and fireDonghua need an entry for
			// each id used.
			bulletId = G_V_C.characterId;
			fireDonghuaId = G_V_C.characterId;
		} else {
			//仅有主角武器时，最大子弹id号为炸弯，喷火你为子弹7
			bulletId = 0;
			fireDonghuaId = 0;
		}
		if (isRateGoble) {
			// Ids without a case keep the inspector value of rate.
			switch (G_V_C.characterId) {
			case 0:
				{
					rate = 0.12f;
					break;
				}
			case 1:
				{
					rate = 0.6f;
					break;
				}
			case 2:
				{
					rate = 0.18f;
					break;
				}
			case 3:
				{
					rate = 0.08f;
					break;
				}
			case 4:
				{
					rate = 0.5f;
					break;
				}
			case 5:
				{
					rate = 0.24f;
					break;
				} 
			case 6:
				{
					rate = 0.1f;
					break;
				} 
			case 7:
				{
					rate = 0.3f;
					break;
				} 
			case 8:
				{
					rate = 0.5f;
					break;
				}
			case 9:
				{
					rate = 0.72f;
					break;
				} 
			case 10:
				{
					rate = 0.05f;
					break;
				} 
			case 11:
				{
					rate = 0.14f;
					break;
				} 
			case 13:
				{
					rate = 0.12f;
					break;
				} 
			case 14:
				{
					rate = 0.7f;
					break;
				} 
			case 15:
				{
					rate = 0.30f;
					break;
				} 
			case 16:
				{
					rate = 0.30f;
					break;
				} 
			}
		}
		gongSu = rate;

	}
	 
	void Update ()
	{
		// The factor applies only while rate still equals gongSu, so it is applied once: 0.12
		// becomes 0.09.
		if (G_V_C.isRateUp && rate == gongSu) {
			rate = gongSu * 0.75f;
		}
		isShooting = G_V_C.isShoot;
		timer1 = timer1 + Time.deltaTime;
		timer2 = timer2 - Time.deltaTime;
		// With delay 0.2 and rate 0.12, the first shot comes 0.2 s after the press, because timer2
		// has already run below zero while idle, and then every 0.12 s.
		if (timer1 > delay && timer2 <= 0 && isShooting) {
			shootsOne ();
			timer2 = rate; 
		} 
		if (!isShooting) {
			// This makes every new press wait delay again.
			timer1 = 0;
		}
//更换子弹
		if (G_V_C.characterId == 0 || G_V_C.characterId == 2 || G_V_C.characterId == 3 || G_V_C.characterId == 4 || G_V_C.characterId == 10 || G_V_C.characterId == 13 || G_V_C.characterId == 14) {
			if (lvSize != G_V_C.equiment1Lv && isbulletGoble) {
				lvSize = G_V_C.equiment1Lv;
				setShipFire ();
			}
		}
//红色操作时更改rate
		if (G_V_C.characterId == 16) {
			setRate ();
		}
	}
	//发射子弹
	public void shootsOne ()
	{
		if (!issizeSet) {
			// Scales the prefab itself before cloning, so the clone carries sizeBullets.
			bullets [bulletId].transform.localScale = new Vector3 (sizeBullets, sizeBullets, 1);
		}
		Instantiate (bullets [bulletId], transform.position, Quaternion.Euler (transform.eulerAngles));
		GameObject go = Instantiate (fireDonghua [fireDonghuaId], transform.position, Quaternion.identity);
		if (G_V_C.gameObjCharacter) {
			go.transform.parent = G_V_C.gameObjCharacter.transform;
		}

	}
	//设置战机火力相关
	public void setShipFire ()
	{
		// Level 3 gives 0.5 + 1.5 = 2; level 0 gives 0.5.
		sizeBullets = 0.5f + G_V_C.equiment1Lv * 0.5f;

	}

	public void setRate ()
	{
		if (isRateGoble) {
			if (G_V_C.isRateUp) {
				// Level 1 gives 0.3 × 1.3 = 0.39 s and level 5 gives 0.3 × 0.5 = 0.15 s; level 0 fires
				// as level 1. Rate-up multiplies by 0.75.
				rate = 0.30f * (1f / Mathf.Max (G_V_C.equiment1Lv, 1) + 0.3f) * 0.75f;
			} else {
				rate = 0.30f * (1f / Mathf.Max (G_V_C.equiment1Lv, 1) + 0.3f);
			}
		}
	}
}
