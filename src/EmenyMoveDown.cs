/*
 * Moves its object down along its own local y each frame. Its speed can be scaled by enemy level,
 * randomized, accelerated and clamped. It can also spin a child object and destroy itself after a
 * time limit.
 */
using UnityEngine;

public class EmenyMoveDown : MonoBehaviour {

    [Tooltip("设置移动速度")]
    public float speed=10;
    [Tooltip("速度是否等级影响")]
    public bool isLevel;

    [Tooltip("是否随机速度，0-speed")]
    public bool isRamdomSpeed;

    [Tooltip("设置加速度")]
    public float speedAv;

    public float speedMax=50;
    [Tooltip("设置速度最大最小值")]
    public float speedMin;


    [Tooltip("是否限制时间")]
    public bool isTimeLimit;
    [Tooltip("限时时长")]
    public float timeLimit = 1f;

    [Tooltip("是否旋转")]
    public bool isRotate;
    [Tooltip("激活旋转的子物体")]
    public GameObject rotateObj;
    [Tooltip("旋转速度,开启随机必须填正值")]
    public float rotationV;
    [Tooltip("随机选择，-速度，速度")]
    public bool isRandomRotate;
    // Use this for initialization
    void Start () {
		if (isLevel)
        {
            // Each enemy level adds 10 percent of the starting speed, so speed 10 at level 3
            // becomes 13.
            speed += G_V_C.enemyLevel * 0.1f * speed;
        }

        if (isTimeLimit)
        {
            Destroy(this.gameObject, timeLimit);
        }

        if (isRamdomSpeed)
        {
            // This runs after the level scaling, so the random pick lies between 0 and the scaled
            // speed.
            speed = Random.Range(0, speed);
        }

        if (isRandomRotate)
        {
            rotationV = Random.Range(-rotationV, rotationV);
        }
	}
	
	// Update is called once per frame
	void Update () {

        speed += speedAv * Time.deltaTime;
        // The clamp also applies on the first frame, so a starting speed outside
        // speedMin..speedMax is pulled into that range.
        speed = Mathf.Clamp(speed, speedMin, speedMax);

        transform.Translate(Vector3.down * speed * Time.deltaTime);

        if (isRotate)
        {
            rotateObj.transform.Rotate(0, 0, rotationV * Time.deltaTime);
        }
    }
}
