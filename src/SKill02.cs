using UnityEngine;
//使用两个回旋技能叠加
public class SKill02 : MonoBehaviour {
	//爆炸物体
	[Tooltip("拖入爆炸物体")]
	public GameObject skillGameObj;


	private float timer;
	//爆炸间隔
	[Tooltip("设置爆炸频率")]
	public float timeAv=0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer = timer + Time.deltaTime;
	 

		//爆炸
		if (timer != 0 && timer >= timeAv) {
		
			//生成位置
			float r1 = Random.Range (0f, 1.6f);
			float r2 = Random.Range (-1.6f, -0f);
			float r5 = transform.position.x + r1;
			float r6 = transform.position.x - r1;
			// Every timeAv seconds spawns a pair mirrored around this x at one random offset of
			// 0-1.6. At x = 2 with offset 0.5 they land at 2.5 and 1.5.
			Instantiate (skillGameObj, new Vector3 (r5, transform.position.y, 0), Quaternion.identity);
			Instantiate (skillGameObj, new Vector3 (r6, transform.position.y, 0), Quaternion.identity);
			timer = 0;
			r1 *= -1;
			r2 *= -1;
		}

	}
}
