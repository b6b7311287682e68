// Stand-in for Unity's UnityEngine.SerializeFieldAttribute: a marker for the editor and build tools.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public class SerializeFieldAttribute : Attribute
    {
    }
}
