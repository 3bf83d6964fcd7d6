using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's progress, one entry a world.
/// </summary>
public static class ProgressKeeper
{
    public class World
    {
        public bool[] artifactsCollected = new bool[0];

        public int CollectedArtifacts()
        {
            return artifactsCollected.Count(collected => collected);
        }
    }

    public static List<World> worldRegistry = new List<World>();
}
