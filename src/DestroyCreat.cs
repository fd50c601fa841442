/*
 * Counts elapsed time; once limitTime is reached, it spawns creatGameObj at its position, may
 * shake the camera and destroys itself.
 */
using UnityEngine;

public class DestroyCreat : MonoBehaviour {
    float timer;
    [Tooltip("多少秒后会消失")]
    public float limitTime;
    [Tooltip("拉入爆炸效果的物体")]
    public GameObject creatGameObj;
    [Tooltip("是否震屏")]
    public bool isShake;
	void Start ()
    {

	}

	void Update ()
    {
        timer = timer + Time.deltaTime;
        // A limitTime of 0 fires on the first Update.
        if (timer >= limitTime)
        {
            Instantiate(creatGameObj, transform.position, Quaternion.identity);
            if (isShake)
            {
                ShakeCamera.shakeCamera();
            }
            Destroy(gameObject);
        }

	}
}
