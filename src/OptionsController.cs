/*
 * Drives an options screen with two toggles, control sensitivity (1 or 2) and sound on or off, and
 * keeps G_V_C, PlayerPrefs and the button sprites in step. Start finds the music source, sets the
 * title by languageNum and loads the saved settings. Each button method flips one setting, saves
 * it, swaps its sprite and shows a message in the current language. The sound toggle also pauses
 * or plays the music.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class OptionsController : MonoBehaviour {

    public Image caozuoImage;
    public Image shengyinImage;

    public Sprite[] caozuoSprite;
    public Sprite[] shengyinSprite;
    public Text optionsText;

    private AudioSource bgmSource;

    // Use this for initialization
    void Start () {

        // Start needs an object tagged Music that carries an AudioSource.
        bgmSource = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();

        if (G_V_C.languageNum==1)
        {
            optionsText.text = "设 置";
        }
        else if (G_V_C.languageNum==2)
        {
            optionsText.text = "設 置";
        }
        else
        {
            optionsText.text = "OPTION";
        }

        float caozuoLingmingdu= PlayerPrefs.GetFloat("caozuolingmingdu");
        // GetFloat returns 0 when no value is stored, so 0 means nothing was saved and the current
        // G_V_C value is kept.
        if (caozuoLingmingdu!=0f)
        {
            G_V_C.caozuoLingmingdu = caozuoLingmingdu;
        }
        // The sensitivity is expected to be 1 or 2, which maps to sprite index 0 or 1.
        caozuoImage.sprite = caozuoSprite[((int)G_V_C.caozuoLingmingdu)- 1];

        // The stored int is 0 when sound is on or was never saved, and 1 when it was turned off;
        // these match sprite indices 0 and 1.
        int soundsOff = PlayerPrefs.GetInt("sounds");
        if (soundsOff==0)
        {
            G_V_C.isSound = true;
            shengyinImage.sprite = shengyinSprite[0];
        }
        else
        {
            G_V_C.isSound = false;
            shengyinImage.sprite = shengyinSprite[1];
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void buttonCaozuo()
    {
        // Only the values 1 and 2 are handled; any other value leaves the sprite, the saved value
        // and the text unchanged.
        if (G_V_C.caozuoLingmingdu ==1)
        {
            G_V_C.caozuoLingmingdu = 2;
            caozuoImage.sprite = caozuoSprite[1];
            PlayerPrefs.SetFloat("caozuolingmingdu",2);
            if (G_V_C.languageNum==1)
            {
                optionsText.text = "2倍移动操控参数\n适合大屏幕";
            }
            else if (G_V_C.languageNum==2)
            {
                optionsText.text = "2倍移動操控參數\n適合大屏幕";
            }
            else
            {
                optionsText.text = "Double move control parameter \n for large screen";
            }

        }
        else if (G_V_C.caozuoLingmingdu == 2 )
        {
            G_V_C.caozuoLingmingdu = 1;
            caozuoImage.sprite = caozuoSprite[0];
            PlayerPrefs.SetFloat("caozuolingmingdu", 1);
            if (G_V_C.languageNum==1)
            {
                optionsText.text = "正常移动操控参数";
            }
            else if (G_V_C.languageNum == 2)
            {
                optionsText.text = "正常移動操控";
            }
            else
            {
                optionsText.text = "Normal movement control parameters";
            }
        }
    }

    public void buttonShengyin()
    {
        // Saved value 1 and sprite index 1 mean off, and 0 means on, the same pairing that Start
        // reads back.
        if (G_V_C.isSound)
        {
            G_V_C.isSound = false;
            shengyinImage.sprite = shengyinSprite[1];
            PlayerPrefs.SetInt("sounds", 1);
            if (G_V_C.languageNum==1)
            {
                optionsText.text = "声音已关闭\n";
            }
            else if (G_V_C.languageNum == 2)
            {
                optionsText.text = "聲音已關閉\n";
            }
            else
            {
                optionsText.text = "Sounds Off\n";
            }

            bgmSource.Pause();
        }
        else if (!G_V_C.isSound)
        {
            G_V_C.isSound = true;
            shengyinImage.sprite = shengyinSprite[0];
            PlayerPrefs.SetInt("sounds", 0);
            if (G_V_C.languageNum==1)
            {
                optionsText.text = "声音已开启\n";
            }
            else if (G_V_C.languageNum == 2)
            {
                optionsText.text = "聲音已開啟\n";
            }
            else
            {
                optionsText.text = "Sounds On\n";
            }

            bgmSource.Play();
        }
    }



}
