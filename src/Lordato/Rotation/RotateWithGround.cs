/*
 * Each frame casts a ray down from just above a point to read the ground's normal, then eases a
 * transform toward an orientation whose up follows that normal. The raycast must run before the
 * rotation, which reads the stored normal.
 */
using Lordato.CodeStructure.Variables;
using UnityEngine;
using UnityEngine.Serialization;

namespace Lordato.Rotation
{
    public class RotateWithGround : MonoBehaviour
    {
        [Header("~ Input ~")] 
        public Transform transformToRotate;
        public Transform positionToRaycastFrom;
        public LayerMask groundLayer;
        public FloatReference raycastDistance;
        
        [Header("~ Functional ~")]
        public FloatReference smoothSpeed;
        private Vector3 groundNormal;

        private void Update()
        {
            PerformRaycast();
            PerformRotation();
        }

        private void PerformRaycast()
        {
            RaycastHit hit;
            // Starting one unit above the source lets the ray still hit ground lying up to one
            // unit above it.
            var raycastPosition = new Vector3(
                positionToRaycastFrom.position.x,
                positionToRaycastFrom.position.y + 1f,
                positionToRaycastFrom.position.z);

            if (Physics.Raycast(raycastPosition, Vector3.down, out hit, 
                    raycastDistance.Value, groundLayer))
            {
                Debug.DrawRay(hit.point, hit.normal, Color.red, 0.1f);
                groundNormal = hit.normal;
            }
            else
            {
                // With nothing hit within range, the target tilt falls back to level ground.
                groundNormal = Vector3.up;
            }
        }
        
        private void PerformRotation()
        {
            // Crossing the normal with the left vector gives a forward direction perpendicular to
            // the ground normal.
            var forwardDirection =Vector3.Cross(groundNormal, -transformToRotate.right);
            var targetRotation = Quaternion.LookRotation(forwardDirection, groundNormal);
            // Only pitch and roll come from the ground, while yaw is copied from the raycast
            // source; a factor of 5 × 0.02 = 0.1 closes a tenth of the gap per frame.
            transformToRotate.rotation = Quaternion.Slerp(transformToRotate.rotation, 
                Quaternion.Euler(targetRotation.eulerAngles.x, 
                    positionToRaycastFrom.rotation.eulerAngles.y, targetRotation.eulerAngles.z),
                smoothSpeed.Value * Time.deltaTime);
        }
    }
}
