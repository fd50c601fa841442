/*
 * Turns the object's up axis away from the player character each frame, or resets rotation when no
 * character exists.
 */
using UnityEngine;

public class chaoxiang : MonoBehaviour
{

	void Update ()
	{
		if (G_V_C.gameObjCharacter) {
			Vector3 LookAt = G_V_C.gameObjCharacter.transform.position - transform.position;					
			LookAt.z = 0;
			LookAt = -LookAt.normalized;
			transform.up = LookAt;
		} else {
			transform.rotation = Quaternion.identity;
		}
	}

}
