/*
 * Each frame, eases a camera toward a followed transform plus a fixed world offset. It adds a
 * shift on the X/Z plane based on how far an input screen point sits from the screen centre.
 */
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Input
{
    public class CameraTransformer : MonoBehaviour
    {
        [Header("~ Input ~")]
        public Camera camera;
        public Transform transformToFollow;
        public Vector2Reference screenPointInput;

        [Header("~ Functional ~")] 
        public FloatReference offsetStrength;
        public Vector3Reference manualWorldSpaceOffset;
        public FloatReference smoothSpeed;

        private Vector2 offset;
        private Vector3 targetPos;
    
        private void Update()
        {
            CalculateTransformOffset();
            ApplyOffset();
        }

        private void CalculateTransformOffset()
        {
            // Converts the point to a percentage of the screen measured from the centre, about -50
            // to 50 per axis on screen. For example, x = 1440 on a 1920-wide screen gives (1440 -
            // 960) / 1920 * 100 = 25, which is then multiplied by offsetStrength.
            offset = new Vector2(((screenPointInput.Value.x - Screen.width / 2) / Screen.width) * 100, 
                ((screenPointInput.Value.y - Screen.height / 2) / Screen.height) * 100) * offsetStrength.Value;

            targetPos = transformToFollow.position + manualWorldSpaceOffset.Value;
        }

        private void ApplyOffset()
        {
            // Screen Y becomes world Z, and the camera's height follows targetPos alone. Using a
            // lerp factor of smoothSpeed * deltaTime gives a gradual approach.
            camera.transform.position = Vector3.Lerp(camera.transform.position, targetPos + new Vector3(offset.x, 0.00f, offset.y), smoothSpeed.Value * Time.deltaTime);
        }
    }
}
