/*
 * Checks the level menu's contents, buttons and gate purchase flow against the list that
 * Scene.Shown reports. Each test gets a fresh menu from the field initializer, since xUnit builds
 * the class once per test. ShowGate shows a gate and plays 40 frames before any check. The
 * purchase tests expect an unpaid answer unless PayNextPurchase is called first.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// The expected list once the menu has closed back to the map.
    /// </summary>
    const string MapHud = "worldLabel, customize, settings, friendsButton, friendsList, exit";
    /// <summary>
    /// The expected list for a gate that cannot be opened yet.
    /// </summary>
    const string GateShort = "closeButton, objective \"find 1 more artifacts\", magnifyingGlass, mask, gateRequirement \"2/3\"";

    UILevelMenu _menu = Scene.LevelMenu();

    UIMapGate ShowGate(int artifacts)
    {
        // The expected texts show two artifacts held, so asking for 3 leaves one short and asking
        // for 2 is enough.
        UIMapGate gate = Scene.Gate(artifacts);
        _menu.Show(null, gate);
        Scene.Play(40);
        return gate;
    }

    [Fact]
    public void ShowsALevelsDetails()
    {
        bool shown = false;
        _menu.Show(delegate () { shown = true; });
        Scene.Play(20);
        Assert.True(shown);
        Assert.Equal("closeButton, levelName \"frozen tower\", objective \"reach the top\", challengeReward, chests \"1/3\", playButton \"play\", magnifyingGlass, mask",
            Scene.Shown(_menu));
        Assert.Equal(0.5f, _menu.mask.GetComponent<Renderer>().material.color.a, 3);

        GameState.currentTower = new TowerData { displayName = "Plain" };
        _menu.Show(null);
        Scene.Play(40);
        // A tower with only a display name drops challengeReward and chests, and the name is
        // listed in lowercase.
        Assert.Equal("closeButton, levelName \"plain\", objective \"reach the top\", playButton \"play\", magnifyingGlass, mask", Scene.Shown(_menu));
    }

    [Fact]
    public void ShowsAGatesRequirementAndOpenGateOnlyWithEnoughArtifacts()
    {
        ShowGate(3);
        Assert.Equal(GateShort, Scene.Shown(_menu));
        ShowGate(2);
        Assert.Equal("closeButton, objective \"open the gate\", playButton \"open gate\", magnifyingGlass, mask, gateRequirement \"2/2\"", Scene.Shown(_menu));
    }

    [Fact]
    public void PlaysOpensTheGateAndCloses()
    {
        bool played = false, closed = false;
        _menu.onPlayClicked = delegate () { played = true; };
        _menu.onCloseClicked = delegate () { closed = true; };
        _menu.Show(null);
        _menu.OnPlayClicked();
        Assert.True(played);
        _menu.OnCloseClicked();
        Scene.Play(20);
        Assert.True(closed);
        Assert.Equal(MapHud, Scene.Shown(_menu));

        played = false;
        UIMapGate gate = ShowGate(2);
        _menu.OnPlayClicked();
        Scene.Play(20);
        // With enough artifacts, Play opens the gate instead of calling onPlayClicked, and the
        // menu closes.
        Assert.True(gate.open && !played);
        Assert.Equal(MapHud, Scene.Shown(_menu));
    }

    [Fact]
    public void BuyingAGateBlocksTheScreenAndAPaidAnswerOpensIt()
    {
        UIMapGate gate = ShowGate(3);
        bool blocked = false;
        // Records whether the blocker is up when the purchase is answered.
        System.Action<bool> answered = delegate (bool paid) { blocked = UIIAPBlocker.instance.blocker.activeSelf; };
        GRInAppPurchase.OnItemPurchased += answered;
        GRInAppPurchase.PayNextPurchase();
        _menu.OnBuyGateClicked();
        // The event is static, so the handler is removed before later tests run.
        GRInAppPurchase.OnItemPurchased -= answered;
        Scene.Play(20);
        Assert.True(blocked && gate.open && !UIIAPBlocker.instance.blocker.activeSelf);
        Assert.Equal(MapHud, Scene.Shown(_menu));
    }

    [Fact]
    public void AnUnpaidAnswerLeavesTheGateShutAndTheMenuOpen()
    {
        UIMapGate gate = ShowGate(3);
        // No PayNextPurchase is called here, so the answer is unpaid.
        _menu.OnBuyGateClicked();
        Scene.Play(20);
        Assert.False(gate.open);
        Assert.Equal(GateShort, Scene.Shown(_menu));
    }

    [Fact]
    public void APurchaseWithNoGateIsIgnored()
    {
        _menu.Show(null);
        _menu.OnBuyGateClicked();
        // With no gate, buying must not raise the blocker, and a later paid purchase must leave
        // the level details shown.
        Assert.False(UIIAPBlocker.instance.blocker.activeSelf);
        GRInAppPurchase.PayNextPurchase();
        GRInAppPurchase.PurchaseItem(GRInAppPurchase.items[0]);
        Scene.Play(20);
        Assert.Contains("levelName", Scene.Shown(_menu));
    }
}
