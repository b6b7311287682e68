// Stand-in for Unity's UnityEngine.HideInInspectorAttribute: a marker for the editor and build tools.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public class HideInInspectorAttribute : Attribute
    {
    }
}
