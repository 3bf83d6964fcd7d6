// Stand-in for UnityEngine's mouse input and ray casts: not Unity. The host sets the mouse; rays
// are cast against the box colliders of active objects.
namespace UnityEngine;

public static class Input
{
    /// Stand-in only: the host sets the mouse position, in pixels, and whether button 0 is down.
    public static Vector3 mousePosition;
    public static bool mouseDown;

    public static bool GetMouseButton(int button) => button == 0 && mouseDown;
}

public class BoxCollider : Component
{
    public Vector3 size = Vector3.one, center;

    /// Slab test in the collider's own space; distance is along the world ray.
    internal bool Raycast(Ray ray, out float distance)
    {
        Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
        float near = float.NegativeInfinity, far = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
        {
            float lo = center[i] - Mathf.Abs(size[i]) * 0.5f, hi = center[i] + Mathf.Abs(size[i]) * 0.5f;
            if (Mathf.Abs(d[i]) < 1e-6f)
            {
                if (o[i] < lo || o[i] > hi) far = float.NegativeInfinity;
                continue;
            }
            near = Mathf.Max(near, Mathf.Min((lo - o[i]) / d[i], (hi - o[i]) / d[i]));
            far = Mathf.Min(far, Mathf.Max((lo - o[i]) / d[i], (hi - o[i]) / d[i]));
        }
        distance = near;
        return near <= far && far >= 0f;
    }
}

public struct RaycastHit
{
    public BoxCollider collider;
    public float distance;
}

public static class Physics
{
    /// The nearest active box collider on the ray.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = new RaycastHit { distance = float.PositiveInfinity };
        foreach (GameObject go in GameObject.all)
        {
            BoxCollider box = go.activeInHierarchy ? go.GetComponent<BoxCollider>() : null;
            float distance;
            if (box != null && box.Raycast(ray, out distance) && distance < hitInfo.distance) hitInfo = new RaycastHit { collider = box, distance = distance };
        }
        return hitInfo.collider != null;
    }
}
