/*
 * Destroys its object as soon as its position leaves the rectangle set in BoundaryDes, checked
 * every frame while isBoundary is set.
 */
using UnityEngine;
[System.Serializable]
public class BoundaryDes
{
    public float xMin = -3.5f, xMax = 3.5f, yMin = -5.5f, yMax = 5.5f;
}
public class BoundaryDestory : MonoBehaviour {



    public BoundaryDes boundaryDes;
    public bool isBoundary = true;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (isBoundary)
        {
            // The edges count as inside, so a position exactly at xMax = 3.5 stays alive.
            if (this.transform.position.x < boundaryDes.xMin || this.transform.position.x > boundaryDes.xMax
            || this.transform.position.y < boundaryDes.yMin || this.transform.position.y > boundaryDes.yMax)
            {



                Destroy(this.gameObject);
            }
        }
	}
}
