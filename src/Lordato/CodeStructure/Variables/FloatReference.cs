/*
 * Value reads its FloatVariable asset; with no Variable set, reading throws.
 */
using System;

namespace Lordato.CodeStructure.Variables
{
    [Serializable]
    public class FloatReference
    {
        public FloatVariable Variable;

        public float Value => Variable.Value;
    }
}
