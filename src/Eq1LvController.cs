/*
 * Shows a number of fire objects that matches G_V_C.equiment1Lv: level n enables the first n + 1
 * entries of gameObjFires and disables the rest, so level 5 enables all six. Update acts only when
 * the level differs from the cached numLv, so activation runs once per level change rather than
 * every frame.
 */
using UnityEngine;

public class Eq1LvController : MonoBehaviour {
    /// <summary>
    /// Starts at 0, so the first Update applies any nonzero level.
    /// </summary>
    int numLv;
    public GameObject[] gameObjFires;
	void Start ()
    {
        // Enables the two base fire objects before the first level check. Levels outside 1 to 5
        // leave the other entries as they are.
        gameObjFires[0].SetActive(true);
        gameObjFires[1].SetActive(true);
    }
	
	
	void Update ()
    {
        if (numLv != G_V_C.equiment1Lv)
        {
            numLv = G_V_C.equiment1Lv;
            // gameObjFires must hold at least six entries, because every level branch indexes up
            // to entry 5.
            if(numLv ==1)
            {
                gameObjFires[0].SetActive(true);
                gameObjFires[1].SetActive(true);
                gameObjFires[2].SetActive(false);
                gameObjFires[3].SetActive(false);
                gameObjFires[4].SetActive(false);
                gameObjFires[5].SetActive(false);
            }
            if(numLv ==2)
            {
                gameObjFires[0].SetActive(true);
                gameObjFires[1].SetActive(true);
                gameObjFires[2].SetActive(true);
                gameObjFires[3].SetActive(false);
                gameObjFires[4].SetActive(false);
                gameObjFires[5].SetActive(false);
            }
            if (numLv == 3)
            {
                gameObjFires[0].SetActive(true);
                gameObjFires[1].SetActive(true);
                gameObjFires[2].SetActive(true);
                gameObjFires[3].SetActive(true);
                gameObjFires[4].SetActive(false);
                gameObjFires[5].SetActive(false);
            }
            if (numLv == 4)
            {
                gameObjFires[0].SetActive(true);
                gameObjFires[1].SetActive(true);
                gameObjFires[2].SetActive(true);
                gameObjFires[3].SetActive(true);
                gameObjFires[4].SetActive(true);
                gameObjFires[5].SetActive(false);
            }
            if(numLv == 5)
            {
                gameObjFires[0].SetActive(true);
                gameObjFires[1].SetActive(true);
                gameObjFires[2].SetActive(true);
                gameObjFires[3].SetActive(true);
                gameObjFires[4].SetActive(true);
                gameObjFires[5].SetActive(true);
            }
        }
	}
}
