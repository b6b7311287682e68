// Stand-in for Unity's UnityEngine.Component: a part of a GameObject.
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        /// <summary>
        /// Starts at this object itself and, unlike Unity's default, also returns components on
        /// inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }
}
