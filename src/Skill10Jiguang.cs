/*
 * Laser skill: shows kaihuoGameObj at once, enables fasheGameObj after 1 s, disables it after
 * shootTime more, and destroys the object 0.2 s later.
 */
using UnityEngine;

public class Skill10Jiguang : MonoBehaviour
{

	[Tooltip ("拖入两个子物体")]
	public GameObject kaihuoGameObj;
	public GameObject fasheGameObj;
	float timer;
	[Tooltip ("射出的时间")]
	public float shootTime = 1f;

	void Start ()
	{
	
	}

	void Update ()
	{
		timer = timer + Time.deltaTime;
		kaihuoGameObj.SetActive (true);
		if (timer != 0 && timer >= 1) {
			fasheGameObj.SetActive (true);
		}
		if (timer >= 1 + shootTime) {
			fasheGameObj.SetActive (false);
			Destroy (gameObject, 0.2f);
		}
	}
}
