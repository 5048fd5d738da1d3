/*
 * Each frame, writes a smoothed pointer position to a shared Vector2 variable. The position comes
 * from Tobii gaze data when eye tracking is on and the sample is recent, and from the mouse
 * otherwise. Start subscribes to the gaze and head pose streams before Update reads them.
 */
using Lordato.CodeStructure.Variables;
using Tobii.Gaming;
using UnityEngine;

namespace Lordato.Input
{
    public class EyeUpdater : MonoBehaviour
    {
        [Header("~ Functional ~")] 
        public FloatReference smoothSpeed;
        public BoolReference useEyeTracking;
        public BoolReference enableMouseFallback;

        [Header("~ Output ~")]
        public Vector2Reference pointerPosition;

        private void Start()
        {
            Initialize();
        }

        private static void Initialize()
        {
            TobiiAPI.SubscribeGazePointData();
            TobiiAPI.SubscribeHeadPoseData();
        }

        private void Update()
        {
            UpdateEyePosition();
        }

        private void UpdateEyePosition()
        {
            // The mouse is used when eye tracking is off, or when it is on but the latest gaze
            // point is not recent.
            var rawPos = useEyeTracking.Value
                ? TobiiAPI.GetGazePoint().IsRecent()
                    ? TobiiAPI.GetGazePoint().Screen
                    : new Vector2(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y)
                : new Vector2(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y);

            // With eye tracking on, no recent gaze sample and mouse fallback off, the pointer snaps
            // to screen centre, e.g. 960,540 at 1920x1080.
            if (useEyeTracking.Value && !TobiiAPI.GetGazePoint().IsRecent() && !enableMouseFallback.Value)
            {
                pointerPosition.Variable.Value = new Vector2(Screen.width / 2, Screen.height / 2);
                return;
            }
            
            // The factor 1 - e^(-smoothSpeed * dt) makes smoothing independent of frame rate. For
            // example, smoothSpeed 6 at dt 1/60 gives about 0.095 per frame, so the pointer closes
            // the same share of the gap each second at any frame rate.
            pointerPosition.Variable.Value = Vector3.Lerp(pointerPosition.Variable.Value, rawPos,  1 - Mathf.Exp(-smoothSpeed.Value * Time.deltaTime));
        }
    }
}
