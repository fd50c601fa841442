/*
 * Moves a projectile upward at a speed that changes by speedAv per second within speedMin to
 * speedMax. A sideways Offset decays each frame and pushes it left, or right when isFang is set.
 * Start can set speed from the equipment level, schedule destruction after timeLimit and enable
 * rotateObj.
 */
using UnityEngine;

public class MoveAndTrack : MonoBehaviour
{
    [Tooltip("速度是否等级影响")]
    public bool isLevel;
    [Tooltip("设置加速度")]
    public float speedAv;
    [Tooltip("设置速度最大最小值")]
    public float speedMin;

    [Tooltip("是否限制时间")]
    public bool isTimeLimit;
    [Tooltip("是否旋转")]
    public bool isRotate;
    [Tooltip("激活旋转的子物体")]
    public GameObject rotateObj;
    [Tooltip("设置为右偏移")]
    public bool isFang;

    [Tooltip("设置移动速度")]
    public float speed = 10;
    public float speedMax= 50;
    [Tooltip("限时时长")]
    public float timeLimit = 1;
    [Tooltip("设置左偏移值")]
    public float Offset = 20;
	
    // Use this for initialization
	void Start ()
	{
        if(isLevel)
        {
            // Replaces the inspector speed; level 2 gives 1.5 + 3 = 4.5.
            speed = 1.5f + (G_V_C.equiment1Lv) * 1.5f;
        }

        if (isTimeLimit)
        {
            Destroy(gameObject, timeLimit);
        }
        if (isRotate)
        {
            rotateObj.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Decay is per frame, not per second: 20 becomes 18, then 16.2, so the sideways drift
        // fades within a few dozen frames.
        Offset -= Offset * 0.1f;

        Offset = Mathf.Clamp(Offset, 0, Offset);

            if (isFang)
        {
            transform.Translate(Vector3.right * Offset * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.left * Offset * Time.deltaTime);
        }

        speed += speedAv * Time.deltaTime;
        speed = Mathf.Clamp(speed, speedMin, speedMax);

        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
}
