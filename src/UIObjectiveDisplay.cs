/// <summary>
/// Shows the level's objective, or what a world gate still asks for.
/// </summary>
public class UIObjectiveDisplay : AnimateShownHiddenText
{
    public string levelObjective;

    public override void Show()
    {
        Show(levelObjective);
    }

    public void Show(UIMapGate gate, int collected)
    {
        Show(collected >= gate.artifacts ? "open the gate" : "find " + (gate.artifacts - collected) + " more artifacts");
    }
}
