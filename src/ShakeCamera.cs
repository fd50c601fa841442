using UnityEngine;

/// <summary>
/// Sits on the main camera. shakeCamera() starts a short shake; the camera jitters around where it
/// stands and is back there when the shake ends.
/// </summary>
public class ShakeCamera : MonoBehaviour {
	static float shakeTimer;
	[Tooltip("震动幅度")]
	public float shakeRange = 0.1f;
	Vector3 offset;

	public static void shakeCamera () {
		shakeTimer = 0.2f;
	}

	void Update () {
		transform.position -= offset;
		offset = Vector3.zero;
		if (shakeTimer > 0) {
			shakeTimer -= Time.deltaTime;
			offset = new Vector3 (Random.Range (-shakeRange, shakeRange), Random.Range (-shakeRange, shakeRange), 0);
			transform.position += offset;
		}
	}
}
