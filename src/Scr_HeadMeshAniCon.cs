/*
 * Holds a head at a fixed spot with its Animator off until triggered. A trigger spawns the ani
 * prefab and enables the Animator. The key path also swaps in thenewhead and destroys this object,
 * while Play leaves it in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HoloPlaySDK;

public class Scr_HeadMeshAniCon : MonoBehaviour
{
    public Animator anim;
    
    bool spacebool;

    public GameObject ani;

    public GameObject thenewhead;

    void Start()
    {
        anim.enabled = false;
        transform.position = new Vector3(-4.77f, 0.53f, -3.374461f);
    }

    void Update()
    {
        // && binds tighter than ||, so Space or "1" always trigger, while "2" also needs spacebool
        // set.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown("1") || Input.GetKeyDown("2") && spacebool)
        {
            Instantiate(ani, transform.position, transform.rotation);
            anim.enabled = true;
            StartCoroutine(CanRestart());

            Instantiate(thenewhead, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }

    public void Play()
    {
        Instantiate(ani, transform.position, transform.rotation);
        anim.enabled = true;
        StartCoroutine(CanRestart());
    }

    /// <summary>
    /// Sets spacebool after 0.55 seconds, which lets key "2" trigger.
    /// </summary>
    IEnumerator CanRestart()
    {
        yield return new WaitForSeconds(0.55f);
        spacebool = true;
    }
}
