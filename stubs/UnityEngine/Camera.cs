// Stand-in for UnityEngine's Camera: not Unity; it draws nothing.
namespace UnityEngine
{
    public class Camera : Component
    {
        /// The camera on the first active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    Camera camera = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }
}
