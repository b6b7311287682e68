// Stand-in for Unity's UnityEngine.Camera: one world unit a pixel, looking straight ahead along +z.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
        }
    }
}
