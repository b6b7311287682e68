// Stand-in for Unity's UnityEngine.Object: names, cloning, destroying and finding scene objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Clones a GameObject with its children and components; references inside the copied
        /// hierarchy point at the copies, as in Unity.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>();
            GameObject clone = Copy((GameObject)original, copies);
            clone.name = original.name + "(Clone)";
            // MonoBehaviour's own fields (awoken, started) are not copied: the clone gets its own Awake and Start.
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    if (type == typeof(MonoBehaviour)) continue;
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && copies.ContainsKey(value) ? copies[value] : value);
                    }
                }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake();
            return clone;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
            {
                var added = (Component)Activator.CreateInstance(component.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
                copies[component] = added;
            }
            foreach (Transform child in original.transform.children)
            {
                Transform childCopy = Copy(child.gameObject, copies).transform;
                childCopy.parent = copy.transform;
                childCopy.localPosition = child.localPosition;
                childCopy.localRotation = child.localRotation;
            }
            return copy;
        }

        /// <summary>The object goes, with its children, at the end of the frame; OnDestroy is called then.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroying.Add((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }
}
