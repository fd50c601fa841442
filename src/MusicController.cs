using UnityEngine;

public class MusicController : MonoBehaviour {
	public AudioClip[] bgm;

	// Use this for initialization
	void Start () {
		// The sound setting is read once at start, so a later toggle doesn't affect this track.
		if (G_V_C.isSound) {
			GetComponent<AudioSource> ().clip = bgm[0];
			GetComponent<AudioSource> ().Play ();
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
