// Stand-in for Unity's UnityEngine.Physics: rays against the enabled box colliders of active objects.
namespace UnityEngine
{
    /// <summary>
    /// Boxes are tested as axis-aligned, using only center and size and ignoring the transform's
    /// rotation and scale, unlike Unity's BoxCollider.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            // The mask -1 takes in every layer, unlike Unity, whose default mask skips the Ignore
            // Raycast layer.
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);
        }

        /// <summary>The nearest hit on a box whose layer is in layerMask; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            direction.Normalize();
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (BoxCollider box in Engine.Colliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 c = box.transform.position + box.center;
                float[] low = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
                float[] high = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                float near = 0, far = maxDistance;
                int face = -1;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    if (d[axis] == 0)
                    {
                        if (o[axis] < low[axis] || o[axis] > high[axis]) far = -1;
                        continue;
                    }
                    float t1 = (low[axis] - o[axis]) / d[axis], t2 = (high[axis] - o[axis]) / d[axis];
                    if (System.Math.Min(t1, t2) > near)
                    {
                        near = System.Math.Min(t1, t2);
                        face = axis;
                    }
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (face < 0 || near > far) continue;
                float[] n = new float[3];
                n[face] = d[face] > 0 ? -1 : 1;
                hitInfo = new RaycastHit { point = origin + direction * near, normal = new Vector3(n[0], n[1], n[2]), distance = near, collider = box };
                maxDistance = near;
            }
            return hitInfo.collider != null;
        }
    }
}
