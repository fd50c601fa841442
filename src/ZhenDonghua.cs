/*
 * Plays spriteZhen as a looping frame animation at fcp frames per second, and can destroy the
 * object once limitTime is reached, with isAddLevelTime scaling that time by equipment level.
 */
using UnityEngine;

public class ZhenDonghua : MonoBehaviour
{
	public float timer;
	public SpriteRenderer rDonghua;
	public Sprite[] spriteZhen;
	public int fcp=10;

	//实现时间轴播放实现帧动画播放

	//移除
	public bool isTimeLimit;
	public float limitTime=1;

	public bool isAddLevelTime;

	public bool donghua = true;


	void Start ()
	{
		rDonghua = gameObject.GetComponent<SpriteRenderer> ();
	

		if (isAddLevelTime) {
			if (G_V_C.equiment1Lv <= 4) {
				// Level 2 gives ×1.5, level 4 ×2.5, level 0 ×0.5.
				limitTime = limitTime * (0.5f + 0.5f * G_V_C.equiment1Lv);
			} else {
				limitTime = limitTime * 3;
			}
		}


	}

	public void SetFcp(int n){
		this.fcp = n;
	}

	void Update ()
	{	
		//播放动画
		if (donghua) {

			timer = timer + Time.deltaTime;

			// At fcp 10 and timer 0.35, id is 3; the modulo below wraps it.
			int id = (int)(timer / (1f/fcp));

			int idWhile = id % (spriteZhen.Length);
			rDonghua.sprite = spriteZhen [idWhile];
		}
		//移除
		if (isTimeLimit && timer >= limitTime ) {
			Destroy (gameObject);
		}
	}
}
