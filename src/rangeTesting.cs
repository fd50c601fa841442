/*
 * Points parentGameObj at an enemy tagged stringTag. A 20-unit trigger circle records enemies that
 * enter, and a clone of oriObj then eases toward the latest one each frame; parentGameObj's up
 * axis is aimed at that clone. When the target is destroyed, the list is cleared and the search
 * restarts. When isGun is false, the instance destroys itself and the clone after trackTime
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class rangeTesting : MonoBehaviour {

	public ArrayList enemyRanList;
	public GameObject oriObj;
	private GameObject cloneOri;
	private float timerSet;
	/// <summary>
	/// Counts search frames. It starts at 0.1 and rises by 1 each frame without a target, so the
	/// search block runs 20 times (0.1 to 19.1) until a target resets it.
	/// </summary>
	private float rans = 0.1f;
	private Transform otherTrans;
	public GameObject parentGameObj;
	public bool isGun;

	public float trackTime = 10f;
	public float turnSpeed = 10f;

	public string stringTag = "Enemys";


	void Awake () {
		enemyRanList = new ArrayList ();
		cloneOri = Instantiate (oriObj);
	}

	public void OnTriggerEnter2D(Collider2D otherTest){
		if (otherTest.tag == stringTag) {
			otherTrans = otherTest.transform;
			// Every entering enemy is added, and otherTrans becomes the most recent one.
			enemyRanList.Add (otherTest);
			float juli = Vector3.Distance (otherTest.transform.position, transform.position);
			if (cloneOri) {
				cloneOri.transform.position = new Vector3 (transform.position.x, transform.position.y + juli, 0);
			}
		}
	}

	void Update () {
		if (enemyRanList.Count == 0 && rans < 20f) {
			GetComponent<CircleCollider2D> ().enabled = true;
			GetComponent<CircleCollider2D> ().radius = 20f;
			rans++;
			if (cloneOri && transform) {
				cloneOri.transform.position = transform.position;
			}
			if (isGun) {
				parentGameObj.transform.rotation = Quaternion.identity;
			}
		}
		if (enemyRanList.Count > 0 && otherTrans && cloneOri) {

			rans = 0.1f;
			// The collider is off while tracking, so no new enemy replaces the current target.
			GetComponent<CircleCollider2D> ().enabled = false;
			cloneOri.transform.position = Vector3.Lerp (cloneOri.transform.position, otherTrans.position, Time.deltaTime * turnSpeed);
			Vector3 dirOnlyTxy = cloneOri.transform.position - parentGameObj.transform.position;
			dirOnlyTxy.z = 0f;
			dirOnlyTxy = dirOnlyTxy.normalized;
			parentGameObj.transform.up = dirOnlyTxy;

		}
		// A destroyed target makes otherTrans test false; clearing the list lets the search block
		// run again.
		if (enemyRanList.Count > 0 && !otherTrans) {
			rans = 0.1f;
			enemyRanList.Clear ();
		}
		if (!isGun) {
			timerSet += Time.deltaTime;
			if (timerSet > trackTime) {
				Destroy (cloneOri);
				Destroy (gameObject);
			}
		}
	}
}
