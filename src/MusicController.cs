using UnityEngine;

public class MusicController : MonoBehaviour {
	public AudioClip[] bgm;

	// Use this for initialization
	void Start () {
		// The clip is set always, so the options can start it later; it plays now only with sound on.
		GetComponent<AudioSource> ().clip = bgm[0];
		if (G_V_C.isSound) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
