// Stand-in for Unity's UnityEngine.NotRenamedAttribute: a marker for the editor and build tools.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public class NotRenamedAttribute : Attribute
    {
    }
}
