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
        ShowLevelMenu();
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
            Print("frame {0}: facing {1}, camera in local space {2}", frame,
                billboard.transform.forward, billboard.transform.InverseTransformPoint(camera.transform.position));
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

    static void ShowLevelMenu()
    {
        Print("== level menu ==");
        UILevelMenu menu = Scene.LevelMenu();
        menu.onPlayClicked = delegate () { Print("onPlayClicked: the level starts"); };
        menu.onCloseClicked = delegate () { Print("onCloseClicked"); };
        UIMapGate shortGate = Scene.Gate(3), openGate = Scene.Gate(2);
        Scene.Play(1);
        Print("map HUD: {0}", Scene.Shown(menu));

        menu.Show(delegate () { Print("shown"); });
        Scene.Play(20);
        Print("level: {0}", Scene.Shown(menu));
        menu.OnPlayClicked();
        menu.OnCloseClicked();
        Scene.Play(20);
        Print("closed: {0}", Scene.Shown(menu));

        menu.Show(null, shortGate);
        Scene.Play(20);
        Print("gate short of artifacts: {0}", Scene.Shown(menu));
        menu.OnBuyGateClicked();
        Print("bought it; the store answers unpaid: gate open {0}, blocker up {1}, {2}", shortGate.open,
            UIIAPBlocker.instance.blocker.activeSelf, Scene.Shown(menu));

        menu.Show(null, openGate);
        Scene.Play(40);
        Print("shown again for a gate with enough: {0}", Scene.Shown(menu));
        menu.OnPlayClicked();
        Scene.Play(20);
        Print("open gate clicked: gate open {0}; {1}", openGate.open, Scene.Shown(menu));
        Object.DestroyAll();
    }

    static void PrintElements(UIListClothingCollections list, string what)
    {
        for (int i = 0; i < list.listTransform.childCount; i++)
        {
            Transform element = list.listTransform.GetChild(i);
            what += " " + (element.gameObject.activeSelf ? element.localPosition.ToString() : "hidden");
        }
        Print(what);
    }

    static void PrintMotion(UIListClothingCollections list, string what)
    {
        for (int i = 0; i < 12; i++)
        {
            Scene.Play(5);
            what += string.Format(" {0:F2}", list.listTransform.localPosition.y);
        }
        Print(what);
    }

    /// The first collection's tiles: count shown, background, highlight and picture.
    static void PrintTiles(UIListClothingCollections list)
    {
        string line = "first row:";
        Transform row = list.listTransform.GetChild(0);
        for (int i = 0; i < row.childCount; i++)
        {
            UIListClothing tile = row.GetChild(i).GetComponent<UIListClothing>();
            line += string.Format(" [{0}{1} {2}{3} picture {4}]", tile.itemCount.gameObject.activeSelf ? "count " : "no count ", tile.itemCount.shownText,
                tile.enabledBackground.activeSelf ? "enabled" : "disabled", tile.highlight.activeSelf ? " highlighted" : "",
                tile.image.GetComponent<Renderer>().material.mainTexture.width);
        }
        Print(line);
    }
}
