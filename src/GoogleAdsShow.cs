/*
 * Unless PlayerPrefs "showads" is nonzero, requests a 640×90 banner at the top in Start and shows
 * it; the flag is also copied into G_V_C.AdsMobShow. ShowAds and HideAds need that banner to
 * exist, and after HideAds destroys it, ShowAds has nothing to show.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdsShow : MonoBehaviour {
	BannerView bannerView;
	private int width;
	private int hight;
	private float scwidth;


	void Start () {
		
		scwidth = Screen.width;
		width = (int)scwidth;
		hight = (int)(50f * (scwidth/370f));
		G_V_C.AdsMobShow = PlayerPrefs.GetInt ("showads",0);
		if (G_V_C.AdsMobShow == 0) {
			RequestBanner ();
			ShowAds ();
		}
	}


	void RequestBanner()
	{
		string idAds = "ca-app-pub-0000000000000000/0000000000";
		bannerView = new BannerView (idAds, new AdSize (640, 90), AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd (request);
	}

	public void ShowAds(){
		bannerView.Show ();
	}

	public void HideAds(){
		bannerView.Destroy ();
		Debug.Log ("删除广告显示");
	}
}
