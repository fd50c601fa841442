using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Indexes the sprite arrays by global ids; each array must cover every characterId and
/// equiment2Lv.
/// </summary>
public class EndShowCharactor : MonoBehaviour {
	public Image showC;
	public Image showW;

	public Sprite[] cShow;
	public Sprite[] wShow;
	// Use this for initialization
	void Start () {
		showC.sprite = cShow [G_V_C.characterId];
		showW.sprite = wShow [G_V_C.equiment2Lv];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
