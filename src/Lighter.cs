/*
 * Picks a light sprite by G_V_C.characterId and blinks its SpriteRenderer color between two RGBA
 * sets, the i values and the e values. The color switches every 1/fcp seconds while donghua is
 * true, and Start tints the first color per character.
 */
using UnityEngine;

public class Lighter : MonoBehaviour {

    public float timer;
    public SpriteRenderer rcolor;
    /// <summary>
    /// Start overrides only some of the i channels for each character; channels it does not set
    /// keep their inspector values.
    /// </summary>
    public float iR, iG, iB, iA;
    public float eR, eG, eB, eA;

    public Sprite[] spriteLights;
    public int indexLight;
    [Tooltip("默认为true，用于暂停的")]
    public bool donghua = true;

    public int fcp =10;
	void Start () {
        indexLight = G_V_C.characterId;
        rcolor = gameObject.GetComponent<SpriteRenderer>();
        // spriteLights needs an entry for every characterId that can occur.
        rcolor.sprite = spriteLights[indexLight];
        // Ids 0 to 14 each set one or two channels of the first color; any other id leaves all
        // channels at their inspector values.
        switch (indexLight)
        {
            case 0:
                {
                    iB = 0.7f;
                }
                break;
            case 1:
                {

                    iG = 0.9f;
                    iB = 0.6f;
                }
                break;
            case 2:
                {
                    iR = 0.9f;
                    iB = 0.4f;
                }
                break;
            case 3:
                {
                    iR = 0.6f;
                    iG = 0.9f;
                }
                break;
            case 4:
                {
                    iG = 0.8f;
                }
                break;
            case 5:
                {
                    iB = 0.9f;
                }
                break;
            case 6:
                {
                    iG = 0.9f;
                    iB = 0.4f;
                }
                break;
            case 7:
                {
                    iR = 0.5f;
                    iB = 0.9f;
                }
                break;
            case 8:
                {
                    iG = 0.9f;
                    iB = 0.3f;
                }
                break;
            case 9:
                {
                    iR = 0.4f;
                    iG = 0.8f;
                }
                break;
            case 10:
                {
                    iR = 0.5f;
                    iG = 0.9f;
                }
                break;
            case 11:
                {
                    iR = 0.5f;
                    iG = 0.9f;
                }
                break;
            case 12:
                {
                    iG = 0.9f;
                    iB = 0.5f;
                }
                break;
            case 13:
                {
                    iG = 0.5f;
                    iB = 0.8f;
                }
                break;
            case 14:
                {
                    iR = 0.9f;
                    iG = 0.7f;
                }
                break;
            default:
                {

                }
                break;

        }
    }
	
	void Update () {
        // Setting donghua false freezes the color at whichever set was applied last.
        if (donghua)
        {
            timer = timer + Time.deltaTime;
            int z = (int)(timer / (1.0f / fcp));
            int w = z % 2;
            // With fcp 10, each color shows for 0.1 seconds, so one full blink takes 0.2 seconds.
            if (w == 0)
            {
                rcolor.color = new Color(iR, iG, iB, iA);
            }
            else
            {
                rcolor.color = new Color(eR, eG, eB, eA);
            }
        }
	}
}
