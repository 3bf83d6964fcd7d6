/// <summary>
/// The reward a challenge level gives.
/// </summary>
public class UIChallengeReward : AnimateShownHidden
{
}
