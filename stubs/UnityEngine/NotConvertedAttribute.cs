// Stand-in for Unity's UnityEngine.NotConvertedAttribute: a marker for the editor and build tools.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public class NotConvertedAttribute : Attribute
    {
    }
}
