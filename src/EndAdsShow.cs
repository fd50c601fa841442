using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows one interstitial when it loads and otherwise leaves for Main after 5 seconds.
/// </summary>
public class EndAdsShow : MonoBehaviour {

	private InterstitialAd interstitial;
	private int showonce;
	// Use this for initialization
	void Start () {
		showonce = 1;
		string idAds = "ca-app-pub-0000000000000000/0000000000";
		interstitial = new InterstitialAd (idAds);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);

		StartCoroutine (Yanchi ());
	}

	// Update is called once per frame
	void Update () {
		// showonce keeps Show and the scene load from repeating every frame once the ad is loaded.
		if (showonce == 1 && interstitial.IsLoaded ()) {
			interstitial.Show ();
			SceneManager.LoadSceneAsync ("Main");
			showonce = 0;
		}	
	}

	IEnumerator Yanchi(){
		yield return new WaitForSeconds (5f);
		// The fallback loads Main only if the ad path has not.
		if (showonce == 1) {
			SceneManager.LoadSceneAsync ("Main");
		}
	}
}
