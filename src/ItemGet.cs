/*
 * Applies a pickup's effect when Gongneng is called, chosen by itemStyle, then destroys the
 * pickup. Gongneng relies on Start having run, since Start finds the GameController by tag and
 * picks the Chinese or English power-up popup from G_V_C.languageNum. Effects write shared static
 * state in G_V_C: weapon number and fire rate, gem and gas counters, bombs and HP. Gem pickups
 * pass the running gem count to MpTotalUp, which raises the MP ceiling at fixed thresholds. Sounds
 * play only when G_V_C.isSound is set.
 */
using UnityEngine;

public class ItemGet : MonoBehaviour {

    /// <summary>
    /// Values 0 to 5 are the generic pickups; item1 to item12 (6 to 17) each select the weapon
    /// numbered as the value minus 5, which Gongneng stores in equiment2Lv.
    /// </summary>
    public enum ItemStyle
    {
        powerAdd = 0,
        gasAdd = 1,
        gasAdd5 = 2,
        gasAdd20 = 3,
        boomAdd = 4,
        randomItem = 5,
        item1 = 6,
        item2 = 7,
        item3 = 8,
        item4 = 9,
        item5 = 10,
        item6 = 11,
        item7 = 12,
        item8 = 13,
        item9 = 14,
        item10 = 15,
        item11 = 16,
        item12 = 17,
    }

    public ItemStyle itemStyle;
    /// <summary>
    /// Set in Start from the two language prefabs; it is the popup spawned when powerAdd raises the
    /// weapon level.
    /// </summary>
    private GameObject ziPowerUp;
    public GameObject ziPowerUpCn,ziPowerUpEn,gasUI;

    private GameController gamecontroller;
    public AudioClip soundGetPower, soundGetBoom,soundGetWeapon,soundGetGas,soundGetGas5,soundGetGas20;

    void Start() {
        gamecontroller = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        // languageNum 1 and 2 both pick the Chinese prefab; any other value, including 0, picks
        // English.
        if (G_V_C.languageNum == 1) {
            ziPowerUp =ziPowerUpCn;
        } else if (G_V_C.languageNum == 2) {
            ziPowerUp = ziPowerUpCn;
        } else {
            ziPowerUp = ziPowerUpEn;
        }
    }

    void Update() {
	}

    /// <summary>
    /// Called by the gem pickups with the run's gem count; raises mpTotal once per threshold, in
    /// order, with mpTotalUp as the step counter.
    /// </summary>
    private void MpTotalUp(int n) {
        // The else-if chain and the step check let only one branch run per call, so one pickup
        // that crosses two thresholds advances a single step; with mpTotalUp 0 and n jumping from
        // 45 to 110, mpTotal gains 2 now and the +4 step waits for the next gem pickup. Once
        // mpTotalUp reaches 8 no branch matches and the ceiling stops rising.
        if (n >= 50 && G_V_C.mpTotalUp == 0)
        {
            G_V_C.mpTotal += 2;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升2");
        }
        else if (n >= 100 && G_V_C.mpTotalUp == 1)
        {
            G_V_C.mpTotal += 4;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升4");
        }
        else if (n >= 200 && G_V_C.mpTotalUp == 2)
        {
            G_V_C.mpTotal += 6;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升6");
        }
        else if (n >= 500 && G_V_C.mpTotalUp == 3)
        {
            G_V_C.mpTotal += 8;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升8");
        }
        else if (n >= 1000 && G_V_C.mpTotalUp == 4)
        {
            G_V_C.mpTotal += 10;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升10");
        }
        else if (n >= 2000 && G_V_C.mpTotalUp == 5)
        {
            G_V_C.mpTotal += 20;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升20");
        }
        else if (n >= 5000 && G_V_C.mpTotalUp == 6)
        {
            G_V_C.mpTotal += 30;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升30");
        }
        else if (n >= 10000 && G_V_C.mpTotalUp == 7)
        {
            // This is the last step; across all eight steps mpTotal rises by 120 in total.
            G_V_C.mpTotal += 40;
            G_V_C.mpTotalUp++;
            Debug.Log("当前MP最大值提升40");
        }
    }

    /// <summary>
    /// Dispatches on itemStyle, and every case destroys the pickup. Unity's Destroy takes effect at
    /// the end of the frame, so statements after it in the same case, such as the skillTime
    /// increments in the item cases, still run.
    /// </summary>
    public void Gongneng() {
       
        switch (itemStyle) {
            case ItemStyle.powerAdd:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetPower, transform.position);
                }

                // Levels 1 to 4 go up by one, so the level tops out at 5, and the popup appears;
                // at level 0 nothing changes. At level 5 the pickup instead adds HP, but only when
                // CharacterHp is exactly 1, so a player at 2 or more gains nothing.
                if (G_V_C.equiment1Lv != 0 && G_V_C.equiment1Lv <= 4)
                {
                    G_V_C.equiment1Lv++;
                    Instantiate(ziPowerUp, transform.position, Quaternion.identity);
                }
                else if (G_V_C.equiment1Lv == 5 && G_V_C.CharacterHp == 1) {
                    G_V_C.CharacterHp+=1;
                }

                Destroy(gameObject);
                break;
            case ItemStyle.gasAdd:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetGas, transform.position);
                }
                // Each gem pickup adds its value to skillTime, gasV and the run's gem count
                // gemOneceV; gemOneceV is passed to MpTotalUp only after it is raised, so the
                // pickup that reaches a threshold is the one that triggers the step.
                G_V_C.skillTime += 1;
                G_V_C.gasV += 1;
                G_V_C.gemOneceV += 1;
                MpTotalUp(G_V_C.gemOneceV);
                // The amount shown in the text matches the value added above; gasUI is spawned at
                // the pickup's position.
                gamecontroller.GemSingleText(1);
                Instantiate(gasUI, transform.position, Quaternion.identity);

                Destroy(gameObject);
                break;
            case ItemStyle.gasAdd5:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetGas5, transform.position);
                }
                G_V_C.skillTime += 5f;
                G_V_C.gasV += 5;
                G_V_C.gemOneceV += 5;
                MpTotalUp(G_V_C.gemOneceV);
                gamecontroller.GemSingleText(5);
                Instantiate(gasUI, transform.position, Quaternion.identity);

                Destroy(gameObject);
                break;
            case ItemStyle.gasAdd20:
                if (G_V_C.isSound){
                    AudioSource.PlayClipAtPoint(soundGetGas20, transform.position);
                }
                G_V_C.skillTime += 20f;
                G_V_C.gasV += 20;
                G_V_C.gemOneceV += 20;
                MpTotalUp(G_V_C.gemOneceV);
                gamecontroller.GemSingleText(20);
                Instantiate(gasUI, transform.position, Quaternion.identity);
                Destroy(gameObject);
                break;
            case ItemStyle.boomAdd:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetBoom, transform.position);
                }
                // Only this case checks gamecontroller for null; when it is missing a message is
                // logged and boomV is still raised.
                if (gamecontroller != null)
                {
                    gamecontroller.BoomUIText();
                }
                else {
                    Debug.Log("不能找到GameController物体");
                }

                G_V_C.boomV += 1;

                Destroy(gameObject);
                break;
            case ItemStyle.randomItem:

                // Integer Random.Range excludes the upper bound, so suiji2 is 1 to 12.
                int suiji2 = Random.Range(1, 13);
                // Each number sets a fixed skillRate, with 1, 2 and 6 sharing 4 and 11 and 12
                // sharing 5; these values are not divided by skillSpeed and the equiment3Lv bonus
                // as in the item cases, and some differ from those cases' bases, as number 3 gives
                // 6 where item3 uses 7.
                if (suiji2 == 1)
                {
                    G_V_C.skillRate = 4f;
                }
                if (suiji2 == 2)
                {
                    G_V_C.skillRate = 4f;
                }
                if (suiji2 == 3)
                {
                    G_V_C.skillRate = 6f;
                }
                if (suiji2 == 4)
                {
                    G_V_C.skillRate = 3f;
                }
                if (suiji2 == 5)
                {
                    G_V_C.skillRate = 1f;
                }
                if (suiji2 == 6)
                {
                    G_V_C.skillRate = 4f;
                }
                if (suiji2 == 7)
                {
                    G_V_C.skillRate = 7f;
                }
                if (suiji2 == 8)
                {
                    G_V_C.skillRate = 2f;
                }
                if (suiji2 == 9)
                {
                    G_V_C.skillRate = 3.5f;
                }
                if (suiji2 == 10)
                {
                    G_V_C.skillRate = 0.7f;
                }
                if (suiji2 == 11)
                {
                    G_V_C.skillRate = 5f;
                }
                if (suiji2 == 12)
                {
                    G_V_C.skillRate = 5f;
                }
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                // A random pickup adds ten seconds to skillTime, the same amount as a named weapon
                // pickup.
                G_V_C.skillTime += 10f;
                // The drawn number also picks the weapon, so a random pickup is one of weapons 1
                // to 12.
                G_V_C.equiment2Lv = suiji2;
                Destroy(gameObject);
                break;
            case ItemStyle.item1:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                // Each named weapon case sets skillRate to a base value divided by skillSpeed plus
                // 0.05 per equiment3Lv level; with base 5, skillSpeed 1 and equiment3Lv 2 the rate
                // is 5 / 1.1, about 4.55, so a higher equiment3Lv gives a smaller skillRate.
                G_V_C.equiment2Lv = 1;
                G_V_C.skillRate = 5f /(G_V_C.skillSpeed+G_V_C.equiment3Lv*0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item2:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 2;
                G_V_C.skillRate = 5f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item3:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 3;
                G_V_C.skillRate = 7f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item4:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 4;
                // item4 and item9 share the base 3.5, as item1, item11 and item12 share 5.
                G_V_C.skillRate = 3.5f/ (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item5:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 5;
                // The bases of item5 (1.2) and item10 (1) are the smallest, so these weapons get
                // the lowest skillRate for the same skillSpeed and equiment3Lv.
                G_V_C.skillRate = 1.2f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item6:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 6;
                G_V_C.skillRate = 4.5f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item7:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 7;
                // item7 has the largest base, 8, so it gets the highest skillRate; with skillSpeed
                // 1 and equiment3Lv 0 that rate is exactly 8.
                G_V_C.skillRate = 8f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item8:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 8;
                G_V_C.skillRate = 2f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item9:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 9;
                G_V_C.skillRate = 3.5f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item10:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 10;
                G_V_C.skillRate = 1f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item11:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 11;
                G_V_C.skillRate = 5f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
            case ItemStyle.item12:
                if (G_V_C.isSound)
                {
                    AudioSource.PlayClipAtPoint(soundGetWeapon, transform.position);
                }
                G_V_C.equiment2Lv = 12;
                G_V_C.skillRate = 5f / (G_V_C.skillSpeed + G_V_C.equiment3Lv * 0.05f);
                Destroy(gameObject); G_V_C.skillTime += 10f;
                break;
        }
    }
}
