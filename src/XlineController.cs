/*
 * Shows xlineObj and donghuaObj only while G_V_C.isShoot is on, checking every frame.
 */
using UnityEngine;

public class XlineController : MonoBehaviour {
	public GameObject xlineObj;
	public GameObject donghuaObj;
	bool isShoot = true;
	

	void Start () {
	
	}
	void Update () {
//获得射击开关参数
		isShoot = G_V_C.isShoot;
//不射射击时隐藏
		if (isShoot) {
			xlineObj.SetActive (true);
			donghuaObj.SetActive(true);
		} else {
			xlineObj.SetActive (false);
			donghuaObj.SetActive(false);
		}

	}
}
