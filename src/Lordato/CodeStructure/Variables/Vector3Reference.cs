/*
 * Value reads its Vector3Variable asset; with no Variable set, reading throws.
 */
using System;
using UnityEngine;

namespace Lordato.CodeStructure.Variables
{
    [Serializable]
    public class Vector3Reference
    {
        public Vector3Variable Variable;

        public Vector3 Value => Variable.Value;
    }
}
