/*
 * Value reads its BoolVariable asset; with no Variable set, reading throws.
 */
using System;

namespace Lordato.CodeStructure.Variables
{
    [Serializable]
    public class BoolReference
    {
        public BoolVariable Variable;

        public bool Value => Variable.Value;
    }
}
