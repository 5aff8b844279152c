/*
 * Destroys its own GameObject five seconds after Start, so each spawned instance lives a fixed
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scr_AuAni : MonoBehaviour {
	// Use this for initialization
	void Start () {
        StartCoroutine(EndAU());
	}
	
	IEnumerator EndAU () {
        yield return new WaitForSeconds(5);
        Destroy(this.gameObject);
        
	}
}
