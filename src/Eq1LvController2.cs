/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class Eq1LvController2 : MonoBehaviour {

	void Start ()
    {
	
	}

	
	void Update ()
    {
	
	}
}
