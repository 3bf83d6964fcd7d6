using UnityEngine;

/// <summary>
/// One element of a UIList, showing item index of the list's data.
/// </summary>
public abstract class UIListElement<T> : AnimateShownHidden
{
    // <------------ PUBLIC VARIABLES ------------>
    public Bounds contentBounds;

    // <------------ PROTECTED VARIABLES ------------>
    protected UIList<T> _list;
    protected int _index;

    // <------------ PUBLIC FUNCTIONS ------------>
    public virtual void Initialize(UIList<T> list, int index)
    {
        _list = list;
        _index = index;

        Refresh();
    }

    public abstract void Refresh();

    public virtual void CenterToPosition(Vector3 localPos)
    {
        _transform.localPosition = localPos - contentBounds.center;
        _defaultPosition = _transform.localPosition;
    }

    public abstract bool CheckVisible(Transform listTransform);

    public abstract void OnPress(bool pressed);

    public abstract void OnClick();

    public virtual void Delete()
    {
        Destroy(gameObject);
    }
}
