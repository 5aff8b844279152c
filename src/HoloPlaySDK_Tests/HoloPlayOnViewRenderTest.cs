using UnityEngine;
using HoloPlaySDK;

namespace HoloPlaySDK_Tests {

  public class HoloPlayOnViewRenderTest : MonoBehaviour {

    void OnEnable() {
      HoloPlay.onViewRender += FlipCubeOnView;
    }

    void OnDisable() {
      HoloPlay.onViewRender -= FlipCubeOnView;
    }

    // Spins a cube on the x axis to check if HoloPlay.onViewRender action working
    void FlipCubeOnView(int viewIndex) {
      // The cast to float comes before the division, or integer division would give 0 for every
      // view. For example, view 16 of 32 turns 75 degrees.
      transform.localEulerAngles = new Vector3(
        (float) viewIndex / HoloPlay.Config.numViews * 150, 0); 
    }
  }
}
