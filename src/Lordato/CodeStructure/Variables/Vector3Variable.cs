/*
 * An asset holding one Vector3, read alike by every reference to it.
 */
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    public class Vector3Variable : ScriptableObject
    {
        public Vector3 Value;
    }
}
