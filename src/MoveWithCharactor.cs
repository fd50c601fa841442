using UnityEngine;

/// <summary>
/// Follows the player, shifted on x by offset*left, and removes itself once the player is gone.
/// </summary>
public class MoveWithCharactor : MonoBehaviour {
	public float offset = 0.12f;
	public float left = -1f;
	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
		if (G_V_C.gameObjCharacter) {
			// z is forced to 0 no matter what the character's depth is.
			transform.position = new Vector3(G_V_C.gameObjCharacter.transform.position.x + offset * left, G_V_C.gameObjCharacter.transform.position.y, 0);
		} else {
			Destroy (gameObject);
		}
	}
}
