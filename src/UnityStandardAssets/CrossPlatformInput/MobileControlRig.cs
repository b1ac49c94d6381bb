/*
 * Activates every direct child of this object each time it is enabled, in the editor too because
 * of ExecuteInEditMode. At Start it builds an EventSystem with standalone and touch input modules
 * if the scene has none, so the on-screen controls can receive pointer events.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    [ExecuteInEditMode]
    public class MobileControlRig : MonoBehaviour
    {
        private void OnEnable()
        {
            CheckEnableControlRig();
        }


        private void Start()
        {
            // if no event system is available, set one up
            EventSystem evSystem = FindObjectOfType<EventSystem>();
            if (evSystem == null)
            {
                GameObject obj = new GameObject("EventSystem");
                obj.AddComponent<EventSystem>();
                obj.AddComponent<StandaloneInputModule>();
                obj.AddComponent<TouchInputModule>();
            }
        }


        private void CheckEnableControlRig()
        {
            EnableControlRig(true);
        }


        private void EnableControlRig(bool enabled)
        {
            // Only direct children are set; deeper objects follow their parent's active state.
            foreach (Transform t in transform)
            {
                t.gameObject.SetActive(enabled);
            }
        }
    }
}
