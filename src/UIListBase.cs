/*
 * Non-generic base through which lists of any item type can be held and driven; every method is an
 * empty virtual for subclasses to override.
 */
using UnityEngine;

public class UIListBase : MonoBehaviour
{
    public virtual void Initialize() {

    }

    public virtual void Refresh() {

    }

    public virtual void UpdateElementPositions() {

    }

    public virtual void Show(System.Action callback) {

    }

    public virtual void Hide(System.Action callback) {

    }

    public virtual void SnapShow() {

    }

    public virtual void SnapHide() {

    }
}
