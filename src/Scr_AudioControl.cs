/*
 * While any arrow key is held, spawns one copy of the morph prefab at this object's pose. A
 * coroutine then blocks further spawns for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scr_AudioControl : MonoBehaviour {



    public GameObject morph;
    public GameObject ani;
    bool morphbool = true;

	
	// Update is called once per frame
	void Update () {
        if(Input.GetKey("space"))
        {
        }
        if(morphbool)
        {
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow)){
                // Cleared before spawning, so holding a key spawns once rather than every frame.
                morphbool = false;
                Instantiate(morph, transform.position, transform.rotation);
                StartCoroutine(ReturnIt());

           }
        }
    }



    IEnumerator ReturnIt()
    {
        yield return new WaitForSeconds(3);
        morphbool = true;
        
    }
}
