using UnityEngine;

/// <summary>
/// A piece of clothing: how many are owned, how many are still available, and its picture.
/// </summary>
public class ClothingItem
{
    public int owned;
    public int available;
    public Texture2D picture;
}
