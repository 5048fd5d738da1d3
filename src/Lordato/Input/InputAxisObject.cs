/*
 * Serializable inspector entry linking a named input axis to one component (X, Y or Z) of a shared
 * Vector3 variable. The class holds only this data.
 */
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Input
{
    [System.Serializable]
    public class InputAxisObject
    {
        public enum InputAxis
        {
            X,
            Y,
            Z
        }
        
        [Tooltip("The axis name as written inside the Unity Input System.")]
        public string AxisName;
        [Tooltip("The specific axis within the Vector3 input.")]
        public InputAxis CorrespondingInputAxis;
        [Tooltip("The Vector3Variable to reference.")]
        public Vector3Reference InputReference;
    }
}
