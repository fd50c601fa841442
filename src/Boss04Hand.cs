/*
 * Rotates this object about z once game time passes timeWait, and flips the direction of rotation
 * every jiange seconds.
 */
using UnityEngine;

public class Boss04Hand : MonoBehaviour {

    [Tooltip("输入一开始的等待事件")]
    public float timeWait;


    [Tooltip("输入旋转速度")]
    public float speed;
    private float next;

    [Tooltip("输入反向间隔")]
    public float jiange;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.time > timeWait)
        {
            if (Time.time > next)
            {
                // next starts at 0, so the first frame past a non-negative timeWait flips speed at
                // once; for example, a speed of 30 turns at -30 degrees per second first.
                next = Time.time + jiange;
                speed = -speed;
            }

            transform.Rotate(0, 0, speed * Time.deltaTime);
        }

    }
}
