/// <summary>
/// The world's name on the map's HUD.
/// </summary>
public class UIWorldName : AnimateShownHidden
{
}
