using UnityEngine;

/// <summary>
/// The start: builds each part's scene, plays frames and prints what each part shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        ShowBillboard();
    }

    static void ShowBillboard()
    {
        System.Console.WriteLine("== map billboard ==");
        Camera camera = Scene.MainCamera(new Vector3(1f, 3f, 4f));
        UIMapBillboard billboard = Scene.Billboard();
        for (int frame = 1; frame <= 3; frame++)
        {
            Scene.Play(1);
            System.Console.WriteLine("frame {0}: rotation {1}, camera in local space {2}", frame,
                billboard.transform.localRotation, billboard.transform.InverseTransformPoint(camera.transform.position));
        }
        Object.DestroyAll();
    }
}
