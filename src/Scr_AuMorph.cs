/*
 * Destroys its own GameObject three seconds after Start, giving each spawned copy a short
 * lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scr_AuMorph : MonoBehaviour {
	// Use this for initialization
	void Start () {
        StartCoroutine(EndAU());
	}
	
	IEnumerator EndAU () {
        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);
	}
}
