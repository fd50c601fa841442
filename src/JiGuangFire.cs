/*
 * Flickers a laser while G_V_C.isShoot is set. The beam and its animation object are on during
 * even time slices of 1/fcp seconds and off otherwise, and a sound plays on each visible frame
 * when sound is on. The beam's X scale follows the equipment level, so level 3 gives 2.
 */
using UnityEngine;

public class JiGuangFire : MonoBehaviour {
    public float timer;
    public GameObject gameObjActive;
    public GameObject donghuaObj;

    bool isShoot;

    public AudioClip soundFire;
    int fcp =20;
    int widthLv =1;
	void Start ()
    {
        fcp = 20;
	}

	void Update ()
    {

        if (G_V_C.isRateUp)
        {
            // Once isRateUp is seen, fcp stays at 25.
            fcp = 25;
        }
        isShoot = G_V_C.isShoot;
        if(widthLv != G_V_C.equiment1Lv)
        {
            widthLv = G_V_C.equiment1Lv;
            gameObjActive.transform.localScale = new Vector3(0.5f + G_V_C.equiment1Lv * 0.5f, 1000, 1);

        }
        timer = timer + Time.deltaTime;
        int time = (int)(timer / (1.0f / fcp));
        int w = time % 2;
        
        if (w == 0 && isShoot)
        {
            gameObjActive.SetActive(true);
            donghuaObj.SetActive(true);
            if (G_V_C.isSound)
            {
                AudioSource.PlayClipAtPoint(soundFire, transform.position);
            }
        }
        else
        {
            gameObjActive.SetActive(false);
            donghuaObj.SetActive(false);
        }
	}
}
