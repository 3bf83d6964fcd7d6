using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The host's part: builds the objects as a scene would and plays frames through the engine
/// stand-in. The tests build the same scenes.
/// </summary>
public static class Scene
{
    /// An inactive object, so that its fields can be filled in before Awake, as a scene does.
    public static GameObject New(string name, Transform parent = null)
    {
        GameObject go = Part(name, parent);
        go.SetActive(false);
        return go;
    }

    public static GameObject Part(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() => Part(name, parent).AddComponent<T>();

    public static void Play(int frames)
    {
        for (int i = 0; i < frames; i++) Time.PlayFrame(1f / 60f);
    }

    public static Camera MainCamera(Vector3 position)
    {
        Camera camera = Add<Camera>("Main Camera", null);
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = position;
        return camera;
    }

    public static UIMapBillboard Billboard() => Add<UIMapBillboard>("billboard", null);

    /// Presses at (x, fromY) and moves to toY over the frames, still pressed. The HUD camera shows
    /// 96 pixels a unit, (0, 0) in the middle of the screen.
    public static void Drag(float x, float fromY, float toY, int frames)
    {
        for (int i = 0; i <= frames; i++)
        {
            Input.mousePosition = new Vector3(320f + x * 96f, 480f + (fromY + (toY - fromY) * i / frames) * 96f, 0f);
            Input.mouseDown = true;
            Play(1);
        }
    }

    public static void Release()
    {
        Input.mouseDown = false;
        Play(1);
    }

    public static void Tap(float x, float y, int heldFrames)
    {
        Drag(x, y, y, heldFrames);
        Release();
    }

    /// The HUD camera, 10 units before the origin, and the InputManager that casts touches through it.
    static void HudInput()
    {
        Camera hud = Add<Camera>("HUD Camera", null);
        hud.transform.position = new Vector3(0f, 0f, -10f);
        GameObject input = New("input");
        input.AddComponent<InputManager>().hudCamera = hud;
        input.SetActive(true);
    }

    /// A vertical list, 4 units high and 6 wide about the origin, of collections of three tiles
    /// each 2 wide and 1.5 high. Item j of collection i has (i + j) % 3 available of one owned.
    public static UIListClothingCollections ClothingList(int collections)
    {
        HudInput();
        Transform prefabs = New("prefabs").transform;
        UIListClothing tile = Add<UIListClothing>("tile", prefabs);
        tile.contentBounds = new Bounds(Vector3.zero, new Vector3(2f, 1.5f, 1f));
        tile.scaleTransform = Part("scale", tile.transform).transform;
        tile.itemCount = Add<tk2dTextMesh>("count", tile.scaleTransform);
        tile.highlight = Part("highlight", tile.scaleTransform);
        tile.enabledBackground = Part("enabled", tile.scaleTransform);
        tile.disabledBackground = Part("disabled", tile.scaleTransform);
        tile.image = Add<UIClothingImage>("picture", tile.scaleTransform);
        tile.image.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));

        UIListClothingCollection collection = Add<UIListClothingCollection>("collection", prefabs);
        collection.contentBounds = new Bounds(Vector3.zero, new Vector3(6f, 1.5f, 1f));
        collection.tilePrefab = tile.gameObject;

        GameObject go = New("closet");
        UIListClothingCollections list = go.AddComponent<UIListClothingCollections>();
        list.bounds = new Bounds(Vector3.zero, new Vector3(6f, 4f, 1f));
        list.elementPrefab = collection.gameObject;
        go.SetActive(true);

        List<List<ClothingItem>> data = new List<List<ClothingItem>>();
        for (int i = 0; i < collections; i++)
        {
            data.Add(new List<ClothingItem>());
            for (int j = 0; j < 3; j++) data[i].Add(new ClothingItem { owned = 1, available = (i + j) % 3, picture = new Texture2D(64, 64) });
        }
        list.Initialize(data);
        return list;
    }

    /// The level menu with a child widget for each of its fields, the map's HUD among them shown;
    /// a screen blocker for purchases; world 0 has two of its three artifacts; store item 0 is a gate.
    public static UILevelMenu LevelMenu()
    {
        GameObject go = New("level menu");
        UILevelMenu menu = go.AddComponent<UILevelMenu>();
        foreach (FieldInfo field in typeof(UILevelMenu).GetFields())
        {
            if (!typeof(AnimateShownHidden).IsAssignableFrom(field.FieldType)) continue;
            GameObject widget = Part(field.Name, go.transform);
            field.SetValue(menu, widget.AddComponent(field.FieldType));
            if (field.FieldType == typeof(AnimateShownHiddenFade))
                widget.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Transparent")) { color = new Color(0f, 0f, 0f, 0.5f) };
            else if (field.GetValue(menu) is AnimateShownHiddenText)
                ((AnimateShownHiddenText)field.GetValue(menu)).text = widget.AddComponent<tk2dTextMesh>();
            widget.SetActive("customize settings friendsButton friendsList exit worldLabel".Contains(field.Name));
        }
        menu.objective.levelObjective = "reach the top";
        go.SetActive(true);

        GameObject blocker = New("purchase blocker");
        blocker.AddComponent<UIIAPBlocker>().blocker = New("screen", blocker.transform);
        blocker.SetActive(true);

        ProgressKeeper.worldRegistry = new List<ProgressKeeper.World> { new ProgressKeeper.World { artifactsCollected = new[] { true, false, true } } };
        GRInAppPurchase.items = new List<string> { "world 1 gate" };
        GameState.currentTower = new TowerData { displayName = "Frozen Tower", chestCount = 3, collectedTreasureChests = 1, isChallenge = true };
        return menu;
    }

    public static UIMapGate Gate(int artifacts)
    {
        UIMapGate gate = Add<UIMapGate>("gate", null);
        gate.artifacts = artifacts;
        return gate;
    }

    /// The menu's widgets that are shown, with their texts.
    public static string Shown(UILevelMenu menu)
    {
        List<string> shown = new List<string>();
        foreach (FieldInfo field in typeof(UILevelMenu).GetFields())
        {
            AnimateShownHidden widget = field.GetValue(menu) as AnimateShownHidden;
            if (widget != null && widget.gameObject.activeSelf)
                shown.Add(field.Name + (widget is AnimateShownHiddenText ? " \"" + ((AnimateShownHiddenText)widget).text.shownText + "\"" : ""));
        }
        return string.Join(", ", shown);
    }

    /// The map at (1, 2), 8 by 4 units, with its locator, background and the coins and keys panel.
    public static UILevelMap LevelMap()
    {
        GameObject go = New("map");
        go.transform.position = new Vector3(1f, 2f, 0f);
        UILevelMap map = go.AddComponent<UILevelMap>();
        map.map = Add<MeshRenderer>("map picture", go.transform);
        map.mapBounds = new Bounds(Vector3.zero, new Vector3(8f, 4f, 0f));
        map.locator = Part("locator", go.transform).transform;
        map.coinsKeys = Add<AnimateShownHidden>("coins and keys", null);
        map.background = Add<SlicedMesh>("background", go.transform);
        map.detailTexture = new Texture2D(32, 32);
        go.SetActive(true);
        return map;
    }

    /// Three complete and three incomplete stars a unit apart, and a burst of particles to copy.
    public static UILevelStars Stars()
    {
        GameObject go = New("stars");
        UILevelStars stars = go.AddComponent<UILevelStars>();
        stars.completeStars = new GameObject[3];
        stars.incompleteStars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            stars.completeStars[i] = Part("complete", go.transform);
            stars.incompleteStars[i] = Part("incomplete", go.transform);
            stars.completeStars[i].transform.localPosition = stars.incompleteStars[i].transform.localPosition = new Vector3(i, 0f, 0f);
        }
        stars.starParticles = Add<ParticleSystem>("burst", New("prefabs").transform);
        go.SetActive(true);
        return stars;
    }

    /// The lives tab, selected, at the origin and another tab 2 units right of it, each with a
    /// collider for touches.
    public static UITabManager Tabs()
    {
        HudInput();
        GameObject go = New("tabs");
        UITabManager manager = go.AddComponent<UITabManager>();
        UILifeButton lives = Add<UILifeButton>("lives tab", go.transform);
        lives.penguin = Add<Animation>("penguin", lives.transform);
        lives.lives = Add<tk2dTextMesh>("lives", lives.transform);
        lives.cost = Add<tk2dTextMesh>("cost", lives.transform);
        manager.tabs = new UITab[] { lives, Add<UITab>("other tab", go.transform) };
        manager.tabs[1].transform.localPosition = new Vector3(2f, 0f, 0f);
        foreach (UITab tab in manager.tabs) tab.gameObject.AddComponent<BoxCollider>();
        go.SetActive(true);
        return manager;
    }
}
