using UnityEngine;

/// <summary>
/// The host's part: builds the objects as a scene would and plays frames through the engine
/// stand-in. The tests build the same scenes.
/// </summary>
public static class Scene
{
    public const float Frame = 1f / 60f;

    /// An inactive object, so that its fields can be filled in before Awake, as a scene does.
    public static GameObject New(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        return go;
    }

    public static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Time.PlayFrame(Frame);
        }
    }

    public static Camera MainCamera(Vector3 position)
    {
        GameObject go = new GameObject("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = position;
        return go.AddComponent<Camera>();
    }

    public static UIMapBillboard Billboard()
    {
        return new GameObject("billboard").AddComponent<UIMapBillboard>();
    }
}
