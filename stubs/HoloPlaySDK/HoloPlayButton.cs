// Stand-in for the HoloPlay display's buttons, which reach Unity as joystick buttons: button N is
// "joystick button N", N being its value in HP_Button.
using UnityEngine;

namespace HoloPlaySDK
{
    public static class HoloPlayButton
    {
        public static bool GetButton(HP_Button button) => Input.GetKey("joystick button " + (int)button);
        public static bool GetButtonUp(HP_Button button) => Input.GetKeyUp("joystick button " + (int)button);
    }
}
