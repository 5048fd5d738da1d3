/*
 * Each physics step, casts a ray from a camera through a shared screen position, limited by a
 * distance and a layer mask. The hit point is written to a shared Vector3 variable.
 */
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Input
{
    public class ScreenSpaceRaycaster : MonoBehaviour
    {
        [Header("~ Input ~")]
        public Camera cameraToCastFrom;
        public Vector2Reference screenPosition;
        public FloatReference maxRaycastDistance;
        public LayerMask raycastLayer;

        [Header("~ Output ~")] 
        public Vector3Reference raycastHitPos;

        private void Start()
        {
            if (screenPosition.Variable == null)
            {
                Debug.LogError("No ScreenPosition variable assigned!");
            }
        }

        private void FixedUpdate()
        {
            if (screenPosition.Variable == null)
                return;

            PerformRaycast();
        }

        private void PerformRaycast()
        {
            if (Physics.Raycast(cameraToCastFrom.ScreenPointToRay(screenPosition.Value), out RaycastHit hit, maxRaycastDistance.Value, raycastLayer))
            {
                // A miss leaves the previous hit point in place, so readers keep the last target
                // that was hit.
                raycastHitPos.Variable.Value = hit.point;
            }
        }
    }
}
