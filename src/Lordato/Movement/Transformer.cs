/*
 * Each frame, places this object at a shared world position. If no world variable is assigned, it
 * uses a shared screen position projected into the world instead. The world variable wins when
 * both are set.
 */
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Movement
{
    public class Transformer : MonoBehaviour
    {
        [Header("~ Input ~")] 
        public Vector3Reference worldPosition;
        public Vector2Reference screenPosition;

        private void Update()
        {
            if (worldPosition.Variable != null)
            {
                MoveWorldPosition();
                return;
            }
            if (screenPosition.Variable != null)
            {
                MoveScreenPosition();
                return;
            }
        }

        private void Start()
        {
            if (worldPosition.Variable == null && screenPosition.Variable == null)
            {
                Debug.LogError("Both WorldPosition nor ScreenPosition variable are null!");
            }
        }

        private void MoveWorldPosition()
        {
            transform.position = worldPosition.Value;
        }

        private void MoveScreenPosition()
        {
            // ScreenToWorldPoint takes z as the distance from the camera, so the point lands 5
            // units in front of Camera.main.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(screenPosition.Value.x, screenPosition.Value.y, 5.00f));
        }
    }
}
