// Stand-in for UnityToolbag's [Reorderable] inspector attribute (editor-only effect, nothing to do here).
using System;

namespace UnityToolbag
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ReorderableAttribute : Attribute { }
}
