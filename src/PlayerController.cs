/*
 * Drives the player ship. A 1.6 s intro moves it up and then down, after which _consolePlane
 * enables drag control: the ship follows the pointer's offset since the press, the camera pans
 * after it, and the boundary clamps it. Press and release set G_V_C.isShoot for the shooting
 * scripts. A second press within 0.2 s calls Boom, which spends one of G_V_C.boomV on a prefab
 * chosen by G_V_C.characterId, and BombCD then blocks bombs for 2 s.
 */
using UnityEngine;
using System.Collections;


public class PlayerController : MonoBehaviour
{
	public Boundary boundary;
	private bool isMouseDown;
	/// <summary>
	/// Pointer and ship positions captured at the press; the drag target is built from these, so
	/// the ship moves by the pointer's offset instead of jumping to it.
	/// </summary>
	private Vector3 intPosition;
	private Vector3 intPlanePosition;
	private Vector3 lastPosition;
	private Vector3 lastPlanePosition;
	//飞机操作开关,飞机动画结束后打开
	public bool _consolePlane;
	//炸弹预设体
	public GameObject[] boom;
	//操作计时器
	public float timer;
	private GameController gameController;
	private CharacterStateProperty characterState;
	public AudioClip noBoomSound;
	/// <summary>
	/// Set to 1 by BombCD for 2 s and otherwise 0; the double-click check only fires at 0.
	/// </summary>
	private float timerBombCD;
	//双击检测用
	private float t1;
	private float t2;

	//操作灵敏度
	public float offSetLvl = 1f;
	public float skillSpeed = 1f;
	//相机瞄准操作
	private GameObject cameraObj;
	public GameObject baohu;

	void Start ()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		characterState = GetComponent<CharacterStateProperty> ();
		cameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
		noBoomSound = gameController.soundNoBoom;
		// Bombs stay disabled until 1.5 s after spawning.
		StartCoroutine (CanBoom (true, 1.5f));
		transform.position = new Vector3 (0f, -5, 0f);
		SetSkill ();	

	}
	IEnumerator CanBoom (bool canBoom, float s)
	{
		yield return new WaitForSeconds (s);
		G_V_C.isBoom = canBoom;
	}

	void SetSkill ()
	{
		// The value is 1.2 with G_V_C.isMoveUp, else 1; SkillController.SetRate divides the cast
		// interval by it plus an equipment term.
		if (G_V_C.isMoveUp) {
			G_V_C.skillSpeed = 1.2f;
		} else {
			G_V_C.skillSpeed = 1f;
		}

	}

	public void SetSkillSpeedAdd ()
	{
		G_V_C.skillSpeed = 1.2f;
	
	}

	
	void Update ()
	{
		offSetLvl = G_V_C.caozuoLingmingdu;
		//双击发动炸弹
		if (Input.GetMouseButtonDown (0) && G_V_C.isBoom) {
			t2 = Time.realtimeSinceStartup;
			// Uses unscaled real time, so presses at 10.00 and 10.15 s differ by 0.15 < 0.2 and
			// fire a bomb; t1 advances on every counted press.
			if (t2 - t1 < 0.2f && timerBombCD == 0) {
				Debug.Log ("双击放炸弹");
				Boom ();
				StartCoroutine (BombCD ());
			}
			t1 = t2;
		}
		timer = timer + Time.deltaTime;
		// Roughly 0.8 s up at 5 units/s (4 units), then 0.8 s down at 3 units/s (2.4 units), a net
		// rise of about 1.6 from y = -5.
		if (timer < 0.8f) {
			transform.Translate (Vector3.up * 5f * Time.deltaTime);
		} else if (timer >= 0.8f && timer <= 1.6f) {
			transform.Translate (Vector3.down * 3 * Time.deltaTime);
		} else {
			_consolePlane = true;
		}
		//飞机操作
		if (Input.GetMouseButtonDown (0)) {
			isMouseDown = true;
			intPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			intPlanePosition = transform.position;
			//射击开关判断
			G_V_C.isShoot = true;

		}
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			G_V_C.isShoot = false;
		}
		if (isMouseDown && _consolePlane) {
			lastPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector3 changePosition = lastPosition - intPosition;
			// With offSetLvl 1.5 and the pointer 2 units right of its press point, the target is 3
			// units right of the ship's press position; MoveTowards caps travel at 12 units/s.
			lastPlanePosition = intPlanePosition + changePosition * offSetLvl;
			transform.position = Vector3.MoveTowards (transform.position, lastPlanePosition, 12 * Time.deltaTime);
			//背景区间控制在-1 - 1,比飞机小1，为-0.5 - 0.5,a飞机比对背景为0.2倍既0.1（0.5处）
			cameraObj.transform.position = Vector3.MoveTowards (new Vector3 (cameraObj.transform.position.x, 0f, -10f), new Vector3 (lastPlanePosition.x * 0.2f, 0f, -10f), 2.4f * Time.deltaTime);
			// A target x of 4 gives the camera a goal of 0.8, reached at 2.4 units/s; the result
			// is then held within -1 to 1.
			cameraObj.transform.position = new Vector3 (Mathf.Clamp (cameraObj.transform.position.x, -1f, 1f), 0f, -10f);
		}
//控制飞机边界
		if (_consolePlane) {
			transform.position = new Vector3 (Mathf.Clamp (transform.position.x, boundary.xMin, boundary.xMax), Mathf.Clamp (transform.position.y,boundary.yMin,boundary.yMax),0f);
		}
	
	}
//炸弹发动
	public void Boom ()
	{
		// On success it calls characterState.Wudi and spends one bomb; otherwise
		// gameController.BoomUIText runs and noBoomSound plays at the ship.
		if (G_V_C.isBoom && G_V_C.boomV > 0) {
			characterState.Wudi ();
			G_V_C.boomV -= 1;
		//0
			if (G_V_C.characterId >=0 && G_V_C.characterId <= 14) {
				Instantiate (boom [0], new Vector3 (0, -5, 0), Quaternion.identity);
			}
		//1
			if (G_V_C.characterId == 15) {
				Instantiate (boom [1], new Vector3 (0, -5, 0), Quaternion.identity);
			}
		//2
			if (G_V_C.characterId == 16 && G_V_C.gameObjCharacter) {
				Instantiate (boom [2], G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
				Instantiate (baohu, G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
			}
		//3
			if (G_V_C.characterId == 17 && G_V_C.gameObjCharacter) {
				Instantiate (boom [3], G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
			}
		//4
			if (G_V_C.characterId == 20 && G_V_C.gameObjCharacter) {
				Instantiate (boom [4], G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
			}
		//5
			if (G_V_C.characterId == 18 && G_V_C.gameObjCharacter) {
				Instantiate (boom [5], G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
			}
		//6
			if (G_V_C.characterId == 19 && G_V_C.gameObjCharacter) {
				Instantiate (boom [6], G_V_C.gameObjCharacter.transform.position, Quaternion.identity);
			}
		} else {
			Debug.Log ("no BOOM!");
			gameController.BoomUIText ();
			AudioSource.PlayClipAtPoint (noBoomSound, transform.position);
		}
	}

//炸弹冷却
	IEnumerator BombCD ()
	{

		timerBombCD = 1;
		yield return new WaitForSeconds (2f);

		timerBombCD = 0;
	}
}
