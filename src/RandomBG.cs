using UnityEngine;

public class RandomBG : MonoBehaviour
{
	public Sprite[] spriteBg;

	// Use this for initialization
	void Awake ()
	{
		// Picked in Awake so other scripts can read bgId in their Start. Needs at least one
		// sprite.
		G_V_C.bgId = Random.Range (0, spriteBg.Length);
	}

	void Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().sprite = spriteBg [G_V_C.bgId];
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
