/*
 * An asset holding one bool, read alike by every reference to it.
 */
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    public class BoolVariable : ScriptableObject
    {
        public bool Value;
    }
}
