/*
 * RoundFuzhu(true) spawns rotateFuzhu at this object's position and rotation. Each frame after
 * that, this object orbits the spawned object about the z axis at aroundSpeed degrees per second,
 * in the direction given by the sign of Clockwise. Once the spawned object is gone, this object
 * destroys itself. Calling RoundFuzhu(false) does nothing.
 */
using UnityEngine;

public class rounfuzhu : MonoBehaviour {
	public GameObject rotateFuzhu;
	private bool isRound = false;
	private Transform fuzhuTransform;
	public float aroundSpeed = 950f;
	public float Clockwise = 1f;

	public void RoundFuzhu(bool isRoundg){
		if (isRoundg) {
			GameObject fuzhu = Instantiate (rotateFuzhu, transform.position, transform.rotation);
			fuzhuTransform = fuzhu.transform;
			isRound = true;
		}
	}

	void Update () {
		if (isRound) {
			if (fuzhuTransform) {
				transform.RotateAround (fuzhuTransform.position, new Vector3 (0, 0, Clockwise), aroundSpeed * Time.deltaTime);
			} else {
				Destroy (gameObject);
			}
		}
	}
}
