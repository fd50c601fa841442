/*
 * At start, sets this object's SpriteRenderer sprite to the spriteCharacters entry indexed by
 * G_V_C.characterId.
 */
using UnityEngine;

public class Characters : MonoBehaviour {

    public Sprite[] spriteCharacters;
    public int indexCharacter;

	void Start ()
    {
        indexCharacter = G_V_C.characterId;
        gameObject.GetComponent<SpriteRenderer>().sprite = spriteCharacters[indexCharacter];
	}
	
	
	void Update ()
    {
	
	}
}
