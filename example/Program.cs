using UnityEngine;

/// <summary>
/// The start: builds each part's scene, plays frames and prints what each part shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        ShowBillboard();
        ShowClothingList();
    }

    static void Print(string format, params object[] args)
    {
        System.Console.WriteLine(format, args);
    }

    static void ShowBillboard()
    {
        Print("== map billboard ==");
        Camera camera = Scene.MainCamera(new Vector3(1f, 3f, 4f));
        UIMapBillboard billboard = Scene.Billboard();
        for (int frame = 1; frame <= 3; frame++)
        {
            Scene.Play(1);
            Print("frame {0}: rotation {1}, camera in local space {2}", frame,
                billboard.transform.localRotation, billboard.transform.InverseTransformPoint(camera.transform.position));
        }
        Object.DestroyAll();
    }

    static void ShowClothingList()
    {
        Print("== clothing list ==");
        UIListClothingCollections list = Scene.ClothingList(4);
        Scene.Play(1);
        bool shown = false;
        list.Show(delegate () { shown = true; });
        Scene.Play(6);
        PrintElements(list, "showing");
        Scene.Play(40);
        PrintElements(list, "shown, callback " + shown);
        PrintTiles(list);

        Scene.Drag(0f, -1f, 2.5f, 20);
        Print("dragged up 3.5 past the bottom end: list at {0:F2}", list.listTransform.localPosition.y);
        Scene.Release();
        PrintMotion(list, "released, springs back:");

        Scene.Drag(0f, 0f, -0.6f, 3);
        Scene.Release();
        PrintMotion(list, "flung down, glides to the top end and springs back:");

        Scene.Tap(0f, 1.25f, 10);
        PrintTiles(list);
        Scene.Tap(0f, 1.25f, 10);
        Print("tapped it again: selected {0}", list.selectedClothingItem == null ? "none" : "an item");
        Object.DestroyAll();
    }

    static void PrintElements(UIListClothingCollections list, string what)
    {
        string line = what + ":";
        for (int i = 0; i < list.listTransform.childCount; i++)
        {
            Transform element = list.listTransform.GetChild(i);
            line += " " + (element.gameObject.activeSelf ? element.localPosition.ToString() : "hidden");
        }
        Print(line);
    }

    static void PrintMotion(UIListClothingCollections list, string what)
    {
        string line = what;
        for (int i = 0; i < 12; i++)
        {
            Scene.Play(5);
            line += string.Format(" {0:F2}", list.listTransform.localPosition.y);
        }
        Print(line);
    }

    /// The first collection's tiles: count shown, background, highlight and picture.
    static void PrintTiles(UIListClothingCollections list)
    {
        Transform collection = list.listTransform.GetChild(0);
        for (int i = 0; i < collection.childCount; i++)
        {
            UIListClothing tile = collection.GetChild(i).GetComponent<UIListClothing>();
            Print("tile {0}: count {1}{2}, {3}{4}, picture {5}x{5}, selected {6}", i, tile.itemCount.shownText,
                tile.itemCount.gameObject.activeSelf ? "" : " (hidden)", tile.enabledBackground.activeSelf ? "enabled" : "disabled",
                tile.highlight.activeSelf ? ", highlighted" : "", tile.image.GetComponent<Renderer>().material.mainTexture.width,
                tile.selected);
        }
    }
}
