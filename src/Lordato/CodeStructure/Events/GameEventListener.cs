using UnityEngine;
using UnityEngine.Events;

namespace Lordato.CodeStructure.Events
{
    /// <summary>
    /// Answers Event with Response while enabled; the scene wires Response to the method to call.
    /// </summary>
    public class GameEventListener : MonoBehaviour
    {
        [Header("~ Required ~")]
        public GameEvent Event;
        public UnityEvent Response = new UnityEvent();

        private void OnEnable()
        {
            Event.RegisterListener(this);
        }

        private void OnDisable()
        {
            Event.UnregisterListener(this);
        }

        public void OnEventRaised()
        {
            Response.Invoke();
        }
    }
}
