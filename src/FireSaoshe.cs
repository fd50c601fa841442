/*
 * Wobbles the object in a four-step cycle. Every rate seconds it shifts by offset horizontally and
 * half of offset vertically, and rotates by rotateOffset. The four steps' moves and turns cancel
 * out, so each full cycle returns the object to its starting pose. num holds the current step (0
 * to 3) and timefuzhu the time of the next step.
 */
using UnityEngine;

public class FireSaoshe : MonoBehaviour {
    float timer;
    float timefuzhu;
    int num;

    public float rate =0.1f;
    public float offset  = 0.1f;
    public float rotateOffset = 3f;

	void Start () {
	
	}
	

	void Update () {
        timer += Time.deltaTime;



        // timefuzhu starts at 0, so the first step runs on the first frame. Each step pushes
        // timefuzhu ahead by rate, which keeps the later checks in the same frame false while rate
        // is positive.
        if(timer >= timefuzhu && num == 0)
        {
            transform.position = new Vector3(transform.position.x + offset, transform.position.y - 0.5f * offset, 0);
            transform.Rotate(new Vector3(0, 0, -rotateOffset), Space.Self);
            timefuzhu = timer + rate;
            num += 1;
        }
        if (timer >= timefuzhu && num == 1)
        {

            transform.position = new Vector3(transform.position.x - offset, transform.position.y + 0.5f * offset, 0);
            transform.Rotate(new Vector3(0, 0, rotateOffset), Space.Self);
            timefuzhu = timer + rate;
            num += 1;
        }
        if (timer >= timefuzhu && num == 2)
        {
            transform.position = new Vector3(transform.position.x - offset, transform.position.y - 0.5f * offset, 0);
            transform.Rotate(new Vector3(0, 0, rotateOffset), Space.Self);
            timefuzhu =timer + rate;
            num += 1;
        }
        if (timer >= timefuzhu && num == 3)
        {
            transform.position = new Vector3(transform.position.x + offset, transform.position.y + 0.5f * offset, 0);
            transform.Rotate(new Vector3(0, 0, -rotateOffset), Space.Self);
            timefuzhu = timer + rate;
            num = 0;
        }
    }
}
