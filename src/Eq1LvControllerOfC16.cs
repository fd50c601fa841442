/*
 * Shows a number of gameObjFires that matches G_V_C.equiment1Lv. Each level from 1 to 5 turns on
 * two more entries, from entries 0 and 1 at level 1 up to all ten at level 5. Update applies the
 * pattern only when the level changes. The array needs at least ten entries.
 */
using UnityEngine;

public class Eq1LvControllerOfC16 : MonoBehaviour {
	/// <summary>
	/// Last level applied. It starts at 0, so the first Update applies the current level unless
	/// that level is also 0.
	/// </summary>
	private int numLv;
	public GameObject[] gameObjFires;
	// Use this for initialization
	void Start () {
		// The first pair is on from Start, before Update has applied any level.
		gameObjFires [0].SetActive (true);
		gameObjFires [1].SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
		// SetActive runs once per level change rather than every frame. A level outside 1 to 5
		// updates the cache but leaves the entries as they were; for example, level 6 after level
		// 5 keeps all ten on.
		if (numLv != G_V_C.equiment1Lv) {
			numLv = G_V_C.equiment1Lv;
			if (numLv == 1) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (false);
				gameObjFires [3].SetActive (false);
				gameObjFires [4].SetActive (false);
				gameObjFires [5].SetActive (false);
				gameObjFires [6].SetActive (false);
				gameObjFires [7].SetActive (false);
				gameObjFires [8].SetActive (false);
				gameObjFires [9].SetActive (false);

			}
			// Level 2 turns on entries 0 to 3 and turns off 4 to 9.
			if (numLv == 2) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (true);
				gameObjFires [3].SetActive (true);
				gameObjFires [4].SetActive (false);
				gameObjFires [5].SetActive (false);
				gameObjFires [6].SetActive (false);
				gameObjFires [7].SetActive (false);
				gameObjFires [8].SetActive (false);
				gameObjFires [9].SetActive (false);

			}
			if (numLv == 3) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (true);
				gameObjFires [3].SetActive (true);
				gameObjFires [4].SetActive (true);
				gameObjFires [5].SetActive (true);
				gameObjFires [6].SetActive (false);
				gameObjFires [7].SetActive (false);
				gameObjFires [8].SetActive (false);
				gameObjFires [9].SetActive (false);
			}
			if (numLv == 4) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (true);
				gameObjFires [3].SetActive (true);
				gameObjFires [4].SetActive (true);
				gameObjFires [5].SetActive (true);
				gameObjFires [6].SetActive (true);
				gameObjFires [7].SetActive (true);
				gameObjFires [8].SetActive (false);
				gameObjFires [9].SetActive (false);

			}
			if (numLv == 5) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (true);
				gameObjFires [3].SetActive (true);
				gameObjFires [4].SetActive (true);
				gameObjFires [5].SetActive (true);
				gameObjFires [6].SetActive (true);
				gameObjFires [7].SetActive (true);
				gameObjFires [8].SetActive (true);
				gameObjFires [9].SetActive (true);

			}
		}
	}
}
