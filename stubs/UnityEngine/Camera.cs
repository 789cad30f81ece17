// Stand-in for Unity's Camera: Camera.main, and a plain screen-to-world mapping in which screen
// units are world units around the camera's position. Nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 0.5625f;

        /// <summary>The active, enabled camera whose object is tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera cam in Engine.FindActive<Camera>())
                {
                    if (cam.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(position));
        }

        /// <summary>The screen point of a world point: the inverse of ScreenToWorldPoint, for the host.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 screen = position - transform.position;
            screen.z = 0f;
            return screen;
        }
    }
}
