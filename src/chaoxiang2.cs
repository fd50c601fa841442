/*
 * Eases this rotation toward lookTarget's rotation each frame by rotateSpeed.
 */
using UnityEngine;

public class chaoxiang2 : MonoBehaviour
{

	public Transform lookTarget;
	public float rotateSpeed;

	
	void Update ()
	{
		transform.rotation = Quaternion.Slerp (transform.rotation, lookTarget.rotation, rotateSpeed * Time.deltaTime);
	}
}
