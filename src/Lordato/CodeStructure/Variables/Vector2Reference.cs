/*
 * Value reads its Vector2Variable asset; with no Variable set, reading throws.
 */
using System;
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    [Serializable]
    public class Vector2Reference
    {
        public Vector2Variable Variable;

        public Vector2 Value => Variable.Value;
    }
}
