// Stand-in for the game's ads service: it shows no ad, and says so.
using UnityEngine;

public static class Ads
{
    public static void UnlockGate() { Debug.Log("ads: no ad shown for the gate"); }
}
