/*
 * Once a trigger tagged Citie touches this object, Update moves it toward G_V_C.gameObjCharacter
 * at speed units per second while that object exists; isGoto is never cleared here.
 */
using UnityEngine;

public class GotoCharacter : MonoBehaviour {
    public bool isGoto;
    public float speed = 5;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (isGoto && G_V_C.gameObjCharacter!=null) {
            transform.position = Vector3.MoveTowards(transform.position, G_V_C.gameObjCharacter.transform.position, speed * Time.deltaTime);
        }
    }

    public void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Citie") {
            Debug.Log("接触到磁铁范围");
            isGoto = true;
        }
    }
}
