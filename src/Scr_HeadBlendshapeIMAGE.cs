/*
 * Drives six blend shapes on the attached skinned mesh from number keys, HoloPlay buttons and
 * right Ctrl/Shift. Each frame, every shape has its stored weight applied, and then the weight
 * rises while its input is held and falls otherwise. It is then clamped to 0–100. The first
 * numbered input of a press also spawns the morph prefab at this object's pose, and morphbool
 * blocks further spawns until a HoloPlay button is released.
 */
using UnityEngine;
using HoloPlaySDK;

public class Scr_HeadBlendshapeIMAGE : MonoBehaviour
{
    int blendShapeCount;

    SkinnedMeshRenderer skinnedMeshRenderer;
    Mesh skinnedMesh;

    /// <summary>
    /// Steps are per frame and not scaled by frame time, so a held input climbs from 0 to 100 in
    /// about 67 frames (100 / 1.5) and a released one falls back in 20 frames (100 / 5).
    /// </summary>
    float blendSpeed = 1.5f;
    float blendSpeed2 = 5f;
    float blend0;
    float blend1;
    float blend2;
    float blend3;
    float blend5;
    float blend7;

    public GameObject morph;
    /// <summary>
    /// Set when any of the four numbered inputs spawns the morph prefab; only HoloPlay button
    /// releases clear it, so a keyboard press alone leaves it set.
    /// </summary>
    bool morphbool;
    
    private void Awake()
    {
        // Both lookups need a SkinnedMeshRenderer on this same GameObject.
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        skinnedMesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;

    }

    void Start()
    {
        blendShapeCount = skinnedMesh.blendShapeCount;
    }

    void Update()
    {
        
        // Key "2" and HoloPlay TWO drive shape 0. The weight is applied before it changes, so the
        // mesh shows last frame's value: at 100 with the key just released, this frame applies 100
        // and stores 95.
        if (Input.GetKey("2") || HoloPlayButton.GetButton(HP_Button.TWO))
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, blend0);
            blend0 += blendSpeed;
            if (!morphbool)
            {
                morphbool = true;
                Instantiate(morph, transform.position, transform.rotation);
            }
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, blend0);
            blend0 -= blendSpeed2;
        }
        if (blend0 > 100)
        {
            blend0 = 100;
        }
        if (blend0 < 0)
        {
            blend0 = 0;
        }
        // Key "1"/ONE drive shape 1; the same apply, step, clamp pattern follows for "4"/FOUR on
        // shape 2 and "3"/THREE on shape 3.
        if (Input.GetKey("1") || HoloPlayButton.GetButton(HP_Button.ONE))
        {
            skinnedMeshRenderer.SetBlendShapeWeight(1, blend1);
            blend1 += blendSpeed;
            if (!morphbool)
            {
                morphbool = true;
                
                Instantiate(morph, transform.position, transform.rotation);

            }
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(1, blend1);
            blend1 -= blendSpeed2;
        }
        if (blend1 > 100)
        {
            blend1 = 100;
        }
        if (blend1 < 0)
        {
            blend1 = 0;
        }
        if (Input.GetKey("4") || HoloPlayButton.GetButton(HP_Button.FOUR))
        {
            skinnedMeshRenderer.SetBlendShapeWeight(2, blend2);
            blend2 += blendSpeed;
            if (!morphbool)
            {
                morphbool = true;
                Instantiate(morph, transform.position, transform.rotation);
            }
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(2, blend2);
            blend2 -= blendSpeed2;
        }
        if (blend2 > 100)
        {
            blend2 = 100;
        }
        if (blend2 < 0)
        {
            blend2 = 0;
        }
        if (Input.GetKey("3") || HoloPlayButton.GetButton(HP_Button.THREE))
        {
            skinnedMeshRenderer.SetBlendShapeWeight(3, blend3);
            blend3 += blendSpeed;
            if (!morphbool)
            {
                morphbool = true;
                Instantiate(morph, transform.position, transform.rotation);
            }
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(3, blend3);
            blend3 -= blendSpeed2;
        }
        if (blend3 > 100)
        {
            blend3 = 100;
        }
        if (blend3 < 0)
        {
            blend3 = 0;
        }
        // Right Ctrl and right Shift drive shapes 5 and 7 and never spawn the morph prefab or
        // touch morphbool.
        if (Input.GetKey("right ctrl"))
        {
            skinnedMeshRenderer.SetBlendShapeWeight(5, blend5);
            blend5 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(5, blend5);
            blend5 -= blendSpeed2;
        }
        if (blend5 > 100)
        {
            blend5 = 100;
        }
        if (blend5 < 0)
        {
            blend5 = 0;
        }
        if (Input.GetKey("right shift"))
        {
            skinnedMeshRenderer.SetBlendShapeWeight(7, blend7);
            blend7 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(7, blend7);
            blend7 -= blendSpeed2;
        }
        if (blend7 > 100)
        {
            blend7 = 100;
        }
        if (blend7 < 0)
        {
            blend7 = 0;
        }

        // Releasing any numbered HoloPlay button rearms the spawn, so the next held numbered input
        // creates another morph instance.
        if (HoloPlayButton.GetButtonUp(HP_Button.ONE) || HoloPlayButton.GetButtonUp(HP_Button.TWO) || HoloPlayButton.GetButtonUp(HP_Button.THREE) || HoloPlayButton.GetButtonUp(HP_Button.FOUR))
        {
            morphbool = false;
        }
    }
    /// <summary>
    /// Unity calls this each frame the pointer is over this object's collider, so it logs once per
    /// such frame.
    /// </summary>
    void OnMouseOver()
    {
        Debug.Log("over");
    }
}
