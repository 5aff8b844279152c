/*
 * When Space, 1 or 2 is pressed, copies a square from the centre of this object's skinned-mesh
 * main texture into a new texture, shows it on two target renderers, and sends Play to a scene
 * object found by name. A coroutine then sets a flag after 1.25 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CropTexture : MonoBehaviour {
    public Texture2D mTexture;
    public int boxSize = 100;
    public GameObject targetTex;
    public GameObject targetTex2;
    GameObject animation;
    bool spacebool;

    void Update() {
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown("1") || Input.GetKeyDown("2") && spacebool == false)
        {
            Crop();
            StartCoroutine(CanRestart());
        }

    }

    void Crop()
    {
        mTexture = (Texture2D)GetComponent<SkinnedMeshRenderer>().material.GetTexture("_MainTex");
        print(mTexture.width + "  " + mTexture.height);
        // The block starts half a box left of and below the centre. For a 512x512 texture and
        // boxSize 100, it covers pixels 206 to 305 on each axis.
        Color[] pix = mTexture.GetPixels(mTexture.width / 2 - boxSize / 2,
                                         mTexture.height / 2 - boxSize / 2,
                                         boxSize,
                                         boxSize);
        Texture2D dest = new Texture2D(boxSize, boxSize);
        dest.SetPixels(pix);
        dest.Apply();
        targetTex.GetComponent<Renderer>().material.mainTexture = dest;
        targetTex2.GetComponent<Renderer>().material.mainTexture = dest;

        // Find returns null if no object has this name, and SendMessage calls any method named
        // Play on that object's components.
        animation = GameObject.Find("Meshhead-PAR-ANI-COL");
        animation.SendMessage("Play");
    }

    IEnumerator CanRestart()
    {
        yield return new WaitForSeconds(1.25f);
        spacebool = true;
        
    }
}
