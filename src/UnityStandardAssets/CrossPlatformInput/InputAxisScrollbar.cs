using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class InputAxisScrollbar : MonoBehaviour
    {
        // A controller gameobject (eg. a virtual thumbstick) will have a axis
        // that represents its gameobject state. (3 axies would more likely a joystick)
        // this then gets sent to the CrossPlatformInput with the
        // specified axis names to map the virtual control to these axes(as declared in the inspector)
        public string axis; // The axis that the movement should be mapped to.

        private void Update()
        {
        }

        // called from the linked slider's events
        public void HandleInput(float value)
        {
            // The slider's 0..1 value maps to an axis of -1..1: 0 gives -1, 0.5 gives 0, and 1
            // gives 1.
            CrossPlatformInputManager.SetAxis(axis, (value*2) -1);
        }
    }
}
