/*
 * Rotates the object about world Z by rotateSpeed degrees per frame. With isYaobai set, it
 * reverses direction about every fudu + 2 frames to swing back and forth.
 */
using UnityEngine;

public class FireYaobai : MonoBehaviour
{
    [Tooltip("是否是摇摆")]
    public bool isYaobai;
    [Tooltip("是否追随主物体方向")]
    public bool isFangxiang;

    [Tooltip("设置速度")]
    public float rotateSpeed =4;
    [Tooltip("设置摇摆幅度")]
    public float fudu =4;
    [Tooltip("如果1是顺时针，-1是逆时针")]
    public float rotateFangxiang =1;
    float timer =4;


    void Start ()
    {
        if(isFangxiang)
        {
            transform.rotation = Quaternion.identity;
        }
        // Starting mid-count shortens the first swing, which centres the motion on the start
        // angle.
        timer = fudu / 2;
	}

	void Update ()
    {
	    if(isYaobai)
        {
            timer = timer + 1;
            if (timer > fudu + 1)
            {
                timer = 0;
                rotateFangxiang = rotateFangxiang * -1;
            }
        }
        transform.Rotate(0, 0, rotateSpeed * rotateFangxiang, Space.World);
    }
}
