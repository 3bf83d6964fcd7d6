using System.Collections.Generic;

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
            int collected = 0;
            foreach (bool artifact in artifactsCollected)
            {
                if (artifact)
                {
                    collected++;
                }
            }
            return collected;
        }
    }

    public static List<World> worldRegistry = new List<World>();
}
