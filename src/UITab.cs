using UnityEngine;

/// <summary>
/// One tab of a UITabManager; a click on it asks the manager to select it.
/// </summary>
public class UITab : MonoBehaviour
{
    public bool selected { get; protected set; }

    protected UITabManager _manager;
    protected int _index;

    public virtual void Init(UITabManager m, int ind)
    {
        _manager = m;
        _index = ind;
        selected = ind == m.selectedIndex;
    }

    public virtual void Select()
    {
        selected = true;
    }

    public virtual void Deselect()
    {
        selected = false;
    }

    public virtual void SetSelected(bool selected, bool stopAnims = true)
    {
        this.selected = selected;
    }

    void OnClick()
    {
        _manager.SelectTab(_index);
    }
}
