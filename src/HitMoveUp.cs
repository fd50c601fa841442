/*
 * When a PlaneBullets trigger hits, the object tints yellow, calls SetFcp(50) and rises at speed
 * for two seconds, capped at y 5; after that it stays white and SetFcp(10) runs every frame.
 */
using UnityEngine;

public class HitMoveUp : MonoBehaviour {
    private SpriteRenderer spriteR;
    public float speed=1;
    /// <summary>
    /// Starting at 2 means the first Update already pushes timer past 2, so the object stays idle
    /// until it is hit.
    /// </summary>
    private float timer = 2f;
    private ZhenDonghua zhendonghua;

	// Use this for initialization
	void Start () {
        spriteR = GetComponent<SpriteRenderer>();
        zhendonghua = gameObject.GetComponent<ZhenDonghua>();
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer <= 2) {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
            if (transform.position.y > 5)
            {
                transform.position = new Vector3(transform.position.x, 5, 0);
            }
        } else {
            spriteR.color = new Color(1, 1, 1, 1);
            zhendonghua.SetFcp(10);
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "PlaneBullets") {
            timer = 0;
            spriteR.color = new Color(1, 1, 0.5f, 1);
            zhendonghua.SetFcp(50);
        }
    }
}
