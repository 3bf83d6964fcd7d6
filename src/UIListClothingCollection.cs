/*
 * Lays out one row of clothing tiles for item _index of the list's data. Tiles are created from
 * tilePrefab when a slot has none, or refreshed when it does, and each is centred in its slot
 * across contentBounds. The row counts as visible if any tile is. Presses and clicks go to the
 * tile under the HUD ray that InputManager stores each frame. Selecting or deselecting an outfit
 * sets the list's selectedClothingItem, then refreshes the whole list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// List element holding one collection's clothing tiles side by side; passes the list's press and
/// click on to the tile under the touch.
/// </summary>
public class UIListClothingCollection : UIListElement<List<ClothingItem>>
{
    // <------------ PROPERTIES ------------>
    public UIListClothingCollections list
    {
        get
        {
            return (UIListClothingCollections)_list;
        }
    }

    public List<ClothingItem> items
    {
        get
        {
            return _list.items[_index];
        }
    }

    // <------------ PUBLIC VARIABLES ------------>
    public GameObject tilePrefab;

    // <------------ PROTECTED VARIABLES ------------>
    protected List<UIListClothing> _tiles = new List<UIListClothing>();
    protected UIListClothing _pressedTile;

    // <------------ PUBLIC FUNCTIONS ------------>
    public override void Refresh()
    {
        // Tiles are laid left to right from the element's left edge.
        for (int i = 0; i < items.Count; i++) {
            // A tile is instantiated only when i reaches the tile count, so each slot gets one and
            // keeps it across refreshes.
            if (i == _tiles.Count) {
                UIListClothing tile = (Instantiate(tilePrefab) as GameObject).GetComponent<UIListClothing>();
                tile.transform.parent = _transform;
                _tiles.Add(tile);
                tile.Initialize(this, i);
            } else {
                _tiles[i].Refresh();
            }
            float width = _tiles[i].contentBounds.size.x;
            // With contentBounds 6 wide about the origin and tiles 2 wide, the centres fall at x =
            // -2, 0 and 2.
            _tiles[i].CenterToPosition(new Vector3(contentBounds.min.x + width * (i + .5f), contentBounds.center.y, contentBounds.center.z));
        }
    }

    public override bool CheckVisible(Transform listTransform)
    {
        foreach (UIListClothing tile in _tiles) {
            if (tile.CheckVisible(_list.bounds, listTransform)) {
                return true;
            }
        }
        return false;
    }

    public override void OnPress(bool pressed)
    {
        if (pressed) {
            // The tile is chosen on press and kept, so the release goes to that same tile even if
            // the touch has moved off it.
            _pressedTile = TileAtTouch();
        }
        if (_pressedTile != null) {
            _pressedTile.OnPress(pressed);
        }
    }

    public override void OnClick()
    {
        // The click goes to the tile under the touch at release, not to _pressedTile.
        UIListClothing tile = TileAtTouch();
        if (tile != null) {
            tile.OnClick();
        }
    }

    public void SelectOutfit(int index)
    {
        list.selectedClothingItem = items[index];
        list.Refresh();
    }

    public void DeselectOutfit()
    {
        list.selectedClothingItem = null;
        list.Refresh();
    }

    /// The tile whose width holds the touch, on the element's plane.
    protected UIListClothing TileAtTouch()
    {
        Ray ray = InputManager.inputs[0].hudRay;
        float enter;
        // The ray meets the element's plane; only each tile's local x extent is then checked, and
        // y is ignored.
        new Plane(-_transform.forward, _transform.position).Raycast(ray, out enter);
        foreach (UIListClothing tile in _tiles) {
            Vector3 point = tile.transform.InverseTransformPoint(ray.GetPoint(enter));
            if (point.x >= tile.contentBounds.min.x && point.x <= tile.contentBounds.max.x) {
                return tile;
            }
        }
        return null;
    }
}
