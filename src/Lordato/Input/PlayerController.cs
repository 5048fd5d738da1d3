/*
 * Sends a NavMeshAgent toward the shared raycast hit position every frame. It raises a sit event
 * when this object comes within the agent's stopping distance and a walk event when it moves back
 * out.
 */
using Lordato.CodeStructure.Events;
using Lordato.CodeStructure.Variables;
using UnityEngine;
using UnityEngine.AI;

namespace Lordato.Input
{
    public class PlayerController : MonoBehaviour
    {
        [Header("~ Input ~")] 
        public Vector3Reference raycastHitPos;
        public NavMeshAgent navMeshAgent;

        [Header("~ Output ~")] 
        public GameEvent onFoxSitEvent;
        public GameEvent onFoxWalkEvent;

        private bool _isSitting;
        
        private void Update()
        {
            UpdateNavMeshAgent();
        }

        private void UpdateNavMeshAgent()
        {
            // The destination is set again every frame, so the agent follows each new hit point as
            // it arrives.
            navMeshAgent.destination = raycastHitPos.Value;
            CheckTargetDistance();
        }

        private void CheckTargetDistance()
        {
            // _isSitting makes each event fire once per change of state rather than every frame.
            // For example, with stoppingDistance 0.5, going from 0.4 to 0.6 away raises the walk
            // event once.
            if (Vector3.Distance(transform.position, navMeshAgent.destination) < navMeshAgent.stoppingDistance)
            {
                if (_isSitting)
                    return;

                _isSitting = true;
                
                if (onFoxSitEvent != null) 
                    onFoxSitEvent.Raise();
            }
            else
            {
                if (!_isSitting)
                    return;

                _isSitting = false;
                
                if (onFoxWalkEvent != null) 
                    onFoxWalkEvent.Raise();
            }
        }
    }
}
