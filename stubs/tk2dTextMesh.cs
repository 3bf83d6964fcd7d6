// Stand-in for 2D Toolkit's text mesh: no mesh is built. What Commit made current is what shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";

    /// Stand-in only: the text that the last Commit made current.
    public string shownText { get; private set; }

    public void Commit()
    {
        shownText = text;
    }
}
