/*
 * An asset holding one float, read alike by every reference to it.
 */
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    public class FloatVariable : ScriptableObject
    {
        public float Value;
    }
}
