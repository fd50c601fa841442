using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Loading runs in between so the game scene reloads fresh.
		SceneManager.LoadSceneAsync ("EterFighter");
	}
	
}
