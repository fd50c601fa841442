/*
 * Spawns, once at start, the prefab in bF picked by G_V_C.characterId as a child of this object,
 * at unit local scale and with its local x angle set to 90 degrees.
 */
using UnityEngine;

public class BackFire : MonoBehaviour {

    public GameObject[] bF;
    // Use this for initialization
    void Start () {
       GameObject go= Instantiate(bF[G_V_C.characterId], transform.position, transform.rotation);
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        Vector3 goEuler = go.transform.localEulerAngles;
        goEuler.x = 90;
        go.transform.localEulerAngles = goEuler;
    }
}
