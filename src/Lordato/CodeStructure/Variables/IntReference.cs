/*
 * Value reads its IntVariable asset; with no Variable set, reading throws.
 */
using System;

namespace Lordato.CodeStructure.Variables
{
    [Serializable]
    public class IntReference
    {
        public IntVariable Variable;

        public int Value => Variable.Value;
    }
}
