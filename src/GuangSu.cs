/*
 * At start, activates the tuoWei entry for the current equipment level, at index level minus one.
 */
using UnityEngine;

public class GuangSu : MonoBehaviour {

    public GameObject[] tuoWei;
    public int indexTuo;
    void Start ()
    {
	    if(G_V_C.equiment1Lv >0)
        {
            indexTuo = G_V_C.equiment1Lv - 1;
            tuoWei[indexTuo].SetActive(true);
        }
	}
	
	
	void Update ()
    {
	
	}
}
