using UnityEngine;

/// <summary>
/// Widget with a text mesh; Show(string) puts the text in it, commits it and shows.
/// </summary>
public class AnimateShownHiddenText : AnimateShownHidden
{
    public tk2dTextMesh text;

    public void Show(string value)
    {
        text.text = value;
        text.Commit();
        Show((System.Action)null);
    }
}
