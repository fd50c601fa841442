/*
 * Builds the end-of-run screen. At Start it sets the nanDu sprite, picks a random help line and
 * background, counts the gem and wave texts up with tweens, and writes the run's gem, wave, kill,
 * death and time figures into PlayerPrefs as bests and totals. It then starts Jiangpai, which
 * awards sprites and counters by gem thresholds. A rewarded Unity Ads video adds 500 gems through
 * HandleShowResult and GiftAddGem, and CloseGiftAdd shows and saves the new total three seconds
 * later. Buttons open and close the options panel, restart through the Loading scene, or leave by
 * a scene chosen from G_V_C.pingTai.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class EndController : MonoBehaviour {
	public Text totalGemText;
	public Text gemText;
	/// <summary>
	/// gemV and waveV start at 0 and are driven by the DOTween calls in Start; Update copies them
	/// into the texts.
	/// </summary>
	private int gemV;
	public Text waveText;
	private int waveV;
	/// <summary>
	/// Seconds since this scene began; Update stops refreshing the counters once it passes 1.5.
	/// </summary>
	private float timer;
	public Sprite[] nanDuImage;
	public Image nanDu;

	public GameObject meunGroundObj;

	public Text optionsandmeunText;

	public AudioClip soundButton;
	public AudioClip soundjiesuo;
	public AudioClip soundjinpai;

	public Image jiangpai;
	public Image fenghuangAdd;
	public Image zhanfuAdd;

	public Sprite jinpai;
	public Sprite yinpai;
	public Sprite tongpai;
	public Sprite putong;
	public Sprite fenghuang;
	public Sprite zhanfu;

	public GameObject giftEare;
	public Image giftImage;
	public Text giftAddText;

	public Text helpText;
	/// <summary>
	/// Help lines for the current language; Start shows one at random.
	/// </summary>
	private string[] shuoming;

	/// <summary>
	/// The single groundUI entry switched on in Start; GiftAddGem switches it off again.
	/// </summary>
	private GameObject groundUIGet;
	public GameObject[] groundUI;

	public Button buttonAds;
	public Text watchAdsText;
	public Text scoreText;

	public GameObject againButton;
	// Use this for initialization
	void Start () {

		// G_V_C.Level indexes nanDuImage directly, so it must lie within 0 to Length-1.
		nanDu.sprite = nanDuImage [G_V_C.Level];

		// Characters 15 and 16 get no again button, so Restart cannot be reached from this screen
		// for them.
		if (G_V_C.characterId == 15 || G_V_C.characterId == 16) {
			againButton.SetActive (false);
		}

		// Readiness is checked only here; if ads are not ready now, buttonAds stays disabled for
		// the rest of the scene.
		initAdsVideo ();
		meunGroundObj.SetActive (false);
		giftEare.SetActive (false);

		if (G_V_C.languageNum == 1) {
			shuoming = new string[]{ "快速双击屏幕可以释放一个炸弹", "暂停可以购买装备", "通过设置可以调整操作范围", "超过10种武器装置\n击杀BOSS可掉落更高级武器", "碰到敌人不会死亡\n但是会丢失火力", "当达到5级火力时再获得火力提升\n可以提供一个护盾" };
			watchAdsText.text = " +500\n观看视频";
			scoreText.text = "分数";
		} else if (G_V_C.languageNum == 2) {
			shuoming = new string[]{ "快速雙擊屏幕可以釋放一個炸彈", "暫停可以購買裝備", "通過設置可以調整操作範圍", "超過10種武器裝置\n擊殺BOSS可以掉落更高級武器", "碰到敵人不會死亡\n但是會丟失火力", "當達到5級火力時再獲得火力提升\n可以提供一個護盾" };
			watchAdsText.text = " +500\n觀看視頻";
			scoreText.text = "分數";
		} else {
			shuoming = new string[]{ "Double click on the screen to release a bomb", "Paused can purchase equipment", "Can be adjusted by setting the operating range", "More than 10 weapons installations\nKill BOSS can drop more advanced weapons", "Hit the enemy will not die\nbut will lost power", "When the fire reaches the 5 level, then get the power\nCan provide a shield" };
			watchAdsText.text = " +500\nWatch";
			scoreText.text = "SCORE";
		}
		// The int overload of Random.Range excludes its upper bound, so six lines give an index
		// from 0 to 5.
		helpText.text = shuoming [Random.Range (0, shuoming.Length)];

		groundUIGet = groundUI [Random.Range (0, groundUI.Length)];
		groundUIGet.SetActive (true);

		// Each tween runs for one second from the field's current value, 0 at start, up to the
		// run's count.
		DOTween.To (() => gemV, x => gemV = x, G_V_C.gemOneceV, 1f);
		DOTween.To (() => waveV, x => waveV = x, G_V_C.waveCount, 1f);

		if (G_V_C.languageNum == 1) {
			totalGemText.text = "总 存:   "+ G_V_C.gasV.ToString ();
		} else if (G_V_C.languageNum == 2) {
			totalGemText.text = "總 存:   "+ G_V_C.gasV.ToString ();
		} else {
			totalGemText.text = "Total:   "+ G_V_C.gasV.ToString ();
		}

		// Saves the gem store now; a later gift changes gasV, and CloseGiftAdd saves it again.
		PlayerPrefs.SetInt ("gas", G_V_C.gasV);

		// Each best is read into G_V_C and written back only when this run beats it, but the G_V_C
		// copy keeps the old best. Jiangpai therefore compares against the best from before this
		// run.
		G_V_C.data_singlegem = PlayerPrefs.GetInt ("data_singlegem", 0);
		if (G_V_C.data_singlegem < G_V_C.gemOneceV) {
			PlayerPrefs.SetInt ("data_singlegem", G_V_C.gemOneceV);
		}

		// Totals add this run's value to the saved sum and store the result in both G_V_C and
		// PlayerPrefs.
		G_V_C.data_totalgem = PlayerPrefs.GetInt ("data_totalgem", 0);
		G_V_C.data_totalgem += G_V_C.gemOneceV;
		PlayerPrefs.SetInt ("data_totalgem", G_V_C.data_totalgem);

		G_V_C.data_wavetop = PlayerPrefs.GetInt ("data_wavetop", 0);
		if (G_V_C.data_wavetop < G_V_C.waveCount) {
			PlayerPrefs.SetInt ("data_wavetop", G_V_C.waveCount);
		}

		G_V_C.data_wavetotal = PlayerPrefs.GetInt ("data_wavetotal", 0);
		G_V_C.data_wavetotal += G_V_C.waveCount;
		PlayerPrefs.SetInt ("data_wavetotal", G_V_C.data_wavetotal);

		G_V_C.data_kills = PlayerPrefs.GetInt ("data_kills", 0);
		if (G_V_C.data_kills < G_V_C.surScore) {
			PlayerPrefs.SetInt ("data_kills", G_V_C.surScore);
		}

		G_V_C.data_killstotal = PlayerPrefs.GetInt ("data_killstotal", 0);
		G_V_C.data_killstotal += G_V_C.surScore;
		PlayerPrefs.SetInt ("data_killstotal", G_V_C.data_killstotal);

		G_V_C.data_deathtotal = PlayerPrefs.GetInt ("data_deathtotal", 0);
		// Deaths added are 3 minus reviveNum; with reviveNum 1 the total grows by 2.
		G_V_C.data_deathtotal += 3 - G_V_C.reviveNum;
		PlayerPrefs.SetInt ("data_deathtotal", G_V_C.data_deathtotal);


		G_V_C.data_timemax = PlayerPrefs.GetInt ("data_timemax", 0);
		if (G_V_C.data_timemax < G_V_C.gameTime) {
			PlayerPrefs.SetInt ("data_timemax", G_V_C.gameTime);
		}

		G_V_C.data_timetotal = PlayerPrefs.GetInt ("data_timetotal", 0);
		G_V_C.data_timetotal += G_V_C.gameTime;
		PlayerPrefs.SetInt ("data_timetotal", G_V_C.data_timetotal);

		// putong stays shown if Jiangpai finds no qualifying tier.
		jiangpai.sprite = putong;
		StartCoroutine (Jiangpai ());

	}

	/// <summary>
	/// Calls IsReady without a placement id; when it reports not ready, the ads button is disabled.
	/// Otherwise the button keeps its scene setting.
	/// </summary>
	public void initAdsVideo(){
		if (!Advertisement.IsReady ()) {
			Debug.Log ("ADS is not ready!");
			buttonAds.interactable = false; 
			return;
		}

	}

	/// <summary>
	/// Checks the "rewardedVideo" placement, logging and returning if it is not ready; otherwise
	/// shows it with HandleShowResult as the result callback.
	/// </summary>
	public void ShowRewardedAd()
	{
		if (!Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
			return;
		}

		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show("rewardedVideo", options);
	}

	/// <summary>
	/// Finished and Skipped both grant 500 gems; Failed only logs an error.
	/// </summary>
	private  void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			GiftAddGem(500);
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			GiftAddGem(500);
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// Adds addGem to gasV at once, but the total text and the "gas" save wait for CloseGiftAdd.
	/// DOScale(...).From() starts the image at three times its size and shrinks it to its set scale
	/// over 0.5 s.
	/// </summary>
	public void GiftAddGem(int addGem){
		Debug.Log ("ADS结束后");
		giftEare.SetActive (true);
		giftImage.rectTransform.DOScale (new Vector3 (3, 3, 3), 0.5f).From ();
		giftAddText.text = "+" +　addGem;
		G_V_C.gasV += addGem;

		// Hides the background chosen in Start.
		groundUIGet.SetActive (false);
		if (G_V_C.isSound) {
			AudioSource.PlayClipAtPoint (soundjinpai, transform.position);
		}
		StartCoroutine (CloseGiftAdd ());
	}

	/// <summary>
	/// After three seconds, hides the gift area, rewrites the total in the current language and
	/// saves gasV.
	/// </summary>
	IEnumerator CloseGiftAdd(){
		yield return new WaitForSeconds (3f);
		giftEare.SetActive (false);
		if (G_V_C.languageNum == 1) {
			totalGemText.text = "总 存:   "+ G_V_C.gasV.ToString ();
		} else if (G_V_C.languageNum == 2) {
			totalGemText.text = "總 存:   "+ G_V_C.gasV.ToString ();
		} else {
			totalGemText.text = "Total:   "+ G_V_C.gasV.ToString ();
		}
		PlayerPrefs.SetInt ("gas", G_V_C.gasV);
	}

	/// <summary>
	/// After 1.2 s, picks at most one sprite. jinpai needs at least the previous best and at least
	/// 500. yinpai needs 80% of that best and 300. tongpai needs 50% and 100. For example, with a
	/// previous best of 800, a run of 700 meets 640 and 300 and gets yinpai. With no saved best
	/// (0), a run of 600 gets jinpai.
	/// </summary>
	IEnumerator Jiangpai(){
		yield return new WaitForSeconds (1.2f);
		if (G_V_C.gemOneceV >= G_V_C.data_singlegem && G_V_C.gemOneceV >= 500) {
			jiangpai.sprite = jinpai;
			if (G_V_C.isSound) {
				AudioSource.PlayClipAtPoint (soundjinpai, transform.position);
			}
			jiangpai.rectTransform.DOScale (new Vector3 (3, 3, 3), 0.4f).From ();
		} else if (G_V_C.gemOneceV >= G_V_C.data_singlegem*0.8f && G_V_C.gemOneceV >= 300) {
			jiangpai.sprite = yinpai;
			if (G_V_C.isSound) {
				AudioSource.PlayClipAtPoint (soundjiesuo, transform.position);
			}
			jiangpai.rectTransform.DOScale (new Vector3 (3, 3, 3), 0.4f).From ();
		} else if (G_V_C.gemOneceV >= G_V_C.data_singlegem*0.5f && G_V_C.gemOneceV >= 100) {
			jiangpai.sprite = tongpai;
			if (G_V_C.isSound) {
				AudioSource.PlayClipAtPoint (soundjiesuo, transform.position);
			}
			jiangpai.rectTransform.DOScale (new Vector3 (3, 3, 3), 0.4f).From ();
		}

		// These awards are independent of the tier above. At 2000 gems or more, it waits 0.8 s,
		// shows fenghuang and saves an incremented numFh. At 3000 or more, it also waits a further
		// 1.2 s for zhanfu and numZf.
		if (G_V_C.gemOneceV >= 2000) {
			yield return new WaitForSeconds (0.8f);
			fenghuangAdd.sprite = fenghuang;
			if (G_V_C.isSound) {
				AudioSource.PlayClipAtPoint (soundjinpai, transform.position);
			}
			fenghuangAdd.rectTransform.DOScale (new Vector3 (3, 3, 3), 0.4f).From ();
			G_V_C.numFh++;
			PlayerPrefs.SetInt ("numfh", G_V_C.numFh);
		}
		if (G_V_C.gemOneceV >= 3000) {
			yield return new WaitForSeconds (1.2f);
			zhanfuAdd.sprite = zhanfu;
			if (G_V_C.isSound) {
				AudioSource.PlayClipAtPoint (soundjinpai, transform.position);
			}
			zhanfuAdd.rectTransform.DOScale (new Vector3 (3, 3, 3), 0.4f).From ();
			G_V_C.numZf++;
			PlayerPrefs.SetInt ("numzf", G_V_C.numZf);
		}

	}

	// Update is called once per frame
	void Update () {
		// The 1.5 s window outlasts the 1 s tweens, so the final counts are written before the
		// refresh stops.
		timer += Time.deltaTime;
		if (timer <= 1.5f) {
			gemText.text = gemV.ToString ();
			if (G_V_C.languageNum == 1) {
				// Languages 1 and 2 share the same wave format.
				waveText.text = "第" + waveV.ToString () +　"波";
			} else if (G_V_C.languageNum == 2) {
				waveText.text = "第" + waveV.ToString () +　"波";
			} else {
				waveText.text = "WAVE " + waveV.ToString ();
			}
		} else {
			return;
		}
	}

	/// <summary>
	/// Sets the panel title for the current language, plays the click sound and opens
	/// meunGroundObj; ButtonBack closes it.
	/// </summary>
	public void ButtonOptions(){
		if (G_V_C.languageNum == 1) {
			optionsandmeunText.text = "设 置";
		} else if (G_V_C.languageNum == 2) {
			optionsandmeunText.text = "設 置";
		} else {
			optionsandmeunText.text = "OPTION";
		}
		SoundButton ();
		meunGroundObj.SetActive (true);
	}

	public void ButtonBack(){
		SoundButton ();
		meunGroundObj.SetActive (false);
	}

	void SoundButton(){
		if (G_V_C.isSound) {
			AudioSource.PlayClipAtPoint (soundButton, transform.position);
		}
	}

	public void Restart(){
		SoundButton ();
		// WaitForSeconds runs on scaled time, so the timeScale must be 1 before RestartDelay
		// starts, or the scene load would never come at a time scale of 0.
		Time.timeScale = 1f;
		StartCoroutine (RestartDelay ());
		Debug.Log ("游戏重启，需要重置全局数据");
		// Per-run G_V_C values are reset at once, before the Loading scene is loaded 0.5 s later.
		G_V_C.CharacterHp = 1f;
		G_V_C.surScore = 0;
		G_V_C.waveCount = 1;
		G_V_C.isShoot = false;
		G_V_C.skillTime = 0;
		G_V_C.equiment1Lv = 1;
	}

	IEnumerator RestartDelay(){
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene ("Loading");
	}

	public void ReturnMain(){
		SoundButton ();
		Time.timeScale = 1f;
		// pingTai 0 loads the EndAds scene, pingTai 1 loads Main, and any other value loads no
		// scene.
		if (G_V_C.pingTai == 0) {
			SceneManager.LoadScene ("EndAds");
		} else if (G_V_C.pingTai == 1) {
			SceneManager.LoadScene ("Main");
		}


	}
}
