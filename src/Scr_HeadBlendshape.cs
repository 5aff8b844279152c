/*
 * Drives a head model from keyboard and mouse. Arrow keys, right Control and right Shift each
 * raise one blend shape weight while held, and let it fall when released. Keys 1–3 set the rise
 * rate. Dragging with either mouse button rotates the head, which snaps back on release. It also
 * picks which of two clips the video player holds, from a public flag or the right mouse button.
 */
using UnityEngine;
using UnityEngine.Video;

public class Scr_HeadBlendshape : MonoBehaviour {
    public VideoPlayer video;
    public VideoClip clip;
    public VideoClip clip2;
    int blendShapeCount;
    SkinnedMeshRenderer skinnedMeshRenderer;
    Mesh skinnedMesh;
    /// <summary>
    /// Current weights for shapes 0, 1, 2, 3, 5 and 7. The clamps in Update keep them between 0 and
    /// 100.
    /// </summary>
    float blend0 = 0f;
    float blend1 = 0f;
    float blend2 = 0f;
    float blend3 = 0f;
    float blend5 = 0f;
    float blend7 = 0f;
    /// <summary>
    /// Per-frame rise while a key is held; keys 1, 2 and 3 set it to 5, 15 or 25.
    /// </summary>
    float blendSpeed = 5.0f;
    /// <summary>
    /// Per-frame fall after release. It is never below the rise rate, so shapes relax at least as
    /// fast as they build.
    /// </summary>
    float blendSpeed2 = 25f;
    public bool anifacechange = false;

    void Awake()
    {
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        skinnedMesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
    }

    void Start()
    {
        video.Prepare();
        blendShapeCount = skinnedMesh.blendShapeCount;
    }

    void Update()
    {
        // This runs every frame, but the right-button branch below comes later and overrides it
        // within the same frame.
        if(anifacechange == false)
        {
            video.clip = clip;
        }
        if (anifacechange == true)
        {
            video.clip = clip2;
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            blendSpeed = 5f;
        } 
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            blendSpeed = 15f;
        }  if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            blendSpeed = 25f;
        }

        if (Input.GetMouseButton(0))
        {
            // Adds five degrees per unit of mouse movement to the current angles. Vertical
            // movement tilts about X and horizontal movement turns about Y.
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(5f * Input.GetAxis("Mouse Y"),5f * Input.GetAxis("Mouse X"), 0f));
        }

           if (Input.GetMouseButtonUp(0))
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }

           if (Input.GetMouseButton(1))
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(5f * Input.GetAxis("Mouse Y"),5f * Input.GetAxis("Mouse X"), 0f));
            video.clip = clip2;
        }

           if (Input.GetMouseButtonUp(1))
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            video.clip = clip;
        }


        if (Input.GetKey(KeyCode.RightArrow))
        {
                // The weight is applied before it is stepped, so the mesh lags a frame. At speed 5
                // from 0, it shows 0, 5, 10 and first shows 100 on frame 21.
                skinnedMeshRenderer.SetBlendShapeWeight(0, blend0);
                blend0 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, blend0);
            // From 100, the weight falls 75, 50, 25, 0, reaching zero in four frames.
            blend0 -= blendSpeed2;
        }
        // Clamping after the step keeps the next applied weight in range. At speed 15, the rise
        // from 90 to 105 is cut back to 100.
        if (blend0 > 100f)
            blend0 = 100f;
        if (blend0 < 0f)
            blend0 = 0f;

        if (Input.GetKey(KeyCode.LeftArrow))
        {
                skinnedMeshRenderer.SetBlendShapeWeight(1, blend1);
                blend1 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(1, blend1);
            blend1 -= blendSpeed2;
        }
        if (blend1 > 100f)
            blend1 = 100f;
        if (blend1 < 0f)
            blend1 = 0f;
        if (Input.GetKey(KeyCode.DownArrow))
        {
                skinnedMeshRenderer.SetBlendShapeWeight(2, blend2);
                blend2 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(2, blend2);
            blend2 -= blendSpeed2;
        }
        if (blend2 > 100f)
            blend2 = 100f;
        if (blend2 < 0f)
            blend2 = 0f;
        if (Input.GetKey(KeyCode.UpArrow))
        {
                skinnedMeshRenderer.SetBlendShapeWeight(3, blend3);
                blend3 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(3, blend3);
            blend3 -= blendSpeed2;
        }
        if (blend3 > 100f)
            blend3 = 100f;
        if (blend3 < 0f)
            blend3 = 0f;
        // Right Control and right Shift use the same pattern on shapes 5 and 7; shapes 4 and 6 are
        // left unchanged.
        if (Input.GetKey(KeyCode.RightControl))
        {
                skinnedMeshRenderer.SetBlendShapeWeight(5, blend5);
                blend5 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(5, blend5);
            blend5 -= blendSpeed2;
        }
        if (blend5 > 100f)
            blend5 = 100f;
        if (blend5 < 0f)
            blend5 = 0f;
        if (Input.GetKey(KeyCode.RightShift))
        {
                skinnedMeshRenderer.SetBlendShapeWeight(7, blend7);
                blend7 += blendSpeed;
        }
        else
        {
            skinnedMeshRenderer.SetBlendShapeWeight(7, blend7);
            blend7 -= blendSpeed2;
        }
        if (blend7 > 100f)
            blend7 = 100f;
        if (blend7 < 0f)
            blend7 = 0f;


    }
}
