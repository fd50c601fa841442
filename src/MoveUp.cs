/*
 * Moves a projectile along its local up axis at a speed that changes by speedAv per second,
 * clamped to speedMin to speedMax. With isRotate set, it also turns by rotationV degrees per
 * second about world Z, so the path curves. Start can raise speed by level, schedule destruction
 * and randomize rotationV.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {

    [Tooltip("速度是否等级影响")]
    public bool isLevel;
    [Tooltip("设置加速度")]
    public float speedAv;
    [Tooltip("设置速度最大最小值")]
    public float speedMin;

    [Tooltip("是否限制时间")]
    public bool isTimeLimit;
    [Tooltip("是否开启弧度轨迹")]
    public bool isRotate;
    [Tooltip("弧度角度，数值越大越弯曲,正数为逆时针，负数为顺时针")]
    public float rotationV;
    [Tooltip("随机弧度大小，-rotationV/2到rotationV的范围值或-rotationV到rotationV/2的值")]
    public bool isRandomRotate;

    [Tooltip("设置移动速度")]
    public float speed = 10;
    public float speedMax = 50;
    [Tooltip("限时时长")]
    public float timeLimit = 1;

    // Use this for initialization
    void Start ()
    {
        if (isLevel)
        {
            // Adds to the inspector speed: 10 at level 2 becomes 13.
            speed = speed + (G_V_C.equiment1Lv) * 1.5f;
        }

        if (isTimeLimit)
        {
            Destroy(gameObject, timeLimit);
        }

        if(isRandomRotate)
        {
            if(rotationV>0)
            {
                // Keeps the sign and picks a magnitude between half and full, so 40 gives 20 to 40
                // and -40 gives -40 to -20.
                rotationV = Random.Range(rotationV/2, rotationV);
            }
            if (rotationV < 0)
            {
                rotationV = Random.Range(rotationV, rotationV/2);
            }

        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        speed += speedAv * Time.deltaTime;
        speed = Mathf.Clamp(speed, speedMin, speedMax);
        transform.Translate(Vector3.up * speed * Time.deltaTime);

        if (isRotate)
        {
            transform.Rotate(0, 0, rotationV * Time.deltaTime, Space.World);//弧度数值
        }
    }
}
