/*
 * Casts the skill prefab chosen by G_V_C.equiment2Lv while shooting, paying from the shared
 * G_V_C.skillTime pool. Each frame it adds 2 per second when the recovery engine is on and the
 * character exists. It then looks up the current skill's cost, clamps the pool to mpTotal and runs
 * a countdown; when the countdown expires it casts if the pool can pay and restarts the countdown
 * through SetRate.
 */
using UnityEngine;

public class SkillController : MonoBehaviour
{
//换技能	
	float consumeTime;
	private float timer;
	//冷却相关
	[Tooltip ("设置整体冷却，不影响片冷却倍率值")]
	public float skillRate = 2f;
	//冷却倍率
	private float skillIdRate = 1f;
	public bool isGobleRate;
	[Tooltip ("拖入所有技能物体")]
	public GameObject[] skillsObj;

	private float timerhuifu;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		timerhuifu += Time.deltaTime;
		if (timerhuifu >= 1 && G_V_C.isRecoveryEngine && G_V_C.gameObjCharacter) {
			G_V_C.skillTime += 2;
			timerhuifu = 0;
		}
		SkillConsume (G_V_C.equiment2Lv);
	
		if (G_V_C.skillTime > 0) {
			G_V_C.skillTime = Mathf.Clamp (G_V_C.skillTime, 0, G_V_C.mpTotal);
		}
		if (isGobleRate) {
			skillRate = G_V_C.skillRate * skillIdRate;
		}
		if (G_V_C.isShoot && G_V_C.equiment2Lv != 0 && G_V_C.skillTime > 0) {
		
			timer = timer - Time.deltaTime;
			// SetRate runs even when the pool is too low, so a failed cast still waits a full
			// interval.
			if (timer <= 0f) {
				InstSkill ();
				SetRate ();
			}				
		}


		
	}
	//换技能时
	void SkillConsume (int id)
	{
		// Level 0 costs nothing but never casts, because Update requires a nonzero level; ids
		// without a case keep the previous cost.
		switch (id) {
		case 0:
			{
				consumeTime = 0;
				break;
			}
		case 1:
			{
				consumeTime = 8;
				break;
			}
		case 2:
			{
				consumeTime = 6;
				break;
			}
		case 3:
			{
				consumeTime = 5;
				break;
			}
		case 4:
			{
				consumeTime = 5;
				break;
			}
		case 5:
			{
				consumeTime = 2;
				break;
			}
		case 6:
			{
				consumeTime = 8;
				break;
			}
		case 7:
			{
				consumeTime = 15;
				break;
			}
		case 8:
			{
				consumeTime = 3;
				break;
			}
		case 9:
			{
				consumeTime = 7;
				break;
			}
		case 10:
			{
				consumeTime = 2;
				break;
			}
		case 11:
			{
				consumeTime = 6;
				break;
			}
		case 12:
			{
				consumeTime = 8;
				break;
			}
		}
	}

	public void InstSkill ()
	{
		if (G_V_C.skillTime >= consumeTime) {
			// Skill level n uses element n-1; skills 1, 4, 7, 11 and 12 are parented to this
			// object so they move with it.
			GameObject sk = Instantiate (skillsObj [G_V_C.equiment2Lv-1], transform.position, Quaternion.identity);
			if (G_V_C.equiment2Lv == 1 || G_V_C.equiment2Lv == 4 || G_V_C.equiment2Lv == 7 || G_V_C.equiment2Lv == 11 || G_V_C.equiment2Lv == 12) {
				sk.transform.parent = this.transform;
			}	
			G_V_C.skillTime -= consumeTime;
		}
	}

	public void SetRate ()
	{
		// The next cast waits the interval divided by the speed: skillSpeed 1 and equiment3Lv 5 turn
		// 2 s into 2 / 1.4 ≈ 1.43 s.
		timer = skillRate / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.08f);
	}
}
