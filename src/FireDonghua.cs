/*
 * Loops through spriteFire at fcp frames per second and destroys the object after keepTime
 * seconds; a keepTime of 0 never expires. isAddLevelTime scales keepTime by the equipment level at
 * start.
 */
using UnityEngine;

public class FireDonghua : MonoBehaviour {

    float timer;

    public float keepTime;
    public bool isAddLevelTime;
    public SpriteRenderer rFire;
    public Sprite[] spriteFire;
    public int fcp = 10;
    void Start ()
    {
        if(isAddLevelTime)
        {
            if(G_V_C.equiment1Lv<=4)
            {
                // e.g. level 2 multiplies keepTime by 1.5 and level 4 by 2.5; above 4 the factor
                // stays at 3.
                keepTime = keepTime * (0.5f + 0.5f * G_V_C.equiment1Lv);
            }
            else
            {
                keepTime = keepTime * 3f;
            }
        }
        rFire = gameObject.GetComponent<SpriteRenderer>();
    }
	
	/*更换*/
	void Update () 
    {
        timer = timer + Time.deltaTime;
        // Frame index is elapsed time divided by 1/fcp; with fcp 10, a timer of 0.35 gives frame
        // 3.
        int z = (int)(timer / (1.0f / fcp));
        int w = z % spriteFire.Length; //Length是图片元素数量
        rFire.sprite = spriteFire[w];
        if (timer >= keepTime && keepTime != 0)
        {
            Destroy(gameObject);
        }

    }   
}
