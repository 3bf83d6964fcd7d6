/// <summary>
/// The running game's state that the UI reads.
/// </summary>
public static class GameState
{
    public static TowerData currentTower;
}
