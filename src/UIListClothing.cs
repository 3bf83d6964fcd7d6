/*
 * A clothing entry in a list that shows the item's available count, an enabled or disabled
 * background, a highlight when it is the collection's selection, and its picture. OnPress scales
 * the entry up while pressed and back on release; OnClick toggles the selection through the
 * collection and scales back. An item that is unavailable and not selected ignores both.
 * CenterToPosition places the entry by its content bounds, and CheckVisible tests it against given
 * bounds on the y axis.
 */
using UnityEngine;

public class UIListClothing : AnimateShownHidden 
{
	// <------------ PROPERTIES ------------>
	public bool selected
	{
		get
		{
			// The entry is selected when the collection list's selected item is this entry's item.
			return _collection.list.selectedClothingItem == _collection.items[_index];
		}
	}
	
	// <------------ PUBLIC VARIABLES ------------>
    public Bounds contentBounds;

	public tk2dTextMesh itemCount;
	public GameObject highlight;

	public GameObject enabledBackground;
	public GameObject disabledBackground;

	public Transform scaleTransform;
	
	public UIClothingImage image;
	

	// <------------ PROTECTED VARIABLES ------------>
	protected UIListClothingCollection _collection;
	protected int _index;
	protected MeshRenderer _pictureRenderer;

	/// <summary>
	/// Id of the running scale tween; FinishScale sets it to -1 when a tween completes.
	/// </summary>
	protected int _scaleAnim;

	public void Initialize(UIListClothingCollection parent, int listIndex)
	{
		_collection = parent;
		_index = listIndex;

		Refresh();
	}
	
	public void Refresh()
	{
		int available = _collection.items[_index].available;
		itemCount.text = available.ToString();
		itemCount.Commit();
        itemCount.gameObject.SetActive(available > 0);
		
		// Disabled only when the item is owned, has none available, and is not selected.
		bool isEnabled = _collection.items[_index].owned == 0 || available > 0 || selected;
		enabledBackground.SetActive(isEnabled);
		disabledBackground.SetActive(!isEnabled);
		
		highlight.SetActive(selected);
		
		image.SetClothing(_collection.items[_index]);
	}
	
	public void OnPress(bool pressed)
	{
        if(_collection.items[_index].available <= 0 && !selected) {
			return;
		}

		// Any running tween is stopped before a new one starts, so press and release tweens do not
		// fight over the same transform.
		if(_scaleAnim != -1) {
			GoKitLite.instance.stopTween(_scaleAnim, false);
		}
		
		_scaleAnim = GoKitLite.instance.scaleTo(scaleTransform, 0.025f, pressed ? new Vector3(1.15f, 1.15f, 1.15f) : Vector3.one, 0f, GoKitLiteEasing.Quadratic.EaseOut).setCompletionHandler(FinishScale).getId();
	}
	
	public void OnClick()
	{
		if(_collection.items[_index].available <= 0 && !selected) {
			return;
		}
		
		// Clicking the selected entry deselects the outfit, and clicking any other entry selects
		// this index.
		if(selected) {
			_collection.DeselectOutfit();
		} else {
			_collection.SelectOutfit(_index);
		}

		if(_scaleAnim != -1) {
			GoKitLite.instance.stopTween(_scaleAnim, false);
		}
		
		_scaleAnim = GoKitLite.instance.scaleTo(scaleTransform, 0.025f, Vector3.one, 0f, GoKitLiteEasing.Quadratic.EaseOut).setCompletionHandler(FinishScale).getId();
	}

	public virtual void CenterToPosition(Vector3 localPos)
    {
		_transform.localPosition = localPos - contentBounds.center;
		// The position is stored as the default, which CheckVisible reads instead of the current
		// position.
		_defaultPosition = _transform.localPosition;
	}

    public virtual bool CheckVisible(Bounds b, Transform listTransform)
    {
        Vector3 element_pos = listTransform.localPosition + listTransform.InverseTransformPoint(_transform.parent.TransformPoint(_defaultPosition));

        float element_max = element_pos.y + contentBounds.max.y;
        float element_min = element_pos.y + contentBounds.min.y;

        float bounds_max = b.max.y;
        float bounds_min = b.min.y;

        // Visible when the element spans the whole range, or when its top or bottom edge lies
        // strictly inside it. For example, with bounds -5..5, an element at -8..-4 is visible
        // because its top edge -4 is inside.
        if (element_max >= bounds_max && element_min <= bounds_min)
        {
            return true;
        }
        else if (element_max < bounds_max && element_max > bounds_min)
        {
            return true;
        }
        else if (element_min < bounds_max && element_min > bounds_min)
        {
            return true;
        }
        
        return false;
	}

	protected void FinishScale(Transform t)
	{
		_scaleAnim = -1;
	}
}
