using UnityEngine;

/// <summary>
/// Maps points to and from where they lie across a box, 0 to 1 on each axis.
/// </summary>
public static class GRUtils
{
    public static Vector3 NormalizedBoundsCoordinates(Vector3 point, Bounds bounds)
    {
        Vector3 offset = point - bounds.min;
        return new Vector3(offset.x / bounds.size.x, offset.y / bounds.size.y, offset.z / bounds.size.z);
    }

    public static Vector3 TransformNormalizedBoundsCoordinates(Vector3 normalized, Bounds bounds)
    {
        return bounds.min + Vector3.Scale(normalized, bounds.size);
    }
}
