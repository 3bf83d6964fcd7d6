using UnityEngine;

/// <summary>
/// Shows a clothing item's picture on the tile's own material.
/// </summary>
public class UIClothingImage : MonoBehaviour
{
    public void SetClothing(ClothingItem item)
    {
        GetComponent<Renderer>().material.mainTexture = item.picture;
    }
}
