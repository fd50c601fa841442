/*
 * Moves a projectile up or down at a fixed speed while swaying it sideways: each frame the
 * horizontal step offSet grows by v and is added straight to X, and v flips sign once offSet
 * reaches offSetMax or -offSetMax, so the drift swings back and forth. With isTime set it destroys
 * itself after keepTime seconds.
 */
using UnityEngine;

public class BulletMoveBolang : MonoBehaviour {
    [Tooltip("是否向下移动")]
    public bool isDown;
    public bool isTime = true;
    [Tooltip("持续时间")]
    public float keepTime = 1.2f;
    [Tooltip("飞行速度")]
    public float speed = 1f;
    [Tooltip("左右偏移量初始值")]
    public float offSet = 0.004f;
    [Tooltip("左右偏移量最大值，必须大于初始值")]
    public float offSetMax = 0.02f;
    [Tooltip("左右偏移量加速度，使用正负可决定初始方向")]
    public float v = 0.002f;    
    void Start ()
    {
	    if(isTime)
        {
            Destroy(gameObject,keepTime);
        }
	}
	void Update ()
    {
        offSet += v;
        // The sideways step is applied per frame, not scaled by Time.deltaTime.
        transform.position = new Vector3(transform.position.x + offSet, transform.position.y, 0);

        if (isDown)
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
        
        // Example: from 0.004 with v 0.002, offSet reaches about 0.02 after roughly eight frames,
        // then v turns negative and the drift reverses.
        if(offSet >= offSetMax)
        {
            v = -v;
        }
        if(offSet <= -offSetMax)
        {
            v = -v;
        }
	}


}
