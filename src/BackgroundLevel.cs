/*
 * Scrolls a texture across this object's mesh by rewriting its UVs every frame. Start swaps in an
 * unshared copy of the mesh and caches its vertices and triangles. Each Update maps every vertex's
 * x, plus a growing offset, and its z through BackgroundHelper into u and v, then assigns the new
 * array to the mesh.
 */
using UnityEngine;

public class BackgroundLevel : MonoBehaviour
{
    public float speed;
    float stepSize;
    float start;
    Mesh mesh;
    Vector3[] vertices;
    int[] triangles;
    Vector2[] uvs;

    Vector3 ver1, ver2, ver3;
    Vector2 uv1, uv2, uv3;

    void Start()
    {
        stepSize = 1;

        mesh = BackgroundHelper.UnshareMeshVertices(GetComponent<MeshFilter>().mesh);
        GetComponent<MeshFilter>().mesh = mesh;

        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
 
        vertices = mesh.vertices;
        triangles = mesh.triangles;
    }

    void Update()
    {
        UpdateUVWithTriangles();
    }

    void UpdateUVWithTriangles()
    {
        // Because the unshared mesh gives every triangle corner its own vertex index, the loop
        // writes each uvs entry exactly once.
        uvs = new Vector2[vertices.Length];
        for (int tri = 0; tri < triangles.Length; tri += 3)
        {
            ver1 = vertices[triangles[tri]];
            ver2 = vertices[triangles[tri + 1]];
            ver3 = vertices[triangles[tri + 2]];

            // The offset is start*speed world units, and start grows by stepSize (1) per frame, so
            // scrolling is per frame, not per second. With speed 0.01 and start 50, x shifts by
            // 0.5, so a vertex at x=5 gives u=1.05, which is normalized to 0.05.
            uv1 = new Vector2(BackgroundHelper.Plane2UV(ver1.x + (start * speed)), BackgroundHelper.Plane2UV(ver1.z));
            uv2 = new Vector2(BackgroundHelper.Plane2UV(ver2.x + (start * speed)), BackgroundHelper.Plane2UV(ver2.z));
            uv3 = new Vector2(BackgroundHelper.Plane2UV(ver3.x + (start * speed)), BackgroundHelper.Plane2UV(ver3.z));

            uv1 = BackgroundHelper.UVNormalizer(uv1);
            uv2 = BackgroundHelper.UVNormalizer(uv2);
            uv3 = BackgroundHelper.UVNormalizer(uv3);

            uvs[triangles[tri]] = uv1;
            uvs[triangles[tri + 1]] = uv2;
            uvs[triangles[tri + 2]] = uv3;
        }

        start += stepSize;
        mesh.uv = uvs;
    }
}
