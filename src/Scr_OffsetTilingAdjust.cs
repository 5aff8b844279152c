/*
 * Each frame, copies the stored texture offset and tiling onto this object's material, then
 * changes them by 0.01 per frame for each held key: W/A/S/D move the offset, J/K/I/L change the
 * tiling, and Q and P reset them.
 */
using UnityEngine;

public class Scr_OffsetTilingAdjust : MonoBehaviour {


	public Renderer rend;
	/// <summary>
	/// Tiling starts at -1 on both axes, but P resets it to +1.
	/// </summary>
	float offsetx, offsety, tilingx = -1, tilingy = -1;
	
	void Start () {

		rend = GetComponent<Renderer>();

	}
	
	void Update () {
		// Applied before this frame's key checks, so a key's change shows up on the next frame.
		rend.material.SetTextureOffset ("_MainTex", new Vector2(offsetx, offsety));
		rend.material.mainTextureScale = new Vector2(tilingx, tilingy);

		if (Input.GetKey("w"))
			offsety -= 0.01f;

		if (Input.GetKey("s"))
			offsety += 0.01f;

		if (Input.GetKey("a"))
			offsetx += 0.01f;

		if (Input.GetKey("d"))
			offsetx -= 0.01f;

		if (Input.GetKey("q"))
		{
			offsetx = 0;
			offsety = 0;
		}

		if (Input.GetKey("i"))
			tilingy -= 0.01f;

		if (Input.GetKey("k"))
			tilingy += 0.01f;

		if (Input.GetKey("j"))
			tilingx += 0.01f;

		if (Input.GetKey("l"))
			tilingx -= 0.01f;

		if (Input.GetKey("p"))
		{
			tilingx = 1;
			tilingy = 1;
		}
	}
}
