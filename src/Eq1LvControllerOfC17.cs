/*
 * Each frame, sets four gameObjFires from G_V_C.equiment1Lv. Entries 0 and 1 are on from level 1,
 * and entries 2 and 3 are on only from level 4 up. It applies the pattern every frame, without
 * caching the last level.
 */
using UnityEngine;

public class Eq1LvControllerOfC17 : MonoBehaviour {
	private int numLv;
	public GameObject[] gameObjFires;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		numLv = G_V_C.equiment1Lv;
		// A level of 0 leaves the entries unchanged. Levels 1 to 3 give the same pattern, with
		// entries 2 and 3 off.
		if (numLv != 0) {
			if (numLv == 1) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (false);
				gameObjFires [3].SetActive (false);
			}
			if (numLv == 2) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (false);
				gameObjFires [3].SetActive (false);
			}
			if (numLv == 3) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (false);
				gameObjFires [3].SetActive (false);
			}
			if (numLv == 4) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (true);
				gameObjFires [3].SetActive (true);
			}
			if (numLv >= 5) {
				gameObjFires [0].SetActive (true);
				gameObjFires [1].SetActive (true);
				gameObjFires [2].SetActive (true);
				gameObjFires [3].SetActive (true);
			}
		}
	}
}
