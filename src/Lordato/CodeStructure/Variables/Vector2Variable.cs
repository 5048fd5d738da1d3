/*
 * An asset holding one Vector2, read alike by every reference to it.
 */
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    public class Vector2Variable : ScriptableObject
    {
        public Vector2 Value;
    }
}
