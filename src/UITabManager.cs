using UnityEngine;

/// <summary>
/// A row of tabs, one of them selected.
/// </summary>
public class UITabManager : MonoBehaviour
{
    public UITab[] tabs;
    public int selectedIndex;

    void Start()
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i].Init(this, i);
        }
    }

    public void SelectTab(int index)
    {
        if (index == selectedIndex)
        {
            return;
        }
        tabs[selectedIndex].Deselect();
        selectedIndex = index;
        tabs[index].Select();
    }
}
