// Stand-in for Unity's script attributes (not Unity's code): markers for the editor, which does not
// run here, so they do nothing.
using System;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class SerializeField : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent, Type requiredComponent2) { } }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public int order;
    }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
