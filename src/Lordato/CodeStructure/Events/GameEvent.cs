using System.Collections.Generic;
using UnityEngine;

namespace Lordato.CodeStructure.Events
{
    /// <summary>
    /// Asset that tells every registered GameEventListener when it is raised.
    /// </summary>
    public class GameEvent : ScriptableObject
    {
        private readonly List<GameEventListener> _listeners = new List<GameEventListener>();

        public void Raise()
        {
            // Backwards, so a listener may unregister itself while it answers.
            for (int i = _listeners.Count - 1; i >= 0; i--)
            {
                _listeners[i].OnEventRaised();
            }
        }

        public void RegisterListener(GameEventListener listener)
        {
            _listeners.Add(listener);
        }

        public void UnregisterListener(GameEventListener listener)
        {
            _listeners.Remove(listener);
        }
    }
}
