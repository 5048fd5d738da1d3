/*
 * An asset holding one int, read alike by every reference to it.
 */
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    public class IntVariable : ScriptableObject
    {
        public int Value;
    }
}
