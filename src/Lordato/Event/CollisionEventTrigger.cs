/*
 * Raises one GameEvent when an object carrying a Fox component touches this object, in the single
 * physics callback picked by collisionEventRaiserType. All four collision and trigger callbacks
 * are implemented, and each returns early unless it matches the chosen type. That way only one
 * kind of contact raises the event.
 */
using Lordato.CodeStructure.Events;
using Lordato.Player;
using UnityEngine;

namespace Lordato.Event
{
    public class CollisionEventTrigger : MonoBehaviour
    {
        /// <summary>
        /// Picks which of the four callbacks below raises Event.
        /// </summary>
        public enum CollisionEnum
        {
            OnCollisionEnter,
            OnCollisionExit,
            OnTriggerEnter,
            OnTriggerExit
        }

        [Header("~ Required ~")]
        public GameEvent Event;

        [Header("~ Functional ~")]
        public CollisionEnum collisionEventRaiserType;

        private void OnCollisionEnter(Collision other)
        {
            if (collisionEventRaiserType != CollisionEnum.OnCollisionEnter)
                return;

            // GetComponent searches only that one GameObject, not its parents or children, so a
            // Fox placed elsewhere in the hierarchy is not detected.
            if (other.transform.GetComponent<Fox>() == null)
                return;

            Event.Raise();
        }

        private void OnCollisionExit(Collision other)
        {
            if (collisionEventRaiserType != CollisionEnum.OnCollisionExit)
                return;

            if (other.transform.GetComponent<Fox>() == null)
                return;

            Event.Raise();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (collisionEventRaiserType != CollisionEnum.OnTriggerEnter)
                return;

            if (other.transform.GetComponent<Fox>() == null)
                return;

            Event.Raise();
        }

        private void OnTriggerExit(Collider other)
        {
            if (collisionEventRaiserType != CollisionEnum.OnTriggerExit)
                return;

            if (other.transform.GetComponent<Fox>() == null)
                return;

            Event.Raise();
        }
    }
}
