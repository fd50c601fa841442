/*
 * While G_V_C.isShoot is set, fires waves of cBulletObj from this transform's position and
 * rotation. Every delay seconds a coroutine spawns num bullets, rate seconds apart. num grows by
 * numAdd for each level of G_V_C.equiment1Lv above addLv, with the level capped at 5. With
 * isRateUp, both intervals drop to 75% once G_V_C.isRateUp is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireAuto : MonoBehaviour {

	private int numclone;

	[Tooltip("是否受到攻速道具影响")]
	public bool isRateUp;

	[Tooltip("每级增量，0为不增量")]
	public int numAdd;

	[Tooltip("一波子弹之间的间隔时间，开始发射的延迟时间")]
	public float delay = 3f;
	[Tooltip("发射子弹速率，rate必须<delay")]
	public float rate = 0.1f;
	[Tooltip("发射子弹初始数量")]
	public int num = 2;
	[Tooltip("发射子弹的物体")]
	public GameObject cBulletObj;
	[Tooltip("开火物体")]
	public GameObject kaihuoObj;
	[Tooltip("从第几级火力开始增量")]
	public int addLv = 1;

	private float timer1;
	private float delay1;
	private float rate1;
	private int numLv;

	private bool isShooting;

	private GameObject kaihuoCloneObj;
	IEnumerator ShootWave(){
		for (int i = 0; i < num; i++) {
			if (cBulletObj) {
				Instantiate (cBulletObj, transform.position, Quaternion.Euler (transform.eulerAngles));
			}
			yield return new WaitForSeconds (rate);
		}
	}


	// Use this for initialization
	void Start () {
		// delay1 and rate1 are set only under isRateUp, and Update uses them only under that same
		// flag.
		if (isRateUp) {
			delay1 = delay * 0.75f;
			rate1 = rate * 0.75f;
		}
		// numclone keeps the base count, so num is recomputed each frame instead of accumulating.
		numclone = num;
	}
	
	// Update is called once per frame
	void Update () {
		numLv = G_V_C.equiment1Lv;
		if (numLv >= 5) {
			numLv = 5;
		}
		int numUp;
		// With num 2, numAdd 1 and addLv 1, level 4 gives numUp 3 and num 5. Level 7 is capped to
		// 5, which gives num 6.
		if (numLv - addLv>=0) {
			numUp = numLv - addLv;
		} else {
			numUp = 0;
		}
		isShooting = G_V_C.isShoot;
		num = numclone + numAdd * numUp;
		if (G_V_C.isRateUp && isRateUp) {
			delay = delay1;
			rate = rate1;
		}
		if (kaihuoObj) {
			// timer1 is 0 on the first shooting frame and on the frame after each wave, so a
			// kaihuoObj clone spawns at the start of each cycle and then follows this object.
			if (timer1 == 0 && isShooting) {
				kaihuoCloneObj = Instantiate (kaihuoObj, transform.position, Quaternion.Euler (transform.eulerAngles));
			} 
		}
		if (kaihuoCloneObj) {
			kaihuoCloneObj.transform.position = gameObject.transform.position;
		}
		timer1 += Time.deltaTime;
		// Waves start only while rate is less than delay.
		if (timer1 >= delay && isShooting && rate < delay ){
			StartCoroutine (ShootWave());	
			timer1 = 0;
		}
		if (!isShooting) {
			timer1 = 0;
		}
	}
}
