/// <summary>
/// A level (tower) and the player's progress in it.
/// </summary>
public class TowerData
{
    public string displayName;
    public int chestCount;
    public int collectedTreasureChests;
    public bool isChallenge;
    public bool seenArtifactCompleted;
    public int seenCompletedChallenges;
}
