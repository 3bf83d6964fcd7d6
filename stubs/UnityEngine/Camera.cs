// Stand-in for UnityEngine's Camera: not Unity; it draws nothing. It is an orthographic camera
// looking along its forward axis, orthographicSize being half the height it sees.
using System.Linq;

namespace UnityEngine;

public class Camera : Component
{
    public float orthographicSize = 5f;
    /// Stand-in: the screen's size in pixels, set by the host.
    public int pixelWidth = 640, pixelHeight = 960;

    /// The camera on the first active object tagged "MainCamera".
    public static Camera main =>
        GameObject.all.Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    public Ray ScreenPointToRay(Vector3 position)
    {
        float units = 2f * orthographicSize / pixelHeight;
        Vector3 offset = new Vector3((position.x - pixelWidth * 0.5f) * units, (position.y - pixelHeight * 0.5f) * units, 0f);
        return new Ray(transform.position + transform.rotation * offset, transform.forward);
    }
}
