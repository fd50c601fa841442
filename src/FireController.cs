/*
 * Registers this object as G_V_C.gameObjCharacter and attaches the character's exhaust flame as a
 * child. Each frame it mirrors global flags onto four indicator children: the shield shows while
 * CharacterHp is at least 2, and the other three follow isCitie, isRateUp and isRecoveryEngine.
 */
using UnityEngine;

public class FireController : MonoBehaviour
{
    [Tooltip("对应编号ID的物体")]
    public GameObject[] fireObj;
    [Tooltip("dun子物体")]
    public GameObject dunObj;
    [Tooltip("Citie子物体")]
    public GameObject citieObj;
    [Tooltip("gongsu子物体")]
    public GameObject gongsuObj;
    [Tooltip("huifu子物体")]
    public GameObject huifuObj;


    void Start ()
    {
        G_V_C.gameObjCharacter = gameObject;
        // fireObj is offset by one from characterId, so characterId 0 uses fireObj[1]; the array
        // needs characterId + 2 entries.
        GameObject child = Instantiate(fireObj[G_V_C.characterId + 1], transform.position, Quaternion.identity); //飞机尾焰
        child.transform.parent = transform;
	}

	void Update ()
    {
        if (G_V_C.CharacterHp >= 2)
        {
            dunObj.SetActive(true);
        }
        else
        {
            dunObj.SetActive(false);
        }

        if(G_V_C.isCitie)
        {
            citieObj.SetActive(true);
        }
        else
        {
            citieObj.SetActive(false);
        }

        if(G_V_C.isRateUp)
        {
            gongsuObj.SetActive(true);
        }
        else
        {
            gongsuObj.SetActive(false);
        }

        if(G_V_C.isRecoveryEngine)
        {
            huifuObj.SetActive(true);
        }
        else
        {
            huifuObj.SetActive(false);
        }
	}
}
