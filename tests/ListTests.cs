using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ListTests : SceneTest
{
    static Transform Element(UIListClothingCollections list, int i)
    {
        return list.listTransform.GetChild(i);
    }

    static UIListClothing Tile(UIListClothingCollections list, int element, int tile)
    {
        return Element(list, element).GetChild(tile).GetComponent<UIListClothing>();
    }

    static float ListY(UIListClothingCollections list)
    {
        return list.listTransform.localPosition.y;
    }

    [Fact]
    public void FillsStacksAndRefreshesAtTheEnd()
    {
        UIListClothingCollections list = Scene.ClothingList(3);
        Assert.Equal(new[] { -0.75f, -2.25f, -3.75f }, System.Array.ConvertAll(new[] { 0, 1, 2 }, i => Element(list, i).localPosition.y));
        Assert.Equal(3, Element(list, 0).childCount);

        list.items.Add(new List<ClothingItem> { new ClothingItem() });
        list.Refresh();
        Assert.Equal(-5.25f, Element(list, 3).localPosition.y);
        Assert.Equal(1, Element(list, 3).childCount);

        list.items.RemoveRange(1, 3);
        list.Refresh();
        Assert.Equal(1, list.listTransform.childCount);
    }

    [Fact]
    public void ShowsStaggeredHidesWithCallbacksAndSnaps()
    {
        UIListClothingCollections list = Scene.ClothingList(4);
        list.defaultHidden = true;
        Scene.Play(1);
        Assert.True(list.gameObject.activeSelf);
        Scene.Play(1);
        Assert.False(list.gameObject.activeSelf);

        bool shown = false;
        list.Show(delegate () { shown = true; });
        Scene.Play(1);
        Assert.InRange(Element(list, 0).localPosition.x, 0.1f, 9.9f);
        Assert.Equal(10f, Element(list, 1).localPosition.x);
        Assert.Equal(0f, Element(list, 3).localPosition.x);
        Scene.Play(20);
        Assert.False(shown);
        Scene.Play(20);
        Assert.True(shown);

        bool hidden = false;
        list.Hide(delegate () { hidden = true; });
        Scene.Play(40);
        Assert.True(hidden);
        Assert.False(list.gameObject.activeSelf || Element(list, 0).gameObject.activeSelf);

        list.SnapShow();
        Assert.True(list.gameObject.activeSelf && Element(list, 2).gameObject.activeSelf);
        list.SnapHide();
        Assert.False(list.gameObject.activeSelf || Element(list, 2).gameObject.activeSelf);
    }

    [Fact]
    public void DragsWithTheTouchAndGlidesOnAfterRelease()
    {
        UIListClothingCollections list = Scene.ClothingList(4);
        Scene.Drag(0f, -1f, -0.5f, 30);
        Assert.Equal(2.5f, ListY(list), 3);
        Scene.Release();
        Scene.Play(200);
        Assert.InRange(ListY(list), 3.4f, 3.55f);
        // The click collider covers the visible part only.
        Assert.Equal(4f, list.GetComponent<BoxCollider>().size.y, 3);
    }

    [Fact]
    public void DragsAtHalfSpeedPastEachEndAndSpringsBack()
    {
        UIListClothingCollections list = Scene.ClothingList(4);
        Scene.Drag(0f, 0f, -1f, 10);
        Assert.InRange(ListY(list), 1.4f, 1.6f);
        Scene.Release();
        Scene.Play(60);
        Assert.Equal(2f, ListY(list), 3);

        Scene.Drag(0f, -1f, 3f, 20);
        Assert.InRange(ListY(list), 4.75f, 5.25f);
        Scene.Release();
        Scene.Play(60);
        Assert.Equal(4f, ListY(list), 3);
    }

    [Fact]
    public void PressesTheElementOnlyAfterTheToleranceAndClicksOnRelease()
    {
        UIListClothingCollections list = Scene.ClothingList(4);
        Scene.Drag(0f, 1.25f, 1.25f, 3);
        Assert.Equal(1f, Tile(list, 0, 1).scaleTransform.localScale.x);
        Scene.Drag(0f, 1.25f, 1.25f, 5);
        Assert.Equal(1.15f, Tile(list, 0, 1).scaleTransform.localScale.x, 3);
        Scene.Release();
        Assert.Same(list.items[0][1], list.selectedClothingItem);
    }

    [Fact]
    public void AMoveBeyondTheClickToleranceCancelsThePress()
    {
        UIListClothingCollections list = Scene.ClothingList(4);
        Scene.Drag(0f, 1.25f, 1.25f, 8);
        Scene.Drag(0f, 1.25f, 1.75f, 5);
        Scene.Release();
        Scene.Play(5);
        Assert.Null(list.selectedClothingItem);
        Assert.Equal(1f, Tile(list, 0, 1).scaleTransform.localScale.x);
    }

    [Fact]
    public void TilesShowTheirItemAndSelectOnClick()
    {
        UIListClothingCollections list = Scene.ClothingList(4);
        UIListClothing tile = Tile(list, 0, 2);
        Assert.Equal("2", tile.itemCount.shownText);
        Assert.Same(list.items[0][2].picture, tile.image.GetComponent<Renderer>().material.mainTexture);

        Scene.Tap(2f, 1.25f, 10);
        Assert.Same(list.items[0][2], list.selectedClothingItem);
        Assert.True(tile.highlight.activeSelf);
        Scene.Tap(0f, -0.25f, 10);
        Assert.Same(list.items[1][1], list.selectedClothingItem);
        Assert.False(tile.highlight.activeSelf);
        Scene.Tap(0f, -0.25f, 10);
        Assert.Null(list.selectedClothingItem);

        // Nothing available and not selected: presses and clicks are ignored.
        Scene.Drag(-2f, 1.25f, 1.25f, 10);
        Assert.Equal(1f, Tile(list, 0, 0).scaleTransform.localScale.x);
        Scene.Release();
        Assert.Null(list.selectedClothingItem);
    }

    [Fact]
    public void ATileIsEnabledWhenUnownedAvailableOrSelected()
    {
        UIListClothingCollections list = Scene.ClothingList(1);
        list.items[0][1].owned = 0;
        list.items[0][1].available = 0;
        list.Refresh();
        Assert.False(Tile(list, 0, 0).enabledBackground.activeSelf);
        Assert.True(Tile(list, 0, 0).disabledBackground.activeSelf);
        Assert.True(Tile(list, 0, 1).enabledBackground.activeSelf);
        Assert.True(Tile(list, 0, 2).enabledBackground.activeSelf);

        Element(list, 0).GetComponent<UIListClothingCollection>().SelectOutfit(0);
        Assert.True(Tile(list, 0, 0).enabledBackground.activeSelf);
        Assert.False(Tile(list, 0, 0).disabledBackground.activeSelf);
    }
}
