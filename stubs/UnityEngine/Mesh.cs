// Stand-in for Unity's UnityEngine.Mesh: vertex, UV and triangle arrays, one submesh; nothing is drawn.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];

        public int[] GetTriangles(int submesh) { return triangles; }
        public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }

        /// <summary>Normals and bounds serve drawing, which the stand-in does not do.</summary>
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }
}
