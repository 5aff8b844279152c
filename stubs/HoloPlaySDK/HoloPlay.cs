// Stand-in for the HoloPlay display's renderer: it renders no image, it only calls onViewRender
// before each of the views that the display shows in a frame.
using System;
using UnityEngine;

namespace HoloPlaySDK
{
    public class HoloPlay : MonoBehaviour
    {
        public static Action<int> onViewRender;

        public static class Config
        {
            public static int numViews = 32;
        }

        void Update()
        {
            for (int view = 0; view < Config.numViews; view++)
                onViewRender?.Invoke(view);
        }
    }
}
