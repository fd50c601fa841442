using UnityEngine;

public class zhuizong : MonoBehaviour {

	public GameObject target;
	private float timer;

	void Update () {
		timer += Time.deltaTime;
		if (timer > 20f) {
			Destroy (gameObject);
		}
		// A lerp factor of deltaTime eases toward the target and slows as it closes, so it never
		// exactly arrives. Once the target is gone it stays where it is.
		if (target) {
			transform.position = Vector3.Lerp (transform.position, target.transform.position, Time.deltaTime);
		}
	}
}
