/*
 * Tests the level map, the challenge stars and the tab bar by building each in the shared scene,
 * stepping frames with Scene.Play and checking the components. The map tests set GameState's
 * texture and position first and expect the map's material, background and locator to follow them.
 * The star and tab tests drive their objects through public calls and taps.
 */
using UnityEngine;
using Xunit;

public class MapTests : SceneTest
{
    [Fact]
    public void MapMakesItsMaterialFitsItsBackgroundAndPlacesTheLocator()
    {
        GameState.mapTexture = new Texture2D(256, 128);
        GameState.position = new Vector3(540f, 12.5f, 0f);
        UILevelMap map = Scene.LevelMap();
        // A second map is made, and the check below expects the shared instance to stay the first
        // one.
        Scene.LevelMap();
        Scene.Play(1);
        Assert.Same(map, UILevelMap.instance);
        Material material = map.map.sharedMaterial;
        Assert.Equal("Hidden/InGameMap", material.shader.name);
        Assert.True(material.mainTexture == GameState.mapTexture && material.GetTexture("_DetailTex") == map.detailTexture);
        // The 256 by 128 texture is expected to give a detail scale of 2 by 1 and an 8 by 4
        // background at (1, 2).
        Assert.Equal(new Vector2(2f, 1f), material.GetTextureScale("_DetailTex"));
        Assert.Equal(0.25f, material.GetFloat("_Fade"));
        Assert.Equal(new Vector3(1f, 2f, 0f), map.background.transform.position);
        Assert.Equal(new Vector2(8f, 4f), map.background.size);
        Assert.Equal(new Vector3(2f, 1f, 0f), map.locator.localPosition);

        // Showing the map is expected to hide the coins and keys counter, and hiding the map
        // brings it back.
        map.Show(null);
        Scene.Play(20);
        Assert.False(map.coinsKeys.gameObject.activeSelf);
        map.Hide(null);
        Assert.True(map.coinsKeys.gameObject.activeSelf);
        Object.Destroy(map.gameObject);
        // Destroying the map must clear the shared instance.
        Assert.Null(UILevelMap.instance);
    }

    [Fact]
    public void TheLocatorIsClampedAtTheMapsEdgesAndAMissingTextureOnlyLogs()
    {
        GameState.mapTexture = null;
        UILevelMap map = Scene.LevelMap();
        GameState.position = new Vector3(1000f, -40f, 0f);
        Scene.Play(1);
        // The limits 4 and 2 are half of the 8 by 4 background asserted in the first test, and a
        // null texture must not throw.
        Assert.Equal(new Vector3(4f, -2f, 0f), map.locator.localPosition);
        GameState.position = new Vector3(-100f, 40f, 0f);
        Scene.Play(1);
        Assert.Equal(new Vector3(-4f, 2f, 0f), map.locator.localPosition);
    }

    [Fact]
    public void StarsShowCompletedChallengesAndAnimateTheNextOne()
    {
        UILevelStars stars = Scene.Stars();
        stars.SetLevel(new TowerData { seenArtifactCompleted = true, seenCompletedChallenges = 2 });
        // Indices 0 to 2 read completeStars and 3 to 5 read incompleteStars at i % 3, so two done
        // challenges show the first two complete stars and only the third incomplete one.
        Assert.Equal(new[] { true, true, false, false, false, true }, System.Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5 }, i => (i < 3 ? stars.completeStars : stars.incompleteStars)[i % 3].activeSelf));

        bool done = false;
        stars.AnimateCompleteStar(2, delegate () { done = true; });
        Scene.Play(10);
        // The burst is expected to be the first particle system found.
        ParticleSystem burst = Object.FindObjectsOfType<ParticleSystem>()[0];
        Assert.True(burst.isPlaying && burst.transform.position.x == 2f);
        // Ten frames in, the old star is at 1.15 scale and the new one is still above 1; ten more
        // finish the swap and run the callback.
        Assert.Equal(1.15f, stars.incompleteStars[2].transform.localScale.x, 3);
        Assert.True(stars.completeStars[2].transform.localScale.x > 1.01f);
        Scene.Play(10);
        Assert.True(done && stars.completeStars[2].activeSelf && !stars.incompleteStars[2].activeSelf);
        Assert.Equal(1f, stars.completeStars[2].transform.localScale.x, 3);
    }

    [Fact]
    public void StarsAreHiddenUntilTheArtifactIsSeen()
    {
        UILevelStars stars = Scene.Stars();
        stars.SetLevel(new TowerData { seenCompletedChallenges = 3 });
        Assert.False(stars.gameObject.activeSelf);
    }

    [Fact]
    public void ThePenguinRunsWhileTheLivesTabIsSelected()
    {
        UITabManager tabs = Scene.Tabs();
        UILifeButton lives = (UILifeButton)tabs.tabs[0];
        Scene.Play(1);
        Assert.True(lives.penguin.IsPlaying(UILifeButton.RUN_ANIM));
        // A tap at x 2 selects the second tab and idles the penguin; a tap at x 0 selects the
        // lives tab again.
        Scene.Tap(2f, 0f, 2);
        Assert.True(tabs.selectedIndex == 1 && tabs.tabs[1].selected && !lives.selected);
        Assert.True(lives.penguin.IsPlaying(UILifeButton.IDLE_ANIM));
        Scene.Tap(0f, 0f, 2);
        Assert.True(lives.penguin.IsPlaying(UILifeButton.RUN_ANIM));
        lives.SetSelected(false);
        Assert.True(lives.penguin.IsPlaying(UILifeButton.IDLE_ANIM));
        lives.lives.text = "5";
        lives.TowerChanged();
        Assert.Equal("5", lives.lives.shownText);
    }
}
