// Stand-in for Unity's UnityEngine.Transform: position and rotation in a hierarchy (no scale).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Matches direct children by exact name only, while Unity's Find also follows paths such
        /// as a/b.
        /// </summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
    }
}
