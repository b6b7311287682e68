/*
 * Mesh and texture-coordinate helpers used by BackgroundLevel: one rebuilds a mesh so that no
 * vertex is shared between triangles, and two map plane coordinates into UV space.
 */
using UnityEngine;

public class BackgroundHelper
{
    public static Mesh UnshareMeshVertices(Mesh sourceMesh)
    {
        Vector3[] verticies = sourceMesh.vertices;
        int[] triangles = sourceMesh.GetTriangles(0);
        Vector2[] uvs = sourceMesh.uv;

        // Each triangle corner gets its own vertex, so index i points at vertex i; a quad with 4
        // vertices and 6 indices becomes 6 vertices. Only submesh 0, positions and uv are copied.
        int[] newTriangles = new int[triangles.Length];
        Vector3[] newVerticies = new Vector3[triangles.Length];
        Vector2[] newUvs = new Vector2[triangles.Length];

        for (int i = 0; i < triangles.Length; i++)
        {
            newTriangles[i] = i;
            newVerticies[i] = verticies[triangles[i]];
            newUvs[i] = uvs[triangles[i]];
        }

        Mesh mesh = new Mesh();
        mesh.vertices = newVerticies;
        mesh.uv = newUvs;
        mesh.SetTriangles(newTriangles, 0);

        return mesh;
    }

    public static float Plane2UV(float num)
    {
        // Maps -5..5 onto 0..1: -5 gives 0, 0 gives 0.5, 5 gives 1.
        return (num + 5) / 10;
    }

    public static Vector2 UVNormalizer(Vector2 uv)
    {
        // Subtracts 1 only once, so 1.3 becomes 0.3 but 2.4 becomes 1.4; y is returned unchanged.
        if (uv.x > 1)
        {
            uv.x -= 1;
        }
        return uv;
    }

}
