using UnityEngine;

/// <summary>
/// A gate on the map to a world; it opens once enough of that world's artifacts are collected,
/// or once bought (the store's item iapId).
/// </summary>
public class UIMapGate : MonoBehaviour
{
    public int iapId;
    public int worldIndex;
    public int artifacts;

    public bool open { get; protected set; }

    public void Unlock(System.Action callback)
    {
        open = true;
        if (callback != null)
        {
            callback();
        }
    }
}
