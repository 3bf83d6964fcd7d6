/*
 * Drives a list of four clothing elements through frames, drags and taps from the scene helpers,
 * checking layout, the staggered show and hide, scrolling with glide and end springs, the press
 * tolerance and tile states. Each test gets a fresh list from the field initialiser, since xUnit
 * makes a new class instance per test. In the drags the arguments read as x, start y, end y and
 * frame count: the scroll range runs from 2 to 4, so a list at rest has element 0 at world y 2 -
 * 0.75 = 1.25, and x -2, 0 and 2 hit tiles 0, 1 and 2.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ListTests : SceneTest
{
    UIListClothingCollections _list = Scene.ClothingList(4);

    Transform Element(int i) => _list.listTransform.GetChild(i);
    UIListClothing Tile(int element, int tile) => Element(element).GetChild(tile).GetComponent<UIListClothing>();
    float ListY => _list.listTransform.localPosition.y;

    [Fact]
    public void FillsStacksAndRefreshesAtTheEnd()
    {
        // Element i sits at -0.75 - 1.5 × i: 0 gives -0.75 and 3 gives -5.25, so a fifth element
        // lands at -6.75.
        Assert.Equal(new[] { -0.75f, -2.25f, -3.75f, -5.25f }, System.Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => Element(i).localPosition.y));
        Assert.Equal(3, Element(0).childCount);
        _list.items.Add(new List<ClothingItem> { new ClothingItem() });
        _list.Refresh();
        Assert.Equal(-6.75f, Element(4).localPosition.y);
        Assert.Equal(1, Element(4).childCount);
        // Removing four of the five collections must drop the surplus elements on refresh, leaving
        // one child.
        _list.items.RemoveRange(1, 4);
        _list.Refresh();
        Assert.Equal(1, _list.listTransform.childCount);
    }

    [Fact]
    public void ShowsStaggeredHidesWithCallbacksAndSnaps()
    {
        _list.defaultHidden = true;
        Scene.Play(1);
        Assert.True(_list.gameObject.activeSelf);
        Scene.Play(1);
        Assert.False(_list.gameObject.activeSelf);

        bool shown = false, hidden = false;
        _list.Show(delegate () { shown = true; });
        Scene.Play(1);
        // After one frame of Show, element 0 has begun to slide in while element 1 still waits at
        // its start offset of 10.
        Assert.InRange(Element(0).localPosition.x, 0.1f, 9.9f);
        Assert.Equal(new[] { 10f, 0f }, new[] { Element(1).localPosition.x, Element(3).localPosition.x });
        // The show callback fires only once the last staggered element arrives, between 20 and 40
        // frames in.
        Scene.Play(20);
        Assert.False(shown);
        Scene.Play(20);
        Assert.True(shown);
        _list.Hide(delegate () { hidden = true; });
        Scene.Play(40);
        Assert.True(hidden && !_list.gameObject.activeSelf && !Element(0).gameObject.activeSelf);
        _list.SnapShow();
        Assert.True(_list.gameObject.activeSelf && Element(2).gameObject.activeSelf);
        _list.SnapHide();
        Assert.False(_list.gameObject.activeSelf || Element(2).gameObject.activeSelf);
    }

    [Fact]
    public void DragsWithTheTouchAndGlidesOnAfterRelease()
    {
        Scene.Drag(0f, -1f, -0.5f, 30);
        // Dragging up by 0.5 from the rest position 2 moves the list to 2.5; after release it
        // glides on to about 3.4–3.55, inside the range.
        Assert.Equal(2.5f, ListY, 3);
        Scene.Release();
        Scene.Play(200);
        Assert.InRange(ListY, 3.4f, 3.55f);
        // The click collider covers the visible part only.
        Assert.Equal(4f, _list.GetComponent<BoxCollider>().size.y, 3);
    }

    [Fact]
    public void DragsAtHalfSpeedPastEachEndAndSpringsBack()
    {
        Scene.Drag(0f, 0f, -1f, 10);
        // Dragging 1 past the top end at half speed moves the list only 0.5, from 2 to about 1.5,
        // and it springs back to 2.
        Assert.InRange(ListY, 1.4f, 1.6f);
        Scene.Release();
        Scene.Play(60);
        Assert.Equal(2f, ListY, 3);
        Scene.Drag(0f, -1f, 3f, 20);
        // Moving up by 4 from 2 covers the 2 left to the end at 4, then the other 2 at half speed
        // add 1, about 5, before springing back to 4.
        Assert.InRange(ListY, 4.75f, 5.25f);
        Scene.Release();
        Scene.Play(60);
        Assert.Equal(4f, ListY, 3);
    }

    [Fact]
    public void PressesTheElementAfterTheToleranceAndClicksOnRelease()
    {
        Scene.Drag(0f, 1.25f, 1.25f, 3);
        // Three frames are not yet enough to press the tile; after eight it has scaled to 1.15.
        Assert.Equal(1f, Tile(0, 1).scaleTransform.localScale.x);
        Scene.Drag(0f, 1.25f, 1.25f, 5);
        Assert.Equal(1.15f, Tile(0, 1).scaleTransform.localScale.x, 3);
        Scene.Release();
        Assert.Same(_list.items[0][1], _list.selectedClothingItem);
    }

    [Fact]
    public void AMoveBeyondTheClickToleranceCancelsThePress()
    {
        Scene.Drag(0f, 1.25f, 1.25f, 8);
        // A move of 0.5 while pressed passes the click tolerance, so the press is cancelled:
        // nothing is selected and the tile scales back to 1.
        Scene.Drag(0f, 1.25f, 1.75f, 5);
        Scene.Release();
        Scene.Play(5);
        Assert.Null(_list.selectedClothingItem);
        Assert.Equal(1f, Tile(0, 1).scaleTransform.localScale.x);
    }

    [Fact]
    public void TilesShowTheirItemAndSelectOnClick()
    {
        UIListClothing tile = Tile(0, 2);
        Assert.Equal("2", tile.itemCount.shownText);
        Assert.Same(_list.items[0][2].picture, tile.image.GetComponent<Renderer>().material.mainTexture);
        Scene.Tap(2f, 1.25f, 10);
        Assert.True(tile.highlight.activeSelf && _list.selectedClothingItem == _list.items[0][2]);
        // World y -0.25 is element 1's row (2 - 2.25), so this selects its middle tile; a second
        // tap on it clears the selection.
        Scene.Tap(0f, -0.25f, 10);
        Assert.True(!tile.highlight.activeSelf && _list.selectedClothingItem == _list.items[1][1]);
        Scene.Tap(0f, -0.25f, 10);
        Assert.Null(_list.selectedClothingItem);

        // Nothing available and not selected: presses and clicks are ignored.
        Scene.Drag(-2f, 1.25f, 1.25f, 10);
        // Tile 0 of element 0 is neither available nor selected, so a long press leaves it at
        // scale 1.
        Assert.Equal(1f, Tile(0, 0).scaleTransform.localScale.x);
        Scene.Release();
        Assert.Null(_list.selectedClothingItem);
    }

    [Fact]
    public void ATileIsEnabledWhenUnownedAvailableOrSelected()
    {
        _list.items[0][1].owned = _list.items[0][1].available = 0;
        _list.Refresh();
        // With owned and available both 0, tile 1 counts as unowned and so stays enabled; tile 0
        // is disabled until its outfit is selected.
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(new[] { 0, 1, 2 }, i => Tile(0, i).enabledBackground.activeSelf));
        Assert.True(Tile(0, 0).disabledBackground.activeSelf);
        Element(0).GetComponent<UIListClothingCollection>().SelectOutfit(0);
        Assert.True(Tile(0, 0).enabledBackground.activeSelf && !Tile(0, 0).disabledBackground.activeSelf);
    }
}
