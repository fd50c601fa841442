/*
 * Tweens this object's scale to 1 over 0.5 s. It then plays this object's AudioSource 3.5 s after
 * Start, replacing any AudioSource set in the inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LogoDonghua : MonoBehaviour {
	public AudioSource shengyin;
	void Start () {
		shengyin = GetComponent<AudioSource> ();
		StartCoroutine (Zairu ());
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator Zairu(){
		transform.DOScale (new Vector3 (1, 1, 1), 0.5f);
		yield return new WaitForSeconds (3.5f);
		shengyin.Play ();
	}
}
