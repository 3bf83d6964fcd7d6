using UnityEngine;

/// <summary>
/// Nine-sliced background; the renderer draws the slices, this keeps the box they fill.
/// </summary>
public class SlicedMesh : MonoBehaviour
{
    public Vector2 size;

    /// Centres the mesh on the box, given in world space or in its parent's, and sizes it to it.
    public void FitToBounds(Bounds bounds, bool worldSpace)
    {
        if (worldSpace)
        {
            transform.position = bounds.center;
        }
        else
        {
            transform.localPosition = bounds.center;
        }
        size = new Vector2(bounds.size.x, bounds.size.y);
    }
}
