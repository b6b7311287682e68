// Stand-in for Unity's UnityEngine.GameObject: an object of the scene with its components and children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>Switching an object on wakes the behaviours that were added while it was off.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        /// <summary>Calls Awake on each behaviour of the active hierarchy that has not had it yet.</summary>
        internal void Wake()
        {
            foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>())
                Engine.Awake(behaviour);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
                Engine.Awake(component as MonoBehaviour);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Inactive objects are skipped, as in Unity.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Send(behaviour, methodName, value);
        }
    }
}
