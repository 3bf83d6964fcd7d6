using System.Collections.Generic;

/// <summary>
/// Scroll list of clothing collections, one row of tiles each; holds the selected item.
/// </summary>
public class UIListClothingCollections : UIList<List<ClothingItem>>
{
    public ClothingItem selectedClothingItem;
}
