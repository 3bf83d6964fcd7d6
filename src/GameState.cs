using UnityEngine;

/// <summary>
/// The running game's state that the UI reads.
/// </summary>
public static class GameState
{
    public static TowerData currentTower;
    public static Texture2D mapTexture;
    // The player's position in the level.
    public static Vector3 position;
}
