using UnityEngine;

public class DestoryWhenObjmiss : MonoBehaviour {

    public GameObject dObj;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // This compares with Unity's null, so it is also true once dObj has been destroyed.
        if (dObj==null)
        {
            Destroy(this.gameObject);
        }

    }
}
