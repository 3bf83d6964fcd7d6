/*
 * Runs six demos one after another: map billboard, clothing list, level menu, level map, level
 * stars and lives tab. Each is built by Scene and driven through Step, which acts, plays frames of
 * 1/60 s and prints what the objects then hold. Object.DestroyAll ends each demo before the next
 * one is built.
 */
using UnityEngine;

/// <summary>
/// The start: builds each part's scene, plays frames and prints what each part shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// The args fill the {0}, {1} placeholders of format; a call with no args prints format as it
    /// is.
    /// </summary>
    static void Print(string format, params object[] args) { System.Console.WriteLine(format, args); }

    /// Does the step, plays the frames and prints what the part shows then.
    static void Step(string what, System.Action step, int frames, System.Func<string> shows)
    {
        // The step runs before any frame is played.
        step();
        Scene.Play(frames);
        // shows is called after the frames, so it reads the state they left; a count of 0 reads it
        // straight after the step, as when the step plays its own frames.
        Print("{0}: {1}", what, shows());
    }

    public static void Main()
    {
        Print("== map billboard ==");
        Camera camera = Scene.MainCamera(new Vector3(1f, 3f, 4f));
        UIMapBillboard billboard = Scene.Billboard();
        for (int frame = 1; frame <= 2; frame++)
        {
            // Each of the two one-frame steps prints where the camera lies in the billboard's
            // local space.
            Step("frame " + frame, delegate () { }, 1, () => "camera in local space " + billboard.transform.InverseTransformPoint(camera.transform.position));
        }
        Object.DestroyAll();

        Print("== clothing list ==");
        UIListClothingCollections list = Scene.ClothingList(4);
        // The lambda reads the list on every call, so each step prints its current state.
        System.Func<string> listShows = () => ListShows(list);
        Scene.Play(1);
        Step("showing", () => list.Show(delegate () { Print("list shown"); }), 6, listShows);
        Step("shown", delegate () { }, 40, listShows);
        // Drag presses at screen y 384 (0 - 1 × 96 + 480) and moves to 720 (2.5 × 96 + 480) over
        // 21 pressed frames, so the step itself plays none.
        Step("dragged 3.5 up, half speed past the end", () => Scene.Drag(0f, -1f, 2.5f, 20), 0, listShows);
        // Release plays one frame itself, then 60 more follow.
        Step("released: springs back", Scene.Release, 60, listShows);
        // The press moves 0.6 units down in three equal moves of 0.2 units (19.2 pixels) and is
        // released at once, so the touch ends while moving.
        Step("flung down: glides on", () => { Scene.Drag(0f, 0f, -0.6f, 3); Scene.Release(); }, 10, listShows);
        Step("past the top end: springs back", delegate () { }, 60, listShows);
        // Presses at screen (320, 600) for 11 frames, then releases in a twelfth.
        Step("tile 2 of row 1 tapped", () => Scene.Tap(0f, 1.25f, 10), 0, listShows);
        Step("tapped again", () => Scene.Tap(0f, 1.25f, 10), 0, listShows);
        Object.DestroyAll();

        Print("== level menu ==");
        UILevelMenu menu = Scene.LevelMenu();
        // Both handlers print, so the output shows when the menu calls them.
        menu.onPlayClicked = delegate () { Print("onPlayClicked"); };
        menu.onCloseClicked = delegate () { Print("onCloseClicked"); };
        // World 0 in Scene.LevelMenu has two of its three artifacts (true, false, true), against
        // the gates' 3 and 2.
        UIMapGate shortGate = Scene.Gate(3), openGate = Scene.Gate(2);
        System.Func<string> menuShows = () => Scene.Shown(menu) + "; gates open " + shortGate.open + ", " + openGate.open;
        Step("map HUD", delegate () { }, 1, menuShows);
        Step("level shown", () => menu.Show(null), 20, menuShows);
        Step("play clicked, then close", () => { menu.OnPlayClicked(); menu.OnCloseClicked(); }, 20, menuShows);
        Step("gate short of artifacts", () => menu.Show(null, shortGate), 20, menuShows);
        Step("bought: unpaid", menu.OnBuyGateClicked, 20, menuShows);
        Step("gate with enough", () => menu.Show(null, openGate), 40, menuShows);
        Step("open gate clicked", menu.OnPlayClicked, 20, menuShows);
        Object.DestroyAll();

        Print("== level map ==");
        // The texture is set before the map is built.
        GameState.mapTexture = new Texture2D(256, 128);
        UILevelMap map = Scene.LevelMap();
        Scene.Play(1);
        Material material = map.map.sharedMaterial;
        Print("{0}, map {1} wide, detail tiled {2}x{3}, fade {4}; background at {5}, {6}x{7}", material.shader.name, material.mainTexture.width,
            material.GetTextureScale("_DetailTex").x, material.GetTextureScale("_DetailTex").y, material.GetFloat("_Fade"),
            map.background.transform.position, map.background.size.x, map.background.size.y);
        // The map is centred at (1, 2) and 8 by 4 units; these three positions spread far beyond
        // that along x.
        foreach (Vector3 position in new[] { new Vector3(340f, 0f, 0f), new Vector3(540f, 12.5f, 0f), new Vector3(1000f, -40f, 0f) })
        {
            Step("player at " + position, () => GameState.position = position, 1, () => "locator at " + map.locator.localPosition);
        }
        Step("map hidden", () => map.Hide(null), 20, () => "map " + map.gameObject.activeSelf + ", coins and keys " + map.coinsKeys.gameObject.activeSelf);
        Object.DestroyAll();

        Print("== level stars ==");
        UILevelStars stars = Scene.Stars();
        System.Func<string> starsShow = delegate ()
        {
            string shown = "";
            // A complete star prints its local scale if active; otherwise "incomplete".
            for (int i = 0; i < 3; i++) shown += stars.completeStars[i].activeSelf ? " complete" + stars.completeStars[i].transform.localScale : " incomplete";
            return shown;
        };
        Step("two of three challenges", () => stars.SetLevel(new TowerData { seenArtifactCompleted = true, seenCompletedChallenges = 2 }), 0, starsShow);
        // Index 2 is the third star; its callback prints the stars once it is called, after the
        // three frames read here.
        Step("third star animating", () => stars.AnimateCompleteStar(2, () => Print("third star done:{0}", starsShow())), 3,
            () => "burst playing " + Object.FindObjectsOfType<ParticleSystem>()[0].isPlaying + ", star grows " + stars.incompleteStars[2].transform.localScale);
        // Plays a further half second (30 frames).
        Scene.Play(30);
        Object.DestroyAll();

        Print("== lives tab ==");
        UITabManager tabs = Scene.Tabs();
        // Scene.Tabs puts the lives tab first in tabs.
        UILifeButton lives = (UILifeButton)tabs.tabs[0];
        System.Func<string> tabShows = () => "tab " + tabs.selectedIndex + " selected, penguin runs " + lives.penguin.IsPlaying(UILifeButton.RUN_ANIM) +
            ", lives " + lives.lives.shownText;
        Step("lives tab selected", delegate () { }, 1, tabShows);
        // (2, 0) is screen (512, 480), over the other tab's collider 2 units right; it is held for
        // 3 frames, then released.
        Step("other tab tapped", () => Scene.Tap(2f, 0f, 2), 0, tabShows);
        Step("tower changed", () => { lives.lives.text = "5"; lives.TowerChanged(); }, 0, tabShows);
    }

    /// Elements, list and the first row's tiles: count, enabled, selected, picture.
    static string ListShows(UIListClothingCollections list)
    {
        // Lists each element's local position, then the first row's tiles.
        string shown = "elements";
        for (int i = 0; i < list.listTransform.childCount; i++) shown += " " + list.listTransform.GetChild(i).localPosition;
        shown += string.Format("; list at {0:F2}; first row", list.listTransform.localPosition.y);
        // The first child is the first row, so this needs at least one element.
        Transform row = list.listTransform.GetChild(0);
        for (int i = 0; i < row.childCount; i++)
        {
            UIListClothing tile = row.GetChild(i).GetComponent<UIListClothing>();
            // Each tile prints its count text or "-" when the count is hidden, then "disabled",
            // "selected" and "pictured" flags.
            shown += string.Format(" [{0}{1}{2}{3}]", tile.itemCount.gameObject.activeSelf ? tile.itemCount.shownText : "-",
                tile.enabledBackground.activeSelf ? "" : " disabled", tile.highlight.activeSelf ? " selected" : "",
                tile.image.GetComponent<Renderer>().material.mainTexture != null ? " pictured" : "");
        }
        return shown;
    }
}
